namespace Core.BL
{
    /// <summary>
    /// EntityKey is the key of the favorite session.
    /// </summary>
    public class Favorite : Contracts.BusinessEntityBasePK
    {
        public int EntityKey { get; set; }
    }
}
