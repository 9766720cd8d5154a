/*
 * Hides or relabels items in the master page's mnuTDS navigation menu based on licence access
 * controls for the session's financial year, the user's role (super admin, branch admin or
 * neither), the per-user features in _userLicences, and a per-user exclusion flag from
 * DeductionFacade. The MelbeRia access control picks one of two branches, and each branch also
 * stores its outcome in SessionHelper.Current.IsMelbeRia for later requests. Every removal re-runs
 * FindItem on the live tree, so an item removed earlier is simply not found by later checks, which
 * then skip. The method expects mnuTDS to hold its full item tree and _userLicences to be loaded
 * before it is called.
 */
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Jalsano.Security;
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessObjects;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    /// <summary>
    /// Menu items are addressed by value paths separated by '/', for example
    /// "mnuMasters/mnuDeductor". FindItem returns null when no item matches a path, so every
    /// removal is guarded by a null check.
    /// </summary>
    void CheckLicenceForIB() {
        // Later conditions combine this local with !excludeChallanPay, so those conditions depend
        // only on their other terms while it stays false.
        bool excludeChallanPay = false;

        // License.Features is indexed by the session's financial year, and AccessControls is
        // indexed by an Access value that yields a bool. The same lookup is repeated below for
        // MelbeRiaMenus and TINOffline.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.MelbeRia])
        {
            // The exclusion flag is fetched once per call for the authenticated user's ID and
            // reused in every later check. Any change to exclusion rules affects all the role
            // branches below.
            bool isExcludeChallanPay = new DeductionFacade().IsExcludeChallan(SessionHelper.Current.AuthenticationService.AuthenticatedUser.UserID);
            SessionHelper.Current.IsMelbeRia = true;

            // For a branch that IsBranchZORO reports true, only the non-branch deductee entry is
            // kept, and its caption is set. The no-MelbeRia branch at the bottom does the same
            // without checking the branch.
            if (new CompanyFacade().IsBranchZORO(SessionHelper.Current.SelectedBranchID))
            {

                if (mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch") != null)
                {

                    mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch"));
                }

                if (mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp") != null)
                {
                    mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp").Text = "Deductee (Non Employee)";
                }
            }


            // Removes mnuCustomExport007_1 unless the user has FORM24Q assigned and is not
            // excluded.
            if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.MelbeRiaMenus] && (!excludeChallanPay))
            {
                // isExcludeChallanPay sits inside the predicate. For an excluded user no feature
                // can match, so Any is false and the item is removed even when FORM24Q is
                // assigned.
                if (!(_userLicences.Features.Any(item => item.FeatureName == "FORM24Q" && item.IsAssigned && !isExcludeChallanPay)))
                {
                    // administration is only dereferenced after its child path is found, so a
                    // missing Administration node cannot cause a null dereference here.
                    MenuItem administration = mnuTDS.FindItem("mnuAdministration");
                    if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_1") != null)
                    {
                        administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_1"));
                    }
                }
            }

            // This block applies only to ordinary users who are not excluded. The else below
            // therefore covers super admins, branch admins and excluded users.
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin) && (!isExcludeChallanPay))
            {
                // The trailing !isExcludeChallanPay repeats a term from the enclosing condition,
                // so here only the MelbeRiaMenus access control decides.
                if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.MelbeRiaMenus] && (!isExcludeChallanPay))
                {
                    if (mnuTDS.FindItem("mnuMasters/mnuDeductor") != null)
                    {
                        mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeductor"));
                    }
                    // When FORM26Q is assigned, the acknowledgement, Form 16A and per-quarter
                    // entries are taken out of the Form 26Q menu.
                    if (_userLicences.Features.Any(item => item.FeatureName == "FORM26Q" && item.IsAssigned))
                    {
                        if (mnuTDS.FindItem("mnuForm26Q") != null)
                        {
                            if (mnuTDS.FindItem("mnuForm26Q/mnuAcknowledgementNoF26") != null)
                            {
                                mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAcknowledgementNoF26"));
                            }
                            if (mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26") != null)
                            {
                                mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26"));
                            }

                            // Builds one path per quarter. For example, i = 2 gives
                            // "mnuForm26Q/mnuQuarter2/mnuDQRF26Q2". A quarter node that is absent
                            // is skipped as a whole.
                            for (int i = 1; i <= 4; i++)
                            {
                                if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i) != null)
                                {
                                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnuBulkChaDetailsF26Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnuBulkChaDetailsF26Q" + i));
                                    }
                                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnuDQRF26Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnuDQRF26Q" + i));
                                    }
                                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnueTDSReturnF26Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnueTDSReturnF26Q" + i));
                                    }
                                    if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnuCorrectionF26Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter" + i + "/mnuCorrectionF26Q" + i));
                                    }
                                }
                            }
                        }
                    }
                    // Applies the same Form 26Q pattern to the Form 27Q menu when FORM27Q is
                    // assigned, using the paths written below.
                    if (_userLicences.Features.Any(item => item.FeatureName == "FORM27Q" && item.IsAssigned))
                    {
                        if (mnuTDS.FindItem("mnuForm27Q") != null)
                        {
                            if (mnuTDS.FindItem("mnuForm27Q/mnuAcknowledgementNoF27") != null)
                            {
                                mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuAcknowledgementNoF27"));
                            }
                            if (mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26") != null)
                            {
                                mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26"));
                            }

                            // Quarter paths follow the 26Q pattern with 27Q in the item names, for
                            // example i = 3 gives "mnuForm27Q/mnuQuarter3/mnuCorrectionF27Q3".
                            for (int i = 1; i <= 4; i++)
                            {
                                if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i) != null)
                                {
                                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnuBulkChaDetailsF27Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnuBulkChaDetailsF27Q" + i));
                                    }
                                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnuDQRF27Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnuDQRF27Q" + i));
                                    }
                                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnueTDSReturnF27Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnueTDSReturnF27Q" + i));
                                    }
                                    if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnuCorrectionF27Q" + i) != null)
                                    {
                                        mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i).ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter" + i + "/mnuCorrectionF27Q" + i));
                                    }
                                }
                            }
                        }
                    }
                    // The Import/Export node is looked up once and shared by the IMPORT and EXPORT
                    // blocks. Its children are still found by path each time, because one block
                    // may already have removed them.
                    MenuItem mnuimportexport = mnuTDS.FindItem("mnuImportExport");
                    // IMPORT removes seven export/import entries. EXPORT below removes the same
                    // seven plus mnuCustomExport006. With both features assigned, the second pass
                    // finds the shared items already gone and skips them.
                    if (_userLicences.Features.Any(item => item.FeatureName == "IMPORT" && item.IsAssigned))
                    {
                        if (mnuimportexport != null)
                        {
                            if (mnuTDS.FindItem("mnuImportExport/mnuFVUImport") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuFVUImport"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport003") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport003"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport004") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport004"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport005") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport005"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport017") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport017"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport018") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport018"));
                            }
                        }
                    }
                    // Same removals as the IMPORT block, with mnuCustomExport006 added.
                    if (_userLicences.Features.Any(item => item.FeatureName == "EXPORT" && item.IsAssigned))
                    {
                        if (mnuimportexport != null)
                        {
                            if (mnuTDS.FindItem("mnuImportExport/mnuFVUImport") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuFVUImport"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport003") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport003"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport004") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport004"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport005") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport005"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport006") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport006"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport017") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport017"));
                            }
                            if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport018") != null)
                            {
                                mnuimportexport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport018"));
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached for super admins, branch admins and excluded users. Only excluded users
                // who are not super admins get further changes here, and only when MelbeRiaMenus
                // is granted.
                if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
                {
                    if (isExcludeChallanPay && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.MelbeRiaMenus] && (!excludeChallanPay))
                    {
                        // Captured before the possible removal below. If the node is removed,
                        // later FindItem calls on its children return null, so this stale
                        // reference is never used.
                        MenuItem administration = mnuTDS.FindItem("mnuAdministration");
                        // Inside the enclosing conditions this narrows to excluded users who are
                        // not branch admins. Those users lose the whole Administration menu, while
                        // excluded branch admins keep it minus the three items removed next.
                        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.MelbeRiaMenus] && (!excludeChallanPay) && (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin) && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
                        {
                            if (isExcludeChallanPay)
                            {
                                if (mnuTDS.FindItem("mnuAdministration") != null)
                                {
                                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuAdministration"));
                                }
                            }

                        }

                        // Each child removal is checked by path, so nothing happens if
                        // Administration was removed just above.
                        if (mnuTDS.FindItem("mnuAdministration/mnuReports") != null)
                        {
                            administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuReports"));
                        }

                        if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_2") != null)
                        {
                            administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_2"));
                        }

                        MenuItem menu = mnuTDS.FindItem("mnuAdministration/mnuChallanPayInt");
                        if (menu != null)
                        {
                            administration.ChildItems.Remove(menu);
                        }
                    }
                }
            }
            // Applies to every non-super-admin, including branch admins, whichever role block ran
            // above. The null checks make it harmless when earlier steps already removed these
            // items or the whole Administration node.
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
            {
                MenuItem administration = mnuTDS.FindItem("mnuAdministration");
                if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_2") != null)
                {
                    administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_2"));
                }

                MenuItem menu = mnuTDS.FindItem("mnuAdministration/mnuChallanPayInt");
                if (menu != null)
                {
                    administration.ChildItems.Remove(menu);
                }
            }


            // mnuMastersSuper is looked up here but not read in the rest of the method.
            MenuItem mnuMastersSuper = mnuTDS.FindItem("mnuMasters");

            // Ordinary users who are not excluded lose the Settings, Tax Related and Tool
            // top-level menus. The condition matches the one used for the block starting at the
            // MelbeRiaMenus role check.
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin) && (!isExcludeChallanPay))
            {
                if (mnuTDS.FindItem("mnuSettings") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuSettings"));
                }
                if (mnuTDS.FindItem("mnuTaxRelated") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTaxRelated"));
                }
                if (mnuTDS.FindItem("mnuTool") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTool"));
                }
            }
            else
            {
                // For excluded admins this removes the two payment report menus. The unconditional
                // excluded-user block further down repeats the removal, and its null checks turn
                // the repeat into a no-op.
                if (isExcludeChallanPay)
                {
                    if (mnuTDS.FindItem("mnuReportPaymentST") != null)
                    {
                        mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentST"));
                    }
                    if (mnuTDS.FindItem("mnuReportPaymentGST") != null)
                    {
                        mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentGST"));
                    }
                }
            }

            // Handles the iBank payment menus and Administration visibility according to the
            // DISABLE_IBANK user feature.
            if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.MelbeRiaMenus] && !excludeChallanPay)
            {

                if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
                {
                    // The feature name is compared against the enum member's name produced by
                    // ToString(). Non-super-admins with DISABLE_IBANK assigned lose both payment
                    // report menus.
                    if (_userLicences.Features.Any(item => item.FeatureName == Feature.DISABLE_IBANK.ToString() && item.IsAssigned))
                    {
                        if (mnuTDS.FindItem("mnuReportPaymentST") != null)
                        {
                            mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentST"));
                        }
                        if (mnuTDS.FindItem("mnuReportPaymentGST") != null)
                        {
                            mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentGST"));
                        }
                    }
                }
                // For ordinary users the condition is inverted: without DISABLE_IBANK assigned,
                // the whole Administration menu is removed.
                if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin))
                {
                    if (!(_userLicences.Features.Any(item => item.FeatureName == Feature.DISABLE_IBANK.ToString() && item.IsAssigned)))
                    {
                        if (mnuTDS.FindItem("mnuAdministration") != null)
                        {
                            mnuTDS.Items.Remove(mnuTDS.FindItem("mnuAdministration"));
                        }
                    }
                }
            }
            // Every non-super-admin, branch admins included, loses the Tool menu. For ordinary
            // users it may already be gone from the earlier removal, and then the null check skips
            // it.
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
            {
                MenuItem tool = mnuTDS.FindItem("mnuTool");
                if (tool != null)
                {
                    mnuTDS.Items.Remove(tool);
                }
            }

            // Excluded users lose the payment report menus. In the Masters menu the non-branch
            // deductee entry is removed and the branch variant takes its caption, which reverses
            // the ZORO-branch handling at the top.
            if (isExcludeChallanPay)
            {
                if (mnuTDS.FindItem("mnuReportPaymentST") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentST"));
                }
                if (mnuTDS.FindItem("mnuReportPaymentGST") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentGST"));
                }


                if (mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp") != null)
                {

                    mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp"));
                }

                if (mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch") != null)
                {

                    mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch").Text = "Deductee (Non Employee)";
                }
            }

            // menuchkdigit is only dereferenced after its child is found. If Administration was
            // removed earlier, the child lookup returns null and this block is skipped.
            MenuItem menuchkdigit = mnuTDS.FindItem("mnuAdministration");
            if (mnuTDS.FindItem("mnuAdministration/mnuchkDigit") != null)
            {
                if ((!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin))
                {

                    menuchkdigit.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuchkDigit"));
                }
            }
        }
        else
        {
            // Without MelbeRia access, the non-branch deductee entry is always the one kept and
            // relabelled, as in the ZORO-branch case above.
            if (mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch") != null)
            {

                mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch"));
            }

            if (mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp") != null)
            {
                mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp").Text = "Deductee (Non Employee)";
            }
            // The false value is stored so later requests see the same licence outcome as this
            // menu build.
            SessionHelper.Current.IsMelbeRia = false;
            MenuItem administration = mnuTDS.FindItem("mnuAdministration");
            // All Administration clean-up, including the TIN offline settings check inside, runs
            // only when the Administration node exists. Without it, the Settings item is left in
            // place.
            if (administration != null)
            {
                if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_1") != null)
                {
                    administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_1"));
                }
                if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_2") != null)
                {
                    administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport007_2"));
                }

                // The TIN offline settings entry stays only when the TINOffline access control is
                // granted for the session's financial year.
                if (!Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.TINOffline])
                {
                    if (mnuTDS.FindItem("mnuSettings/mnuTINofflineSettings") != null)
                    {
                        // The parent lookup cannot be null here, because its child path was just
                        // found.
                        mnuTDS.FindItem("mnuSettings").ChildItems.Remove(mnuTDS.FindItem("mnuSettings/mnuTINofflineSettings"));
                    }
                }

                // Without MelbeRia, the check-digit and branch-transfer entries are removed for
                // every role, super admins included.
                if (mnuTDS.FindItem("mnuAdministration/mnuchkDigit") != null)
                {
                    administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuchkDigit"));
                }
                if (mnuTDS.FindItem("mnuAdministration/mnuTransferBranch") != null)
                {
                    administration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuTransferBranch"));
                }

            }
        }
    }



}
