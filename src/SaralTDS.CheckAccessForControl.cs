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
        int iFinYearAccessControl = ((Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.Import] == true) || (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.Insert] == true) || (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.BatchUpdate] == true) || (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.BulkDelete] == true)) ? 2019 : Convert.ToInt32(SessionHelper.Current.FinYear);

        bool _f = true;
        if (Convert.ToInt32(SessionHelper.Current.FinYear) >= iFinYearAccessControl)
        {
            #region check extra level of access control
            string _ACPath = Server.MapPath("~/access.set");
            if (System.IO.File.Exists(_ACPath))
            {
                foreach (string s in System.IO.File.ReadAllLines(_ACPath))
                {
                    string[] _setting = s.Split(new char[] { '^' });

                    if (_setting[0].ToUpper().Trim() == menuFormName.ToUpper().Trim() && _setting[1].ToUpper().Trim() == buttonName.ToUpper().Trim())
                    {
                        //check for super admin
                        if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin == true)
                        {
                            if (_setting[2].Trim() == "1")
                                _f = true;
                            else
                                _f = false;
                            break;
                        }
                        //check for branch admin
                        if (SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin == true)
                        {
                            if (_setting[3].Trim() == "1")
                                _f = true;
                            else
                                _f = false;
                            break;
                        }

                        //check for default admin
                        if (_setting[4].Trim() == "1")
                            _f = true;
                        else
                            _f = false;
                        break;

                    }
                }
            }
            else
            {
                _f = true;
            }
            #endregion

            return _f;
        }
        return _f;
    }
}
