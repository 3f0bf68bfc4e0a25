using Core.DAL;

namespace Core.BL
{
    /// <summary>
    /// Class for the PresentationPerson table. 
    /// Connects a person to a presentation
    /// </summary>
    public class PresentationPerson : Contracts.BusinessEntityBasePK
    {
        /// <summary>
        /// Link rows only; neither key is checked against presentations or persons, and duplicate
        /// pairs are not prevented.
        /// </summary>
        public int PresentationKey { get; set; }

        public int PersonKey { get; set; }

        public PresentationPerson()
        { }

        public PresentationPerson(int presentationKey, int personKey)
        {
            PresentationKey = presentationKey;
            PersonKey = personKey;
        }
    }
}
