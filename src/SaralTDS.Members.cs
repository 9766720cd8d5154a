using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Jalsano.TDS.BusinessObjects;
using Jalsano.TDS.BusinessObjects.UIObjects;

/// <summary>
/// Saral TDS master page: the members its other parts share.
/// </summary>
public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    #region Anti-XSRF
    private const string AntiXsrfTokenKey = "__AntiXsrfToken";
    private const string AntiXsrfUserNameKey = "__AntiXsrfUserName";
    private string _antiXsrfTokenValue;
    #endregion

    private CurrentUserDetails currentUserDetail;

    /// <summary>The features assigned to the signed-in user (none unless the licence assigns them by role).</summary>
    private UserRoles _userLicences = new UserRoles();

    /// <summary>
    /// Encrypts a query string value with the key (AES, the key hashed to 256 bits, a fresh IV in front),
    /// URL-safe; the value itself when encryption is off.
    /// </summary>
    private string Encrypt_Query_String_Master(string value, string key)
    {
        // With encryption off the plain value goes into the URL, so "Form24" stays "Form24".
        if (!Use_Encryption_Decryption_Method)
            return value;
        using (Aes aes = Aes.Create())
        using (SHA256 sha = SHA256.Create())
        {
            // SHA-256 turns a key of any length into 32 bytes, the AES-256 key size.
            aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            // A fresh IV means the same value gives a different token on every call.
            aes.GenerateIV();
            byte[] plain = Encoding.UTF8.GetBytes(value);
            byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            // The 16-byte IV leads the cipher. "Form24" pads to one 16-byte block, so 32 bytes
            // become a 44-character token.
            return HttpServerUtility.UrlTokenEncode(aes.IV.Concat(cipher).ToArray());
        }
    }
}
