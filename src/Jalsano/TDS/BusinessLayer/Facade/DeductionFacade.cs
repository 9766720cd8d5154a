namespace Jalsano.TDS.BusinessLayer.Facade
{
    public class DeductionFacade
    {
        /// <summary>Whether the user's challans are excluded from challan payment.</summary>
        public bool IsExcludeChallan(int userID)
        {
            return Database.Count("SELECT COUNT(*) FROM Users WHERE UserID = @p0 AND ExcludeChallan = 1", userID) > 0;
        }
    }
}
