using System;
using System.Linq;
using System.Web;
using System.Web.Http.ModelBinding;
using System.Json;

namespace WebApplication1.Helpers
{
    public static class ModelStateHelpers
    {
        /// <summary>
        /// Convert ModelState object to serialized JSON for inclusion with an HTTP response message
        /// 
        /// ASSUMPTION: We only care about the first error for a particular key. 
        /// Support for more errors is possible and can be changed to suit your specific needs.
        /// </summary>
        /// <returns>JSON array containing the first error message of each failing entry</returns>
        public static JsonArray ToJson(this ModelStateDictionary modelState)
        {
            var results = new JsonArray();
            //Loop through each entry in the model state dictionary
            foreach (var state in modelState.Values)
            {
                //If there are any errors
                if (state.Errors.Any())
                {
                    //Append the "Friendly" portion of the error message to Json message
                    results.Add(state.Errors.First().ErrorMessage);
                }
            }

            return results;
        }
    }

}
