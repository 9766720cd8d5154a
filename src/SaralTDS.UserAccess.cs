/*
 * Strips the master page's navigation menu down to what the current session may use. Items are
 * removed according to the logged-in user's role flags (super admin, branch admin, auditor), the
 * license feature flags for the session's financial year and, in places, whether the selected
 * branch's code appears as a line in ct.config at the site root. Every method works directly on
 * the shared mnuTDS control and reads SessionHelper.Current; nothing is returned. Items are found
 * by value path with FindItem, so an item or parent removed earlier is no longer found by a later
 * lookup, and each removal lasts for the rest of the request.
 */
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessObjects.Company;
using Jalsano.WebLicense;
using System;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;

/// <summary>
/// Master page of the application
/// </summary>
public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    #region Private Method Definition

    /// <summary>
    /// Shows the logged in user and the selected branch.
    /// </summary>
    private void LoadUserBranchDetails()
    {
        // A branch name longer than 14 characters is cut to its first 14 and followed by "...": a
        // 20-character name "ABCDEFGHIJKLMNOPQRST" shows as "user@ABCDEFGHIJKLMN...", while a name
        // of exactly 14 characters shows in full.
        lblUserName.Text = SessionHelper.Current.AuthenticationService.AuthenticatedUser.UserName + "@" + (SessionHelper.Current.BranchName.Length > 14 ? SessionHelper.Current.BranchName.Substring(0, 14) + "..." : SessionHelper.Current.BranchName);
        // The tooltip always carries the untruncated branch name, so a name cut short in the label
        // can still be read on hover.
        lblUserName.ToolTip = SessionHelper.Current.AuthenticationService.AuthenticatedUser.UserName + "@" + SessionHelper.Current.BranchName;
    }

    /// <summary>
    /// Hides the menu items the logged in user has no access to.
    /// </summary>
    private void LoadAccessSecurity()
    {
        // When there is no authentication service, none of the role- or license-based trimming
        // below runs, and the menu keeps every item this method would otherwise remove.
        if (SessionHelper.Current.AuthenticationService != null)
        {
            // Super admins skip this whole block and keep every Administration child; only the
            // Form 24G and Tool rules further down apply to them.
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
            {
                if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin)
                {
                    // Branch admins lose exactly four Administration children: Summary, User Log,
                    // Default Settings and Custom Export 006. All other Administration children
                    // stay.
                    MenuItem administrationItem = mnuTDS.FindItem("mnuAdministration");
                    MenuItem summaryItem = mnuTDS.FindItem("mnuAdministration/mnuSummary");
                    MenuItem userLogItem = mnuTDS.FindItem("mnuAdministration/mnuUserLog");
                    MenuItem defaultSettingsItem = mnuTDS.FindItem("mnuAdministration/mnuDefaultSettings");
                    // FindItem returns null when a value path is not in the menu, so each removal
                    // first checks that both the child and its parent were found.
                    if (summaryItem != null && administrationItem != null)
                    {
                        administrationItem.ChildItems.Remove(summaryItem);
                    }
                    if (userLogItem != null && administrationItem != null)
                    {
                        administrationItem.ChildItems.Remove(userLogItem);
                    }
                    if (defaultSettingsItem != null && administrationItem != null)
                    {
                        administrationItem.ChildItems.Remove(defaultSettingsItem);
                    }
                    if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport006") != null)
                    {
                        administrationItem.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport006"));
                    }
                }
                else if (!Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.UserManagement])
                {
                    // Reached for users who are neither super admin nor branch admin when the
                    // license for the session's financial year lacks UserManagement. The whole
                    // Administration menu is removed unless the user is an auditor, who keeps it.
                    if (mnuTDS.FindItem("mnuAdministration") != null && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsAuditor)
                    {
                        mnuTDS.Items.Remove(mnuTDS.FindItem("mnuAdministration"));
                    }
                    // An empty NavigateUrl turns the user name label into plain text instead of a
                    // link, for auditors as well as other users in this case.
                    lblUserName.NavigateUrl = "";
                }
                else
                {
                    // With UserManagement licensed, a plain user keeps the Administration parent
                    // but loses the eleven children listed below. Any other children it has remain
                    // visible.
                    MenuItem administrationItem = mnuTDS.FindItem("mnuAdministration");
                    string[] childPaths =
                    {
                        "mnuAdministration/mnuSummary",
                        "mnuAdministration/mnuUserLog",
                        "mnuAdministration/mnuDefaultSettings",
                        "mnuAdministration/mnuUsers",
                        "mnuAdministration/mnuTextImport",
                        "mnuAdministration/mnuReports",
                        "mnuAdministration/mnuTDSRate",
                        "mnuAdministration/mnuBranch",
                        "mnuAdministration/mnuChallanPayInt",
                        "mnuAdministration/mnuCustomExport007_2",
                        "mnuAdministration/mnuCustomExport006"
                    };
                    // A path that is not present is skipped, so a menu lacking some of these
                    // entries causes no error.
                    foreach (string childPath in childPaths)
                    {
                        MenuItem childItem = mnuTDS.FindItem(childPath);
                        if (childItem != null)
                        {
                            administrationItem.ChildItems.Remove(childItem);
                        }
                    }
                }
            }

            // Branch admins and super admins keep Form 24G only while the session reports child
            // branches. Any nonzero HasChildBranches value keeps it, and 0 removes it.
            if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin || SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
            {
                if (SessionHelper.Current.HasChildBranches == 0)
                {
                    MenuItem form24GItem = mnuTDS.FindItem("mnuForm24G");
                    if (form24GItem != null)
                    {
                        mnuTDS.Items.Remove(form24GItem);
                    }
                }
            }
            else
            {
                // Every other authenticated user loses the Form 24G top-level item, whatever the
                // branch setup.
                MenuItem form24GItem = mnuTDS.FindItem("mnuForm24G");
                if (form24GItem != null)
                {
                    mnuTDS.Items.Remove(form24GItem);
                }
            }

            // Import Access Data is removed for every authenticated user, super admins included.
            MenuItem toolItem = mnuTDS.FindItem("mnuTool");
            MenuItem importAccessDataItem = mnuTDS.FindItem("mnuTool/mnuImportAccessData");
            if (importAccessDataItem != null && toolItem != null)
            {
                toolItem.ChildItems.Remove(importAccessDataItem);
            }
        }
    }

    /// <summary>
    /// Hides the branch import for branch users as per the license.
    /// </summary>
    private void CheckLicenseForBranchUser()
    {
        // When the Import/Export menu is absent, the method changes nothing.
        MenuItem importExportItem = mnuTDS.FindItem("mnuImportExport");
        if (importExportItem != null)
        {
            // If any of the branch user, branch export, branch import or consolidated return
            // features is licensed for the financial year, Branch Import stays only for super
            // admins.
            if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BranchUser]
                || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BranchExport]
                || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BranchImport]
                || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BranchExport]
                || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ConsolidatedReturn])
            {
                if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && mnuTDS.FindItem("mnuImportExport/mnuBranchImport") != null)
                {
                    importExportItem.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuBranchImport"));
                }
            }
            else if (new CompanyFacade().GetCompanyBranchesDetail().Count > 1 && mnuTDS.FindItem("mnuImportExport/mnuBranchImport") != null)
            {
                // Without those features, Branch Import is removed for everyone once the company
                // has more than one branch detail record. A count of 2 removes it; a count of 0 or
                // 1 keeps it.
                importExportItem.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuBranchImport"));
            }
        }
    }

    /// <summary>
    /// Hides the menu items as per the UBI license.
    /// </summary>
    private void CheckLicenseForUBI()
    {
        // Mismatch Detail survives only when UBI is licensed and the user is a super admin. A
        // super admin without UBI, or a licensed non-super-admin, loses it.
        if (!Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.UBI] || !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
        {
            MenuItem administrationItem = mnuTDS.FindItem("mnuAdministration");
            if (mnuTDS.FindItem("mnuAdministration/mnuMismatchDetail") != null)
            {
                administrationItem.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuMismatchDetail"));
            }
        }

        string configPath = this.Server.MapPath("~/") + "ct.config";
        // The flag starts true, so a missing ct.config counts as "branch not listed" and leaves
        // the 15G/15H items below in place.
        bool isBranchNotListed = true;
        if (File.Exists(configPath))
        {
            // The selected branch is loaded by ID, and each whole line of the file is compared
            // with its Code. The loop stops at the first match.
            CompanyBranch branch = new CompanyFacade().GetCompanyBranch(SessionHelper.Current.SelectedBranchID);
            string[] lines = File.ReadAllLines(configPath);
            int lineCount = lines.Count();
            for (int index = 0; index < lineCount; index++)
            {
                // String == is an exact, case-sensitive comparison, so "B01 " or "b01" in the file
                // does not match a branch code of "B01".
                if (lines[index] == branch.Code)
                {
                    isBranchNotListed = false;
                    break;
                }
            }
        }

        // Only a branch listed in ct.config, under a UBI license, loses the bulk 15G/15H e-return
        // and the per-quarter 15G/15H entries.
        if (!isBranchNotListed && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.UBI])
        {
            MenuItem administrationItem = mnuTDS.FindItem("mnuAdministration");
            if (mnuTDS.FindItem("mnuAdministration/mnuBulkEreturnF15GH") != null)
            {
                administrationItem.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuBulkEreturnF15GH"));
            }

            MenuItem form26QItem = mnuTDS.FindItem("mnuForm26Q");
            string[] quarterChildNames = { "mnuDetailsF15GQ", "mnuDetailsF15HQ", "mnueReturnF15GHQ", "mnuCorrectionF15GHQ" };
            // The quarter number is appended to both the quarter node and the child name. For
            // quarter 2 the first path is "mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2", giving 16
            // lookups across the four quarters.
            for (int quarter = 1; quarter <= 4; quarter++)
            {
                foreach (string childName in quarterChildNames)
                {
                    MenuItem childItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + quarter + "/" + childName + quarter);
                    if (childItem != null)
                    {
                        // The quarter parent is looked up again here because removal must go
                        // through its own ChildItems collection.
                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + quarter).ChildItems.Remove(childItem);
                    }
                }
            }

            // Import 15G/15H is removed from Import/Export, and the 15G/15H acknowledgement number
            // entry from Form 26Q, under the same listed-branch condition.
            if (mnuTDS.FindItem("mnuImportExport/mnuImport15GH") != null)
            {
                mnuTDS.FindItem("mnuImportExport").ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuImport15GH"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26") != null)
            {
                form26QItem.ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26"));
            }
        }

        // This runs for every user and license: mnuDedDetailsSPF24Q1 through mnuDedDetailsSPF24Q4
        // are removed from the Form 24Q quarters wherever present.
        for (int quarter = 1; quarter <= 4; quarter++)
        {
            MenuItem dedDetailsItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter" + quarter + "/mnuDedDetailsSPF24Q" + quarter);
            if (dedDetailsItem != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter" + quarter).ChildItems.Remove(dedDetailsItem);
            }
        }
    }

    /// <summary>
    /// Hides the menu items as per the KB license.
    /// </summary>
    private void CheckLicenseForKB()
    {
        // Everything in this branch depends on the KB feature for the session's financial year;
        // the else part strips the KB-only items instead.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.KB])
        {
            // The number of branches assigned to the user decides below whether they keep Reversal
            // Request or Reversal Approve/Reject.
            int assignedBranchCount = new ReversalRequestFacade().GetAssignBranchCount(SessionHelper.Current.AuthenticationService.AuthenticatedUser.UserID);
            MenuItem form26QItem = mnuTDS.FindItem("mnuForm26Q");
            MenuItem reversalRequestItem = mnuTDS.FindItem("mnuForm26Q/mnuReversalRequest");
            MenuItem reversalApproveRejectItem = mnuTDS.FindItem("mnuForm26Q/mnuReversalApproveReject");
            MenuItem customerDetailsItem = mnuTDS.FindItem("mnuCustomerDetails");
            MenuItem generateOutputItem = mnuTDS.FindItem("mnuCustomerDetails/mnuGenerateOutput");
            MenuItem assignBranchesCustomerItem = mnuTDS.FindItem("mnuCustomerDetails/mnuAsgnBranchesCus");
            MenuItem cinUpdateItem = mnuTDS.FindItem("mnuCustomerDetails/mnuCinUpdate");
            MenuItem accountingHeadsItem = mnuTDS.FindItem("mnuCustomerDetails/mnuAccountingHeads");

            // When the selected branch should not display reversal requests, both Reversal Request
            // and the Customer Details menu are removed.
            if (new ReversalRequestFacade().DisplayReversalRequest(SessionHelper.Current.SelectedBranchID))
            {
                if (reversalRequestItem != null)
                {
                    form26QItem.ChildItems.Remove(reversalRequestItem);
                }
                if (customerDetailsItem != null)
                {
                    mnuTDS.Items.Remove(customerDetailsItem);
                }
            }
            // Customer Details is kept only when the financial year converts to 2015; any other
            // year removes it.
            if (Jalsano.Framework.Common.ConvertToInt(SessionHelper.Current.FinYear) != 2015 && customerDetailsItem != null)
            {
                mnuTDS.Items.Remove(customerDetailsItem);
            }
            // A second branch-level check can remove Reversal Request independently of the display
            // check above.
            if (new ReversalRequestFacade().ShowHideReversalOptions(SessionHelper.Current.SelectedBranchID) && reversalRequestItem != null)
            {
                form26QItem.ChildItems.Remove(reversalRequestItem);
            }
            // A user with assigned branches acts on requests: a count of 3 removes Reversal
            // Request and keeps Approve/Reject, while a count of 0 removes Approve/Reject.
            if (assignedBranchCount > 0)
            {
                if (form26QItem != null && reversalRequestItem != null)
                {
                    form26QItem.ChildItems.Remove(reversalRequestItem);
                }
            }
            else if (form26QItem != null && reversalApproveRejectItem != null)
            {
                form26QItem.ChildItems.Remove(reversalApproveRejectItem);
            }

            // Non-super-admins under KB lose Bulk Delete, Assign Branches, Reports and four
            // Customer Details children. Each parent is checked before its child is removed.
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
            {
                MenuItem administrationItem = mnuTDS.FindItem("mnuAdministration");
                MenuItem assignBranchesItem = mnuTDS.FindItem("mnuAdministration/mnuAsgnBranches");
                MenuItem toolItem = mnuTDS.FindItem("mnuTool");
                MenuItem reportsItem = mnuTDS.FindItem("mnuAdministration/mnuReports");
                if (toolItem != null)
                {
                    MenuItem bulkDeleteItem = mnuTDS.FindItem("mnuTool/mnuBulkDelete");
                    if (bulkDeleteItem != null)
                    {
                        toolItem.ChildItems.Remove(bulkDeleteItem);
                    }
                }
                if (assignBranchesItem != null && administrationItem != null)
                {
                    administrationItem.ChildItems.Remove(assignBranchesItem);
                }
                if (customerDetailsItem != null && assignBranchesCustomerItem != null)
                {
                    customerDetailsItem.ChildItems.Remove(assignBranchesCustomerItem);
                }
                if (customerDetailsItem != null && cinUpdateItem != null)
                {
                    customerDetailsItem.ChildItems.Remove(cinUpdateItem);
                }
                if (administrationItem != null && reportsItem != null)
                {
                    administrationItem.ChildItems.Remove(reportsItem);
                }
                if (customerDetailsItem != null && generateOutputItem != null)
                {
                    customerDetailsItem.ChildItems.Remove(generateOutputItem);
                }
                if (customerDetailsItem != null && accountingHeadsItem != null)
                {
                    customerDetailsItem.ChildItems.Remove(accountingHeadsItem);
                }
            }

            string configPath = this.Server.MapPath("~/") + "ct.config";
            // This flag has the opposite sense from the one in CheckLicenseForUBI: it starts
            // false, so a missing ct.config counts as "not listed" and removes Customer Details.
            bool isBranchListed = false;
            if (File.Exists(configPath))
            {
                CompanyBranch branch = new CompanyFacade().GetCompanyBranch(SessionHelper.Current.SelectedBranchID);
                string[] lines = File.ReadAllLines(configPath);
                int lineCount = lines.Count();
                for (int index = 0; index < lineCount; index++)
                {
                    if (lines[index] == branch.Code)
                    {
                        isBranchListed = true;
                        break;
                    }
                }
            }

            // The session value is compared with string Equals(object), which matches only the
            // string "0". A stored int 0 or a missing key falls through to the "1" test.
            if (!isBranchListed || "0".Equals(this.Session["CUSTTAXLOGIN"]))
            {
                MenuItem customerItem = mnuTDS.FindItem("mnuCustomerDetails");
                if (customerItem != null)
                {
                    mnuTDS.Items.Remove(customerItem);
                }
            }
            else if ("1".Equals(this.Session["CUSTTAXLOGIN"]))
            {
                // For a "1" session the hidden field is set to "1", and nine top-level menus are
                // removed, leaving Customer Details plus any top-level items not named here.
                hdnIsCustTaxs.Value = "1";
                string[] menuNames = { "mnuAdministration", "mnuSettings", "mnuMasters", "mnuForm24Q", "mnuImportExport", "mnuTaxRelated", "mnuTool", "mnuForm26Q", "mnuForm27Q" };
                foreach (string menuName in menuNames)
                {
                    MenuItem menuItem = mnuTDS.FindItem(menuName);
                    if (menuItem != null)
                    {
                        mnuTDS.Items.Remove(menuItem);
                    }
                }
            }
        }
        else
        {
            // Without the KB license, Customer Details, both reversal entries and Assign Branches
            // are all removed.
            MenuItem customerDetailsItem = mnuTDS.FindItem("mnuCustomerDetails");
            MenuItem form26QItem = mnuTDS.FindItem("mnuForm26Q");
            MenuItem reversalRequestItem = mnuTDS.FindItem("mnuForm26Q/mnuReversalRequest");
            MenuItem reversalApproveRejectItem = mnuTDS.FindItem("mnuForm26Q/mnuReversalApproveReject");
            if (customerDetailsItem != null)
            {
                mnuTDS.Items.Remove(customerDetailsItem);
            }
            if (form26QItem != null && reversalRequestItem != null)
            {
                form26QItem.ChildItems.Remove(reversalRequestItem);
            }
            if (form26QItem != null && reversalApproveRejectItem != null)
            {
                form26QItem.ChildItems.Remove(reversalApproveRejectItem);
            }
            MenuItem administrationItem = mnuTDS.FindItem("mnuAdministration");
            MenuItem assignBranchesItem = mnuTDS.FindItem("mnuAdministration/mnuAsgnBranches");
            if (administrationItem != null && assignBranchesItem != null)
            {
                administrationItem.ChildItems.Remove(assignBranchesItem);
            }
        }

        // Under the BranchUser license every non-super-admin loses the entire Tool menu, not just
        // single children.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BranchUser] && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
        {
            MenuItem toolItem = mnuTDS.FindItem("mnuTool");
            if (toolItem != null)
            {
                mnuTDS.Items.Remove(toolItem);
            }
        }

        // With UBI, UserManagement or Enterprise licensed, the DQR entry is removed from each
        // quarter of Forms 24Q, 26Q and 27Q. That is 12 paths, such as
        // "mnuForm27Q/mnuQuarter3/mnuDQRF27Q3".
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.UBI]
            || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.UserManagement]
            || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Enterprise])
        {
            string[] formNames = { "24Q", "26Q", "27Q" };
            for (int quarter = 1; quarter <= 4; quarter++)
            {
                foreach (string formName in formNames)
                {
                    MenuItem quarterItem = mnuTDS.FindItem("mnuForm" + formName + "/mnuQuarter" + quarter);
                    if (quarterItem != null)
                    {
                        MenuItem dqrItem = mnuTDS.FindItem("mnuForm" + formName + "/mnuQuarter" + quarter + "/mnuDQRF" + formName + quarter);
                        if (dqrItem != null)
                        {
                            quarterItem.ChildItems.Remove(dqrItem);
                        }
                    }
                }
            }
        }
        else if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
        {
            // Only when none of those three features is licensed do non-super-admins lose Banks
            // under Masters; super admins keep it.
            MenuItem mastersItem = mnuTDS.FindItem("mnuMasters");
            if (mastersItem != null)
            {
                MenuItem banksItem = mnuTDS.FindItem("mnuMasters/mnuBanks");
                if (banksItem != null)
                {
                    mastersItem.ChildItems.Remove(banksItem);
                }
            }
        }

        // The Standard license removes the reversal entries, Customer Details, Assign Branches,
        // Custom Exports 005 and 018, and Audit for every user, super admins included.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Standard])
        {
            MenuItem form26QItem = mnuTDS.FindItem("mnuForm26Q");
            MenuItem reversalRequestItem = mnuTDS.FindItem("mnuForm26Q/mnuReversalRequest");
            MenuItem reversalApproveRejectItem = mnuTDS.FindItem("mnuForm26Q/mnuReversalApproveReject");
            MenuItem customerDetailsItem = mnuTDS.FindItem("mnuCustomerDetails");
            MenuItem importExportItem = mnuTDS.FindItem("mnuImportExport");
            MenuItem administrationItem = mnuTDS.FindItem("mnuAdministration");
            MenuItem assignBranchesItem = mnuTDS.FindItem("mnuAdministration/mnuAsgnBranches");
            if (reversalRequestItem != null)
            {
                form26QItem.ChildItems.Remove(reversalRequestItem);
            }
            if (reversalApproveRejectItem != null)
            {
                form26QItem.ChildItems.Remove(reversalApproveRejectItem);
            }
            if (customerDetailsItem != null)
            {
                mnuTDS.Items.Remove(customerDetailsItem);
            }
            if (assignBranchesItem != null && administrationItem != null)
            {
                administrationItem.ChildItems.Remove(assignBranchesItem);
            }
            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport005") != null)
            {
                importExportItem.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport005"));
            }
            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport018") != null)
            {
                importExportItem.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport018"));
            }
            if (mnuTDS.FindItem("mnuAdministration/mnuAudit") != null)
            {
                administrationItem.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuAudit"));
            }
        }

        // Under KB, from financial year 2019 onward, the Form 16 entry under 24Q and the entries
        // at path mnuForm16AF26 under both 26Q and 27Q are removed.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.KB] && Convert.ToInt32(SessionHelper.Current.FinYear) >= 2019)
        {
            MenuItem form24QItem = mnuTDS.FindItem("mnuForm24Q");
            MenuItem form26QItem = mnuTDS.FindItem("mnuForm26Q");
            MenuItem form27QItem = mnuTDS.FindItem("mnuForm27Q");
            MenuItem form16Item = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
            MenuItem form16A26Item = mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26");
            MenuItem form16A27Item = mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26");
            if (form24QItem != null && form16Item != null)
            {
                form24QItem.ChildItems.Remove(form16Item);
            }
            if (form26QItem != null && form16A26Item != null)
            {
                form26QItem.ChildItems.Remove(form16A26Item);
            }
            if (form27QItem != null && form16A27Item != null)
            {
                form27QItem.ChildItems.Remove(form16A27Item);
            }
        }
    }

    #endregion
}
