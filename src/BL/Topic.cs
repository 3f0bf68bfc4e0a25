using System.Collections.Generic;

namespace Core.BL
{
    /// <summary>
    /// The key lists are not stored; the link rows are built from them.
    /// </summary>
    public class Topic : Contracts.BusinessEntityBasePK
    {
        public int Key { get; set; }

        public bool IsSubtopic { get; set; }

        public int SortOrder { get; set; }

        public string Description { get; set; }

        [SQLite.Ignore]
        public List<int> PresentationKeys { get; set; }

        [SQLite.Ignore]
        public List<int> SubtopicKeys { get; set; }

        public Topic()
        {
            this.PresentationKeys = new List<int>();
            this.SubtopicKeys = new List<int>();
        }
    }
}
