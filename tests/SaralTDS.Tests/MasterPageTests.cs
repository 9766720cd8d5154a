/*
 * Checks the shared frame every signed-in page gets by driving a hosted copy of the site through
 * Site and Browser. Each test builds a Site with its own rows, appSettings or root files, signs in
 * and reads the rendered home page. Assertions cover the header labels, the session and log-out
 * guards, theme stylesheets and inline colours, and how licence grants, roles, branch files and
 * settings trim the menu. They also cover the encrypted query strings that menu clicks redirect
 * to, the expiry and trial notices, the anti-XSRF cookie, response headers and hidden fields.
 * After each licence grant a test signs in again to read the new menu.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Jalsano.WebLicense;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>One test for each thing the master page does, driving the real site as a user does.</summary>
    public class MasterPageTests
    {
        [Fact]
        public void SignInShowsTheFrame()
        {
            // Branch 2 gets its own TAN through the Deductor row, and ravi belongs to that branch;
            // sita is inserted by hand with a raw hash instead of through Rows.User.
            Site site = new Site(Rows.Branch(2, "MUM", "Mumbai Fort Brn") + "INSERT INTO Deductor VALUES (2, 'MUMS12345A');" + Rows.User(2, "ravi", branch: 2) +
                "INSERT INTO Users (UserID, UserName, PasswordHash, BranchID) VALUES (3, 'sita', '8c6976e5b5410415bde908bd4dee15dfb167a9c873fc4bb8a81f6f2ab448a918', 1);");
            Browser browser = site.Browser();
            // A wrong password leaves the browser on the login page, so there is no redirect and
            // Location is null, and that page carries the error text.
            Assert.Null(browser.SignIn("ravi", "wrong", branch: "2").Location);
            Assert.Contains("The user name or the password is wrong.", browser.Page.Html);
            // a password kept as its unsalted SHA-256 ("admin" here) is not a stored password
            Assert.Null(browser.SignIn("sita", "admin").Location);
            // Neither failed attempt signed the browser in, so the home page still redirects to
            // the login page.
            Assert.StartsWith("/Authentication/Login.aspx", browser.Get("Shared/Home.aspx").Location);

            // The right password, with branch 2 chosen, redirects to the home page.
            Assert.Equal("/Shared/Home.aspx", browser.SignIn("ravi", "admin", branch: "2").Location);
            Page home = browser.Open("Shared/Home.aspx");
            // The 15-character branch name is cut to its first 14 characters with "..." after
            // them, following the user name and an @.
            Assert.Equal("ravi@Mumbai Fort Br...", home.Text("ctl00_lblUserName"));
            // SignIn's default year "2019" is shown as the span 2019-20.
            Assert.Equal("Financial Year : 2019-20", home.Text("ctl00_lblFinYear"));
            // The TAN comes from the Deductor row of the branch signed in to, here branch 2.
            Assert.Equal("TAN : MUMS12345A", home.Text("ctl00_lblTAN"));
            // Only the shape of the version is fixed: three dotted numbers, then a day-month-year
            // date with a three-letter month in brackets.
            Assert.Matches(@"^Version \d+\.\d+\.\d+ \(\d\d-\w{3}-\d{4}\)$", home.Text("ctl00_lblVersion"));
            Assert.True(home.Has("mnuHome") && home.Has("mnuLogOut"));
        }

        [Fact]
        public void SessionGuardSendsToLogOutAndLogOutEndsTheSession()
        {
            Site site = new Site();
            Browser browser = site.Browser();
            browser.Home();
            // Only the session cookie is removed and the other cookies stay, so the page finds a
            // sign-in without its session and sends the browser to the log-out page.
            browser.Cookies.Remove("ASP.NET_SessionId");
            Assert.Equal("/Authentication/LogOut.aspx", browser.Get("Shared/Home.aspx").Location);

            browser.Home();
            // A copy of the signed-in cookies, replayed after log-out to show that the session
            // cannot be resumed.
            Dictionary<string, string> signedIn = new Dictionary<string, string>(browser.Cookies);
            Assert.Equal("/Authentication/LogOut.aspx", browser.Click("mnuLogOut").Location);
            // Opening the log-out page sends the browser on to the login page, and Send drops any
            // cookies the reply expires.
            Assert.Equal("/Authentication/Login.aspx", browser.Get("Authentication/LogOut.aspx").Location);
            // Once signed out, the home page asks for sign-in with a ReturnUrl instead of going to
            // log-out.
            Assert.StartsWith("/Authentication/Login.aspx?ReturnUrl=", browser.Get("Shared/Home.aspx").Location);
            foreach (var cookie in signedIn)
                browser.Cookies[cookie.Key] = cookie.Value;
            // Restoring the old cookies does not sign the browser back in: the ended session trips
            // the session guard again.
            Assert.Equal("/Authentication/LogOut.aspx", browser.Get("Shared/Home.aspx").Location);
        }

        [Fact]
        public void ThemesSetTheirStylesheetAndColours()
        {
            Site site = new Site();
            // Home signs in with the chosen theme; the grey theme keeps a white menu and the plain
            // bottom header image.
            Page grey = site.Browser().Home(theme: "GreyTheme.css");
            Assert.Contains("href=\"/App_Themes/Standard/GreyTheme.css\"", grey.Html);
            // Tag returns only the opening tag, so these checks read the element's inline style
            // attribute.
            Assert.Contains("background-color:White", grey.Tag("ctl00_menutable"));
            Assert.Contains("bottomHeader.png", grey.Tag("ctl00_versiondiv"));

            Page blue = site.Browser().Home(theme: "BlueTheme.css");
            Assert.Contains("href=\"/App_Themes/Standard/BlueTheme.css\"", blue.Html);
            Assert.Contains("background:#003282", blue.Tag("ctl00_versiondiv"));
            Assert.Contains("color:White", blue.Tag("ctl00_lblVersion"));

            // Home's default theme is OrangeTheme.css, so this page shows the orange stylesheet
            // and colours.
            Page orange = site.Browser().Home();
            Assert.Contains("href=\"/App_Themes/Standard/OrangeTheme.css\"", orange.Html);
            Assert.Contains("bottomHeader-Orange.png", orange.Tag("ctl00_versiondiv"));
            Assert.Contains("background-color:#fdd492", orange.Tag("ctl00_menutable"));
        }

        [Fact]
        public void LicenceTrimsTheMenu()
        {
            Site site = new Site();
            Page home = site.Browser().Home();
            // With no licence granted, none of the form menus appear, and neither do
            // Import/Export, Settings and Help; the administration and masters items show without
            // any grant.
            Assert.False(home.Has("mnuForm24Q") || home.Has("mnuForm26Q") || home.Has("mnuForm27Q") || home.Has("mnuForm27EQ"));
            Assert.False(home.Has("mnuImportExport") || home.Has("mnuSettings") || home.Has("mnuHelp"));
            Assert.True(home.Has("mnuAdministration/mnuBranch") && home.Has("mnuMasters/mnuDeductor"));

            // Grants are per financial year: 24Q and 26Q are licensed for 2019 only.
            site.Host.Grant(FinYear.Fy2019, Access.EPMS24Q, Access.EPMS26Q);
            // The menu is read from a new sign-in made after the grant.
            home = site.Browser().Home();
            Assert.True(home.Has("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1") && home.Has("mnuForm26Q/mnuQuarter4/mnuChaDetailsF26Q4"));
            Assert.False(home.Has("mnuForm27Q"));
            // Signing in for 2020, which has no grant, shows no 24Q menu.
            Assert.False(site.Browser().Home(year: "2020").Has("mnuForm24Q"));
        }

        [Fact]
        public void RolesTrimTheMenu()
        {
            // User 1 is the seeded admin; branchadmin gets the IsBranchAdmin flag and clerk gets
            // no role.
            Site site = new Site(Rows.User(2, "branchadmin", role: "IsBranchAdmin") + Rows.User(3, "clerk"));
            Page admin = site.Browser().Home();
            Assert.True(admin.Has("mnuAdministration/mnuSummary") && admin.Has("mnuAdministration/mnuDefaultSettings"));

            Page branchAdmin = site.Browser().Home("branchadmin");
            Assert.True(branchAdmin.Has("mnuAdministration/mnuBranch"));
            // A branch admin manages branches but does not see the summary, user log or default
            // settings.
            Assert.False(branchAdmin.Has("mnuAdministration/mnuSummary") || branchAdmin.Has("mnuAdministration/mnuUserLog") || branchAdmin.Has("mnuAdministration/mnuDefaultSettings"));

            Page clerk = site.Browser().Home("clerk");
            // A plain user sees no administration menu at all, while Home stays.
            Assert.False(clerk.Has("mnuAdministration"));
            Assert.True(clerk.Has("mnuHome"));
        }

        [Fact]
        public void AccessSetRowsDecideByRole()
        {
            // By the assertions below, the three flags in each access.set row apply in order to
            // the admin, the branch admin and the plain user, with 1 showing the item. So Tools
            // (0,1,0) shows only to the branch admin, and TaxRelated (1,0,1) shows to all but the
            // branch admin.
            Site site = new Site(Rows.User(2, "branchadmin", role: "IsBranchAdmin") + Rows.User(3, "clerk"), null,
            "access.set", "Tools^Tools^0^1^0\nTaxRelated^TaxRelated^1^0^1\n");
            Page admin = site.Browser().Home();
            Assert.False(admin.Has("mnuTool"));
            Assert.True(admin.Has("mnuTaxRelated"));

            Page branchAdmin = site.Browser().Home("branchadmin");
            Assert.True(branchAdmin.Has("mnuTool"));
            Assert.False(branchAdmin.Has("mnuTaxRelated"));

            Page clerk = site.Browser().Home("clerk");
            Assert.False(clerk.Has("mnuTool"));
            Assert.True(clerk.Has("mnuTaxRelated"));
        }

        [Fact]
        public void BranchFilesAndSettingsShapeTheMenu()
        {
            // Branch 2 is a zone office (code ZO1, type ZO). The settings turn on correction
            // requests, the logo and Form 26QAA with HO as its branch. By the assertions, the F24Q
            // line in ShowMenu.txt shows 24Q at ZO1 but not at HO.
            Site site = new Site(Rows.Branch(2, "ZO1", "Zone", "ZO"), new[] { "CorrectionRequest=1", "Logo=1", "EnableForm26QAA=1", "Form26QAAHOBranchCode=HO" },
            "ShowMenu.txt", "F24Q=,ZO1,=,ALL,=,");
            // Every form is licensed, so the licence is not what hides 24Q at HO below.
            site.Host.Grant(FinYear.Fy2019, Access.AlLOW_ZORO, Access.AlLOW_Form27Q, Access.EPMS24Q, Access.EPMS26Q, Access.EPMS27Q);
            Page home = site.Browser().Home();
            // At the HO branch the grievance item and Form 26QAA both appear.
            Assert.True(home.Has("mnuGrievanceAddressal") && home.Has("mnuForm26QAA"));
            // With Logo=1 the logo image element is rendered.
            Assert.True(home.Tag("ctl00_Image1") != "");
            Assert.False(home.Has("mnuForm24Q"));
            Assert.True(home.Has("mnuForm26Q") && home.Has("mnuForm27Q"));

            Browser zone = site.Browser();
            // Signs in as the admin at branch 2 with the default password.
            zone.SignIn(branch: "2");
            home = zone.Open("Shared/Home.aspx");
            // At ZO1 the 24Q form shows, and 26QAA, tied to HO, does not.
            Assert.True(home.Has("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1"));
            Assert.False(home.Has("mnuForm26QAA"));
        }

        [Fact]
        public void MenuClicksRedirectWithEncryptedValues()
        {
            Site site = new Site();
            site.Host.Grant(FinYear.Fy2019, Access.EPMS24Q);
            Browser browser = site.Browser();
            browser.Home();
            // A plain menu item redirects to its page with no query string.
            Assert.Equal("/Company/Branch.aspx", browser.Click("mnuAdministration/mnuBranch").Location);

            string first = browser.Click("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1").Location;
            Assert.StartsWith("/Deduction/Deduction.aspx?Form=", first);
            // The redirect is a rooted path, so a host is prepended to let Uri parse its query.
            var query = HttpUtility.ParseQueryString(new Uri("http://site" + first).Query);
            // The Form and Quarter values are encrypted, so neither carries its plain name.
            Assert.DoesNotContain("Form24", query["Form"]);
            Assert.DoesNotContain("Quarter1", query["Quarter"]);
            // The Form value is URL-safe characters ending in a digit from 0 to 2.
            Assert.Matches("^[A-Za-z0-9_-]+[0-2]$", query["Form"]);
            // The same click made twice gives a different location, so the encrypted values change
            // on each redirect.
            Assert.NotEqual(first, browser.Click("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1").Location);

            // The employee masters item redirects with an ID value.
            Assert.StartsWith("/Deductee/Employee.aspx?ID=", browser.Click("mnuMasters/mnuDeducteeEmp").Location);
        }

        [Fact]
        public void PasswordExpiryShowsDaysLeftAndBlocksWhenPast()
        {
            // Rows.User dates each password change that many days back. With DefaultPwdSet=1, an
            // age of 85 days shows 5 days left and 95 days is past, so the test expects a 90-day
            // limit.
            Site site = new Site(Rows.User(2, "soon", passwordAgeDays: 85) + Rows.User(3, "expired", passwordAgeDays: 95), new[] { "DefaultPwdSet=1" });
            Page soon = site.Browser().Home("soon");
            Assert.Equal("Password expires in : 5 days", soon.Text("ctl00_expirydays"));
            // Five days is under the ten-day threshold, so the notice is red.
            Assert.Contains("color:Red", soon.Tag("ctl00_expirydays"));

            Page expired = site.Browser().Home("expired");
            // An expired password gets no countdown; instead the page carries the expiry message
            // and disabled controls.
            Assert.Equal("", expired.Tag("ctl00_expirydays"));
            Assert.Contains("Password has Expired", expired.Html);
            Assert.Contains("disabled: true", expired.Html);
        }

        [Fact]
        public void TrialShowsTheDaysRemaining()
        {
            Site site = new Site();
            // With no trial set, no trial notice is rendered.
            Assert.Equal("", site.Browser().Home().Tag("divTrial"));
            // The extra hour keeps more than twelve whole days left when the page is built, so a
            // count that drops part-days reads 12 and not 11.
            site.Host.Trial(DateTime.Now.AddDays(12).AddHours(1));
            Assert.Contains("(12 days remaining)", site.Browser().Home().Html);
        }

        [Fact]
        public void MismatchedAntiXsrfTokenIsBlocked()
        {
            Site site = new Site();
            Browser browser = site.Browser();
            browser.Home();
            // Signing in sets a token cookie of 32 hex digits, and a click with that cookie
            // unchanged goes through.
            Assert.Matches("^[0-9a-f]{32}$", browser.Cookies["__AntiXsrfToken"]);
            Assert.Equal("/Company/Branch.aspx", browser.Click("mnuAdministration/mnuBranch").Location);

            // A different but well-formed token no longer matches the one the posted page holds,
            // so the click goes to NoAccess.
            browser.Cookies["__AntiXsrfToken"] = Guid.NewGuid().ToString("N");
            Assert.Equal("/Licensing/NoAccess.htm", browser.Click("mnuAdministration/mnuBranch").Location);
        }

        [Fact]
        public void HeadersAndPageSettings()
        {
            // Sets the idle timeout in DefaultSettings and CtrlKeyBlock in appSettings; both are
            // echoed into hidden fields.
            Site site = new Site("UPDATE DefaultSettings SET IdleTimeOut = 35;", new[] { "CtrlKeyBlock=0" });
            Browser browser = site.Browser();
            // This calls SignIn and then Get instead of Home, because the headers are on the Reply
            // and Home returns only the Page.
            browser.SignIn();
            Reply reply = browser.Get("Shared/Home.aspx");
            Assert.Contains("no-store", reply.Headers["Cache-Control"]);
            Assert.Contains("no-cache", reply.Headers["Pragma"]);
            Assert.Equal("35", browser.Page.Hidden["ctl00$hdnTimeout"]);
            Assert.Equal("0", browser.Page.Hidden["ctl00$hdnCtrlKeyBlock"]);
            // Without grants, the close-browser and audit flags are both 0.
            Assert.Equal("0", browser.Page.Hidden["ctl00$hdnCloseBrowser"]);
            Assert.Equal("0", browser.Page.Hidden["ctl00$hdnIsCBI"]);

            // Granting CloseBrowser and EnableAudit turns hdnCloseBrowser and hdnIsCBI to 1.
            site.Host.Grant(FinYear.Fy2019, Access.CloseBrowser, Access.EnableAudit);
            Page home = site.Browser().Home();
            Assert.Equal("1", home.Hidden["ctl00$hdnCloseBrowser"]);
            Assert.Equal("1", home.Hidden["ctl00$hdnIsCBI"]);
        }

        [Fact]
        public void CustomerTaxSignInShowsOnlyTheCustomerMenus()
        {
            // ct.config lists HO, the seeded branch 1, which is the admin's default sign-in
            // branch.
            Site site = new Site("", null, "ct.config", "HO\n");
            site.Host.Grant(FinYear.Fy2015, Access.KB, Access.EPMS26Q);
            // Signs in with the customer-tax box checked, for 2015, where KB and 26Q are granted.
            Page home = site.Browser().Home(year: "2015", customerTax: true);
            Assert.True(home.Has("mnuCustomerDetails/mnuDirectTax"));
            Assert.False(home.Has("mnuAdministration") || home.Has("mnuMasters") || home.Has("mnuForm26Q") || home.Has("mnuTaxRelated"));
            // The year label is replaced by the customer-tax heading, and the TAN label is blank.
            Assert.Equal("Customer Tax Challan Payments", home.Text("ctl00_lblFinYear"));
            Assert.Equal("", home.Text("ctl00_lblTAN"));

            // The same user and year without the box get the normal menus.
            home = site.Browser().Home(year: "2015");
            Assert.False(home.Has("mnuCustomerDetails"));
            Assert.True(home.Has("mnuForm26Q") && home.Has("mnuAdministration"));
        }
    }
}
