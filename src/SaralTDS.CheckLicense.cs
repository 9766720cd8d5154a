/*
 * Fits the site's master-page menu and trial banner to the current license and the signed-in user.
 * CheckLicense reads the license's feature flags for the session's financial year, the user's
 * super-admin and branch-admin roles, per-user feature assignments from _userLicences, and one app
 * setting. From these it prunes items from the mnuTDS menu tree, found by slash-separated value
 * paths, and relabels one settings item. The checks run in one fixed sequence on the same menu.
 * Once a node is removed, any path through it no longer resolves, so most later lookups are
 * null-checked before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Jalsano.TDS.BusinessObjects;
using static Jalsano.ApplicationHelper;
using Jalsano.WebLicense;
using Jalsano.Framework;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{

    #region "Private Methods"

    /// <summary>
    /// Each block below reads a flag as
    /// Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[...], so all
    /// results depend on the session's financial year. A menu item is either removed or left alone.
    /// Nothing is ever added back, so the order of blocks matters only where a later block looks up
    /// an item that an earlier one may already have removed. Removing a parent takes its children
    /// with it.
    /// </summary>
    private void CheckLicense()
    {

        // Nothing in this method ever sets this to true. Every `&& !aggregationMasters` test below
        // therefore passes, and those per-user branches depend only on the AdminSettings flag.
        bool aggregationMasters = false;




        // The assignment sets the banner's visibility and also supplies the value the if tests, so
        // the day count is filled in only for trial licenses.
        if (divTrial.Visible = Current.License.IsTrial)
        {
            DateTime startDate = DateTime.Now;
            DateTime endDate = Current.License.DateLimit;
            // TimeSpan.Days truncates toward zero. A limit 3 days and 20 hours away shows "(3 days
            // remaining)". Once the limit has passed the count is zero or negative.
            TimeSpan ts = endDate.Subtract(startDate);
            Littrial.Text = Convert.ToString(ts.Days);
            Littrial.Text = "(" + Littrial.Text + " days remaining)";
        }
        // The version text is set on every call, whatever the license type.
        lblVersion.Text = "Version " + VersionInfo.VersionWithDate;

        // These lookups run before any item is removed, so they hold the Form 24Q and Form 26Q
        // quarter nodes even if a later block detaches those subtrees. F24 is used unchecked in
        // the year-2009 block below.
        MenuItem F24 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
        MenuItem mnuDedDetailsF1624 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuDedDetailsForm16F24");
        MenuItem mnuDedDetailsF1624R = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuRevisedF24Form16");
        MenuItem mnuDedDetailsF1624Report = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuRevisedF24Form16Reports");

        MenuItem mnuFormF26Q1 = mnuTDS.FindItem("mnuForm26Q/mnuQuarter1");
        MenuItem mnuFormF26Q2 = mnuTDS.FindItem("mnuForm26Q/mnuQuarter2");
        MenuItem mnuFormF26Q3 = mnuTDS.FindItem("mnuForm26Q/mnuQuarter3");
        MenuItem mnuFormF26Q4 = mnuTDS.FindItem("mnuForm26Q/mnuQuarter4");
        // && binds tighter than ||. The test reads as "none of these ten return-related flags is
        // on" OR "FinYear is 2015 or earlier". Either way, the Form 15G/H e-return items for
        // quarters 1 and 2 are removed.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Support] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15HH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.REVISEDFORM15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TextImport] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp2] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp3] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.NRI15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.DFF_NRD15GH] || Convert.ToInt32(SessionHelper.Current.FinYear) <= 2015)
        {
            mnuFormF26Q1.ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1"));
            mnuFormF26Q2.ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2"));

            // The inner test uses a strict `< 2015` and repeats the same ten flags. For FinYear
            // 2015 with any one of those flags on, Q1 and Q2 lose the item but Q3 and Q4 keep it.
            // For 2014, all four quarters lose it.
            if (Convert.ToInt32(SessionHelper.Current.FinYear) < 2015 || !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Support] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15HH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.REVISEDFORM15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TextImport] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp2] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp3] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.NRI15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.DFF_NRD15GH])
            {
                mnuFormF26Q3.ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3"));
                mnuFormF26Q4.ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueReturnF15GHQ4"));
            }

        }
        // FinYear is compared as a string. In year "2009" the revised Form 16 items and their
        // reports are hidden. In every other year the plain deduction-details item is hidden.
        if (SessionHelper.Current.FinYear != "2009")
        {
            if (mnuDedDetailsF1624 != null)
            {
                F24.ChildItems.Remove(mnuDedDetailsF1624);
            }
        }
        else
        {
            if (mnuDedDetailsF1624R != null)
            {
                F24.ChildItems.Remove(mnuDedDetailsF1624R);
            }
            if (mnuDedDetailsF1624Report != null)
            {
                F24.ChildItems.Remove(mnuDedDetailsF1624Report);
            }
        }
        MenuItem menuAdministration;
        MenuItem menuUserRoles;

        // User roles stay visible only to a super admin whose license also has AdminSettings.
        // Failing either condition hides them.
        if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin || !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdminSettings])
        {
            menuAdministration = mnuTDS.FindItem("mnuAdministration");
            menuUserRoles = mnuTDS.FindItem("mnuAdministration/mnuUserRoles");
            // Convert.IsDBNull is true only for DBNull.Value, so this test passes for any
            // MenuItem. The effective guard is the null check on the child, because a child found
            // by path means its parent exists.
            if (!Convert.IsDBNull(menuAdministration))
            {
                if (menuUserRoles != null)
                {
                    menuAdministration.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuUserRoles"));
                }
            }
        }

        // Without the 24Q license flag, the whole Form 24Q branch and the employee deductee master
        // are removed. With the flag, an AdminSettings license can still hide them for a user who
        // has no Form24Q assignment.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS24Q])
        {

            if (mnuTDS.FindItem("mnuForm24Q") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm24Q"));
            }
            var menuMasters = mnuTDS.FindItem("mnuMasters");
            if (menuMasters != null)
            {
                var menuDeductee = mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp");
                if (menuDeductee != null)
                {
                    menuMasters.ChildItems.Remove(menuDeductee);
                }
            }

        }
        else if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdminSettings] && !aggregationMasters)
        {

            // _userLicences.Features is matched by comparing FeatureName with the Feature enum's
            // name. Only entries with IsAssigned set count, so an entry that exists but is
            // unassigned hides the menu the same as a missing one.
            if (!(_userLicences.Features.Any(item => item.FeatureName == Feature.Form24Q.ToString() && item.IsAssigned)))
            {
                var menu24QUser = mnuTDS.FindItem("mnuForm24Q");
                if (menu24QUser != null)
                {
                    mnuTDS.Items.Remove(menu24QUser);
                }
                var menuMasters = mnuTDS.FindItem("mnuMasters");
                if (menuMasters != null)
                {
                    var menuDeductee = mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp");
                    // The deductee child is passed to Remove without its own null check. It is
                    // removed from the same parent that the previous check confirmed.
                    menuMasters.ChildItems.Remove(menuDeductee);
                }
            }

        }

        // Form 26Q follows the same two-level rule as 24Q: hidden when the license lacks the form,
        // or, under AdminSettings, when the user has no Form26Q assignment.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS26Q])
        {
            if (mnuTDS.FindItem("mnuForm26Q") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm26Q"));
            }
        }

        else if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdminSettings] && !aggregationMasters)
        {
            if (!(_userLicences.Features.Any(item => item.FeatureName == Feature.Form26Q.ToString() && item.IsAssigned)))
            {
                var menu26QUser = mnuTDS.FindItem("mnuForm26Q");
                if (menu26QUser != null)
                {
                    mnuTDS.Items.Remove(menu26QUser);
                }
            }

        }


        // The Form 27Q branch is removed when the license lacks EPMS27Q, and also whenever
        // EPMS27FORM15GH is on. With both flags on, the 27Q menu is still hidden.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS27Q] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS27FORM15GH])
        {
            if (mnuTDS.FindItem("mnuForm27Q") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm27Q"));
            }
        }
        else if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdminSettings] && !aggregationMasters)
        {
            if (!(_userLicences.Features.Any(item => item.FeatureName == Feature.Form27Q.ToString() && item.IsAssigned)))
            {
                var menu27QUser = mnuTDS.FindItem("mnuForm27Q");
                if (menu27QUser != null)
                {
                    mnuTDS.Items.Remove(menu27QUser);
                }
            }

        }
        // The 27EQ and 24G top-level menus both depend only on EPMS27FORM15GH. They are removed
        // together when it is off.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS27FORM15GH])
        {
            if (mnuTDS.FindItem("mnuForm27EQ") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm27EQ"));
            }
        }
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS27FORM15GH])
        {
            if (mnuTDS.FindItem("mnuForm24G") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm24G"));
            }
        }


        // Non-employee deductee masters, including the branch variant, are hidden when the license
        // grants none of 26Q, 27Q and EPMS27FORM15GH. Any one of them keeps the masters.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS26Q] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS27Q] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS27FORM15GH])
        {
            var menuMasters = mnuTDS.FindItem("mnuMasters");

            if (menuMasters != null)
            {
                var menudeducteenonEmp = mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp");
                var menudeducteenonemployeebranch = mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch");
                if (menudeducteenonEmp != null)
                {
                    menuMasters.ChildItems.Remove(menudeducteenonEmp);
                }
                if (menudeducteenonemployeebranch != null)
                {
                    menuMasters.ChildItems.Remove(menudeducteenonemployeebranch);
                }

            }

        }

        // This repeats the removal at user level under AdminSettings. The masters go only when the
        // user is assigned neither Form26Q nor Form27Q. An assignment to either one keeps them.
        if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdminSettings] && !aggregationMasters)
        {
            if ((!(_userLicences.Features.Any(item => item.FeatureName == Feature.Form26Q.ToString() && item.IsAssigned))) && (!(_userLicences.Features.Any(item => item.FeatureName == Feature.Form27Q.ToString() && item.IsAssigned))))
            {

                var menuMasters = mnuTDS.FindItem("mnuMasters");
                if (menuMasters != null)
                {
                    var menudeducteenonEmp = mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp");
                    var menudeducteenonemployeebranch = mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmpBranch");
                    if (menudeducteenonEmp != null)
                    {
                        menuMasters.ChildItems.Remove(menudeducteenonEmp);
                    }
                    if (menudeducteenonemployeebranch != null)
                    {
                        menuMasters.ChildItems.Remove(menudeducteenonemployeebranch);
                    }
                }
            }

        }


        // Import, Export and FVU import are each pruned by their own license flag. The parent
        // Import/Export menu is removed separately further down, only when all its related flags
        // are off.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ImportData])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuImport = mnuTDS.FindItem("mnuImportExport/mnuImport");
                if (menuImport != null)
                {
                    menuImportExport.ChildItems.Remove(menuImport);
                }
            }

        }

        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ExportData])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuExport = mnuTDS.FindItem("mnuImportExport/mnuExport");
                if (menuExport != null)
                {
                    menuImportExport.ChildItems.Remove(menuExport);
                }
            }

        }
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.FVUImport])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuFVUImport = mnuTDS.FindItem("mnuImportExport/mnuFVUImport");
                if (menuFVUImport != null)
                {
                    menuImportExport.ChildItems.Remove(menuFVUImport);
                }
            }

        }

        // The three-way chain keeps text import only when the license has 26Q, the license has
        // TextImport, and the user is a super admin. The first failing condition removes it, and
        // the later branches are then not evaluated.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS26Q])
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                var menuImportText = mnuTDS.FindItem("mnuAdministration/mnuTextImport");
                if (menuImportText != null)
                {
                    menuAdmin.ChildItems.Remove(menuImportText);
                }
            }

        }
        else if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TextImport])
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                var menuImportText = mnuTDS.FindItem("mnuAdministration/mnuTextImport");
                if (menuImportText != null)
                {
                    menuAdmin.ChildItems.Remove(menuImportText);
                }
            }
        }

        else if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                var menuImportText = mnuTDS.FindItem("mnuAdministration/mnuTextImport");
                if (menuImportText != null)
                {
                    menuAdmin.ChildItems.Remove(menuImportText);
                }
            }


        }

        // Custom export survives only if the license has both 26Q and CustomExport. Missing either
        // removes the same item.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EPMS26Q])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuCustomExport = mnuTDS.FindItem("mnuImportExport/mnuCustomExport");
                if (menuCustomExport != null)
                {
                    menuImportExport.ChildItems.Remove(menuCustomExport);
                }
            }

        }
        else if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CustomExport])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuCustomExport = mnuTDS.FindItem("mnuImportExport/mnuCustomExport");
                if (menuCustomExport != null)
                {
                    menuImportExport.ChildItems.Remove(menuCustomExport);
                }
            }
        }

        // menuAdmin is used without a null check. This is reached only after the child path
        // resolved, which implies the administration node exists.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ClearBulkChNoGH])
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (mnuTDS.FindItem("mnuAdministration/mnuCustomExport006") != null)
            {
                menuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCustomExport006"));
            }
        }

        // The whole Settings menu is dropped only when all six of ChallanLinking, BackUp,
        // DataCorrection, RestoreData and CorrType are off, and the menu is still present. The
        // same flags decide the PDF/eSign block near the end.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ChallanLinking] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BackUp] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.DataCorrection] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.RestoreData] && mnuTDS.FindItem("mnuSettings") != null && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CorrType])
        {
            mnuTDS.Items.Remove(mnuTDS.FindItem("mnuSettings"));
        }

        // If none of the five import/export flags is on, the whole Import/Export menu goes.
        // Otherwise, under AdminSettings, its children are pruned by the user's ExportData and
        // ImportData assignments.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TextImport] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CustomExport] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ExportData] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ImportData] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.FVUImport])
        {
            if (mnuTDS.FindItem("mnuImportExport") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuImportExport"));
            }
        }
        else if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdminSettings] && !aggregationMasters)
        {
            if (!(_userLicences.Features.Any(item => item.FeatureName == Feature.ExportData.ToString() && item.IsAssigned)))
            {
                var menuImportExport = mnuTDS.FindItem("mnuImportExport");
                if (menuImportExport != null)
                {
                    var menuExport = mnuTDS.FindItem("mnuImportExport/mnuExport");
                    if (menuExport != null)
                    {
                        menuImportExport.ChildItems.Remove(menuExport);
                    }
                }
            }
            // An unassigned ImportData feature removes more than the import item. It also removes
            // custom export, FVU import and the numbered custom-export entries 003, 004, 005, 017
            // and 018 from the same parent.
            if (!(_userLicences.Features.Any(item => item.FeatureName == Feature.ImportData.ToString() && item.IsAssigned)))
            {
                var menuAdmin = mnuTDS.FindItem("mnuAdministration");
                var menuImportExport = mnuTDS.FindItem("mnuImportExport");
                if (menuImportExport != null)
                {
                    var menuImport = mnuTDS.FindItem("mnuImportExport/mnuImport");
                    if (menuImport != null)
                    {
                        menuImportExport.ChildItems.Remove(menuImport);
                    }
                    if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport") != null)
                    {
                        menuImportExport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport"));
                    }
                    if (mnuTDS.FindItem("mnuImportExport/mnuFVUImport") != null)
                    {
                        menuImportExport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuFVUImport"));
                    }
                    if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport003") != null)
                    {
                        menuImportExport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport003"));
                    }
                    if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport004") != null)
                    {
                        menuImportExport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport004"));
                    }
                    if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport005") != null)
                    {
                        menuImportExport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport005"));
                    }
                    if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport017") != null)
                    {
                        menuImportExport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport017"));
                    }
                    if (mnuTDS.FindItem("mnuImportExport/mnuCustomExport018") != null)
                    {
                        menuImportExport.ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/mnuCustomExport018"));
                    }
                }
            }
            // When the user is assigned neither ExportData nor ImportData, the parent menu itself
            // is removed, whatever children remain in it.
            if (!(_userLicences.Features.Any(item => item.FeatureName == Feature.ExportData.ToString() && item.IsAssigned)) && !(_userLicences.Features.Any(item => item.FeatureName == Feature.ImportData.ToString() && item.IsAssigned)))
            {
                if (mnuTDS != null && mnuTDS.FindItem("mnuImportExport") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuImportExport"));
                }
            }
        }
        // Without BulkChallanDetails, the bulk-challan item is removed from every quarter of each
        // form whose license flag is on. Forms whose flag is off may already have lost their
        // branch above.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BulkChallanDetails])
        {
            Jalsano.WebLicense.Access[] eReturnFormAccesses = { Access.EPMS24Q, Access.EPMS26Q, Access.EPMS27Q };
            // eReturnCounter advances once per array element, whether or not the flag is set, so
            // it always matches the foreach position.
            int eReturnCounter = 0;
            foreach (var eReturnFormAccess in eReturnFormAccesses)
            {
                if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[eReturnFormAccess])
                {
                    for (int Count = 1; Count <= 4; Count++)
                    {
                        // Substring(4, 2) takes the two form digits from the enum name: "EPMS24Q"
                        // gives "24". With Count 3, the path becomes
                        // "mnuForm24Q/mnuQuarter3/mnuBulkChaDetailsF24Q3". The same {0} and {1}
                        // fill both the parent and the child path.
                        MenuItem menuEreturn = mnuTDS.FindItem(string.Format("mnuForm{0}Q/mnuQuarter{1}", eReturnFormAccesses[eReturnCounter].ToString().Substring(4, 2), Count));
                        MenuItem menuBulkChalanDetails = mnuTDS.FindItem(string.Format("mnuForm{0}Q/mnuQuarter{1}/mnuBulkChaDetailsF{0}Q{1}", eReturnFormAccesses[eReturnCounter].ToString().Substring(4, 2), Count));
                        if (menuEreturn != null && menuBulkChalanDetails != null)
                        {
                            menuEreturn.ChildItems.Remove(menuBulkChalanDetails);
                        }
                    }
                }
                eReturnCounter++;
            }
        }


        // Form 16A lives under the same child value, mnuForm16AF26, in both the 26Q and 27Q
        // branches. It is removed from both only when neither F16A nor F16B is licensed.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.F16A] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.F16B])
        {
            var menu26Q = mnuTDS.FindItem("mnuForm26Q");
            var menu27Q = mnuTDS.FindItem("mnuForm27Q");
            var menu26QForm16 = mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26");
            var menu27QForm16 = mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26");
            if (menu26Q != null && menu26QForm16 != null)
            {
                menu26Q.ChildItems.Remove(menu26QForm16);
            }
            if (menu27Q != null && menu27QForm16 != null)
            {
                menu27Q.ChildItems.Remove(menu27QForm16);
            }
        }
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Tan])
        {
            var menuTaxRelated = mnuTDS.FindItem("mnuTaxRelated");
            if (menuTaxRelated != null)
            {
                var menuTan = mnuTDS.FindItem("mnuTaxRelated/mnuTanAccount");
                if (menuTan != null)
                {
                    menuTaxRelated.ChildItems.Remove(menuTan);
                }
            }
        }
        // Custom export 003 is kept only for a super admin whose license has ImportTAN. It may
        // already have been removed above when ImportData was unassigned.
        if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin || !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ImportTAN])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuCustomExport = mnuTDS.FindItem("mnuImportExport/mnuCustomExport003");
                if (menuCustomExport != null)
                {
                    menuImportExport.ChildItems.Remove(menuCustomExport);
                }
            }
        }
        // Custom export 004 needs three things at once: super-admin role, ReadTan and CINDID.
        // Lacking any one removes it.
        if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin || !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ReadTan] || !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CINDID])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuCustomExport = mnuTDS.FindItem("mnuImportExport/mnuCustomExport004");
                if (menuCustomExport != null)
                {
                    menuImportExport.ChildItems.Remove(menuCustomExport);
                }
            }
        }


        // Custom export 005 stays if either EReturnF15GH or DFF_NRD15GH is licensed.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.DFF_NRD15GH])
        {
            var menuImportExport = mnuTDS.FindItem("mnuImportExport");
            if (menuImportExport != null)
            {
                var menuCustomExport = mnuTDS.FindItem("mnuImportExport/mnuCustomExport005");
                if (menuCustomExport != null)
                {
                    menuImportExport.ChildItems.Remove(menuCustomExport);
                }
            }
        }

        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdvanceChalan])
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                var menuCustomExport = mnuTDS.FindItem("mnuAdministration/mnuCustomExport008");
                if (menuCustomExport != null)
                {
                    menuAdmin.ChildItems.Remove(menuCustomExport);
                }
            }
        }
        // Under the Tool menu, import of access data follows TDSDataImport and TDS data follows
        // TextImport. The two are checked independently.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TDSDataImport])
        {
            var menuTool = mnuTDS.FindItem("mnuTool");
            if (menuTool != null)
            {
                var menuImportAccess = mnuTDS.FindItem("mnuTool/mnuImportAccessData");
                if (menuImportAccess != null)
                {
                    menuTool.ChildItems.Remove(menuImportAccess);
                }
            }
        }
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TextImport])
        {
            var menuTool = mnuTDS.FindItem("mnuTool");
            if (menuTool != null)
            {
                var menuTDSData = mnuTDS.FindItem("mnuTool/mnuTDSData");
                if (menuTDSData != null)
                {
                    menuTool.ChildItems.Remove(menuTDSData);
                }
            }
        }
         // A missing or empty CSIUpload setting becomes "0". Any other value, such as "1", counts
         // as enabled. With AdvanceChalan, CSI upload is kept only for branch admins. Without it,
         // only super admins keep it. In both cases the setting must not be "0".
         var csiUpload = (string.IsNullOrEmpty(ConfigurationManager.AppSettings["CSIUpload"]) ? "0" : ConfigurationManager.AppSettings["CSIUpload"]);if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdvanceChalan])
        {
            if (csiUpload == "0" || !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin)
            {
                var menuAdmin = mnuTDS.FindItem("mnuAdministration");
                if (menuAdmin != null)
                {
                    menuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCSIupload"));
                }
            }
        }
        else if (csiUpload == "0" || !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                menuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuCSIupload"));
            }

        }

        // Non-super-admins lose TDS rate and mapping. Super admins lose only mapping, and only for
        // years before 2013. For example, a super admin in FinYear 2012 loses mapping, while one
        // in 2013 keeps it.
        if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                menuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuTDSRate"));
                menuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuMapping"));
            }
        }
        else
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null && Common.ConvertToInt(SessionHelper.Current.FinYear) < 2013)
            {
                menuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuMapping"));
            }
        }

        // E-return history is hidden only from users who are neither super admin nor branch admin.
        if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin)
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                menuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuEReturnHistory"));
            }
        }

        // When CorrType is off, TDS rate is also removed unless TDSRate is licensed, and the two
        // top-level payment report menus are removed.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CorrType])
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (!(Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TDSRate]) && menuAdmin != null)
            {
                var menuTDSRate = mnuTDS.FindItem("mnuAdministration/mnuTDSRate");
                if (menuTDSRate != null)
                {
                    menuAdmin.ChildItems.Remove(menuTDSRate);
                }
            }
            if (mnuTDS.FindItem("mnuReportPaymentST") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentST"));
            }
            if (mnuTDS.FindItem("mnuReportPaymentGST") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuReportPaymentGST"));
            }
        }

        // The administration Reports item is removed only when every flag listed here is off. Any
        // single one keeps it.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CorrType] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TextImport]
            && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdvanceChalan] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.REVISEDFORM15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Support] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.NRI15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TDSRate] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.FTRACES] &&
            !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ExportDedTax] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15HH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp2]
            && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.DFF_NRD15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp3]
            )
        {

            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            if (menuAdmin != null)
            {
                var menuReport = mnuTDS.FindItem("mnuAdministration/mnuReports");
                if (menuReport != null)
                {
                    menuAdmin.ChildItems.Remove(menuReport);
                }
            }
        }

        // Because && binds tighter than ||, the year test attaches only to Suppp. Suppp counts
        // only when FinYear is 2016 or later, and every other flag counts in any year. The whole
        // disjunction also requires a super admin. A super admin with only Suppp on in 2015
        // therefore gets false.
        var showChallanPayInt = SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CorrType] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TextImport] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.NRI15GH] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15NRI] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.REVISEDFORM15GH] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15GH] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.TDSRate] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Support] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.FTRACES] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15HH] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.DFF_NRD15GH] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdvanceChalan] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ExportDedTax] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CSIUPLOAD] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.Suppp] && !(Convert.ToInt32(SessionHelper.Current.FinYear) < 2016));
        if (!showChallanPayInt)
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            var menuHeaderChallanDetails = mnuTDS.FindItem("mnuAdministration/mnuChallanPayInt");
            if (menuHeaderChallanDetails != null)
            {
                // menuAdmin is not null-checked here. The child's path resolving means its parent
                // exists.
                menuAdmin.ChildItems.Remove(menuHeaderChallanDetails);
            }
        }


        // The two email settings items are removed only when the license lacks AdvanceChalan and
        // the user is neither super admin nor branch admin.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdvanceChalan] && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin)
        {

            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            var menuSettings = mnuTDS.FindItem("mnuSettings");
            var menu = mnuTDS.FindItem("mnuAdministration/mnuEmailDef");
            var menu1 = mnuTDS.FindItem("mnuSettings/mnuEmailSettings");
            if (menuAdmin != null && menu != null)
            {
                menuAdmin.ChildItems.Remove(menu);
            }
            if (menuSettings != null && menu1 != null)
            {
                menuSettings.ChildItems.Remove(menu1);
            }
        }

        string sitename = string.Empty;


        var Form26 = false;
        var Form16 = false;
        // Form26 is true when ChallanLinking or BackUp is licensed. Form16 is true when
        // DataCorrection or RestoreData is licensed. Together they choose whether the PDF/eSign
        // item is removed or relabelled.
        Form26 = (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.ChallanLinking] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.BackUp]);
        Form16 = (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.DataCorrection] || Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.RestoreData]);

        // With neither pair licensed, the PDF/eSign item is removed. Settings itself is removed
        // unless CorrType keeps it.
        if (!(Form26 || Form16))
        {
            if (mnuTDS.FindItem("mnuSettings") != null)
            {
                var menuSetCer = mnuTDS.FindItem("mnuSettings");
                if (menuSetCer != null)
                {
                    menuSetCer.ChildItems.Remove(mnuTDS.FindItem("mnuSettings/mnuPDFeSignSettings"));
                }

                if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.CorrType])
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuSettings"));
                }
            }
        }
        else
        {
            // This default label applies when both Form26 and Form16 are true. The branches below
            // override it for the one-sided cases.
            sitename = "&nbsp;PDF / eSign Setting&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";

            if ((Form26) && (!Form16))
            {
                if (Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.AdvanceChalan])
                {
                    // With only Form26, the label says "PDF Setting", with "(Online)" added when
                    // AdvanceChalan is licensed.
                    sitename = "PDF Setting(Online)&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
                }
                else
                {
                    sitename = "&nbsp;PDF Setting&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
                }


            }
            else if (!Form26)
            {
                // In this else branch at least one of the pair is true, so when Form26 is false
                // Form16 must be true. The label becomes "eSign Setting".
                if (Form16)
                {
                    sitename = "&nbsp;eSign Setting";
                }
            }
            var menuSitename = mnuTDS.FindItem("mnuSettings");
            if (menuSitename != null)
            {
                var menuitem = mnuTDS.FindItem("mnuSettings/mnuPDFeSignSettings");
                if (menuitem != null)
                {
                    menuitem.Text = sitename;
                }
            }
        }

        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.F16A])
        {
            if (mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26") != null)
            {
                var menu26 = mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26");
                if (mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26/mnuDedDetailsF26Q4") != null)
                {
                    menu26.ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26/mnuDedDetailsF26Q4"));
                }
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26") != null)
            {
                var menu27 = mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26");
                if (mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26/mnuDedDetailsF26Q4") != null)
                {
                    menu27.ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26/mnuDedDetailsF26Q4"));
                }
            }
        }




        // Transfer branch and manage data are super-admin only. Each is removed for other users
        // when found.
        if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
        {
            var menuAdmin = mnuTDS.FindItem("mnuAdministration");
            var mnuTransferRecordByPanItem = mnuTDS.FindItem("mnuAdministration/mnuTransferBranch");
            var menumanagedata = mnuTDS.FindItem("mnuAdministration/mnuManageData");
            if (menuAdmin != null && mnuTransferRecordByPanItem != null)
            {
                menuAdmin.ChildItems.Remove(mnuTransferRecordByPanItem);
            }

            if (menuAdmin != null && menumanagedata != null)
            {
                menuAdmin.ChildItems.Remove(menumanagedata);
            }
        }
        // The TRACES direct item under Tax Related stays if any of NRI15GH, EReturnF15HH or
        // FTRACES is licensed. Its parent is used unchecked, since the child path resolved.
        if (!Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.NRI15GH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.EReturnF15HH] && !Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Access.FTRACES])
        {
            var menuAdmin = mnuTDS.FindItem("mnuTaxRelated");
            var menutraces = mnuTDS.FindItem("mnuTaxRelated/mnuTRACESDirect");
            if (menutraces != null)
            {
                menuAdmin.ChildItems.Remove(menutraces);
            }
        }
    }
    #endregion
}
