using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Jalsano.TDS.BusinessLayer.Facade;
using Jalsano.TDS.BusinessObjects;

namespace Jalsano.Security
{
    /// <summary>
    /// Signs a user in by name and password, kept as "salt:hash": the user's own salt and the PBKDF2
    /// (HMAC-SHA-256) of the password with it, both hexadecimal.
    /// </summary>
    public class AuthenticationService
    {
        /// <summary>
        /// The count is not stored with the hash, so changing it makes every stored password stop
        /// matching.
        /// </summary>
        private const int Iterations = 100000;

        /// <summary>The signed-in user, null until a sign-in succeeds.</summary>
        public User AuthenticatedUser { get; private set; }

        /// <summary>Signs the user in when the name and password match; says whether they did.</summary>
        public bool SignIn(string userName, string password)
        {
            User user = new UserFacade().GetUserDetail(0, userName);
            if (user == null)
                return false;
            // First throws when the user has no password row. The salt is the text before the
            // first colon of the stored value.
            string stored = Database.Query("SELECT PasswordHash FROM Users WHERE UserID = @p0", row => row.GetString(0), user.UserID).First();
            // The whole "salt:hash" text is rebuilt and compared. A stored value without a colon
            // can therefore never match.
            if (Hash(password, stored.Split(':')[0]) != stored)
                return false;
            AuthenticatedUser = user;
            return true;
        }

        /// <summary>The stored form of the password with this salt (the text before the stored value's colon).</summary>
        private static string Hash(string password, string salt)
        {
            // The salt's hex text is used as UTF-8 bytes rather than decoded. 32 derived bytes
            // give 64 hex characters.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(salt), Iterations, HashAlgorithmName.SHA256))
                return salt + ":" + string.Concat(pbkdf2.GetBytes(32).Select(b => b.ToString("x2")));
        }
    }
}
