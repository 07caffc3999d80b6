using System.Web;
using System.ComponentModel.DataAnnotations;

namespace WebApplication1.Model
{
    /// <summary>
    /// This class really isn't necessary in this example as it is nearly identical to our
    /// existing "Customer class". In the real world, you would likely have
    /// additional properties to your "Customer class" that users should not 
    /// fill out at the intial stage. A perfect example of this is the "Id" property
    /// 
    /// Maintaining separate classes for specific operations limits the attack surface
    /// allowing a malicious client to perform operations outside their intended scope.
    /// 
    /// The classs also allows for additional data annotations, such as [Required]
    /// which is used currently by this application and would tell the deserialize
    /// process to fail if the caller didn't include a value for the respective property.
    /// </summary>
    public class NewCustomer
    {
        private string _firstName;
        private string _lastName;

        /// <summary>
        /// [Required] adds a model error when FirstName is missing, empty or whitespace, and Post
        /// then returns 400. There is no Id here, so a client cannot pick one on create.
        /// </summary>
        [Required]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        /// <summary>
        /// Same rule as FirstName.
        /// </summary>
        [Required]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
    }
}
