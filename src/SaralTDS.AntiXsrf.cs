/*
 * Tailors the master page's TDS menu to the license and the signed-in user's role, and checks an
 * anti-XSRF token on postback. Each menu method reads license access flags for the session's
 * financial year through ApplicationHelper and SessionHelper. It then removes items from mnuTDS by
 * value path, so the rendered menu shows only what is left. On first load the PreLoad handler
 * stores the page's ViewStateUserKey and the user name in view state. On postback it compares
 * those stored values with _antiXsrfTokenValue and the current user name, and any mismatch or
 * exception redirects the browser to the no-access page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessLayer.Utility;

/// <summary>
/// Saral TDS project master page
/// </summary>
public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    #region Variables
    /// <summary>
    /// Static, so a single value is shared by every request and instance in the application domain;
    /// it starts as true.
    /// </summary>
    private static bool Use_Encryption_Decryption_Method = true;
    /// <summary>
    /// Starts as an empty string on each new master page instance.
    /// </summary>
    private string S_mnuRevisedF24Form16 = "";
    #endregion

    /// <summary>
    /// Removes the Q4 deductee detail menus and, for non-admin users, the deductor master menu and change password link as the license requires
    /// </summary>
    private void CheckLicenseForBOB()
    {
        // Both conditions must hold: the F26Q4_26Q4_1 access flag is granted for the session's
        // year, and FinYear converts to 2018 or less. For example, "2018" qualifies and "2019"
        // does not.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.F26Q4_26Q4_1] && Convert.ToInt32(SessionHelper.Current.FinYear) <= 2018)
        {
            // FindItem walks '/'-separated value paths. The null check comes first because Remove
            // needs the item, and the item may be absent from the menu.
            if (mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26/mnuDedDetailsF26Q4_26Q4_1") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26/mnuDedDetailsF26Q4_26Q4_1"));

            // Same removal for the Form 27Q branch, guarded in the same way.
            if (mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26/mnuDedDetailsF26Q4_27Q4_1") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26/mnuDedDetailsF26Q4_27Q4_1"));
        }

        // Only users who are neither super admin nor branch admin enter this block. Admins keep
        // the deductor menu and the change password link.
        if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin)
        {
            MenuItem mnuMasters = mnuTDS.FindItem("mnuMasters");
            MenuItem mnuDeductor = mnuTDS.FindItem("mnuMasters/mnuDeductor");

            // For years up to 2018 the deductor item is always removed for these users. From 2019
            // on, it stays only if CheckAccessForControl grants Masters/Deductor.
            if (Convert.ToInt32(SessionHelper.Current.FinYear) <= 2018)
            {
                if (mnuDeductor != null)
                    mnuMasters.ChildItems.Remove(mnuDeductor);
            }
            else if (!CheckAccessForControl("Masters", "Deductor") && mnuDeductor != null)
                mnuMasters.ChildItems.Remove(mnuDeductor);
            

            // Uses the same license flag as the Q4 block above but has no year limit, so the
            // password link is hidden in any financial year once the flag is set.
            if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.F26Q4_26Q4_1])
            {
                hlnkChangePwd.Visible = false;
            }
        }
      

    }

    /// <summary>
    /// Removes the reports menu for non super admin users when the license requires it
    /// </summary>
    private void CheckLicenseForBOI()
    {
        // Looked up before the test, so a missing Administration menu skips the whole block.
        MenuItem mnu_Administration = mnuTDS.FindItem("mnuAdministration");
        // All three must hold: the Remove_Remittance_Challan flag for the year, a user who is not
        // super admin, and an existing Administration menu. Branch admins lose Reports too, since
        // only super admin is exempt.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.Remove_Remittance_Challan] && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && mnu_Administration != null)
        {
            MenuItem mnuReports = mnuTDS.FindItem("mnuAdministration/mnuReports");
            if (mnuReports != null)
                mnu_Administration.ChildItems.Remove(mnuReports);
        }
    }

    /// <summary>
    /// This function hides the eTDS return and correction menus in TDS
    /// </summary>
    private void HideEreturnMenu()
    {
        // Runs only when FVU_Deactivation is licensed and IsBranchZORO is false for the selected
        // branch. A new CompanyFacade is created on each call.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.FVU_Deactivation] && !new CompanyFacade().IsBranchZORO(SessionHelper.Current.SelectedBranchID))
        {
            // Every block below follows one pattern: find the child by its full path and, if
            // present, remove it from its quarter parent. The paths are independent, so their
            // order does not matter.
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnueTDSReturnF24Q1") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnueTDSReturnF24Q1"));
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnueTDSReturnF24Q2") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnueTDSReturnF24Q2"));
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnueTDSReturnF24Q3") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnueTDSReturnF24Q3"));
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnueTDSReturnF24Q4") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnueTDSReturnF24Q4"));

            // Same four-quarter removal of eTDS return items for Form 26Q.
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueTDSReturnF26Q1") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueTDSReturnF26Q1"));
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueTDSReturnF26Q2") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueTDSReturnF26Q2"));
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueTDSReturnF26Q3") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueTDSReturnF26Q3"));
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4"));

            // Same four-quarter removal of eTDS return items for Form 27Q.
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnueTDSReturnF27Q1") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnueTDSReturnF27Q1"));
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnueTDSReturnF27Q2") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnueTDSReturnF27Q2"));
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnueTDSReturnF27Q3") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnueTDSReturnF27Q3"));
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4"));

            // Correction items are removed next, for each quarter of Form 24Q.
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuCorrectionF24Q1") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuCorrectionF24Q1"));
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuCorrectionF24Q2") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuCorrectionF24Q2"));
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuCorrectionF24Q3") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuCorrectionF24Q3"));
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuCorrectionF24Q4") != null)
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuCorrectionF24Q4"));

            // Correction items for each quarter of Form 26Q.
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF26Q1") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF26Q1"));
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF26Q2") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF26Q2"));
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF26Q3") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF26Q3"));
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4") != null)
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4"));

            // Correction items for each quarter of Form 27Q.
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuCorrectionF27Q1") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuCorrectionF27Q1"));
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuCorrectionF27Q2") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuCorrectionF27Q2"));
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuCorrectionF27Q3") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuCorrectionF27Q3"));
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4") != null)
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4"));

            // Form 27EQ loses only its correction items; this method removes no eTDS return item
            // for it.
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuCorrectionF27EQ1") != null)
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuCorrectionF27EQ1"));
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuCorrectionF27EQ2") != null)
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuCorrectionF27EQ2"));
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuCorrectionF27EQ3") != null)
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuCorrectionF27EQ3"));
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuCorrectionF27EQ4") != null)
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuCorrectionF27EQ4"));
          
        }
    }

    #region Anti-XSRF
    /// <summary>
    /// PreLoad event handler
    /// </summary>
    protected void master_Page_PreLoad(object sender, EventArgs e)
    {
        // Any exception in this block lands in the catch, including the mismatch thrown below or a
        // null Context.User, and leads to the same redirect.
        try
        {
            // On the first, non-postback request the token and name are recorded; every later
            // postback is checked against them.
            if (!IsPostBack)
            {
                // Set Anti-XSRF token
                ViewState[AntiXsrfTokenKey] = Page.ViewStateUserKey;
                // A null user name is stored as an empty string. The postback comparison applies
                // the same substitution, so anonymous users still match.
                ViewState[AntiXsrfUserNameKey] = Context.User.Identity.Name ?? String.Empty;
            }
            else
            {
                // Validate the Anti-XSRF token
                if ((string)ViewState[AntiXsrfTokenKey] != _antiXsrfTokenValue
                    || (string)ViewState[AntiXsrfUserNameKey] != (Context.User.Identity.Name ?? String.Empty))
                {
                    // The message is never shown to the user, because the catch below turns this
                    // exception into a redirect.
                    throw new InvalidOperationException("Third party access blocked.");
                }
            }
        }
        catch (Exception)
        {
            // Response.Redirect with only a URL ends the response by throwing
            // ThreadAbortException. Because this call sits in the catch block, that exception is
            // not caught here.
            Response.Redirect("~/Licensing/NoAccess.htm");
        }
    }
    #endregion
    /// <summary>
    /// A field initializer, so each master page instance, and thus each request, gets its own
    /// generator object.
    /// </summary>
    private SecureRandom random = new SecureRandom();
}
