<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Editable.aspx.cs" Inherits="Editable" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customers</title>
    <telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <script>
            function customerRowClick(sender, args) {
                var customer = args.get_dataItem();
                $get("customerId").value = customer.Id;
                $get("customerFirstName").value = customer.FirstName;
                $get("customerLastName").value = customer.LastName;
                $telerik.findControl(document, "CustomerEditWindow").show();
            }
            function saveCustomer() {
                var customer = {
                    Id: $get("customerId").value,
                    FirstName: $get("customerFirstName").value,
                    LastName: $get("customerLastName").value
                };
                fetch("api/customers", { method: "PUT", headers: { "Content-Type": "application/json" }, body: JSON.stringify(customer) })
                    .then(function () {
                        $telerik.findControl(document, "CustomerEditWindow").close();
                        $telerik.findControl(document, "CustomerGrid").get_masterTableView().rebind();
                    });
                return false;
            }
        </script>
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindow ID="CustomerEditWindow" runat="server">
            <asp:HiddenField ID="customerId" runat="server" />
            First name <asp:TextBox ID="customerFirstName" runat="server" />
            Last name <asp:TextBox ID="customerLastName" runat="server" />
            <asp:Button ID="btnCancelCustomer" runat="server" Text="Cancel" OnClientClick="$telerik.findControl(document, 'CustomerEditWindow').close(); return false;" />
            <asp:Button ID="btnSaveCustomer" runat="server" Text="Save" OnClientClick="return saveCustomer();" />
        </telerik:RadWindow>
        <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
            <telerik:RadGrid ID="CustomerGrid" runat="server" ClientSettings-DataBinding-Location="~/api/customers" ClientSettings-ClientEvents-OnRowClick="customerRowClick" />
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
