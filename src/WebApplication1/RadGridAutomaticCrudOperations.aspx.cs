using Telerik.Web.UI;

public partial class RadGridAutomaticCrudOperations : System.Web.UI.Page
{
}
