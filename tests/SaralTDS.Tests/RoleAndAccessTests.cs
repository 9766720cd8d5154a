/*
 * Checks how role flags, assigned features and access.set rows narrow the menu. Each test seeds
 * users and licence grants, then compares what different users see on the home page.
 */
using Jalsano.WebLicense;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>The role rules (LoadAccessSecurity, the auditor, the user's assigned features) and the access.set rows.</summary>
    public class RoleAndAccessTests
    {
        [Fact]
        public void Form24GIsForAdminsOfABranchWithChildren()
        {
            // Branch 2's parent is branch 1, so branch 1 has a child; admin and branchadmin both
            // sit at branch 1.
            Site site = new Site(Rows.Branch(2, "BR2", parent: 1) + Rows.User(2, "branchadmin", role: "IsBranchAdmin") + Rows.User(3, "clerk"));
            site.Host.Grant(FinYear.Fy2019, Access.EPMS27FORM15GH);
            Assert.True(site.Browser().Home().Has("mnuForm24G/mnueReturn"));
            Assert.True(site.Browser().Home("branchadmin").Has("mnuForm24G"));
            Assert.False(site.Browser().Home("clerk").Has("mnuForm24G"));

            Browser child = site.Browser();
            child.SignIn(branch: "2");
            // At branch 2, which has no children, even the admin loses Form 24G.
            Assert.False(child.Open("Shared/Home.aspx").Has("mnuForm24G"));
        }

        [Fact]
        public void AuditorKeepsAdministrationButLosesMastersFormsAndTools()
        {
            Site site = new Site(Rows.User(2, "auditor", role: "IsAuditor") + Rows.User(3, "clerk"));
            site.Host.Grant(FinYear.Fy2019, Access.AuditView, Access.EPMS24Q);
            Page auditor = site.Browser().Home("auditor");
            Assert.True(auditor.Has("mnuAdministration"));
            // Even with AuditView and EPMS24Q granted, the auditor sees none of these menus.
            Assert.False(auditor.Has("mnuMasters") || auditor.Has("mnuForm24Q") || auditor.Has("mnuTaxRelated") || auditor.Has("mnuTool"));

            Page clerk = site.Browser().Home("clerk");
            Assert.False(clerk.Has("mnuAdministration"));
            Assert.True(clerk.Has("mnuMasters/mnuDeducteeEmp") && clerk.Has("mnuForm24Q"));
        }

        [Fact]
        public void AssignedFeaturesDecideAUsersForms()
        {
            // clerk is assigned Form24Q switched on and Form26Q switched off.
            Site site = new Site(Rows.User(2, "clerk") + "INSERT INTO UserFeatures VALUES (2, 'Form24Q', 1), (2, 'Form26Q', 0);");
            site.Host.Grant(FinYear.Fy2019, Access.LicenceToRole, Access.AdminSettings, Access.EPMS24Q, Access.EPMS26Q, Access.UserManagement);
            Page clerk = site.Browser().Home("clerk");
            Assert.True(clerk.Has("mnuForm24Q"));
            Assert.False(clerk.Has("mnuForm26Q"));
            Assert.True(clerk.Has("mnuAdministration"));
            // Administration shows, but its user and user-role items are withheld from the clerk.
            Assert.False(clerk.Has("mnuAdministration/mnuUsers") || clerk.Has("mnuAdministration/mnuUserRoles"));
        }

        [Fact]
        public void AccessSetMatchesFormAndButtonWhateverTheCaseAndSpaces()
        {
            // The first row's lowercase names, padded with spaces, still match F24Q and the
            // challan item, and its zero flags hide that item in every quarter. The DQR row keeps
            // DQR shown.
            Site site = new Site("", null, "access.set", " f24q ^ challandetails ^0^0^0\nF24Q^DQR^1^1^1\n");
            site.Host.Grant(FinYear.Fy2019, Access.EPMS24Q);
            Page home = site.Browser().Home();
            Assert.False(home.Has("mnuForm24Q/mnuQuarter1/mnuChaDetailsF24Q1") || home.Has("mnuForm24Q/mnuQuarter4/mnuChaDetailsF24Q4"));
            // Deduction details has no row of its own and stays shown.
            Assert.True(home.Has("mnuForm24Q/mnuQuarter1/mnuDQRF24Q1") && home.Has("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1"));
        }
    }
}
