namespace SaralTDSTests
{
    /// <summary>Rows a test adds to the site's database (after the seeded admin, user 1, branch 1 'HO').</summary>
    public static class Rows
    {
        /// <summary>
        /// A parent of 0 writes NULL into ParentID, so the branch has none. Text values are placed
        /// between quotes as given, so a value holding a quote breaks the statement.
        /// </summary>
        public static string Branch(int id, string code, string name = "Branch", string officeType = "", int parent = 0) =>
            $"INSERT INTO Branch (ID, Code, Name, OfficeType, ParentID) VALUES ({id}, '{code}', '{name}', '{officeType}', {(parent == 0 ? "NULL" : parent.ToString())});";

        /// <summary>A user whose password is "admin"; role is IsBranchAdmin, IsAuditor, IsSuperAdmin or "" for a plain user.</summary>
        public static string User(int id, string name, int branch = 1, string role = "", int passwordAgeDays = 0) =>
            $"INSERT INTO Users (UserID, UserName, PasswordHash, BranchID, PwdChangedOn{(role == "" ? "" : ", " + role)}) " +
            $"SELECT {id}, '{name}', PasswordHash, {branch}, date('now', '-{passwordAgeDays} days'){(role == "" ? "" : ", 1")} FROM Users WHERE UserID = 1;";
    }
}
