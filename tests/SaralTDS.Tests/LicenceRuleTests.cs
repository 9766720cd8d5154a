/*
 * Each test builds a site, grants licence features per financial year through Host, and opens home
 * pages to check which menu items appear, what they read and where a click redirects. Host.Grant
 * only adds, so later steps in a test still see the earlier grants. Home without a year shows the
 * Fy2019 grants, while Home with a year or a user name switches the financial year or the
 * signed-in user.
 */
using System.Text.RegularExpressions;
using Jalsano.WebLicense;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>The licence rules of the master page, grouped by feature; each licence is set by the test's own call.</summary>
    public class LicenceRuleTests
    {
        [Fact]
        public void FifteenGAndHNeedABankLicenceAndTheirEReturnLicence()
        {
            Site site = new Site();
            site.Host.Grant(FinYear.Fy2019, Access.EPMS26Q);
            Page home = site.Browser().Home();
            // EPMS26Q alone gives neither the 15G nor the 15H details.
            Assert.False(home.Has("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1") || home.Has("mnuForm26Q/mnuQuarter1/mnuDetailsF15HQ1"));

            // ZENVIVOBank adds the 15G and 15H details but not their e-return item, which waits
            // for EReturnF15GH.
            site.Host.Grant(FinYear.Fy2019, Access.ZENVIVOBank);
            home = site.Browser().Home();
            Assert.True(home.Has("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1") && home.Has("mnuForm26Q/mnuQuarter4/mnuDetailsF15HQ4"));
            Assert.False(home.Has("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1"));

            site.Host.Grant(FinYear.Fy2019, Access.EReturnF15GH);
            Assert.True(site.Browser().Home().Has("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1"));

            site.Host.Grant(FinYear.Fy2015, Access.EPMS26Q, Access.ZENVIVOBank, Access.EReturnF15GH);
            // For Fy2015, the same three grants give the items in quarter 3 but none in quarter 2.
            home = site.Browser().Home(year: "2015");
            Assert.False(home.Has("mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2") || home.Has("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2"));
            Assert.True(home.Has("mnuForm26Q/mnuQuarter3/mnuDetailsF15GQ3") && home.Has("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3"));
        }

        [Fact]
        public void StaffPensionerLicenceRenamesOutsideTheStaffBranchesAndDropsQuarterFourWhen2020IsCovered()
        {
            Site site = new Site(Rows.Branch(2, "STF") + Rows.Branch(3, "OP"), new[] { "StaffBranchCode=stf", "OPBranchCode=op" });
            site.Host.Grant(FinYear.Fy2019, Access.EPMS24Q, Access.EPMS26Q);
            Page home = site.Browser().Home();
            // Without STAFFOPCBI there is no CustomExport12, and both quarter 4 of Form 26Q and
            // Form 16 of Form 24Q show.
            Assert.False(home.Has("mnuAdministration/mnuCustomExport12"));
            Assert.True(home.Has("mnuForm26Q/mnuQuarter4") && home.Has("mnuForm24Q/mnuForm16F24"));

            site.Host.Grant(FinYear.Fy2019, Access.STAFFOPCBI);
            home = site.Browser().Home();
            Assert.True(home.Has("mnuAdministration/mnuCustomExport12") && home.Has("mnuAdministration/mnuCustomExport12_2"));
            // STAFFOPCBI renames entries with Staff Pensioner for the default user, whose branch
            // is outside the staff ones.
            Assert.Contains(">Deductee - Staff Pensioner<", home.Html);
            Assert.Contains(">Deduction Details (Staff Pensioner)<", home.Html);

            Browser staff = site.Browser();
            staff.SignIn(branch: "2");
            // Signed in to the staff branch, no entry carries the Staff Pensioner name.
            Assert.DoesNotContain("Staff Pensioner", staff.Open("Shared/Home.aspx").Html);

            // Covering Fy2020 is a licence year, not a feature grant, yet it removes quarter 4 of
            // Form 26Q and Form 16 of Form 24Q from the Fy2019 page while quarter 3 stays.
            site.Host.Cover(FinYear.Fy2020);
            home = site.Browser().Home();
            Assert.False(home.Has("mnuForm26Q/mnuQuarter4"));
            Assert.True(home.Has("mnuForm26Q/mnuQuarter3"));
            Assert.False(home.Has("mnuForm24Q/mnuForm16F24"));

            // without the staff and pensioner branch settings every branch is outside them
            site = new Site();
            site.Host.Grant(FinYear.Fy2019, Access.EPMS24Q, Access.STAFFOPCBI);
            Assert.Contains(">Deductee - Staff Pensioner<", site.Browser().Home().Html);
        }

        [Fact]
        public void MelriNixLicenceKeepsHelpAndNamesTheSalaryMenus()
        {
            Site site = new Site();
            site.Host.Grant(FinYear.Fy2019, Access.EPMS24Q);
            Page home = site.Browser().Home();
            // Without MelriNix, the help menu and the quarter 4 pensioner salary item are absent.
            Assert.False(home.Has("mnuHelp") || home.Has("mnuForm24Q/mnuQuarter4/mnuPensionerSalaryDetails"));

            site.Host.Grant(FinYear.Fy2019, Access.MelriNix);
            home = site.Browser().Home();
            Assert.True(home.Has("mnuHelp"));
            Assert.Contains(">Salary Detail for Staff<", home.Html);
            Assert.Contains(">Salary Details for Transferred Employee / Pensioner<", home.Html);
            // MelriNix brings help and names the salary items for staff and for transferred
            // employees or pensioners, yet shows no tax computation item.
            Assert.False(home.Has("mnuForm24Q/mnuTaxComputation"));
        }

        [Fact]
        public void KBReversalMenusFollowTheBranchRequestsAndTheApprovers()
        {
            Site site = new Site();
            site.Host.Grant(FinYear.Fy2019, Access.KB, Access.EPMS26Q, Access.F16A);
            Page home = site.Browser().Home();
            Assert.True(home.Has("mnuForm26Q/mnuReversalRequest"));
            // With KB the reversal request item shows, while approve/reject, customer details and
            // the Form 16A item stay hidden even though F16A is granted.
            Assert.False(home.Has("mnuForm26Q/mnuReversalApproveReject") || home.Has("mnuCustomerDetails") || home.Has("mnuForm26Q/mnuForm16AF26"));

            // Assigning branch 1 to user 1 makes the default user an approver: approve/reject
            // shows and the request item goes.
            site.Sql("INSERT INTO AssignBranch VALUES (1, 1);");
            home = site.Browser().Home();
            Assert.True(home.Has("mnuForm26Q/mnuReversalApproveReject"));
            Assert.False(home.Has("mnuForm26Q/mnuReversalRequest"));

            // Even with no approver rows, an approved request on branch 1 hides the request item.
            site.Sql("DELETE FROM AssignBranch; INSERT INTO ReversalRequest (BranchID, Status) VALUES (1, 'Approved');");
            Assert.False(site.Browser().Home().Has("mnuForm26Q/mnuReversalRequest"));
        }

        [Fact]
        public void UBILicenceHidesFifteenGAndHFromCustomerTaxBranchesAndShowsMismatchesToTheSuperAdmin()
        {
            // ct.config lists HO, so under UBI the super admin's HO branch loses the 15G items
            // while the clerk in BR2 keeps them.
            Site site = new Site(Rows.Branch(2, "BR2") + Rows.User(2, "clerk", branch: 2), null, "ct.config", "HO\n");
            site.Host.Grant(FinYear.Fy2019, Access.EPMS26Q, Access.ZENVIVOBank, Access.UBI);
            Page home = site.Browser().Home();
            Assert.False(home.Has("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1"));
            Assert.True(home.Has("mnuAdministration/mnuMismatchDetail"));

            Browser clerk = site.Browser();
            clerk.SignIn("clerk", branch: "2");
            home = clerk.Open("Shared/Home.aspx");
            Assert.True(home.Has("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1"));
            // The clerk, outside the listed branches, still gets no quarter 1 DQR item.
            Assert.False(home.Has("mnuForm26Q/mnuQuarter1/mnuDQRF26Q1"));
        }

        [Fact]
        public void DeductionPagesSwitchWithAuditTrailIncomeBreakupAndCheckerMaker()
        {
            Site site = new Site();
            // Each year gets its own deduction feature, so each home page below tries a different
            // one.
            site.Host.Grant(FinYear.Fy2019, Access.EPMS24Q, Access.AuditLogReport);
            site.Host.Grant(FinYear.Fy2020, Access.EPMS24Q, Access.NormalDeduction);
            site.Host.Grant(FinYear.Fy2021, Access.EPMS26Q, Access.IncomeBreakup);

            Browser browser = site.Browser();
            browser.Home();
            Assert.True(browser.Page.Has("mnuAdministration/mnuAudit"));
            // A deduction click redirects with a Form query to DeductionDetails for Fy2019, to
            // DeductionJK under NormalDeduction and to DeductionIB under IncomeBreakup.
            Assert.StartsWith("/Deduction/DeductionDetails.aspx?Form=", browser.Click("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2").Location);

            browser.Home(year: "2020");
            // AuditLogReport is granted only for Fy2019, so the audit item is gone on the Fy2020
            // page.
            Assert.False(browser.Page.Has("mnuAdministration/mnuAudit"));
            Assert.StartsWith("/Deduction/DeductionJK.aspx?Form=", browser.Click("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3").Location);

            browser.Home(year: "2021");
            Assert.StartsWith("/Deduction/DeductionIB.aspx?Form=", browser.Click("mnuForm26Q/mnuQuarter1/mnuDedDetailsF26Q1").Location);

            // a deduction page or quarter that the access rows or the licence took away leaves the other clicks working
            site = new Site("", null, "access.set", "F26Q^DeductionDetails^0^1^1\n");
            // With this access row, quarter 1's deduction details item for Form 26Q is removed.
            site.Host.Grant(FinYear.Fy2019, Access.EPMS26Q, Access.IncomeBreakup);
            browser = site.Browser();
            Assert.False(browser.Home().Has("mnuForm26Q/mnuQuarter1/mnuDedDetailsF26Q1"));
            // With an item removed, the Branch click still reaches the branch page, because
            // TDSMenu re-adds the remaining items in order before they render.
            Assert.Equal("/Company/Branch.aspx", browser.Click("mnuAdministration/mnuBranch").Location);

            site = new Site();
            site.Host.Grant(FinYear.Fy2019, Access.EPMS26Q, Access.STAFFOPCBI, Access.AuditLogReport);
            site.Host.Cover(FinYear.Fy2020);
            browser = site.Browser();
            // Here the item is dropped by covering Fy2020, and the click again lands on the branch
            // page.
            Assert.False(browser.Home().Has("mnuForm26Q/mnuQuarter4"));
            Assert.Equal("/Company/Branch.aspx", browser.Click("mnuAdministration/mnuBranch").Location);
        }

        [Fact]
        public void BankerLicenceDisablesTheMenuUntilTheSetPasswordIsChanged()
        {
            // Only the user named changed has IsDefaultPassword cleared; the default admin keeps
            // the password that was set.
            Site site = new Site(Rows.User(2, "changed") + "UPDATE Users SET IsDefaultPassword = 0 WHERE UserID = 2;");
            site.Host.Grant(FinYear.Fy2019, Access.Banker);
            Assert.Contains("disabled: true", site.Browser().Home().Html);
            // Under Banker the menu renders disabled for the admin and enabled for the user who
            // changed the password.
            Assert.Contains("disabled: false", site.Browser().Home("changed").Html);
        }

        [Fact]
        public void CustomExportsOpenToTheSuperAdminWithTheirLicence()
        {
            Site site = new Site(Rows.User(2, "branchadmin", role: "IsBranchAdmin"));
            string[] exports = { "mnuCustomExport10", "mnuCustomExport11_1", "mnuCustomExport11_2", "mnuCustomExport13_1", "mnuCustomExport15_1" };
            Page home = site.Browser().Home();
            foreach (string export in exports)
                Assert.False(home.Has("mnuAdministration/" + export), export);

            // These Fy2019 grants open exports 10, 11_2, 13_1 and 15_1 to the super admin and add
            // exports 017 and 018 under Import/Export.
            site.Host.Grant(FinYear.Fy2019, Access.DRAROVIO, Access.UDA, Access.ChallanDetail, Access.ObleriaEres, Access.ImportData, Access.TMB, Access.ALLOW_FORM3A);
            site.Host.Grant(FinYear.Fy2020, Access.SYNORO);
            home = site.Browser().Home();
            Assert.True(home.Has("mnuAdministration/mnuCustomExport10") && home.Has("mnuAdministration/mnuCustomExport11_2"));
            Assert.False(home.Has("mnuAdministration/mnuCustomExport11_1"));
            Assert.True(home.Has("mnuAdministration/mnuCustomExport13_1") && home.Has("mnuAdministration/mnuCustomExport15_1"));
            Assert.True(home.Has("mnuImportExport/mnuCustomExport017") && home.Has("mnuImportExport/mnuCustomExport018"));
            // CustomExport11_1 appears only on the Fy2020 page, where SYNORO is granted.
            Assert.True(site.Browser().Home(year: "2020").Has("mnuAdministration/mnuCustomExport11_1"));

            Page branchAdmin = site.Browser().Home("branchadmin");
            Assert.True(branchAdmin.Has("mnuAdministration/mnuCustomExport10") && branchAdmin.Has("mnuImportExport"));
            // The branch admin keeps export 10 and the Import/Export menu but not 13_1, 15_1,
            // Branch, 017 or 018.
            Assert.False(branchAdmin.Has("mnuAdministration/mnuCustomExport13_1") || branchAdmin.Has("mnuAdministration/mnuBranch") || branchAdmin.Has("mnuAdministration/mnuCustomExport15_1"));
            Assert.False(branchAdmin.Has("mnuImportExport/mnuCustomExport017") || branchAdmin.Has("mnuImportExport/mnuCustomExport018"));
        }

        [Fact]
        public void BankLicencesTrimTheMenuBelowTheSuperAdmin()
        {
            Site site = new Site(Rows.User(2, "branchadmin", role: "IsBranchAdmin") + Rows.User(3, "clerk"));
            site.Host.Grant(FinYear.Fy2019, Access.CustomExport020);
            Assert.True(site.Browser().Home().Has("mnuMasters"));
            Page branchAdmin = site.Browser().Home("branchadmin");
            // Under CustomExport020 the branch admin loses Administration, Masters and Tool but
            // gains Tax Related, which the clerk does not see.
            Assert.False(branchAdmin.Has("mnuAdministration") || branchAdmin.Has("mnuMasters") || branchAdmin.Has("mnuTool"));
            Assert.True(branchAdmin.Has("mnuTaxRelated"));
            Assert.False(site.Browser().Home("clerk").Has("mnuTaxRelated"));

            site.Host.Grant(FinYear.Fy2020, Access.chhatisgarh);
            // chhatisgarh, granted for Fy2020 only, shows CustomExport16 on that year's page and
            // not on the Fy2021 page.
            Assert.True(site.Browser().Home(year: "2020").Has("mnuAdministration/mnuCustomExport16"));
            Assert.False(site.Browser().Home(year: "2021").Has("mnuAdministration/mnuCustomExport16"));
            branchAdmin = site.Browser().Home("branchadmin", year: "2020");
            // On the Fy2020 page the branch admin still lacks Administration, Tool and the Banks
            // master, though CustomExport020 was granted only for Fy2019.
            Assert.False(branchAdmin.Has("mnuAdministration") || branchAdmin.Has("mnuTool") || branchAdmin.Has("mnuMasters/mnuBanks"));

            Assert.NotEqual("", site.Browser().Home("clerk", year: "2021").Tag("ctl00_hlnkChangePwd"));
            site.Host.Grant(FinYear.Fy2021, Access.F26Q4_26Q4_1);
            // F26Q4_26Q4_1 for Fy2021 hides the change password link from the clerk but not from
            // the branch admin.
            Assert.Equal("", site.Browser().Home("clerk", year: "2021").Tag("ctl00_hlnkChangePwd"));
            Assert.NotEqual("", site.Browser().Home("branchadmin", year: "2021").Tag("ctl00_hlnkChangePwd"));
        }

        [Fact]
        public void MelbeRiaLicenceKeepsTheBranchDeducteesOutsideZonesAndExcludedChallans()
        {
            Site site = new Site(Rows.Branch(2, "ZO1", "Zone", "ZO") + Rows.User(2, "excluded") + "UPDATE Users SET ExcludeChallan = 1 WHERE UserID = 2;");
            site.Host.Grant(FinYear.Fy2019, Access.EPMS26Q);
            Page home = site.Browser().Home();
            Assert.True(home.Has("mnuMasters/mnuDeducteeNonEmp"));
            // Without MelbeRia, only the plain non-employee deductee master shows.
            Assert.False(home.Has("mnuMasters/mnuDeducteeNonEmpBranch"));

            site.Host.Grant(FinYear.Fy2019, Access.MelbeRia);
            Assert.True(site.Browser().Home().Has("mnuMasters/mnuDeducteeNonEmpBranch"));
            Browser zone = site.Browser();
            zone.SignIn(branch: "2");
            // With MelbeRia the branch variant shows, except to a user signed in to the zonal
            // office ZO1.
            Assert.False(zone.Open("Shared/Home.aspx").Has("mnuMasters/mnuDeducteeNonEmpBranch"));

            home = site.Browser().Home("excluded");
            // For a user whose challans are excluded, exactly one plain non-employee deductee
            // entry renders, and no branch variant.
            Assert.Single(Regex.Matches(home.Html, ">Deductee \\(Non Employee\\)<"));
            Assert.DoesNotContain(">Deductee (Non Employee, Branch)<", home.Html);
        }
    }
}
