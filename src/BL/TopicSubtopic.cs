namespace Core.BL
{
    /// <summary>
    /// Class for the TopicSubtopic table. 
    /// Connects a topic to a subtopic
    /// </summary>
    public class TopicSubtopic : Contracts.BusinessEntityBasePK
    {
        public int TopicKey { get; set; }

        public int SubtopicKey { get; set; }

        public TopicSubtopic()
        { }

        public TopicSubtopic(int topicKey, int subtopicKey)
        {
            TopicKey = topicKey;
            SubtopicKey = subtopicKey;
        }
    }
}
