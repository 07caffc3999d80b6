using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using System.Linq;
using WebApplication1.DataAccess;
using WebApplication1.Model;
using WebApplication1.Helpers;
using System;

namespace WebApplication1.Api
{
    /// <summary>
    /// Routed by DefaultApi as api/customers and api/customers/{id}.
    /// </summary>
    public class CustomersController : ApiController
    {
        /// <summary>
        /// Our ICustomerRepository.  No need to worry about implementation
        /// </summary>
        private readonly ICustomerRepository repository;

        /// <summary>
        /// Default constructor for WebAPI controller.  WebAPI controllers MUST
        /// have default constructors to work within routing.
        /// 
        /// There are more efficient ways to do DI, but this sample is kept simple.
        /// </summary>
        public CustomersController() : this(new InMemoryCustomerRepository())
        { }

        /// <summary>
        /// Custom constructor allows passing of our repository for mocking data access
        /// </summary>
        public CustomersController(InMemoryCustomerRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Returns a list of customers to the caller
        /// 
        /// Sample Request: http://localhost:45567/api/customers       
        /// </summary>
        [Queryable]
        public IQueryable<Customer> Get()
        {
            //Return an IQueryable of type Customer
            //By returning an IQueryable marked [Queryable], OData support is automatic
            //The calling client can then easily sort, filter, etc. the dataset
            return repository.Get();
        }

        /// <summary>
        /// Returns a single customer
        /// 
        /// Sample Request: http://localhost:45567/api/customers/2  
        /// </summary>
        public HttpResponseMessage Get(int id)
        {
            // GetById yields null for an unknown id, which becomes a 404.
            var customer = repository.GetById(id);

            HttpResponseMessage response;

            if (customer == null)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                // Unknown ids get the same 404 and reason phrase in Get, Delete and Put.
                response.ReasonPhrase = "Invalid Customer";
            }
            else
            {
                // CreateResponse serializes the customer in the format the client negotiated.
                response = Request.CreateResponse(HttpStatusCode.OK, customer);
            }

            return response;
        }
       
        /// <summary>
        /// Deletes a customer
        /// </summary>
        public HttpResponseMessage Delete(int id)
        {
            var customer = repository.GetById(id);

            HttpResponseMessage response;

            if (customer == null)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                response.ReasonPhrase = "Invalid Customer";
            }
            else
            {
                repository.Remove(customer);
                repository.Save();
                // 204 means the deleted customer is not echoed back.
                response = new HttpResponseMessage(HttpStatusCode.NoContent);
            }

            return response;
        }

        /// <summary>
        /// Adds a new customer
        /// <param name="newCustomerInfo">The HTTP Post should contain serialized "NewCustomer" object</param> 
        /// </summary>
        public HttpResponseMessage Post(NewCustomer newCustomerInfo)
        {
            // The argument is null when the body is missing or unreadable; ModelState is invalid
            // when a [Required] name is absent. Either way the model errors go back as JSON with a
            // 400.
            if (newCustomerInfo == null || !ModelState.IsValid)
            {
                return new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent(ModelState.ToJson().ToString(), System.Text.Encoding.UTF8, "application/json") };
            }

            //Model looks good, let's save to the database
            var customer = new Customer();

            //Although the Customer class has more properties, we only want
            //certain properties of this class when creating a new customer.
            //Other fields may be set using conventions.
            customer.FirstName = newCustomerInfo.FirstName;
            // Only the names are copied; the Id comes from the repository's Add.
            customer.LastName = newCustomerInfo.LastName;

            //Add Customer
            repository.Add(customer);
            repository.Save();

            //Inform the caller of the result
            var response = Request.CreateResponse(HttpStatusCode.Created,customer);

            //Include the location of the newly created resource
            response.Headers.Location = new System.Uri(Request.RequestUri, "/api/customers/" + customer.Id);

            //Return to caller
            return response;
        }

        /// <summary>
        /// Updates a customer
        /// <param name="updatedCustomer">Serialized Customer object to be updated</param> 
        /// </summary>
        public HttpResponseMessage Put(Customer updatedCustomer)
        {
            // The id comes from the body, not the route; a missing body also yields 404.
            var customer = updatedCustomer == null ? null : repository.GetById(updatedCustomer.Id);

            HttpResponseMessage response;

            if (customer == null)
            {
                response = new HttpResponseMessage(HttpStatusCode.NotFound);
                response.ReasonPhrase = "Invalid Customer";
            }
            else
            {
                //Update customer
                customer.FirstName = updatedCustomer.FirstName;
                // customer is the stored instance, so these assignments take effect at once; only
                // the names change.
                customer.LastName = updatedCustomer.LastName;

                // Save does nothing in the in-memory repository; it matters only where a
                // repository persists.
                repository.Save();                
                
                // 200 with an empty body; the updated customer is not returned.
                response = new HttpResponseMessage(HttpStatusCode.OK);
            }

            return response;

        }
    }
}
