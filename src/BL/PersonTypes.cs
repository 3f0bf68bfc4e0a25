/*
 * Role for PersonManager.GetPersons: Author reads author links, Speaker reads presentation links.
 */
namespace Core.BL
{
    public enum PersonTypes
    {
        Author,
        Speaker
    }
}
