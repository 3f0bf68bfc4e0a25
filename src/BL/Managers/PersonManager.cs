/*
 * Static pass-throughs to DataManager for person data: replacing the stored list, listing by type
 * with blank-name filtering, and lookup by key.
 */
using System.Collections.Generic;
using Core.BL;
using Core.DAL;
using System.Linq;

namespace Core.BL.Managers
{
    public static class PersonManager
    {
        internal static void UpdatePersonData(IList<Person> persons)
        {
            DataManager.DeletePersons();

            DataManager.SavePersons(persons);
        }


        public static IList<Person> GetPersons(PersonTypes personType)
        {
            IEnumerable<Person> persons = DataManager.GetPersons(personType);

            // Drops persons whose first and last names are both null, empty or whitespace, so one
            // non-blank name keeps the entry.
            List<Person> filteredData = persons.Where(p => !string.IsNullOrWhiteSpace(p.FirstName) || !string.IsNullOrWhiteSpace(p.LastName)).ToList();

            return filteredData;
        }


        public static Person GetPersonWithKey(int personKey)
        {
            return DataManager.GetPersonWithKey(personKey, false, false,false);
        }
    }
}
