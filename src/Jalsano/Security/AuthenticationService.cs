using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessObjects;

namespace Jalsano.Security
{
    /// <summary>Signs a user in by name and password (kept as the SHA-256 of the password).</summary>
    public class AuthenticationService
    {
        /// <summary>The signed-in user, null until a sign-in succeeds.</summary>
        public User AuthenticatedUser { get; private set; }

        /// <summary>Signs the user in when the name and password match; says whether they did.</summary>
        public bool SignIn(string userName, string password)
        {
            User user = new UserFacade().GetUserDetail(0, userName);
            if (user == null || Database.Count("SELECT COUNT(*) FROM Users WHERE UserID = @p0 AND PasswordHash = @p1", user.UserID, Hash(password)) == 0)
                return false;
            AuthenticatedUser = user;
            return true;
        }

        private static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
        }
    }
}
