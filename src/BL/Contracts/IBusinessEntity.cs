namespace Core.BL.Contracts
{
    /// <summary>
    /// An entity stored in the SoltetorDatabase, found by its ID.
    /// </summary>
    public interface IBusinessEntity
    {
        int ID { get; set; }
    }
}
