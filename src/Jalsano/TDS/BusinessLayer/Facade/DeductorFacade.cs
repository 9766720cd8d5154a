using System.Linq;

namespace Jalsano.TDS.BusinessLayer.Facade
{
    /// <summary>The deductors (the branches' TAN holders).</summary>
    public class DeductorFacade
    {
        /// <summary>The TAN of the branch's deductor, followed by the branch code when the location code is to be added; empty when the branch has none.</summary>
        public string GetDeductorTAN(int branchID, bool addLocationCode)
        {
            string tan = Database.Query("SELECT d.TAN, b.Code FROM Deductor d JOIN Branch b ON b.ID = d.BranchID WHERE d.BranchID = @p0",
                row => addLocationCode ? row.GetString(0) + " - " + row.GetString(1) : row.GetString(0), branchID).FirstOrDefault();
            return tan ?? string.Empty;
        }
    }
}
