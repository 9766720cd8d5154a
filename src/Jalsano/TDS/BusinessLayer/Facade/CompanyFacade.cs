using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalsano.TDS.BusinessObjects.Company;

namespace Jalsano.TDS.BusinessLayer.Facade
{
    /// <summary>The company's branches. A branch's OfficeType is ZO (zonal office), RO (regional office) or empty.</summary>
    public class CompanyFacade
    {
        private const string BranchColumns = "SELECT ID, Code, Name, OfficeType FROM Branch";

        public List<CompanyBranch> GetCompanyBranchesDetail()
        {
            return Database.Query(BranchColumns + " ORDER BY ID", ReadBranch);
        }

        /// <summary>The branch with this ID, null when there is none.</summary>
        public CompanyBranch GetCompanyBranch(int branchID)
        {
            return Database.Query(BranchColumns + " WHERE ID = @p0", ReadBranch, branchID).FirstOrDefault();
        }

        /// <summary>Whether the branch is a zonal or a regional office.</summary>
        public bool IsBranchZORO(int branchID)
        {
            return Database.Count("SELECT COUNT(*) FROM Branch WHERE ID = @p0 AND OfficeType IN ('ZO', 'RO')", branchID) > 0;
        }

        /// <summary>The ID of the branch with this code, 0 when there is none.</summary>
        public int GetBranchID(string code)
        {
            return Database.Query("SELECT ID FROM Branch WHERE Code = @p0", row => row.GetInt32(0), code).FirstOrDefault();
        }

        /// <summary>How many branches stand under this one.</summary>
        public int GetChildBranchCount(int branchID)
        {
            return (int)Database.Count("SELECT COUNT(*) FROM Branch WHERE ParentID = @p0", branchID);
        }

        private static CompanyBranch ReadBranch(IDataRecord row)
        {
            return new CompanyBranch { ID = row.GetInt32(0), Code = row.GetString(1), Name = row.GetString(2), IsZonalOffice = row.GetString(3) == "ZO" };
        }
    }
}
