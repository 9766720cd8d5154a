/*
 * Removes items from the master page's mnuTDS menu according to license access controls for the
 * session's financial year, the selected branch and configuration. CheckLicenseForZoROConcept
 * first reads the AlLOW_ZORO control. When it is set, the method resolves the staff and OP branch
 * IDs from app settings and reads per-form branch lists from ~/ShowMenu.txt. It narrows those
 * lists by the user's assigned features and then prunes the Form26Q, Form27Q, Form24Q and 15G/15H
 * entries in a fixed order. When AlLOW_ZORO is off, it removes only the staff and OP variants of
 * the Form24Q deduction-detail items. CheckLicenseForBOM removes one custom export item unless
 * FORM3A is allowed and the user is a super admin. Both methods only remove items, so they need
 * the full menu to be built first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Jalsano;
using Jalsano.TDS.BusinessObjects;
using Jalsano.TDS.BusinessObjects.Company;
using Jalsano.TDS.BusinessLayer.Facade;
using System.Collections.Generic;
using System.Linq;
using Jalsano.WebLicense;
using System.Configuration;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    /// <summary>
    /// Hides Form24Q/26Q/27Q and 15G/15H menu entries for the selected branch. Menu lookups use
    /// value paths such as "mnuForm24Q/mnuQuarter1/...", joined by the menu's path separator. An
    /// item removed earlier in the method can no longer be found, so later lookups under it return
    /// null and their removals are skipped.
    /// </summary>
    private void CheckLicenseForZoROConcept()
    {    
        // Every other decision sits under this flag. When it is false, only the else branch at the
        // end runs, and the file, app settings and branch lists are never read.
        bool zoroUser = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_ZORO];
        // Despite its name, this value comes from the AlLOW_ByLocation control. When it is true, a
        // form enabled by ShowMenu.txt also needs the matching feature assigned in _userLicences
        // before it counts.
        bool Admin = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_ByLocation];
        // These stay empty when the setting is absent, which leaves the matching branch ID at 0
        // below.
        string staffBranchCode = string.Empty;
        string opBranchCode = string.Empty;

        if (zoroUser == true)
        {
            if (ConfigurationManager.AppSettings["StaffBranchCode"] != null)
            {
                staffBranchCode = ConfigurationManager.AppSettings["StaffBranchCode"];
            }
            if (ConfigurationManager.AppSettings["OPBranchCode"] != null)
            {
                opBranchCode = ConfigurationManager.AppSettings["OPBranchCode"];
            }
            // The branch list is used only to turn the configured codes into IDs. An empty list
            // leaves both IDs at 0.
            List<CompanyBranch> branches =new CompanyFacade().GetCompanyBranchesDetail();
            int StaffBranchID = 0;
            int OPBranchID = 0;
            if (branches.Count > 0)
            {
                if (staffBranchCode != "")
                {
                    // The configured code is upper-cased, but the stored code is compared exactly.
                    // For example, a setting of "stf1" matches only a branch whose Code is "STF1".
                    // When nothing matches, Find returns null and the ?? gives 0.
                    StaffBranchID = branches.Find(item => item.Code == staffBranchCode.ToUpper())?.ID ?? 0;
                }
                if (opBranchCode != "")
                {
                    OPBranchID = branches.Find(item => item.Code == opBranchCode.ToUpper())?.ID ?? 0;
                }
            }
            // All three form flags start false, so a missing ShowMenu.txt counts as "no branch
            // listed" for every form.
            string FullMenuContents = string.Empty;
            bool CheckF26Q = false;
            bool CheckF27Q = false;
            bool CheckF24Q = false;
            if (System.IO.File.Exists(Server.MapPath("~/ShowMenu.txt")) == true)
            {
                FullMenuContents = System.IO.File.ReadAllText(Server.MapPath("~/ShowMenu.txt"));
                // Block 0, the text before the first '=', is ignored. Blocks 1, 2 and 3 hold the
                // branch lists for F24Q, F26Q and F27Q. For example, "x=,B01,=,ALL,=" splits into
                // ["x", ",B01,", ",ALL,", ""], so branch B01 gets F24Q and F26Q but not F27Q.
                string[] MenuBlocks = FullMenuContents.Split('=');
                // The selected branch's Code is what the blocks are searched for.
                CompanyBranch SelectedBranchCode = new CompanyFacade().GetCompanyBranch(SessionHelper.Current.SelectedBranchID);
                if(MenuBlocks.Count() >= 2)
                {
                    // A branch matches only when it is wrapped in commas, so each list needs
                    // leading and trailing commas. The branch code is matched exactly as stored.
                    // ",ALL," is matched after upper-casing the block, so ",all," also enables
                    // every branch.
                    if (MenuBlocks[1].Contains("," + SelectedBranchCode.Code + ",") == true || MenuBlocks[1].ToUpper().Contains(",ALL,") == true)
                    {
                        CheckF24Q = true;
                    }
                }
                
                // Each flag needs its block to exist. A file with fewer '=' separators leaves the
                // later flags false.
                if ((MenuBlocks.Count() >= 3))
                {
                    if ((MenuBlocks[2].Contains("," + SelectedBranchCode.Code + ",") == true || MenuBlocks[2].ToUpper().Contains(",ALL,") == true))
                    {
                        CheckF26Q = true;
                    }
                }
                // Block 3 drives the F27Q flag the same way.
                if (MenuBlocks.Count() >= 4)
                {
                    if ((MenuBlocks[3].Contains("," + SelectedBranchCode.Code + ",") == true || MenuBlocks[3].ToUpper().Contains(",ALL,") == true))
                    {
                        CheckF27Q = true;
                    }
                }
            }

            // Without the AlLOW_ByLocation control, the file alone decides F24Q. With it, the flag
            // is cleared unless F24Q is assigned to the user. Unlike the 26Q/27Q checks below,
            // this only changes the flag and removes no menu item here.
            if (CheckF24Q == true)
            {
                 if (Admin == true)
                {
                    if (_userLicences.Features.Any(item => item.FeatureName == Feature.F24Q.ToString() && item.IsAssigned == true))
                    {
                        CheckF24Q = true;
                    }
                    else
                    {
                        CheckF24Q = false;
                    }
                } 
            }
            // The Form26Q/Form27Q pruning and the non-employee deductee masters are handled only
            // when Form27Q or TOKEN is allowed. Otherwise those menus are left untouched by this
            // block.
            if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_Form27Q] == true || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_TOKEN] == true)
            {
                if (CheckF26Q == true)
                {
                    if (Admin == true)
                    {
                        if (_userLicences.Features.Any(item => item.FeatureName == Feature.F26Q.ToString() && item.IsAssigned == true))
                        {
                            CheckF26Q = true;
                        }
                        else
                        {
                            MenuItem mnuForm26Q = mnuTDS.FindItem("mnuForm26Q");
                            if (mnuForm26Q != null)
                                mnuTDS.Items.Remove(mnuForm26Q);
                        }
                    }
                }
                else
                {
                    // The branch is not listed for F26Q in ShowMenu.txt, so the whole Form26Q menu
                    // goes whatever the user's features are.
                    MenuItem mnuForm26Q = mnuTDS.FindItem("mnuForm26Q");
                    if (mnuForm26Q != null)
                        mnuTDS.Items.Remove(mnuForm26Q);
                }
                if (CheckF27Q == true)
                {
                    if (Admin == true)
                    {
                        // Same rule as for 26Q: the menu is removed when the feature is
                        // unassigned, but CheckF27Q keeps its true value.
                        if (_userLicences.Features.Any(item => item.FeatureName == Feature.F27Q.ToString() && item.IsAssigned == true))
                        {
                            CheckF27Q = true;
                        }
                        else
                        {
                            MenuItem mnuForm27Q = mnuTDS.FindItem("mnuForm27Q");
                            if (mnuForm27Q != null)
                                mnuTDS.Items.Remove(mnuForm27Q);
                        }
                    }
                }
                else
                {
                    // A branch not listed for F27Q loses Form27Q only when the Form27Q control
                    // itself is off. A license allowed through TOKEN alone therefore hides it,
                    // while one with Form27Q keeps it.
                    MenuItem mnuForm27Q = mnuTDS.FindItem("mnuForm27Q");
                    if (mnuForm27Q != null)
                    {
                        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_Form27Q] == false)
                            mnuTDS.Items.Remove(mnuForm27Q);
                    }


                }
                // The two non-employee deductee master entries are removed only when both the 26Q
                // and 27Q flags are false after the checks above.
                if ( CheckF26Q == false && CheckF27Q == false)
                {
                    MenuItem mnuParent = mnuTDS.FindItem("mnuMasters");
                    if (mnuParent != null)
                    {
                        MenuItem mnuBranch = mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp");
                        MenuItem mnuChild = mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch");
                        if (mnuBranch != null)
                            mnuParent.ChildItems.Remove(mnuBranch);
                        if (mnuChild != null)
                            mnuParent.ChildItems.Remove(mnuChild);

                    }
                }
            }
            // Runs on every AlLOW_ZORO request, whatever the form flags are, and before the
            // Form24Q pruning that follows.
            HideEreturnMenu();
            // NewLogic is true when TOKEN is allowed and the branch still has F24Q after the
            // feature check.
            bool NewLogic = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_TOKEN] && CheckF24Q;
            if (NewLogic == true)
            {
                // The staff and OP branches are exempt. For example, with StaffBranchID 5 and
                // selected branch 5, NewLogic becomes false. When the codes are not configured,
                // both IDs are 0 and only a selected ID of 0 would match.
                if (StaffBranchID == SessionHelper.Current.SelectedBranchID || OPBranchID == SessionHelper.Current.SelectedBranchID)
                {
                    NewLogic = false;
                }
            }

            // Because && binds tighter than ||, this is true in two cases. The first is when the
            // branch is neither staff nor OP, F24Q is off, and both TLC and Form27Q are off. The
            // second is when NewLogic is true. Then the generic Form24Q entries are removed and
            // the staff/OP variants are kept. Otherwise the else branch removes the staff/OP
            // variants and keeps the generic ones.
            if (StaffBranchID != SessionHelper.Current.SelectedBranchID && OPBranchID != SessionHelper.Current.SelectedBranchID && CheckF24Q == false && (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_TLC] == false && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_Form27Q] == false) || (NewLogic == true))
            {
                // Generic deduction-detail entries, one per quarter. Each removal first checks the
                // full child path so that a missing quarter or item is skipped.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4"));
                }

                // Form-level entries that sit directly under mnuForm24Q rather than under a
                // quarter.
                if (mnuTDS.FindItem("mnuForm24Q/mnuAcknowledgementNoF24") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuAcknowledgementNoF24"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuDisplayLinkedChaF24") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuDisplayLinkedChaF24"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuMISReportsF24") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuMISReportsF24"));
                }
                // With BirthForm allowed, mnuForm16F24 stays but loses its two revised Form 16
                // children. Otherwise the whole Form 16 submenu under Form24Q is removed.
                if (mnuTDS.FindItem("mnuForm24Q/mnuForm16F24") != null)
                {
                    if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_BirthForm] == true)
                    {
                        MenuItem mnuForm24Q16 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
                        MenuItem mnuForm24Q = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuRevisedF24Form16");
                        MenuItem mnuForm24Q1 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuRevisedF24Form16Reports");
                        mnuForm24Q16.ChildItems.Remove(mnuForm24Q);
                        mnuForm24Q16.ChildItems.Remove(mnuForm24Q1);
                    }
                    else
                    {
                        mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuForm16F24"));
                    }

                }

                // Challan, DQR, eTDS return and correction entries follow, one for each of the
                // four quarters, with the same lookup-then-remove pattern.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuChaDetailsF24Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuChaDetailsF24Q1"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuChaDetailsF24Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuChaDetailsF24Q2"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuChaDetailsF24Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuChaDetailsF24Q3"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuChaDetailsF24Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuChaDetailsF24Q4"));
                }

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
                // The salary and pensioner salary detail entries exist only under quarter 4.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuSalaryDetails") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuSalaryDetails"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuPensionerSalaryDetails") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuPensionerSalaryDetails"));
                }

             }
            else
            {
                // The complement of the block above: the staff and OP deduction-detail variants
                // are removed for each quarter, so only the generic entries remain.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsStaffF24Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsStaffF24Q1"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsStaffF24Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsStaffF24Q2"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsStaffF24Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsStaffF24Q3"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsStaffF24Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsStaffF24Q4"));
                }
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4"));
                }
            }
            // The remaining pruning applies only when the selected branch is not ZoRO according to
            // CompanyFacade.IsBranchZORO. It runs after the Form24Q choice above, so it can remove
            // Form24Q entirely.
            if (!new CompanyFacade().IsBranchZORO(SessionHelper.Current.SelectedBranchID))
            {

                // For a branch that is neither staff nor OP and has no F24Q, the employee-side
                // masters are pruned.
                if (StaffBranchID != SessionHelper.Current.SelectedBranchID && OPBranchID != SessionHelper.Current.SelectedBranchID && CheckF24Q == false)
                {
                    // With TLC allowed, the Form24Q menu and the employee deductee master stay.
                    if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AlLOW_TLC] == false)
                    {
                        if (mnuTDS.FindItem("mnuForm24Q") != null)
                            mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm24Q"));
                        if (mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp") != null)
                            mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp"));
                    }
                    // The pensioner deductee master is removed whether or not TLC is allowed.
                    if (mnuTDS.FindItem("mnuMasters/mnuDeducteeEmpPensioner") != null)
                        mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeEmpPensioner"));
                }


                // mnuAdmin is used only after its child path is found, and that path can exist
                // only under this parent.
                MenuItem mnuAdmin = mnuTDS.FindItem("mnuAdministration");
                if (mnuTDS.FindItem("mnuAdministration/mnuBulkEreturnF15GH") != null)
                    mnuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuBulkEreturnF15GH"));


                // This may be null if Form26Q was removed earlier. In that case every path below
                // that starts with mnuForm26Q is also not found, and those removals are skipped.
                MenuItem mnuForm26Q = mnuTDS.FindItem("mnuForm26Q");

                // For a non-ZoRO branch, every 15G/15H entry under Form26Q is removed
                // unconditionally: details, e-return and correction for each quarter, plus the
                // import and acknowledgement items.
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15HQ1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15HQ1"));
                }

                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15HQ2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15HQ2"));
                }

                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15GQ3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15GQ3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15HQ3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15HQ3"));
                }

                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15GQ4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15GQ4"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15HQ4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15HQ4"));
                }

                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueReturnF15GHQ4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueReturnF15GHQ4"));
                }

                // Correction entries for 15G/15H, one for each of the four quarters.
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF15GHQ1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF15GHQ1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF15GHQ2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF15GHQ2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF15GHQ3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF15GHQ3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF15GHQ4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF15GHQ4"));
                }
                // The 15G/15H import lives under mnuImportExport, not under Form26Q.
                if (mnuTDS.FindItem("mnuImportExport/mnuImport15GH") != null)
                    mnuTDS.FindItem("mnuImportExport").ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuImport15GH"));
                // mnuForm26Q is non-null here because its child path was just found.
                if(mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26") != null)
                mnuForm26Q.ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26"));
            }
        }
        else
        {
            // Without AlLOW_ZORO, the staff and OP deduction-detail variants are always removed
            // for all four quarters, the same set the ZoRO path removes when it keeps the generic
            // entries.
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsStaffF24Q1") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsStaffF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsStaffF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsStaffF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsStaffF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsStaffF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsStaffF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsStaffF24Q4"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4"));
            }
        }
    }
    /// <summary>
    /// Removes the mnuCustomExport018 item from mnuImportExport unless the Form3A control is
    /// allowed and the authenticated user is a super admin.
    /// </summary>
    private void CheckLicenseForBOM()
    {
        bool FORM3AVisible = Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.ALLOW_FORM3A];
        // This simplifies to "FORM3A not allowed, or user not super admin". For example, FORM3A
        // allowed with a non-super-admin user still hides the item.
        if (FORM3AVisible == false || (FORM3AVisible == true && SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == false))
        {
            // Both the parent and the child are looked up before removing, so a menu without
            // either is left unchanged.
            MenuItem mnuParent = mnuTDS.FindItem("mnuImportExport");
            if (mnuParent != null)
            {
                MenuItem mnuChild = mnuTDS.FindItem("mnuImportExport/mnuCustomExport018");
                if (mnuChild != null)
                {
                    mnuParent.ChildItems.Remove(mnuChild);
                }
            }
        }
    }
}
