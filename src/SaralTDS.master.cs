/*
 * Serves as the master page: it runs per-request setup, shapes the menu from license flags, and
 * shows session details in the header. Page_Init runs first. It reuses or creates an anti-forgery
 * cookie, binds it to view state, turns off caching and fills hidden fields that client script
 * reads. Page_Load then applies the session's theme and removes menu items by license flag and
 * financial year. It also loads the TAN and, on the first load for a logged-in user with a branch,
 * runs the license checks and fills the header labels. Users without a login or branch, or whose
 * user details cannot be built, are sent to the logout page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Jalsano;
using Jalsano.WebLicense;
using Jalsano.TDS.BusinessObjects;
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessObjects.UIObjects;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using Jalsano.Framework;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    protected void Page_Init(object Sender, EventArgs e)
    {
        HttpCookie requestCookie = Request.Cookies[AntiXsrfTokenKey];
        Guid requestCookieGuidValue;
        // A cookie is reused only if its value parses as a GUID; a missing or malformed cookie
        // gets a fresh token, so a tampered value is replaced rather than echoed into view state.
        if (requestCookie != null && Guid.TryParse(requestCookie.Value, out requestCookieGuidValue))
        {
            // Use the Anti-XSRF token from the cookie
            _antiXsrfTokenValue = requestCookie.Value;
            // Setting ViewStateUserKey mixes the token into the view state MAC, so a postback
            // whose view state was produced under a different cookie value fails validation.
            Page.ViewStateUserKey = _antiXsrfTokenValue;
        }
        else
        {
            // Generate a new Anti-XSRF token and save to the cookie
            _antiXsrfTokenValue = Guid.NewGuid().ToString("N");
            // The new token must become the ViewStateUserKey in this same request, because the
            // cookie only comes back on the next one; view state rendered now has to match that
            // later cookie.
            Page.ViewStateUserKey = _antiXsrfTokenValue;

            // HttpOnly keeps client script from reading the token; the "N" format gives 32 hex
            // digits with no hyphens, which Guid.TryParse above still accepts.
            HttpCookie responseCookie = new HttpCookie(AntiXsrfTokenKey)
            {
                HttpOnly = true,
                Value = _antiXsrfTokenValue
            };
            Response.Cookies.Set(responseCookie);
        }
        // Hooked during Init so the handler is attached before the page's PreLoad event fires,
        // which comes ahead of Load on the content page and here.
        Page.PreLoad += master_Page_PreLoad;
        
        // These three calls, together with the raw headers added at the end of Page_Load, stop
        // browsers and proxies from keeping pages, so Back cannot redisplay one after logout.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.Cache.SetExpires(DateTime.Now.AddSeconds(-1));
        Response.Cache.SetNoStore();

        // The license features are indexed by the session's financial year, so a different year
        // can change what is allowed. With the Banker or Corporate flag, the whole menu is
        // disabled while the session's IsSamePassword is true; every other license always gets an
        // enabled menu.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Banker] ||
            ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Corporate])
        {
            if (SessionHelper.Current.IsSamePassword)
                mnuTDS.Enabled = false;
            else
                mnuTDS.Enabled = true;
        }
        else
            mnuTDS.Enabled = true;


        // Client script reads this hidden field as "1" or "0". The same EnableAudit flag later
        // decides whether lbleTDSCellofROs is shown.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EnableAudit])
            hdnIsCBI.Value = "1";
        else 
            hdnIsCBI.Value = "0";


        // Both settings pass through to the page as raw strings. When a key is absent,
        // DefaultPwdSet falls back to "0" and CtrlKeyBlock falls back to "1". DefaultPwdSet set to
        // "1" also turns on the password-expiry check in Page_Load.
        if (System.Configuration.ConfigurationManager.AppSettings["DefaultPwdSet"] != null)
            hdnDefaultPwdSet.Value = System.Configuration.ConfigurationManager.AppSettings["DefaultPwdSet"];
        else
            hdnDefaultPwdSet.Value = "0";

        DefaultSettings defSettings = new DefaultSettingsFacade().GetDefaultSettings();
        // When no default settings come back, hdnTimeout keeps whatever value the markup gave it.
        if (defSettings != null)
        {
            hdnTimeout.Value = defSettings.IdleTimeOut.ToString();
        }
        if (System.Configuration.ConfigurationManager.AppSettings["CtrlKeyBlock"] != null)
            hdnCtrlKeyBlock.Value = System.Configuration.ConfigurationManager.AppSettings["CtrlKeyBlock"];
        else
            hdnCtrlKeyBlock.Value = "1";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The stylesheet is chosen from the session theme name. When that entry is missing,
        // Convert.ToString yields an empty string, so the href points at the theme folder itself
        // and the orange styling in the final branch applies.
        Literal cssRegister = new Literal { Text = "<link href=\"" + Page.ResolveUrl("~/App_Themes/Standard/" + Convert.ToString(Session["SelectTheme"])) + "\"  \r\n            type=\"text/css\" rel=\"stylesheet\" />" };
        this.Page.Header.Controls.Add(cssRegister);

        // Only two exact theme names get their own styling. Any other value, including a missing
        // one, falls through to the orange colours in the last branch.
        if (Convert.ToString(Session["SelectTheme"]) == "GreyTheme.css")
        {
            lblVersion.ForeColor = System.Drawing.Color.Black;
            expirydays.ForeColor = System.Drawing.Color.Black;
            lblTAN.ForeColor = System.Drawing.Color.Black;
            lblFinYear.ForeColor = System.Drawing.Color.Black;

            versiondiv.Style.Add("background-image", "url(../App_Themes/Standard/Images/bottomHeader.png);");
            menutable.Style.Add("background-color", "White");

            mnuTDS.DynamicHoverStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#a5adb0");
            mnuTDS.DynamicHoverStyle.BorderColor = System.Drawing.Color.LightGray;
            mnuTDS.DynamicHoverStyle.ForeColor = System.Drawing.Color.White;
            mnuTDS.DynamicMenuStyle.BackColor = System.Drawing.Color.White;
            mnuTDS.DynamicMenuStyle.BorderColor = System.Drawing.Color.LightGray;
            mnuTDS.DynamicMenuStyle.ForeColor = System.Drawing.Color.Black;
            mnuTDS.StaticHoverStyle.ForeColor = System.Drawing.Color.White;
            mnuTDS.StaticHoverStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#a5adb0");
        }
        else if (Convert.ToString(Session["SelectTheme"]) == "BlueTheme.css")
        {
            lblVersion.ForeColor = System.Drawing.Color.White;
            expirydays.ForeColor = System.Drawing.Color.White;
            lblTAN.ForeColor = System.Drawing.Color.White;
            lblFinYear.ForeColor = System.Drawing.Color.White;

            versiondiv.Style.Add("background", "#003282");
            versiondiv.Style.Add("color", "White");
            menutable.Style.Add("background-color", "#d6e4f9");
            mnuTDS.DynamicHoverStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#597AAE");
            mnuTDS.DynamicHoverStyle.BorderColor = System.Drawing.ColorTranslator.FromHtml("#597AAE");
            mnuTDS.DynamicHoverStyle.ForeColor = System.Drawing.Color.White;
            mnuTDS.DynamicMenuStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#d6e4f9");
            mnuTDS.DynamicMenuStyle.BorderColor = System.Drawing.ColorTranslator.FromHtml("#597AAE");
            mnuTDS.DynamicMenuStyle.ForeColor = System.Drawing.Color.Black;
            mnuTDS.StaticHoverStyle.ForeColor = System.Drawing.Color.White;
            mnuTDS.StaticHoverStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#597AAE");
        }
        else
        {
            lblVersion.ForeColor = System.Drawing.Color.Black;
            expirydays.ForeColor = System.Drawing.Color.Black;
            lblTAN.ForeColor = System.Drawing.Color.Black;
            lblFinYear.ForeColor = System.Drawing.Color.Black;
            versiondiv.Style.Add("background-image", "url(../App_Themes/Standard/Images/bottomHeader-Orange.png);");
            menutable.Style.Add("background-color", "#fdd492");
            mnuTDS.DynamicHoverStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#f26222");
            mnuTDS.DynamicHoverStyle.BorderColor = System.Drawing.ColorTranslator.FromHtml("#f26222");
            mnuTDS.DynamicHoverStyle.ForeColor = System.Drawing.Color.White;
            mnuTDS.DynamicMenuStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#fdd492");
            mnuTDS.DynamicMenuStyle.BorderColor = System.Drawing.ColorTranslator.FromHtml("#f26222");
            mnuTDS.DynamicMenuStyle.ForeColor = System.Drawing.Color.Black;
            mnuTDS.StaticHoverStyle.ForeColor = System.Drawing.Color.White;
            mnuTDS.StaticHoverStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#f26222");
        }


        // FindItem looks up an item by its value path, with "/" as the default separator, and
        // returns null when the item is absent. Each removal here is unconditional, and the guard
        // skips any item that is already gone.
        if (mnuTDS.FindItem("mnuImportExport" + "/" + "mnuImport15GH") != null)
            mnuTDS.FindItem("mnuImportExport").ChildItems.Remove(mnuTDS.FindItem("mnuImportExport" + "/" + "mnuImport15GH"));
        // "mnuQuarter1" and "mnuQuarter" + 1 build the same string, so the checked path and the
        // removed item's path match.
        if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter1" + "/" + "mnuCorrectionF15GHQ" + 1) != null)
            mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 1).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 1 + "/" + "mnuCorrectionF15GHQ" + 1));
        if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter2" + "/" + "mnuCorrectionF15GHQ" + 2) != null)
            mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 2).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 2 + "/" + "mnuCorrectionF15GHQ" + 2));
        if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter3" + "/" + "mnuCorrectionF15GHQ" + 3) != null)
            mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 3).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 3 + "/" + "mnuCorrectionF15GHQ" + 3));
        if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter4" + "/" + "mnuCorrectionF15GHQ" + 4) != null)
            mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 4).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter4" + "/" + "mnuCorrectionF15GHQ" + 4));

        // && binds tighter than ||, so this reads as "none of these ten flags is set" OR "the
        // financial year is 2015 or earlier". For example, FinYear "2014" enters the block
        // whatever flags the license holds.
        if (!ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ZENVIVOBank] &&
            !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.RALNELIABank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.MISATRABank] &&
            !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CalmeraBank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Corporate] &&
            !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CorporateBank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BELLARA] &&
           !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ALVIREL] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.MIVAREX] &&
           !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BankerMenu] || (Common.ConvertToInt(SessionHelper.Current.FinYear) <= 2015))
        {
            // Walks quarters 1 to 4 of the mnuForm26Q branch; a quarter that is missing is
            // skipped.
            for (int i = 1; i <= 4; i++)
            {
                if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i) != null)
                {
                    if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i + "/" + "mnuDetailsF15GQ" + i) != null)
                    {
                        // The detail item is removed outright for quarters 1 and 2 of 2015, or
                        // when none of the first five flags is set.
                        if (((i == 1 || i == 2) && Common.ConvertToInt(SessionHelper.Current.FinYear) == 2015) || (!ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ZENVIVOBank] &&
                            !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.RALNELIABank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.MISATRABank] &&
                            !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CalmeraBank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Corporate]))
                        {
                            mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i + "/" + "mnuDetailsF15GQ" + i));
                        }
                        else
                        {
                            // Reaching this branch means at least one of the five flags is set, so
                            // removal comes down to the year being before 2015. For example, year
                            // 2015 and quarter 3 with one of these flags set keeps the item, while
                            // year 2014 removes it.
                            if (Common.ConvertToInt(SessionHelper.Current.FinYear) < 2015 || (!ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ZENVIVOBank] &&
                                !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.RALNELIABank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.MISATRABank] &&
                                !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CalmeraBank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Corporate]))
                                mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i + "/" + "mnuDetailsF15GQ" + i));
                        }
                    }

                    // Applies the same rules to the mnuDetailsF15HQ item of the quarter as the
                    // block above applies to mnuDetailsF15GQ.
                    if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i + "/" + "mnuDetailsF15HQ" + i) != null)
                    {
                        if (((i == 1 || i == 2) && Common.ConvertToInt(SessionHelper.Current.FinYear) == 2015) || (!ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ZENVIVOBank] &&
                            !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.RALNELIABank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.MISATRABank] &&
                            !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CalmeraBank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Corporate]))
                        {
                            mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i + "/" + "mnuDetailsF15HQ" + i));
                        }
                        else
                        {
                            if (Common.ConvertToInt(SessionHelper.Current.FinYear) < 2015 || (!ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ZENVIVOBank] &&
                                !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.RALNELIABank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.MISATRABank] &&
                                !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CalmeraBank] && !ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Corporate]))
                                mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + i + "/" + "mnuDetailsF15HQ" + i));
                        }
                    }
                }
            }
            // These items are removed only inside this licensed/year block. The import and
            // correction removals that follow repeat those at the top of the method, so by now
            // their guards find nothing.
            if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuAckNo15GHF26") != null)
                mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuAckNo15GHF26"));
            if (mnuTDS.FindItem("mnuAdministration" + "/" + "mnuBulkEreturnF15GH") != null)
                mnuTDS.FindItem("mnuAdministration").ChildItems.Remove(mnuTDS.FindItem("mnuAdministration" + "/" + "mnuBulkEreturnF15GH"));
            if (mnuTDS.FindItem("mnuImportExport" + "/" + "mnuImport15GH") != null)
                mnuTDS.FindItem("mnuImportExport").ChildItems.Remove(mnuTDS.FindItem("mnuImportExport" + "/" + "mnuImport15GH"));
            if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter1" + "/" + "mnuCorrectionF15GHQ" + 1) != null)
                mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 1).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 1 + "/" + "mnuCorrectionF15GHQ" + 1));
            if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter2" + "/" + "mnuCorrectionF15GHQ" + 2) != null)
                mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 2).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 2 + "/" + "mnuCorrectionF15GHQ" + 2));
            if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter3" + "/" + "mnuCorrectionF15GHQ" + 3) != null)
                mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 3).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 3 + "/" + "mnuCorrectionF15GHQ" + 3));
            if (mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter4" + "/" + "mnuCorrectionF15GHQ" + 4) != null)
                mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter" + 4).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q" + "/" + "mnuQuarter4" + "/" + "mnuCorrectionF15GHQ" + 4));
        }



        // The AddLocationCode flag becomes the boolean passed to GetDeductorTAN.
        bool _isBackedFromLogin = Convert.ToBoolean(ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AddLocationCode] ? 1 : 0);
        // The TAN is reloaded on every request, postbacks included, for the currently selected
        // branch, and stored on the session for the header label below.
        SessionHelper.Current.TAN = new DeductorFacade().GetDeductorTAN(SessionHelper.Current.SelectedBranchID, _isBackedFromLogin);

        try
        {
            // If the current user cannot be built from the session and application state, the user
            // is logged out. Response.Redirect with one argument ends the response, so nothing
            // after it runs.
            currentUserDetail = new CurrentUserDetails(Session, Application);
        }
        catch
        {
            Response.Redirect("~/Authentication/LogOut.aspx");
        }

        // A user must be authenticated, have an authentication service on the session, and have a
        // non-zero selected branch. Otherwise the else branch logs them out.
        if (HttpContext.Current.User.Identity.IsAuthenticated && SessionHelper.Current.AuthenticationService != null && SessionHelper.Current.SelectedBranchID != 0)
        {
            // The license checks and label setup run only on the first GET. Postbacks skip all of
            // them.
            if (!Page.IsPostBack)
            {
                if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CloseBrowser])
                    hdnCloseBrowser.Value = "1";

                // The user's licences are loaded before the checks below run, and only when the
                // LicenceToRole flag is set.
                if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.LicenceToRole])
                {
                    _userLicences = new UserRoles();
                    _userLicences = new UserRolesFacade().GetLicences(SessionHelper.Current.AuthenticationService.AuthenticatedUser.UserID);
                }

                // This block runs the license and branch checks one after another on the first
                // load.
                CheckLicense();
                CheckLicenseForKB();
                CheckLicenceForIB();
                CheckLicenseForUBI();
                CheckLicenseForAuditTrial(string.Empty);
                CheckLicenseForOBC();
                CheckLicenseForTMB();
                CheckLicenseForMelriNix();
                CheckLicenseForFENNORIX();
                CheckNewOldLicForFENNORIX();
                CheckLicenseForCB();
                LoadUserBranchDetails();
                LoadAccessSecurity();
                CheckLicenceForLogo();
                CheckLicenseForAB();
                CheckLicenseForUB();
                CheckLicenseForBranchUser();
                CheckLicenceForCorp();
                CheckLicenseForBulkEReturn();
                CheckLicenseForSYNORO();
                CheckLicenseForJK();
                CheckLicenseForDRAROVIO();
                CheckFor26QAA();
                EnableDisableMenu();
                CheckLicenseForZoROConcept();
                CheckLicenseForBOM();
                CheckLicenseForBOB();
                CheckLicenseForBOI();


                // Uses the same EnableAudit flag that set hdnIsCBI during Init.
                if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EnableAudit])
                {
                    lbleTDSCellofROs.Visible = true;
                }
                else
                {
                    lbleTDSCellofROs.Visible = false;
                }


                // The password-expiry display applies only under the CalmeraBank or EnableAudit
                // flags, or when DefaultPwdSet is "1".
                if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CalmeraBank] || ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EnableAudit] ||
                    hdnDefaultPwdSet.Value == "1")
                {
                    DefaultSettings defSettings = new DefaultSettingsFacade().GetDefaultSettings();
                    User usr = new UserFacade().GetUserDetail(SessionHelper.Current.AuthenticationService.AuthenticatedUser.UserID, string.Empty);
                    int expDays = defSettings.PwdExpiryDays;
                    // A configured expiry of 0 days turns the countdown off entirely; user ID 1
                    // never sees it either.
                    if (expDays == 0)
                        expirydays.Visible = false;
                    else
                    {
                        if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.UserID == 1)
                            expirydays.Visible = false;
                        else
                        {
                            // When MaxDefaultExpiryDays is 0, the label's visibility is left
                            // untouched.
                            if (SessionHelper.Current.MaxDefaultExpiryDays != 0)
                            {
                                // The check is strictly greater than the maximum. For example,
                                // with a maximum of 90, day 91 counts as expired and day 90 still
                                // shows the remaining days.
                                if (SessionHelper.Current.DaysSincePasswordChanged > SessionHelper.Current.MaxDefaultExpiryDays)
                                {
                                    // On expiry the menu and the user-name control are disabled,
                                    // and an alert runs once the page loads. The user can still
                                    // reach the password change page some other way.
                                    expirydays.Visible = false;
                                    mnuTDS.Enabled = false;
                                    lblUserName.Enabled = false;
                                    string pwdscript = "";
                                    pwdscript = "<script language='javascript'>alert('Password has Expired.\\nChange Password to Continue.');</script>";
                                    // RegisterStartupScript takes this string as-is, including the
                                    // script tags, and places it near the end of the form so it
                                    // runs after the page is parsed.
                                    Page.ClientScript.RegisterStartupScript(this.GetType(), "onload", pwdscript);
                                }
                                else
                                {
                                    expirydays.Visible = true;
                                    expirydays.Text = "Password expires in : " + Convert.ToString(SessionHelper.Current.RemainingExpiryDays) + " days";
                                    // Fewer than 10 remaining days turns the label red; for
                                    // example, 9 days shows red and 10 shows blue.
                                    if (SessionHelper.Current.RemainingExpiryDays < 10)
                                        expirydays.ForeColor = System.Drawing.Color.Red;
                                    else
                                        expirydays.ForeColor = System.Drawing.Color.Blue;
                                }
                            }

                        }
                    }
                }

                if (!string.IsNullOrEmpty(SessionHelper.Current.FinYear))
                {
                    if (hdnIsCustTaxs.Value != "1")
                        lblFinYear.Text = "Financial Year : " + SessionHelper.Current.FinYear + "-" + (Convert.ToInt32(SessionHelper.Current.FinYear.Substring(2)) + 1);
                }
                if (!string.IsNullOrEmpty(SessionHelper.Current.TAN))
                {
                    if (hdnIsCustTaxs.Value != "1")
                        lblTAN.Text = "TAN : " + SessionHelper.Current.TAN;
                }
                // Customer-tax mode overrides both labels: the TAN is blanked and the year label
                // shows a fixed title.
                if (hdnIsCustTaxs.Value == "1")
                {
                    lblTAN.Text = "";
                    lblFinYear.Text = "Customer Tax Challan Payments";
                }

                // The culture is built with useUserOverride false, which gives a writable
                // instance, so its date separator and short pattern can be changed. After this,
                // short dates on this thread read dd/MM/yyyy; for example, 5 March 2016 becomes
                // 05/03/2016.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
                Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";

            }
        }
        else
        {
            // This runs when the login, authentication service or selected branch is missing, even
            // if building the user details above succeeded.
            Response.Redirect("~/Authentication/LogOut.aspx");
        }

        // The customer-tax login flag is read from the session on every request, postbacks
        // included, to give the menu extra height.
        if (this.Session["CUSTTAXLOGIN"] == "1")
        {
            mnuTDS.Style.Add("min-height", "60px");
        }

        Response.AddHeader("Cache-Control", "no-cache,no-store");
        Response.AddHeader("Pragma", "no-cache");
        Response.AddHeader("Expires", "0");
    }
}
