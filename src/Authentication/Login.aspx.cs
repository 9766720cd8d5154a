/*
 * Signs a user in to a chosen financial year and branch. On the first request the page fills the
 * year and branch lists. On the button click it checks the input, checks the password through
 * AuthenticationService and checks that the user may use the branch. It then fills
 * SessionHelper.Current and two Session keys, sets the forms-authentication cookie and redirects
 * to the home page. The session is always filled before the cookie is set and before the redirect.
 */
using System;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls;
using Jalsano.Security;
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessObjects;
using Jalsano.TDS.BusinessObjects.Company;
using Jalsano.WebLicense;

/// <summary>
/// The sign-in page, the start of the application: signs the user in to a financial year and a branch,
/// fills SessionHelper and goes to the home page.
/// </summary>
public partial class Authentication_Login : System.Web.UI.Page
{
    protected TextBox txtUserName;
    protected TextBox txtPassword;
    protected DropDownList ddlFinYear;
    protected DropDownList ddlBranch;
    protected DropDownList ddlTheme;
    protected CheckBox chkCustTax;
    protected Label lblMessage;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists are filled only on the first request, so a postback does not add their items a
        // second time.
        if (IsPostBack)
            return;
        // Enum values come back sorted, so reversing them puts the highest value first; a value of
        // 2023 gives the text "2023-24" and the value "2023".
        foreach (FinYear year in ((FinYear[])Enum.GetValues(typeof(FinYear))).Reverse())
            ddlFinYear.Items.Add(new ListItem((int)year + "-" + ((int)year + 1) % 100, ((int)year).ToString()));
        foreach (CompanyBranch branch in new CompanyFacade().GetCompanyBranchesDetail())
            ddlBranch.Items.Add(new ListItem(branch.Name, branch.ID.ToString()));
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        // Only the user name is trimmed. The branch value is empty when no branch exists to
        // choose.
        if (txtUserName.Text.Trim() == "" || txtPassword.Text == "" || ddlBranch.SelectedValue == "")
        {
            lblMessage.Text = "Enter the user name, the password and the branch.";
            return;
        }
        AuthenticationService authentication = new AuthenticationService();
        // This same service instance is kept in the session after a successful sign-in.
        if (!authentication.SignIn(txtUserName.Text.Trim(), txtPassword.Text))
        {
            lblMessage.Text = "The user name or the password is wrong.";
            return;
        }
        User user = authentication.AuthenticatedUser;
        CompanyFacade companyFacade = new CompanyFacade();
        CompanyBranch branch = companyFacade.GetCompanyBranch(Convert.ToInt32(ddlBranch.SelectedValue));
        // A super admin may pick any branch; any other user only the branch they belong to. A
        // branch deleted since the list was filled gives null.
        if (branch == null || (!user.IsSuperAdmin && user.BranchID != branch.ID))
        {
            lblMessage.Text = "You may not sign in to this branch.";
            return;
        }

        DefaultSettings settings = new DefaultSettingsFacade().GetDefaultSettings();
        SessionHelper session = SessionHelper.Current;
        session.AuthenticationService = authentication;
        session.FinYear = ddlFinYear.SelectedValue;
        session.FinancialYear = (FinYear)Convert.ToInt32(ddlFinYear.SelectedValue);
        session.SelectedBranchID = branch.ID;
        session.BranchName = branch.Name;
        // The count of branches whose ParentID is this branch.
        session.HasChildBranches = companyFacade.GetChildBranchCount(branch.ID);
        session.IsSamePassword = user.IsDefaultPassword;
        // With the password changed 10 days ago and 90 expiry days, 80 days remain. With no saved
        // settings the maximum is 0, so the remaining days come out as -10.
        session.DaysSincePasswordChanged = (DateTime.Today - user.PasswordChangedOn.Date).Days;
        session.MaxDefaultExpiryDays = settings == null ? 0 : settings.PwdExpiryDays;
        session.RemainingExpiryDays = session.MaxDefaultExpiryDays - session.DaysSincePasswordChanged;
        Session["SelectTheme"] = ddlTheme.SelectedValue;
        Session["CUSTTAXLOGIN"] = chkCustTax.Checked ? "1" : "0";

        // The false argument makes the cookie last only for the browser session.
        FormsAuthentication.SetAuthCookie(user.UserName, false);
        Response.Redirect("~/Shared/Home.aspx");
    }
}
