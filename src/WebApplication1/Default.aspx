<%@ Page Title="Home" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WebApplication1._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Customers</h2>
    <a href="Editable.aspx">Edit customers</a> | <a href="RadGridAutomaticCrudOperations.aspx">Customer grid</a> | <a href="api/customers">API</a>
</asp:Content>
