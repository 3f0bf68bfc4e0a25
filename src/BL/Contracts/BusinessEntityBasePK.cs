using SQLite;

namespace Core.BL.Contracts
{
    /// <summary>
    /// Base of the stored entities: ID is the auto-increment primary key, 0 until saved.
    /// </summary>
    public abstract class BusinessEntityBasePK : IBusinessEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
