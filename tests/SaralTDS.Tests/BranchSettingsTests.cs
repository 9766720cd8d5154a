/*
 * Checks how the Web.config settings given to each test site change the master page: the staff and
 * pensioner branch codes, the bulk e-return switch, and settings left empty.
 */
using Jalsano.WebLicense;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>The branch settings of Web.config that the master page reads.</summary>
    public class BranchSettingsTests
    {
        [Fact]
        public void StaffAndPensionerBranchesKeepForm24QUnderTheZoneLicence()
        {
            // The settings hold the codes in lower case while the branch rows hold them in upper
            // case, yet branches 2 and 3 are expected to match; branch 4 matches neither.
            Site site = new Site(Rows.Branch(2, "STF") + Rows.Branch(3, "OP") + Rows.Branch(4, "BR4"), new[] { "StaffBranchCode=stf", "OPBranchCode=op" });
            site.Host.Grant(FinYear.Fy2019, Access.AlLOW_ZORO, Access.EPMS24Q);
            foreach (string branch in new[] { "2", "3" })
            {
                Browser browser = site.Browser();
                browser.SignIn(branch: branch);
                Page home = browser.Open("Shared/Home.aspx");
                Assert.True(home.Has("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1"));
                // Inside a staff or pensioner branch, the plain deduction details item stays and
                // its staff variant is absent.
                Assert.False(home.Has("mnuForm24Q/mnuQuarter1/mnuDedDetailsStaffF24Q1"));
            }
            Browser other = site.Browser();
            other.SignIn(branch: "4");
            Assert.False(other.Open("Shared/Home.aspx").Has("mnuForm24Q"));

            // With codes that match no branch, the same grants leave the default home page without
            // any Form 24Q menu.
            site = new Site("", new[] { "StaffBranchCode=none", "OPBranchCode=none" });
            site.Host.Grant(FinYear.Fy2019, Access.AlLOW_ZORO, Access.EPMS24Q);
            Assert.False(site.Browser().Home().Has("mnuForm24Q"));
        }

        [Fact]
        public void BulkEReturnSettingOpensItToTheSuperAdmin()
        {
            Site site = new Site(Rows.User(2, "branchadmin", role: "IsBranchAdmin"), new[] { "EnableBulkeReturn=1" });
            Assert.True(site.Browser().Home().Has("mnuAdministration/mnuBulkEreturn"));
            // The setting shows the item to the default super admin only; a branch admin sees
            // none, and neither does a site without the setting.
            Assert.False(site.Browser().Home("branchadmin").Has("mnuAdministration/mnuBulkEreturn"));
            Assert.False(new Site().Browser().Home().Has("mnuAdministration/mnuBulkEreturn"));
        }

        [Fact]
        public void SettingsLeftOutTakeTheirNeutralValue()
        {
            Site site = new Site("", new[] { "CorrectionRequest=", "CtrlKeyBlock=", "DefaultPwdSet=", "Logo=", "EnableForm26QAA=1" });
            Page home = site.Browser().Home();
            Assert.False(home.Has("mnuGrievanceAddressal") || home.Has("mnuForm26QAA"));
            // Empty values fall back to 1 for the key block and 0 for the set password, and leave
            // no logo image; an empty correction request setting hides grievance addressal.
            Assert.Equal("1", home.Hidden["ctl00$hdnCtrlKeyBlock"]);
            Assert.Equal("0", home.Hidden["ctl00$hdnDefaultPwdSet"]);
            Assert.Equal("", home.Tag("ctl00_Image1"));
        }
    }
}
