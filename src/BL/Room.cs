/*
 * Named room; sessions refer to it by Key and read its Description as RoomDescription.
 */
namespace Core.BL
{
    public class Room : Contracts.BusinessEntityBasePK
    {
        public int Key { get; set; }

        public string Description { get; set; }
    }
}
