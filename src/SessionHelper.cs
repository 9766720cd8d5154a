using System.Web;
using Jalsano.Security;

/// <summary>
/// What the application keeps of the signed-in user in the HTTP session, filled at sign-in.
/// </summary>
public class SessionHelper
{
    internal const string SessionKey = "SessionHelper";

    /// <summary>The helper kept in the current HTTP session (a new, empty one at first).</summary>
    public static SessionHelper Current
    {
        get
        {
            // "as" gives null both when nothing is stored under the key and when something of
            // another type is. Outside a request, or on a page without session state, the read
            // throws.
            SessionHelper helper = HttpContext.Current.Session[SessionKey] as SessionHelper;
            if (helper == null)
            {
                helper = new SessionHelper();
                // The new helper is stored before it is returned, so values set on it persist for
                // the rest of the session.
                HttpContext.Current.Session[SessionKey] = helper;
            }
            return helper;
        }
    }

    /// <summary>The selected financial year as the licence knows it.</summary>
    public Jalsano.WebLicense.FinYear FinancialYear { get; set; }

    /// <summary>The first calendar year of the selected financial year, as "2019".</summary>
    public string FinYear { get; set; }

    public string TAN { get; set; }

    public string BranchName { get; set; }

    public int SelectedBranchID { get; set; }

    /// <summary>The number of branches under the selected branch.</summary>
    public int HasChildBranches { get; set; }

    public AuthenticationService AuthenticationService { get; set; }

    /// <summary>The user still has the password that was set for him.</summary>
    public bool IsSamePassword { get; set; }

    public bool IsMelbeRia { get; set; }

    public int DaysSincePasswordChanged { get; set; }

    /// <summary>The days a password lasts (DefaultSettings.PwdExpiryDays).</summary>
    public int MaxDefaultExpiryDays { get; set; }

    public int RemainingExpiryDays { get; set; }
}
