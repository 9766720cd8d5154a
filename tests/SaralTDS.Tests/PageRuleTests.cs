/*
 * Pins two page rules through the hosted site. The first is the password-expiry notice's colour
 * threshold and the cases where it is left out; the second sends a postback carrying another
 * user's view state to the no-access page.
 */
using Jalsano.WebLicense;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>The rules of the password-expiry notice and of the anti-XSRF guard.</summary>
    public class PageRuleTests
    {
        [Fact]
        public void ExpiryNoticeTurnsRedUnderTenDaysAndIsNotShownToTheFirstUserOrWithoutExpiry()
        {
            // Ages of 80 and 81 days leave 10 and 9 days: 10 is shown in blue and 9 in red.
            Site site = new Site(Rows.User(2, "tendays", passwordAgeDays: 80) + Rows.User(3, "ninedays", passwordAgeDays: 81));
            site.Host.Grant(FinYear.Fy2019, Access.EnableAudit);
            Page ten = site.Browser().Home("tendays");
            Assert.Equal("Password expires in : 10 days", ten.Text("ctl00_expirydays"));
            Assert.Contains("color:Blue", ten.Tag("ctl00_expirydays"));
            Assert.Contains("color:Red", site.Browser().Home("ninedays").Tag("ctl00_expirydays"));
            // The seeded admin gets no notice.
            Assert.Equal("", site.Browser().Home().Tag("ctl00_expirydays"));

            // Setting PwdExpiryDays to 0 turns the notice off, even for the 81-day user, at the
            // next sign-in.
            site.Sql("UPDATE DefaultSettings SET PwdExpiryDays = 0;");
            Assert.Equal("", site.Browser().Home("ninedays").Tag("ctl00_expirydays"));
        }

        [Fact]
        public void PostbackOfAnotherUsersPageIsBlocked()
        {
            Site site = new Site(Rows.User(2, "clerk"));
            Browser browser = site.Browser();
            browser.Home();
            Page adminsPage = browser.Page;
            Assert.Equal("/Authentication/LogOut.aspx", browser.Click("mnuLogOut").Location);
            browser.Get("Authentication/LogOut.aspx");

            browser.Home("clerk");
            Assert.Equal("/Shared/Home.aspx", browser.Click("mnuHome").Location);
            // Post keeps the clerk's own hidden fields and swaps in only the admin's view state
            // and menu argument, so the view state alone causes the block.
            Assert.Equal("/Licensing/NoAccess.htm", browser.Post("Shared/Home.aspx", "__VIEWSTATE", adminsPage.Hidden["__VIEWSTATE"],
                "__EVENTTARGET", "ctl00$mnuTDS", "__EVENTARGUMENT", adminsPage.Argument("mnuHome")).Location);
        }
    }
}
