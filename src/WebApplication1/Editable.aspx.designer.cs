public partial class Editable
{
    protected global::Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected global::Telerik.Web.UI.RadWindow CustomerEditWindow;
    protected global::System.Web.UI.WebControls.HiddenField customerId;
    protected global::System.Web.UI.WebControls.TextBox customerFirstName;
    protected global::System.Web.UI.WebControls.TextBox customerLastName;
    protected global::System.Web.UI.WebControls.Button btnCancelCustomer;
    protected global::System.Web.UI.WebControls.Button btnSaveCustomer;
    protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
    protected global::Telerik.Web.UI.RadGrid CustomerGrid;
}
