using System.Linq;
using System.Web;
using WebApplication1.Model;

namespace WebApplication1.DataAccess
{
    //Typically, you would create a base interface IRepository<T> with nothing but CRUD
    //Operations, but we will keep things simple here.
    public interface ICustomerRepository
    {
        /// <summary>
        /// Adds a new customer to the database
        /// </summary>
        void Add(Customer newCustomer);

        /// <summary>
        /// Retrieves a customer by the id field, which is the primary key
        /// </summary>
        /// <param name="id">the id of the customer</param>
        Customer GetById(int id);

        /// <summary>
        /// Deletes a customer from the database
        /// </summary>
        void Remove(Customer customer);

        /// <summary>
        /// Retrieves all customers
        /// </summary>
        IQueryable<Customer> Get();

        /// <summary>
        /// Commits data changes to the data store (ex: database).
        /// In this example, there is no need for a database as
        /// we work with collections in memory
        /// </summary>
        void Save();
    }
}
