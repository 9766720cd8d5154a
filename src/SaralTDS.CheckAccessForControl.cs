/*
 * Decides whether the signed-in user may use a named button on a named menu form. A licence check
 * on the session's financial year sets the year from which the rule applies. The access.set file
 * in the web root is then matched by form and button name, and the role columns of the first
 * matching line give the answer. With no file or no matching line, access is granted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    //for checking access control
    public bool CheckAccessForControl(string menuFormName, string buttonName)
    {
        // If import, insert, batch update or bulk delete is licensed for the session's financial
        // year, the threshold is 2019. Otherwise it equals FinYear, so the check below always
        // runs. For example, FinYear 2018 with Insert licensed gives a threshold of 2019, so the
        // file is skipped and access stays true.
        int iFinYearAccessControl = ((Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.Import] == true) || (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.Insert] == true) || (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.BatchUpdate] == true) || (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.BulkDelete] == true)) ? 2019 : Convert.ToInt32(SessionHelper.Current.FinYear);

        bool hasAccess = true;
        if (Convert.ToInt32(SessionHelper.Current.FinYear) >= iFinYearAccessControl)
        {
            #region check extra level of access control
            string accessSetPath = Server.MapPath("~/access.set");
            if (System.IO.File.Exists(accessSetPath))
            {
                foreach (string line in System.IO.File.ReadAllLines(accessSetPath))
                {
                    // The fields are form name, button name, then the super admin, branch admin
                    // and default flags; only "1" grants access.
                    string[] setting = line.Split(new char[] { '^' });

                    // Names are compared trimmed and case-insensitively, and the first matching
                    // line settles the result.
                    if (setting[0].ToUpper().Trim() == menuFormName.ToUpper().Trim() && setting[1].ToUpper().Trim() == buttonName.ToUpper().Trim())
                    {
                        //check for super admin
                        if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin)
                        {
                            if (setting[2].Trim() == "1")
                                hasAccess = true;
                            else
                                hasAccess = false;
                            break;
                        }
                        //check for branch admin
                        if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin)
                        {
                            // This is reached only for users who are not super admins, so the
                            // super admin column takes precedence. Users who are neither kind of
                            // admin fall back to the fifth column.
                            if (setting[3].Trim() == "1")
                                hasAccess = true;
                            else
                                hasAccess = false;
                            break;
                        }

                        //check for default admin
                        if (setting[4].Trim() == "1")
                            hasAccess = true;
                        else
                            hasAccess = false;
                        break;

                    }
                }
            }
            else
            {
                hasAccess = true;
            }
            #endregion

            return hasAccess;
        }
        return hasAccess;
    }
}
