/*
 * Builds a user's feature list from the UserFeatures table.
 */
using Jalsano.TDS.BusinessObjects;

namespace Jalsano.TDS.BusinessLayer.Facade
{
    public class UserRolesFacade
    {
        /// <summary>The features assigned to the user.</summary>
        public UserRoles GetLicences(int userID)
        {
            UserRoles roles = new UserRoles();
            // A user with no rows gets an empty list, not null. A feature counts as assigned only
            // when IsAssigned is 1.
            roles.Features.AddRange(Database.Query("SELECT FeatureName, IsAssigned FROM UserFeatures WHERE UserID = @p0",
                row => new UserFeature { FeatureName = row.GetString(0), IsAssigned = row.GetInt32(1) == 1 }, userID));
            return roles;
        }
    }
}
