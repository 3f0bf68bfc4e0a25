using System;
using System.Collections.Generic;

namespace Core.BL
{
    /// <summary>
    /// RoomDescription, TypeDescription and Color are filled from the column aliases of the
    /// session queries; the lists are filled separately.
    /// </summary>
    public class Session : Contracts.BusinessEntityBasePK
    {
        public int Key { get; set; }

        public int Type { get; set; }

        public int Room { get; set; }

        public DateTime Start { get; set; }

        public string RoomDescription { get; set; }

        public string TypeDescription { get; set; }

        public string Color { get; set; }

        [SQLite.Ignore]
        public List<Person> Chairmen { get; set; }

        [SQLite.Ignore]
        public List<Presentation> Presentations { get; set; }
    }
}
