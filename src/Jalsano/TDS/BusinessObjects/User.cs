using System;

namespace Jalsano.TDS.BusinessObjects
{
    /// <summary>A user of the application.</summary>
    public class User
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        /// <summary>The branch the user belongs to.</summary>
        public int BranchID { get; set; }
        public bool IsSuperAdmin { get; set; }
        public bool IsBranchAdmin { get; set; }
        public bool IsAuditor { get; set; }
        public DateTime PasswordChangedOn { get; set; }
        /// <summary>The user has not changed the password that was set for him.</summary>
        public bool IsDefaultPassword { get; set; }
    }
}
