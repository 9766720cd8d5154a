using System;
using System.Web.Security;

/// <summary>
/// Signs the user out, ends the session and goes back to the sign-in page.
/// </summary>
public partial class Authentication_LogOut : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        FormsAuthentication.SignOut();
        Session.Abandon();
        Response.Redirect(FormsAuthentication.LoginUrl);
    }
}
