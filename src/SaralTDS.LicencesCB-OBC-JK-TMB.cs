/*
 * Trims the master page's site menu, mnuTDS, for each request according to the licence features
 * for the session's financial year, the signed-in user's super-admin and branch-admin flags,
 * configuration settings and the selected branch. Each private method finds items by their value
 * path with FindItem and removes them either from their parent's ChildItems or from the top-level
 * Items collection, so hidden entries are simply missing from the rendered menu. The methods share
 * only the menu control and the session and application helpers, and most lookups are guarded with
 * null checks, so an item already removed by another method is just skipped. Removing a parent
 * also drops all of its children, so the order in which these methods run decides which later
 * lookups still find anything.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Jalsano.Security;
using Jalsano;
using Jalsano.Framework;
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessObjects.Company;

/// <summary>
/// Description : MasterPage Implementation for SaralTDS
/// </summary>
public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    //Checks the licence for Challan Detail
    private void CheckLicenseForCB()
    {
        // When the ChallanDetail feature is off for the current financial year, the only change is
        // removing the mnuCustomExport13_1 entry under administration; the year-based and
        // branch-based trimming in the else branch is skipped entirely.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.ChallanDetail] == false)
        {
            // FindItem takes a path of item values joined by '/', so this names the
            // mnuCustomExport13_1 child of the top-level mnuAdministration item, not a root item.
            MenuItem menuItem = (MenuItem)mnuTDS.FindItem("mnuAdministration/mnuCustomExport13_1");
            MenuItem mmenuItem = (MenuItem)mnuTDS.FindItem("mnuAdministration");
            if (menuItem != null)
            {
                mmenuItem.ChildItems.Remove(menuItem);
                return;
            }
        }
        else
        {
            MenuItem menuItem = (MenuItem)mnuTDS.FindItem("mnuAdministration/mnuCustomExport13_1");
            MenuItem menuBranch = (MenuItem)mnuTDS.FindItem("mnuAdministration/mnuBranch");
            MenuItem menuUser = (MenuItem)mnuTDS.FindItem("mnuAdministration/mnuUsers");
            MenuItem mmenuItem = (MenuItem)mnuTDS.FindItem("mnuAdministration");

            // The form menus and their Form 16A entries are looked up once here; either may be
            // null if the menu was never built or was already removed, which the checks below
            // allow for.
            MenuItem mnuForm26Q = (MenuItem)mnuTDS.FindItem("mnuForm26Q");
            MenuItem mnuForm27Q = (MenuItem)mnuTDS.FindItem("mnuForm27Q");

            MenuItem mnuForm26QF16AF26 = (MenuItem)mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26");
            MenuItem mnuForm27QF16AF26 = (MenuItem)mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26");
            if (menuItem != null)
            {
                // Super admins keep both the export entry and the branch entry. Other users lose
                // both, but the branch entry is only removed when the export entry was found,
                // because this check sits inside the export entry's null test.
                if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == false)
                {
                    mmenuItem.ChildItems.Remove(menuItem);
                    if (menuBranch != null)
                    {
                        mmenuItem.ChildItems.Remove(menuBranch);
                    }
                }

            }
            // FinYear is parsed as an integer and split at 2018: years up to and including 2018
            // lose mnuForm16AF26 under both 26Q and 27Q. Each form is checked on its own, so one
            // can be removed even when the other menu is absent.
            if (Convert.ToInt32(SessionHelper.Current.FinYear) <= 2018)
            {
                if (mnuForm26Q != null && mnuForm26QF16AF26 != null)
                {
                    mnuForm26Q.ChildItems.Remove(mnuForm26QF16AF26);
                }
                if (mnuForm27Q != null && mnuForm27QF16AF26 != null)
                {
                    mnuForm27Q.ChildItems.Remove(mnuForm27QF16AF26);
                }
            }
            // Years after 2018 instead remove the per-quarter challan-detail entries, unless the
            // selected branch is a zonal office, in which case those entries stay.
            if (Convert.ToInt32(SessionHelper.Current.FinYear) > 2018)
            {
                CompanyFacade objComFacade = new CompanyFacade();
                // When the facade returns no branches, the count check below skips all removal, so
                // the challan-detail entries stay visible.
                List<CompanyBranch> branchList = objComFacade.GetCompanyBranchesDetail();
                if (branchList.Count > 0)
                {
                    // Locates the session's selected branch in the list by ID so its zonal-office
                    // flag can be read.
                    int index = branchList.FindIndex(item => item.ID == SessionHelper.Current.SelectedBranchID);
                    if (!branchList[index].IsZonalOffice)
                    {
                        string mnuFormName=String.Empty; 
                 
                        // The outer loop maps i to a form code: 1 gives "24", 2 gives "26", 3
                        // gives "27", and 4 falls to the default "27E". With the inner quarter
                        // loop this checks 16 paths; for example i = 3, j = 2 builds
                        // "mnuForm27Q/mnuQuarter2/mnuChaDetailsF27Q2".
                        for (int i = 1; i <= 4; i++)
                        { 
                            switch (i)
                            {
                                case 1: mnuFormName = "24"; break;
                                case 2: mnuFormName = "26"; break;
                                case 3: mnuFormName = "27"; break;
                                default: mnuFormName = "27E"; break;
                            }
                            for (int j = 1; j <= 4; j++)
                            {
                                // Any form or quarter combination that is not in the menu is
                                // skipped, so forms lacking some quarters cause no error.
                                if (mnuTDS.FindItem("mnuForm" + mnuFormName + "Q/mnuQuarter" + j + "/mnuChaDetailsF" + mnuFormName + "Q" + j) != null)
                                {
                                    // The quarter item must exist here because its child was just
                                    // found, so its ChildItems collection can be taken without a
                                    // null check.
                                    MenuItemCollection mnuColl= mnuTDS.FindItem("mnuForm" + mnuFormName + "Q/mnuQuarter" + j).ChildItems;
                                    mnuColl.Remove(mnuTDS.FindItem("mnuForm" + mnuFormName + "Q/mnuQuarter" + j + "/mnuChaDetailsF" + mnuFormName + "Q" + j));
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void CheckLicenceForLogo()
    {
        // A missing or empty Logo setting is treated as "0", so the logo is then governed by the
        // licence alone.
        int iEnableLogo = Common.ConvertToInt(String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["Logo"]) ? "0" : System.Configuration.ConfigurationManager.AppSettings["Logo"]);
        // The image is shown if either condition holds; for example a Logo setting of "1" shows it
        // even when ReturnPreparation is not licensed.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.ReturnPreparation] || iEnableLogo == 1)
        {
            Image1.Visible = true;
        }
        else
        {
            Image1.Visible = false;
        }
    }

    private void CheckLicenseForBulkEReturn()
    {
        // bValue set to true means the bulk e-return entry will be removed at the end; it stays
        // false only for the users allowed to keep the entry.
        bool bValue = false;
        bool IsentitybulkEreturnsubmission = false;
        // The flag stays false when the EnableBulkeReturn setting is absent; when present, only a
        // numeric value of 1 turns it on.
        if (ConfigurationManager.AppSettings["EnableBulkeReturn"] != null)
        {
            IsentitybulkEreturnsubmission = (Convert.ToInt16(ConfigurationManager.AppSettings["EnableBulkeReturn"]) == 1) ? true : false;
        }
        // If none of the six features is licensed and the setting is off, the else branch removes
        // the entry for every user, super admins included.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.RRR] || ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.TRACES] || ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.CustomExport020] || ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.ReturnPreparation] || ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.chhatisgarh] || ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.TRACESDirect] || IsentitybulkEreturnsubmission)
        {
            // Under ReturnPreparation only branch admins keep the entry, so a super admin who is
            // not a branch admin loses it; under the other features only super admins keep it.
            if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.ReturnPreparation])
            {
                if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin == false)
                {
                    bValue = true;
                }
            }
            else if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == false)
            {
                bValue = true;
            }
        }
        else
        {
            bValue = true;
        }
        if (bValue)
        {
            // Removal needs both the administration parent and the bulk e-return child to be
            // present; if either is missing, nothing changes.
            MenuItem mmenuItemAdmin = (MenuItem)mnuTDS.FindItem("mnuAdministration");
            MenuItem menuItem = (MenuItem)mnuTDS.FindItem("mnuAdministration/mnuBulkEreturn");
            if (menuItem != null && mmenuItemAdmin != null)
            {
                mmenuItemAdmin.ChildItems.Remove(menuItem);
            }
        }
    }

    /// <summary>
    /// Hides menus from users who are not super admins under the custom export licence
    /// </summary>
    private void CheckLicenseForOBC()
    {
        // Under the CustomExport020 feature, super admins see the full menu. Every other user
        // loses whole top-level menus and most of the 26Q and 27Q subtrees.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.CustomExport020])
        {
            if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == false)
            {
                if (mnuTDS.FindItem("mnuAdministration") != null)
                {
                    // These are root items, so they are removed from the menu's Items collection
                    // rather than from a parent's ChildItems.
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuAdministration"));
                }
                if (mnuTDS.FindItem("mnuSettings") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuSettings"));
                }
                if (mnuTDS.FindItem("mnuMasters") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuMasters"));
                }
                if (mnuTDS.FindItem("mnuForm24Q") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm24Q"));
                }
                if (mnuTDS.FindItem("mnuImportExport") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuImportExport"));
                }
                // Branch admins keep the mnuTaxRelated menu; all other non-super-admins lose it
                // here.
                if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin == false)
                {
                    if (mnuTDS.FindItem("mnuTaxRelated") != null)
                    {
                        mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTaxRelated"));
                    }
                }
                if (mnuTDS.FindItem("mnuTool") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTool"));
                }
                //form 26Q
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1") != null)
                {
                    // Removing a quarter item drops everything under it, so no deeper 26Q entries
                    // remain for those quarters.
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
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4"));
                }
                // After the quarters, the acknowledgement, 15G/H acknowledgement, linked challan
                // and MIS report entries are removed, so 26Q keeps only the children not named in
                // this method.
                if (mnuTDS.FindItem("mnuForm26Q/mnuAcknowledgementNoF26") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAcknowledgementNoF26"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuDisplayLinkedChaF26") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuDisplayLinkedChaF26"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuMISReportsF26") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuMISReportsF26"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuMISReportsF27") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuMISReportsF27"));
                }

                //Form 27Q 
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1") != null)
                {
                    // Form 27Q is trimmed the same way as 26Q: all four quarters, its
                    // acknowledgement entry, linked challans and MIS reports.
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
                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuAcknowledgementNoF27") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuAcknowledgementNoF27"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuDisplayLinkedChaF27") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuDisplayLinkedChaF27"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuMISReportsF26") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuMISReportsF26"));
                }
                if (mnuTDS.FindItem("mnuForm27Q/mnuMISReportsF27") != null)
                {
                    mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuMISReportsF27"));
                }
                // Branch admins, who keep mnuTaxRelated above, lose only its mnuTRACESDirect
                // child. For other non-super-admins the whole menu is already gone, so this lookup
                // would return null.
                if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin == true)
                {
                    if (mnuTDS.FindItem("mnuTaxRelated/mnuTRACESDirect") != null)
                    {
                        mnuTDS.FindItem("mnuTaxRelated").ChildItems.Remove(mnuTDS.FindItem("mnuTaxRelated/mnuTRACESDirect"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides menus from users who are not super admins under the state licence
    /// </summary>
    private void CheckLicenseForJK()
    {
        // The administration item is captured before any removal; it is used only by the else
        // branch below, when this method has not removed it.
        MenuItem menuItem = (MenuItem)mnuTDS.FindItem("mnuAdministration");
        // The chhatisgarh feature triggers a finer trim than CustomExport020: top-level menus are
        // removed only for administration, settings and tools, while the form menus lose specific
        // leaf entries.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.chhatisgarh])
        {
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
            {
                if (mnuTDS.FindItem("mnuAdministration") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuAdministration"));
                }
                if (mnuTDS.FindItem("mnuSettings") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuSettings"));
                }
                // Only the banks entry is taken out of masters; the masters menu itself stays.
                if (mnuTDS.FindItem("mnuMasters/mnuBanks") != null)
                {
                    mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuBanks"));
                }
                if (mnuTDS.FindItem("mnuTool") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTool"));
                }
                // From Form 24Q quarter 4 only the pensioner salary details entry goes.
                if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuPensionerSalaryDetails") != null)
                {
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuPensionerSalaryDetails"));
                }
                // The e-TDS return entry is removed from each quarter of 26Q and then 27Q; the
                // parent path is the quarter, so the remaining quarter entries stay.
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
                // The 15G/H import entry and the 15G/H acknowledgement entry under 26Q are
                // removed, matching the 15G/H detail, correction and e-return removals that
                // follow.
                if (mnuTDS.FindItem("mnuImportExport/mnuImport15GH") != null)
                {
                    mnuTDS.FindItem("mnuImportExport").ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuImport15GH"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26"));
                }
                // For each 26Q quarter, the separate Form 15G and Form 15H detail entries are
                // removed, then the shared 15GH correction and e-return entries.
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15HQ1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15HQ1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15HQ2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15HQ2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15GQ3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15GQ3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15HQ3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15HQ3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15GQ4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15GQ4"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15HQ4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15HQ4"));
                }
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
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3"));
                }
                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueReturnF15GHQ4") != null)
                {
                    mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueReturnF15GHQ4"));
                }
                // The DQR entries are removed for all four quarters of 24Q, 26Q and 27Q in turn.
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
                    // The return comes after the last removal in this branch, so it ends the
                    // method without skipping any step.
                    return;
                }
            }
        }
        else
        {
            // Without the chhatisgarh feature, every user, super admins included, loses
            // mnuCustomExport16 under administration, if both items exist.
            if (menuItem != null)
            {
                MenuItem menuItem1 = (MenuItem)mnuTDS.FindItem("mnuAdministration/mnuCustomExport16");
                if (menuItem1 != null)
                {
                    menuItem.ChildItems.Remove(menuItem1);
                    return;
                }
            }
        }
    }

    private void CheckLicenseForTMB()
    {
        MenuItem menuItem = (MenuItem)mnuTDS.FindItem("mnuAdministration");
        MenuItem menuItem2 = (MenuItem)mnuTDS.FindItem("mnuImportExport");
        // The mnuCustomExport017 entry under import/export is kept only when TMB is licensed and
        // the user is a super admin; failing either condition removes it.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.TMB] == false || SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == false)
        {
            if (menuItem2 != null)
            {
                MenuItem menuItem1 = (MenuItem)mnuTDS.FindItem("mnuImportExport/mnuCustomExport017");
                if (menuItem1 != null)
                {
                    menuItem2.ChildItems.Remove(menuItem1);
                    return;
                }
            }
        }
    }

    private void CheckFor26QAA()
    {

        // Form 26QAA can only appear when both settings exist; if either key is missing, the else
        // branch removes the menu.
        if (System.Configuration.ConfigurationManager.AppSettings["EnableForm26QAA"] != null && System.Configuration.ConfigurationManager.AppSettings["Form26QAAHOBranchCode"] != null)
        {

            CompanyFacade oCompanyFacade = new CompanyFacade();
            // The head-office branch code from configuration is turned into a branch ID through
            // the company facade so it can be compared with the session's selected branch.
            int iHOBranchID = oCompanyFacade.GetBranchID(System.Configuration.ConfigurationManager.AppSettings["Form26QAAHOBranchCode"].ToString());

            // The menu is kept only when EnableForm26QAA is exactly the string "1" and the
            // selected branch is the configured head office; for example a value of "true", or any
            // other branch, removes it.
            if ((System.Configuration.ConfigurationManager.AppSettings["EnableForm26QAA"] != "1") || (iHOBranchID != SessionHelper.Current.SelectedBranchID))
            {
                if (mnuTDS.FindItem("mnuForm26QAA") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm26QAA"));
                }
            }

        }
        else
        {
            // Either setting missing removes the 26QAA top-level menu for every user and branch.
            if (mnuTDS.FindItem("mnuForm26QAA") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm26QAA"));
            }
        }

    }
}
