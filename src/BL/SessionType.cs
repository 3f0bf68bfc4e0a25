/*
 * Session category; its Title and Color reach sessions as TypeDescription and Color.
 */
namespace Core.BL
{
    public class SessionType : Contracts.BusinessEntityBasePK
    {
        public int Type { get; set; }

        public string Title { get; set; }

        public string Color { get; set; }
    }
}
