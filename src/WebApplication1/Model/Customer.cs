/*
 * Plain customer record whose Id, FirstName and LastName are read and written through properties
 * backed by private fields, with no checks; a new instance starts with Id 0 and null names.
 */
using System.Web;

namespace WebApplication1.Model
{
    public class Customer
    {
        private int _id;
        private string _firstName;
        private string _lastName;

        public Customer()
        {
            
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
    }
}
