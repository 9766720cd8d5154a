using System.Collections.Generic;

namespace Jalsano.TDS.BusinessObjects
{
    /// <summary>The features a user is assigned, by name.</summary>
    public class UserRoles
    {
        public UserRoles()
        {
            Features = new List<UserFeature>();
        }

        public List<UserFeature> Features { get; private set; }
    }

    public class UserFeature
    {
        public string FeatureName { get; set; }
        public bool IsAssigned { get; set; }
    }

    /// <summary>The feature names that can be assigned to a user.</summary>
    public enum Feature
    {
        DISABLE_IBANK, ExportData, F24Q, F26Q, F27Q, Form24Q, Form26Q, Form27Q, ImportData
    }
}
