/*
 * Runs each facade inside the hosted site through Host.Run, so its queries reach the site's own
 * database, which the test seeds with SQL rows first; results come back as joined strings, so one
 * assertion checks several calls.
 */
using System.IO;
using System.Linq;
using System.Web;
using Jalsano.Security;
using Jalsano.TDS.BusinessLayer.Facade;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>The facades' queries, run inside the hosted site against a database the test makes.</summary>
    public class FacadeTests
    {
        [Fact]
        public void BranchAndDeductorQueries()
        {
            // Branch 3 stands under 2 and branch 4 under 3; only branch 4 has a deductor.
            Site site = new Site(Rows.Branch(2, "ZO1", "Zone", "ZO") + Rows.Branch(3, "RO1", "Region", "RO", 2) + Rows.Branch(4, "BR4", "Branch", "", 3) +
            "INSERT INTO Deductor VALUES (4, 'PNEB01234C');");
            // Branch 1 (HO) comes with the database, the list follows ID order, and only the ZO
            // office type sets IsZonalOffice, so RO1 reads False.
            Assert.Equal("HO:False ZO1:True RO1:False BR4:False", site.Host.Run(() =>
                string.Join(" ", new CompanyFacade().GetCompanyBranchesDetail().Select(b => b.Code + ":" + b.IsZonalOffice))));
            Assert.Equal("False True True False", site.Host.Run(() =>
                string.Join(" ", new[] { 1, 2, 3, 4 }.Select(id => new CompanyFacade().IsBranchZORO(id)))));
            // The code lookup is case-sensitive here (ro1 gives 0), and the child count takes
            // direct children only: branch 2 counts RO1 but not BR4.
            Assert.Equal("3 0 1 0", site.Host.Run(() => new CompanyFacade().GetBranchID("RO1") + " " + new CompanyFacade().GetBranchID("ro1") + " " +
                new CompanyFacade().GetChildBranchCount(2) + " " + new CompanyFacade().GetChildBranchCount(4)));
            Assert.Null(site.Host.Run(() => new CompanyFacade().GetCompanyBranch(9)));
            // Branch 1 has no deductor, so the third call gives empty text rather than null.
            Assert.Equal("PNEB01234C|PNEB01234C - BR4|", site.Host.Run(() => new DeductorFacade().GetDeductorTAN(4, false) + "|" +
                new DeductorFacade().GetDeductorTAN(4, true) + "|" + new DeductorFacade().GetDeductorTAN(1, true)));
        }

        [Fact]
        public void UserQueriesAndSignIn()
        {
            Site site = new Site(Rows.User(2, "clerk", passwordAgeDays: 3) + "UPDATE Users SET ExcludeChallan = 1 WHERE UserID = 2;" +
            "INSERT INTO UserFeatures VALUES (2, 'FORM26Q', 1), (2, 'IMPORT', 0), (1, 'EXPORT', 1);");
            // The clerk's password is admin, so a different case fails; an unknown name fails
            // before any hash is compared.
            Assert.Equal("True False False", site.Host.Run(() => new AuthenticationService().SignIn("clerk", "admin") + " " +
                new AuthenticationService().SignIn("clerk", "Admin") + " " + new AuthenticationService().SignIn("nobody", "admin")));
            Assert.Equal("2 clerk 3", site.Host.Run(() => { var u = new UserFacade().GetUserDetail(0, "clerk"); return u.UserID + " " + u.UserName + " " + (System.DateTime.Today - u.PasswordChangedOn).Days; }));
            // A nonzero ID wins over the name: ID 1 yields admin although the name given is clerk.
            Assert.Equal("admin", site.Host.Run(() => new UserFacade().GetUserDetail(1, "clerk").UserName));
            // Only user 2's rows come back, in the order inserted, each with its assigned flag;
            // user 1's EXPORT row is left out.
            Assert.Equal("FORM26Q:True IMPORT:False", site.Host.Run(() =>
                string.Join(" ", new UserRolesFacade().GetLicences(2).Features.Select(f => f.FeatureName + ":" + f.IsAssigned))));
            Assert.Equal("True False", site.Host.Run(() => new DeductionFacade().IsExcludeChallan(2) + " " + new DeductionFacade().IsExcludeChallan(1)));
        }

        [Fact]
        public void ReversalQueriesAndTheDatabaseMadeAtFirstUse()
        {
            Site site = new Site(Rows.Branch(2, "BR2") + "INSERT INTO AssignBranch VALUES (1, 1), (1, 2);" +
            "INSERT INTO ReversalRequest (BranchID, Status) VALUES (1, 'Pending'), (2, 'Approved'), (2, 'Rejected');");
            // Branch 1 has only a pending request, and branch 2 an approved and a rejected one;
            // the rejected row counts for neither check.
            Assert.Equal("2 True False False True", site.Host.Run(() => new ReversalRequestFacade().GetAssignBranchCount(1) + " " +
                new ReversalRequestFacade().DisplayReversalRequest(1) + " " + new ReversalRequestFacade().ShowHideReversalOptions(1) + " " +
                new ReversalRequestFacade().DisplayReversalRequest(2) + " " + new ReversalRequestFacade().ShowHideReversalOptions(2)));

            Assert.Equal("20 90 Head Office", site.Host.Run(() =>
            {
                // Deleting the database file inside the site makes the next facade call build a
                // new one, holding the default settings and the Head Office branch.
                File.Delete(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "saraltds.db"));
                var settings = new DefaultSettingsFacade().GetDefaultSettings();
                return settings.IdleTimeOut + " " + settings.PwdExpiryDays + " " + new CompanyFacade().GetCompanyBranch(1).Name;
            }));
            site.Sql("DELETE FROM DefaultSettings;");
            // With the settings table emptied, GetDefaultSettings gives null.
            Assert.Null(site.Host.Run(() => new DefaultSettingsFacade().GetDefaultSettings()));
        }
    }
}
