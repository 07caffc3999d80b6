using System;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;

namespace WebApplication1
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Runs once per application start, before any request is routed. The {id} segment is
        /// optional, so api/customers reaches Get() and api/customers/2 reaches Get(int id).
        /// ValidatingPassword is static, so it is subscribed once here; with a minimum length of 7
        /// and one required symbol, "abcdefg" is rejected and "abcdef!" passes.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            //Enable WebAPI
            RouteTable.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            //Mono's SQLite membership store leaves its password rules to this event
            Membership.ValidatingPassword += (s, args) => args.Cancel = args.Password.Length < Membership.MinRequiredPasswordLength
                || args.Password.Count(c => !char.IsLetterOrDigit(c)) < Membership.MinRequiredNonAlphanumericCharacters;
        }

        void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

        void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs

        }

        void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started

        }

        void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.

        }

    }
}
