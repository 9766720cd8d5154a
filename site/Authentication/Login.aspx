<%@ Page Language="C#" Inherits="Authentication_Login" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Saral TDS - Sign in</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Saral TDS</h2>
        <table>
            <tr><td>User name</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td>Financial year</td><td><asp:DropDownList ID="ddlFinYear" runat="server" /></td></tr>
            <tr><td>Branch</td><td><asp:DropDownList ID="ddlBranch" runat="server" /></td></tr>
            <tr><td>Theme</td><td>
                <asp:DropDownList ID="ddlTheme" runat="server">
                    <asp:ListItem Text="Orange" Value="OrangeTheme.css" />
                    <asp:ListItem Text="Grey" Value="GreyTheme.css" />
                    <asp:ListItem Text="Blue" Value="BlueTheme.css" />
                </asp:DropDownList></td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkCustTax" runat="server" Text="Customer tax sign-in" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" /></td></tr>
        </table>
        <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
