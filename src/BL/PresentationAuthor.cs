namespace Core.BL
{
    /// <summary>
    /// Class for the PresentationAuthor table. 
    /// Connects an author to a presentation
    /// </summary>
    public class PresentationAuthor : Contracts.BusinessEntityBasePK
    {
        public int PresentationKey { get; set; }

        public int PersonKey { get; set; }

        public PresentationAuthor()
        { }

        public PresentationAuthor(int presentationKey, int personKey)
        {
            PresentationKey = presentationKey;
            PersonKey = personKey;
        }
    }
}
