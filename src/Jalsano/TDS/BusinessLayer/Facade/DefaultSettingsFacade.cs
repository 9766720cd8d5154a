/*
 * Reads the installation's idle timeout and password expiry days from the DefaultSettings table.
 */
using System.Linq;
using Jalsano.TDS.BusinessObjects;

namespace Jalsano.TDS.BusinessLayer.Facade
{
    public class DefaultSettingsFacade
    {
        /// <summary>The installation's settings, null when none are saved.</summary>
        public DefaultSettings GetDefaultSettings()
        {
            // Only the first row is used. With no rows the result is null, which sign-in treats as
            // 0 expiry days.
            return Database.Query("SELECT IdleTimeOut, PwdExpiryDays FROM DefaultSettings",
                row => new DefaultSettings { IdleTimeOut = row.GetInt32(0), PwdExpiryDays = row.GetInt32(1) }).FirstOrDefault();
        }
    }
}
