/*
 * Prunes and relabels the master page's mnuTDS navigation menu from licence features for the
 * session's financial year, the signed-in user's super-admin flag and the selected company branch.
 * Each method reads one Access flag from
 * License.Features[SessionHelper.Current.FinancialYear].AccessControls and then removes MenuItems
 * located by slash-separated value paths, either from their parent's ChildItems or from
 * mnuTDS.Items for root entries. Most removals first check that FindItem returned non-null, so a
 * menu that lacks an entry is left as it is. The methods share only the mnuTDS control and session
 * state and change the menu in place, so they must run after the menu items exist and before the
 * menu renders.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Xml.Serialization;


// Jalsano
using Jalsano.Security;
using Jalsano.WebLicense;

//Web Security

// TDS
using Jalsano.TDS.BusinessObjects;
using Jalsano.TDS.BusinessObjects.Company;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    /// <summary>
    /// Hides the per-quarter OP deduction details entries under Form 24Q when the year's licence
    /// lacks OPDeductionDetails. It then removes the mnuCustomExport14_1 administration entry in
    /// every case, because that step sits outside the licence check.
    /// </summary>
    private void CheckLicenseForAB ()
    {
        bool controlSchTDS = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdvanceTDSSch];

        // Features is keyed by the session's FinancialYear, so one licence can allow an entry in
        // one year and hide it in another; a false flag removes the entry from all four quarters.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.OPDeductionDetails] == false)
        {
            ////Schedules
            MenuItem menuFormDQR24Q1 = mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1");

            // FindItem returns null when any segment of the value path is missing, so this guard
            // keeps a menu without the Quarter 1 entry from reaching Remove.
            if (menuFormDQR24Q1 != null)
            {
                // A MenuItem lives in its parent's ChildItems, so the removal goes through the
                // Quarter 1 node found by the shorter path rather than through mnuTDS.Items.
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1"));
            }
     
            // Quarters 2 to 4 repeat the same pattern: look up the leaf, and on a hit remove it
            // from the matching quarter node.
            MenuItem menuFormDQR24Q2 = mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2");

            if (menuFormDQR24Q2 != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2"));
            }

            MenuItem menuFormDQR24Q3 = mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3");

            if (menuFormDQR24Q3 != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3"));
            }

            MenuItem menuFormDQR24Q4 = mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4");

            if (menuFormDQR24Q4 != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4"));
            }
        }

        // This runs whether or not OPDeductionDetails is licensed, so a found mnuCustomExport14_1
        // entry is always removed.
        MenuItem menuSchemasTDS = mnuTDS.FindItem("mnuAdministration/mnuCustomExport14_1");
        // The parent is not null-checked; when the child path resolves, FindItem must have passed
        // through mnuAdministration, so the parent exists whenever Remove is reached.
        MenuItem menuSchemasTDSParent = mnuTDS.FindItem("mnuAdministration");
        if (menuSchemasTDS != null)
        {
            menuSchemasTDSParent.ChildItems.Remove(menuSchemasTDS);
        }
    }

    /// <summary>
    /// Keeps the mnuCustomExport15_1 administration entry only for super administrators in years
    /// where ObleriaEres is licensed.
    /// </summary>
    private void CheckLicenseForUB()
    {
        bool controlObleriaEres = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ObleriaEres];

        // Because of the OR, either condition alone hides the entry. For example, a licensed year
        // with a non-super-admin user hides it, and so does an unlicensed year even for a super
        // admin.
        if (controlObleriaEres == false || SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == false)
        {
            ////Schedules

            MenuItem menuObleriaEres = mnuTDS.FindItem("mnuAdministration/mnuCustomExport15_1");
            MenuItem menuObleriaEresParent = mnuTDS.FindItem("mnuAdministration");
            // As above, finding the child proves that mnuAdministration exists, so the unchecked
            // parent is safe to use inside this guard.
            if (menuObleriaEres != null)
            {
                menuObleriaEresParent.ChildItems.Remove(menuObleriaEres);
            }
        }
    }

    /// <summary>
    /// Unlike the other checks, this one removes an entry when its flag is true: with MitavexReport
    /// licensed, the mnuForm16Download item goes from Form 24Q's mnuForm16F24 submenu.
    /// </summary>
    private void CheckLicenceForCorp()
    {
        bool prevForm16F24MitavexLic = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.MitavexReport];

        if (prevForm16F24MitavexLic == true)
        {
            // Precondition: when MitavexReport is licensed, the menu must contain
            // mnuForm24Q/mnuForm16F24 and its mnuForm16Download child, because both lookups are
            // used directly.
            MenuItem F24Menu = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
            MenuItem F16Menu = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuForm16Download");
            F24Menu.ChildItems.Remove(F16Menu);
        }
    }

    /// <summary>
    /// With STAFFOPCBI off, removes custom exports 12 and 12_2. With it on, for years after 2018 it
    /// relabels the deductee and Form 24Q deduction entries unless the selected branch is the
    /// configured staff or OP branch. It also strips admin-only entries from users who are not
    /// super admins.
    /// </summary>
    private void CheckLicenseForFENNORIX()
    {
        bool controlSc8Fennorix = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.STAFFOPCBI];

        if (controlSc8Fennorix == false)
        {
            // The 12_2 entry is fetched here but removed only inside the mnuCustomExport12 check
            // below, so whether both are removed depends on export 12 being found.
            MenuItem FENNORIXOp = mnuTDS.FindItem("mnuAdministration/mnuCustomExport12_2");
            MenuItem FENNORIXMenu = mnuTDS.FindItem("mnuAdministration/mnuCustomExport12");
            MenuItem FENNORIXMenuParent = mnuTDS.FindItem("mnuAdministration");
            if (FENNORIXMenu != null)
            {
                FENNORIXMenuParent.ChildItems.Remove(FENNORIXMenu);
                FENNORIXMenuParent.ChildItems.Remove(FENNORIXOp);
            }
        }
        else
        {
            // FinYear is a string converted to an int. For example, "2019" gives 2019 and passes
            // the > 2018 test, while "2018" fails it and the labels stay unchanged.
            if (Convert.ToInt32(SessionHelper.Current.FinYear) >2018)
            {
                // Both branch codes come from the StaffBranchCode and OPBranchCode appSettings. An
                // absent key leaves the code empty rather than null, so the ToUpper calls below do
                // not fail on it.
                string StaffBranchCode = string.Empty;
                if (ConfigurationManager.AppSettings["StaffBranchCode"] != null)
                {
                    StaffBranchCode = ConfigurationManager.AppSettings["StaffBranchCode"];
                }
                string OPBranchCode = string.Empty;
                if (ConfigurationManager.AppSettings["OPBranchCode"] != null)
                {
                    OPBranchCode = ConfigurationManager.AppSettings["OPBranchCode"];
                }
                // Loads the company branches so the configured codes can become branch IDs
                // comparable with the session's SelectedBranchID.
                List<CompanyBranch> lstCompBranches = new Jalsano.TDS.BusinessLayer.Facade.CompanyFacade().GetCompanyBranchesDetail();
                int staffBranch = 0;
                int opBranch = 0;

                // With an empty branch list, both IDs stay 0.
                if (lstCompBranches.Count > 0)
                {
                    // The configured code is upper-cased before an exact comparison with
                    // CompanyBranch.Code. For example, a setting of "stf01" finds a branch coded
                    // "STF01". When no branch matches, ?. and ?? turn the result into ID 0.
                    staffBranch = lstCompBranches.Find(item => item.Code == StaffBranchCode.ToUpper())?.ID ?? 0;
                    opBranch = lstCompBranches.Find(item => item.Code == OPBranchCode.ToUpper())?.ID ?? 0;
                }

                // Relabelling happens only when the session's branch is neither the staff branch
                // nor the OP branch. For example, with staff ID 3 and OP ID 5, selected branch 7
                // gets the "Staff Pensioner" labels, while 3 or 5 keeps the defaults.
                if (staffBranch != SessionHelper.Current.SelectedBranchID && opBranch != SessionHelper.Current.SelectedBranchID)
                {
                    // Only Text changes here; the item values stay the same, so value-path lookups
                    // such as FindItem still resolve the renamed entries.
                    if (mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp") != null)
                    {
                        mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp").Text = "Deductee - Staff Pensioner";
                    }
                    // The same relabelling is applied to each quarter's deduction details entry,
                    // each one guarded by its own lookup.
                    if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1") != null)
                    {
                        mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1").Text = "Deduction Details (Staff Pensioner)";
                    }
                    if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2") != null)
                    {
                        mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2").Text = "Deduction Details (Staff Pensioner)";
                    }
                    if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3") != null)
                    {
                        mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3").Text = "Deduction Details (Staff Pensioner)";
                    }
                    if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4") != null)
                    {
                        mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4").Text = "Deduction Details (Staff Pensioner)";
                    }
                }
            }
            // This runs for every licensed year, independent of the FinYear test above, so
            // non-super-admins lose the 12_2 export and the whole tool menu.
            if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == false)
            {
                MenuItem CBIOPMenu = mnuTDS.FindItem("mnuAdministration/mnuCustomExport12_2");
                MenuItem FENNORIXMenuParent = mnuTDS.FindItem("mnuAdministration");
                if (CBIOPMenu != null)
                {
                    FENNORIXMenuParent.ChildItems.Remove(CBIOPMenu);
                }
                MenuItem toolMenu = mnuTDS.FindItem("mnuTool");
                if (toolMenu != null)
                {
                    // mnuTool is a root item, so it is removed from mnuTDS.Items rather than from
                    // a parent's ChildItems.
                    mnuTDS.Items.Remove(toolMenu);
                }
            }
        }
    }
    /// <summary>
    /// When STAFFOPCBI is licensed, trims the Form 24Q, 26Q and 27Q menus by which newer year the
    /// licence grants. A Fy2020 licence changes the menu only when the session year is "2019". A
    /// Fy2021 licence adds "2019"-specific removals and then, for any session year, strips the Form
    /// 16/16A, DQR, e-TDS return, correction, bulk e-return and e-return history entries.
    /// </summary>
    private void CheckNewOldLicForFENNORIX()
    {
        bool control = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.STAFFOPCBI];

        if (control == true)
        {
            // The two licence years are tested with if / else if, so a licence that grants Fy2020
            // never reaches the Fy2021 branch, even if it also grants Fy2021.
            if (Jalsano.ApplicationHelper.Current.License.FinYears[FinYear.Fy2020] == true)
            {
                // The session year is compared as the exact string "2019"; any other session year
                // under a Fy2020 licence keeps the full menu.
                if (SessionHelper.Current.FinYear == "2019")
                {
                    // Removing the Quarter 4 nodes of Forms 26Q and 27Q detaches their whole
                    // subtrees from the menu.
                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4") != null)
                    {
                        mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4"));
                    }
                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4") != null)
                    {
                        mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4"));
                    }
                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDQRF26Q4") != null)
                    {
                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDQRF26Q4"));
                    }
                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDQRF27Q4") != null)
                    {
                        mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDQRF27Q4"));
                    }
                    // Fetched once and reused for both administration removals below; it is
                    // non-null whenever either child path resolves.
                    MenuItem menuOtherMenu = mnuTDS.FindItem("mnuAdministration");

                    if (mnuTDS.FindItem("mnuAdministration/mnuBulkEreturn") != null)
                    {
                        menuOtherMenu.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuBulkEreturn"));
                    }
                    if (mnuTDS.FindItem("mnuAdministration/mnuEReturnHistory") != null)
                    {
                        menuOtherMenu.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuEReturnHistory"));
                    }

                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4") != null)
                    {
                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4"));
                    }
                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4") != null)
                    {
                        mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4"));
                    }
                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4") != null)
                    {
                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4"));
                    }
                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4") != null)
                    {
                        mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4"));
                    }

                    // Each form node and its Form 16 or 16A submenu are looked up separately and
                    // both are null-checked, so a missing form or a missing submenu each skips
                    // only that removal.
                    MenuItem menu24Q = mnuTDS.FindItem("mnuForm24Q");
                    MenuItem menu26Q = mnuTDS.FindItem("mnuForm26Q");
                    MenuItem menu27Q = mnuTDS.FindItem("mnuForm27Q");

                    MenuItem menu24Q1 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
                    MenuItem menu26Q1 = mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26");
                    // Forms 26Q and 27Q use the same child value mnuForm16AF26. Values only need
                    // to be unique among siblings, because the full path tells them apart.
                    MenuItem menu27Q1 = mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26");

                    if (menu24Q != null)
                    {
                        if (menu24Q1 != null)
                        {
                            menu24Q.ChildItems.Remove(menu24Q1);
                        }
                    }
                    if (menu26Q != null)
                    {
                        if (menu26Q1 != null)
                        {
                            menu26Q.ChildItems.Remove(menu26Q1);
                        }
                    }
                    if (menu27Q != null)
                    {
                        if (menu27Q1 != null)
                        {
                            menu27Q.ChildItems.Remove(menu27Q1);
                        }
                    }
                }
            }
            else if (Jalsano.ApplicationHelper.Current.License.FinYears[FinYear.Fy2021] == true)
            {

                // Fetched before the year check because the administration removals both inside
                // and after that check use it.
                MenuItem menuOtherMenu = mnuTDS.FindItem("mnuAdministration");
                // For session year "2019" under a Fy2021 licence, this removes the whole Form 24Q
                // root menu, Quarters 1 to 3 of Forms 26Q and 27Q, custom exports 11_2 and 12, and
                // the employee deductee master.
                if (SessionHelper.Current.FinYear == "2019")
                {
                    if (mnuTDS.FindItem("mnuForm24Q") != null)
                    {
                        // mnuForm24Q is a root item, so it is removed from mnuTDS.Items. After
                        // that, every mnuForm24Q path lookup later in this method returns null,
                        // and its guarded steps do nothing.
                        mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm24Q"));
                    }
                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1") != null)
                    {
                        mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1"));
                    }
                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2") != null)
                    {
                        mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2"));
                    }
                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3") != null)
                    {
                        mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3"));
                    }
                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1") != null)
                    {
                        mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1"));
                    }
                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2") != null)
                    {
                        mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2"));
                    }
                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3") != null)
                    {
                        mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3"));
                    }

                    if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport11_2") != null)
                    {
                        menuOtherMenu.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport11_2"));
                    }
                    if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport12") != null)
                    {
                        menuOtherMenu.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport12"));
                    }

                    if (mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp") != null)
                    {
                        mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp"));
                    }
                }

                // These lookups run after the year-specific removals, so for "2019" menu24Q is
                // null and only the Form 26Q and 27Q Form 16A submenus can still be removed.
                MenuItem menu24Q = mnuTDS.FindItem("mnuForm24Q");
                MenuItem menu26Q = mnuTDS.FindItem("mnuForm26Q");
                MenuItem menu27Q = mnuTDS.FindItem("mnuForm27Q");

                MenuItem menu24Q1 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
                MenuItem menu26Q1 = mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26");
                MenuItem menu27Q1 = mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26");

                if (menu24Q != null)
                {
                    if (menu24Q1 != null)
                    {
                        menu24Q.ChildItems.Remove(menu24Q1);
                    }
                }
                if (menu26Q != null)
                {
                    if (menu26Q1 != null)
                    {
                        menu26Q.ChildItems.Remove(menu26Q1);
                    }
                }
                if (menu27Q != null)
                {
                    if (menu27Q1 != null)
                    {
                        menu27Q.ChildItems.Remove(menu27Q1);
                    }
                }

                // From here the removals apply to every session year under a Fy2021 licence. Each
                // form's four quarters lose their DQR entry, each guarded by a lookup of the full
                // path.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDQRF24Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDQRF24Q1"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDQRF24Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDQRF24Q2"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDQRF24Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDQRF24Q3"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDQRF24Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDQRF24Q4"));
                }

                // For session year "2019", Quarters 1 to 3 of Form 26Q were removed above, so only
                // the Quarter 4 lookup here can still succeed.
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDQRF26Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDQRF26Q1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDQRF26Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDQRF26Q2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDQRF26Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDQRF26Q3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDQRF26Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDQRF26Q4"));
                }

                // Form 27Q follows the same rule; for "2019", only its Quarter 4 DQR lookup can
                // still resolve.
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDQRF27Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDQRF27Q1"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDQRF27Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDQRF27Q2"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDQRF27Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDQRF27Q3"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDQRF27Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDQRF27Q4"));
                }

                // The bulk e-return and e-return history entries are removed through the
                // menuOtherMenu fetched at the top of this branch.
                if (mnuTDS.FindItem("mnuAdministration/mnuBulkEreturn") != null)
                {
                    menuOtherMenu.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuBulkEreturn"));

                }
                if (mnuTDS.FindItem("mnuAdministration/mnuEReturnHistory") != null)
                {
                    menuOtherMenu.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuEReturnHistory"));

                }

                // The e-TDS return entries follow the same four-quarter pattern for Forms 24Q, 26Q
                // and 27Q, each parent quarter re-found by path.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnueTDSReturnF24Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnueTDSReturnF24Q1"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnueTDSReturnF24Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnueTDSReturnF24Q2"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnueTDSReturnF24Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnueTDSReturnF24Q3"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnueTDSReturnF24Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnueTDSReturnF24Q4"));
                }


                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueTDSReturnF26Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueTDSReturnF26Q1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueTDSReturnF26Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueTDSReturnF26Q2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueTDSReturnF26Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueTDSReturnF26Q3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4"));
                }

                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnueTDSReturnF27Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnueTDSReturnF27Q1"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnueTDSReturnF27Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnueTDSReturnF27Q2"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnueTDSReturnF27Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnueTDSReturnF27Q3"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4"));
                }

                // Correction entries are the last group. Once it finishes, none of the named DQR,
                // e-TDS return or correction entries remain under any quarter these paths reach.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuCorrectionF24Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuCorrectionF24Q1"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuCorrectionF24Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuCorrectionF24Q2"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuCorrectionF24Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuCorrectionF24Q3"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuCorrectionF24Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuCorrectionF24Q4"));
                }


                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF26Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF26Q1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF26Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF26Q2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF26Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF26Q3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4"));
                }


                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuCorrectionF27Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuCorrectionF27Q1"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuCorrectionF27Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuCorrectionF27Q2"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuCorrectionF27Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuCorrectionF27Q3"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4"));
                }
            }
        }
    }

}
