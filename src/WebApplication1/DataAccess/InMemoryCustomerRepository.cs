using System.Collections.Generic;
using System.Linq;
using System.Web;
using WebApplication1.Model;

namespace WebApplication1.DataAccess
{
    public class InMemoryCustomerRepository : ICustomerRepository
    {
        /// <summary>
        /// Static, so all repository instances share one list for the life of the process; a
        /// restart rebuilds it from BuildCustomers.
        /// </summary>
        private static readonly IList<Customer> inMemoryCustomers
            = BuildCustomers();

        public InMemoryCustomerRepository()
        {
        }

        public void Add(Customer newCustomer)
        {
            //Generating a new PK
            lock (inMemoryCustomers)
            {
                // Next Id is the maximum plus one: the seed data gives 68 first, an empty list
                // gives 2. Deleting the highest Id lets it be reused.
                int key = 1;

                if (inMemoryCustomers.Count > 0)
                {
                    key = inMemoryCustomers.Max(c => c.Id);
                }

                newCustomer.Id = key + 1;

                inMemoryCustomers.Add(newCustomer);
            }
        }

        public Customer GetById(int id)
        {
            // Returns the stored object itself, so changing it changes the repository's data.
            return Get().FirstOrDefault(c => c.Id == id);
        }

        public void Remove(Customer customer)
        {
            if (customer != null)
            {
                lock (inMemoryCustomers)
                {
                    // Customer does not override Equals, so only the exact stored instance is
                    // removed.
                    inMemoryCustomers.Remove(customer);
                }
            }
        }

        public IQueryable<Customer> Get()
        {
            lock (inMemoryCustomers)
            {
                // Copies under the lock so callers enumerate a snapshot without holding it.
                return inMemoryCustomers.ToList().AsQueryable();
            }
        }
    
        /// <summary>
        /// Commits changes to the database
        /// </summary>
        public void Save()
        {
            //As this is an in memory example, there is no need to persist
            //any changes in this version of the repository
        }

        /// <summary>
        /// Ids are not contiguous, which is why Add uses the maximum Id rather than the count.
        /// </summary>
        private static IList<Customer> BuildCustomers()
        {
            //typically this would be in a database, but we use memory for representation
            //PK is maintained, when new records are added incremented by 1
            var customers = new List<Customer>(){
                    new Customer() {FirstName = "Ivo",LastName = "Tannen", Id = 11},
                    new Customer() {FirstName = "Rosa",LastName = "Quell", Id = 12},
                    new Customer() {FirstName = "Bruno",LastName = "Falk", Id = 13},
                    new Customer() {FirstName = "Edda",LastName = "Linde", Id = 14},
                    new Customer() {FirstName = "Nils",LastName = "Brandt", Id = 25},
                    new Customer() {FirstName = "Olga",LastName = "Wren", Id = 56},
                    new Customer() {FirstName = "Paul",LastName = "Ember", Id = 67}
                };

            return customers;

        }
    }
}
