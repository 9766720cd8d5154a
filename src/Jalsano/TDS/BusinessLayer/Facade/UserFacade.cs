/*
 * Loads one user from the Users table by ID or by name.
 */
using System;
using System.Globalization;
using System.Linq;
using Jalsano.TDS.BusinessObjects;

namespace Jalsano.TDS.BusinessLayer.Facade
{
    public class UserFacade
    {
        /// <summary>The user with this ID or, when the ID is 0, this name; null when there is none.</summary>
        public User GetUserDetail(int userID, string userName)
        {
            // @p0 appears twice. The call (0, "abc") finds the user named abc, while (7, "abc")
            // finds user 7 and ignores the name. PwdChangedOn must be text in yyyy-MM-dd form, or
            // parsing throws. Only 1 counts as true for the flags.
            return Database.Query("SELECT UserID, UserName, BranchID, IsSuperAdmin, IsBranchAdmin, IsAuditor, PwdChangedOn, IsDefaultPassword FROM Users WHERE UserID = @p0 OR (@p0 = 0 AND UserName = @p1)",
                row => new User
                {
                    UserID = row.GetInt32(0),
                    UserName = row.GetString(1),
                    BranchID = row.GetInt32(2),
                    IsSuperAdmin = row.GetInt32(3) == 1,
                    IsBranchAdmin = row.GetInt32(4) == 1,
                    IsAuditor = row.GetInt32(5) == 1,
                    PasswordChangedOn = DateTime.ParseExact(row.GetString(6), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                    IsDefaultPassword = row.GetInt32(7) == 1
                }, userID, userName).FirstOrDefault();
        }
    }
}
