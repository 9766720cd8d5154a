namespace Jalsano.TDS.BusinessObjects
{
    /// <summary>The installation's settings.</summary>
    public class DefaultSettings
    {
        /// <summary>Minutes of inactivity before a user is signed out.</summary>
        public int IdleTimeOut { get; set; }
        /// <summary>Days a password lasts; 0 when passwords do not expire.</summary>
        public int PwdExpiryDays { get; set; }
    }
}
