namespace Core.BL
{
    /// <summary>
    /// Class for the SessionPresentation table. 
    /// Connects a presentation to a session
    /// </summary>
    public class SessionPresentation : Contracts.BusinessEntityBasePK
    {
        public int SessionKey { get; set; }

        public int PresentationKey { get; set; }

        public SessionPresentation()
        { }

        public SessionPresentation(int sessionKey, int presentationKey)
        {
            SessionKey = sessionKey;
            PresentationKey = presentationKey;
        }
    }
}
