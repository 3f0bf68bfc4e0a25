using Core.DAL;

namespace Core.BL
{
    /// <summary>
    /// Class for the TopicPresenation table. 
    /// Connects topic with a list of presentations by key
    /// </summary>
    public class TopicPresentation : Contracts.BusinessEntityBasePK
    {
        /// <summary>
        /// Link rows only; nothing here checks that the topic or presentation exists, and the same
        /// pair can be saved twice.
        /// </summary>
        public int TopicKey { get; set; }

        public int PresentationKey { get; set; }

        public TopicPresentation()
        { }

        public TopicPresentation(int topicKey, int presentationKey)
        {
            TopicKey = topicKey;
            PresentationKey = presentationKey;
        }
    }
}
