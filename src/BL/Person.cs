/*
 * Stored person that link rows refer to by Key rather than ID. Sessions, Abstracts and
 * Presentations are not columns and stay null unless a read asks for them.
 */
using System.Collections.Generic;

namespace Core.BL
{
    /// <summary>
    /// The lists are filled separately, on request.
    /// </summary>
    public class Person : Contracts.BusinessEntityBasePK
    {
        public int Key { get; set; }

        public string Title { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Affiliation { get; set; }

        [SQLite.Ignore]
        public List<Session> Sessions { get; set; }

        [SQLite.Ignore]
        public List<Presentation> Abstracts { get; set; }

        [SQLite.Ignore]
        public List<Presentation> Presentations { get; set; }
    }
}
