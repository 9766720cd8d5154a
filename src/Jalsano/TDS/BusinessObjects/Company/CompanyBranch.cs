namespace Jalsano.TDS.BusinessObjects.Company
{
    /// <summary>A branch (office) of the company.</summary>
    public class CompanyBranch
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsZonalOffice { get; set; }
    }
}
