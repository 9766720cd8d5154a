<%@ Page Language="C#" MasterPageFile="~/SaralTDS.master" Title="Saral TDS - Home" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Welcome to Saral TDS</h2>
    <p>Choose a form, a master or a setting from the menu above.</p>
</asp:Content>
