namespace Jalsano.TDS.BusinessLayer.Facade
{
    /// <summary>The branches' requests to reverse deductions, and who approves them.</summary>
    public class ReversalRequestFacade
    {
        /// <summary>How many branches the user approves reversal requests for.</summary>
        public int GetAssignBranchCount(int userID)
        {
            return (int)Database.Count("SELECT COUNT(*) FROM AssignBranch WHERE UserID = @p0", userID);
        }

        /// <summary>Whether the branch has a reversal request that awaits approval.</summary>
        public bool DisplayReversalRequest(int branchID)
        {
            return Database.Count("SELECT COUNT(*) FROM ReversalRequest WHERE BranchID = @p0 AND Status = 'Pending'", branchID) > 0;
        }

        /// <summary>Whether the branch has had a reversal request approved.</summary>
        public bool ShowHideReversalOptions(int branchID)
        {
            return Database.Count("SELECT COUNT(*) FROM ReversalRequest WHERE BranchID = @p0 AND Status = 'Approved'", branchID) > 0;
        }
    }
}
