/*
 * Presentation entity with two shapes: an XML shape with short attribute and element names, and a
 * stored shape that leaves out members marked SQLite.Ignore. People appear both as key lists and
 * as Person lists, which the constructor sets to empty. Computed properties join names or
 * affiliations into "; "-separated text, and TimeSlot formats Start and End.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Core.BL.Contracts;

namespace Core.BL
{
    public class Presentation : BusinessEntityBasePK
    {
        /// <summary>
        /// Holds the raw value as it was set; the Title getter decodes it on every read.
        /// </summary>
        private string title;

        [XmlAttribute("k")]
        public int Key { get; set; }

        [XmlAttribute("t")]
        public string Title
        {
            get { return Helpers.HtmlDecode(this.title); }
            set { this.title = value; }
        }

        [XmlAttribute("s")]
        public DateTime Start { get; set; }

        [XmlAttribute("e")]
        public DateTime End { get; set; }

        /// <summary>
        /// the Poster Board Number
        /// </summary>
        [XmlAttribute("p")]
        public string PosterBoardNumber { get; set; }

        [XmlElement("a")]
        public string Abstract { get; set; }

        /// <summary>
        /// Read from XML, but SQLite.Ignore keeps it out of storage.
        /// </summary>
        [XmlElement("ma")]
        [SQLite.Ignore]
        public string MainAuthor { get; set; }

        [XmlAttribute("ty")]
        public int StandardType { get; set; }

        /// <summary>
        /// XmlIgnore without SQLite.Ignore: IsScheduled and Room are left out of XML but stay part
        /// of the stored shape.
        /// </summary>
        [XmlIgnore]
        public bool IsScheduled { get; set; }

        [XmlIgnore]
        public string Room { get; set; }

        /// <summary>
        /// Keys come from XML element "pk". The Presenters list of Person objects is neither
        /// serialized nor stored.
        /// </summary>
        [XmlElement("pk")]
        [SQLite.Ignore]
        public List<int> PresenterKeys { get; set; }

        [XmlIgnore]
        [SQLite.Ignore]
        public List<Person> Presenters { get; set; }

        /// <summary>
        /// The chairmen Names
        /// </summary>
        [SQLite.Ignore]
        [XmlIgnore]
        [Obsolete("You should be able to click on each chairmen name and get redirected to the chairmen's details")]
        public string PresenterNames
        {
            get
            {
                StringBuilder result = new StringBuilder();

                if (this.Presenters != null && this.Presenters.Count > 0)
                {
                    foreach (Person person in this.Presenters)
                    {
                        // Each presenter adds "Title LastName FirstName; ", so Dr, Smith, Ann
                        // gives "Dr Smith Ann; ". A null part becomes empty, but the space that
                        // separates it stays.
                        result.AppendFormat("{0}; ", string.Join(" ", new string[] { person.Title, person.LastName, person.FirstName }));   
                    }
                }

                // Trimming trailing spaces and semicolons removes the final separator, so "Dr
                // Smith Ann; Kim Lee" results. No presenters gives an empty string.
                return result.ToString().TrimEnd(' ', ';');
            }
        }

        [SQLite.Ignore]
        [XmlIgnore]
        public string PresenterAffiliations
        {
            get
            {
                StringBuilder result = new StringBuilder();

                if (this.Presenters != null && this.Presenters.Count > 0)
                {
                    foreach (Person person in this.Presenters)
                    {
                        // Blank affiliations are skipped, so they add no empty entries.
                        if (!string.IsNullOrWhiteSpace(person.Affiliation))
                        {
                            result.AppendFormat("{0}; ", person.Affiliation);
                        }
                    }
                }

                return result.ToString().TrimEnd(' ', ';');
            }
        }

        /// <summary>
        /// The authors Names
        /// </summary>
        [XmlIgnore]
        [Obsolete("You should be able to click on each chairmen name and get redirected to the chairmen's details")]
        [SQLite.Ignore]
        public string AuthorsNames
        {
            get
            {
                StringBuilder result = new StringBuilder();

                if (this.Authors != null && this.Authors.Count > 0)
                {
                    foreach (Person author in this.Authors)
                    {
                        // Uses the same name format as PresenterNames, applied to Authors.
                        result.AppendFormat("{0}; ", string.Join(" ", new string[] { author.Title, author.LastName, author.FirstName }));
                    }
                }

                return result.ToString().TrimEnd(' ', ';');
            }
        }

        [SQLite.Ignore]
        [XmlIgnore]
        public string AuthorAffiliations
        {
            get
            {
                StringBuilder result = new StringBuilder();

                if (this.Authors != null && this.Authors.Count > 0)
                {
                    foreach (Person person in this.Authors)
                    {
                        // Every author adds an entry, including a blank affiliation. A blank in
                        // the middle leaves "; ; ", while trailing blanks disappear in the trim.
                        result.AppendFormat("{0}; ", person.Affiliation);
                    }
                }

                return result.ToString().TrimEnd(' ', ';');
            }
        }

        [XmlElement("ak")]
        [SQLite.Ignore]
        public List<int> AuthorKeys { get; set; }

        [XmlIgnore]
        [SQLite.Ignore]
        public List<Person> Authors { get; set; }

        [SQLite.Ignore]
        [XmlIgnore]
        public string TimeSlot 
        {
            get
            {
                // Shows the day name and start time, then only the end time, e.g. "Monday 09:00 -
                // 10:30". The day name follows the current culture.
                string format = "dddd HH:mm";
                string formatend = "HH:mm";
                return string.Format("{0} - {1}", this.Start.ToString(format), this.End.ToString(formatend));
            }
        }

        /// <summary>
        /// Taken from XML as given; it is not built from Authors here.
        /// </summary>
        [XmlElement("ac")]
        public string AuthorsConcatenated { get; set; }

        [XmlElement("aac")]
        public string AuthorsAffiliationConcatenated { get; set; }

        public Presentation()
        {
            // The lists start empty, so a new instance has no null lists. The setters can still
            // assign null, which the text properties check for.
            this.PresenterKeys = new List<int>();
            this.Presenters = new List<Person>();
            this.AuthorKeys = new List<int>();
            this.Authors = new List<Person>();
        }
    }
}
