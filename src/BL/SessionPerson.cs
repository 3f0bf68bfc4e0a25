using Core.DAL;

namespace Core.BL
{
    /// <summary>
    /// Class for the SessionPerson table. 
    /// Connects a person to a session
    /// </summary>
    public class SessionPerson : Contracts.BusinessEntityBasePK
    {
        /// <summary>
        /// Link rows only; neither key is checked against sessions or persons, and duplicate pairs
        /// are not prevented.
        /// </summary>
        public int SessionKey { get; set; }

        public int PersonKey { get; set; }

        public SessionPerson()
        { }

        public SessionPerson(int sessionKey, int personKey)
        {
            SessionKey = sessionKey;
            PersonKey = personKey;
        }
    }
}
