namespace Core.BL
{
    /// <summary>
    /// Exhibitors and acknowledgments share one table, told apart by IsAcknowledgment.
    /// </summary>
    public class Exhibitor : Contracts.BusinessEntityBasePK
    {
        public int Key { get; set; }

        public string Name { get; set; }

        public bool IsAcknowledgment { get; set; }
    }
}
