/*
 * Flattens topics into records that pair a topic key with each of its presentation or subtopic
 * keys, and forwards topic and presentation queries to DataManager.
 */
using System.Collections.Generic;
using Core.BL;
using Core.DAL;
using System.Linq;

namespace Core.BL.Managers
{
    public static class TopicManager
    {
        /// <summary>
        /// Builds one TopicPresentation per key in each topic's PresentationKeys, in input order.
        /// For example, topic 3 with keys [10, 11] yields (3,10) and (3,11), and a topic with no
        /// keys adds nothing.
        /// </summary>
        internal static List<TopicPresentation> GenerateKeysAndPresentations(IList<Topic> topics)
        {
            List<TopicPresentation> result = new List<TopicPresentation>();
            foreach (Topic t in topics)
            {
                foreach (int pKey in t.PresentationKeys)
                {
                    result.Add(new TopicPresentation(t.Key, pKey));
                }
            }

            return result;
        }

        /// <summary>
        /// Flattens SubtopicKeys the same way; duplicate keys are kept.
        /// </summary>
        internal static List<TopicSubtopic> GenerateKeysAndSubtopics(IList<Topic> topics)
        {
            List<TopicSubtopic> result = new List<TopicSubtopic>();
            foreach (Topic t in topics)
            {
                foreach (var subtopic in t.SubtopicKeys)
                {
                    result.Add(new TopicSubtopic(t.Key, subtopic));
                }
            }

            return result;
        }  

        public static List<Topic> GetTopics()
        {
            return DataManager.GetTopics();
        }


        public static List<Presentation> GetPresentationsByTopic(int topicKey)
        {
            IEnumerable<Presentation> result = DataManager.GetPresentationsByTopicKey(topicKey);

            // Left-pads to five characters so that numeric strings sort by value: "7" becomes
            // "00007" and comes before "00012". A null number becomes "00000" and sorts first, and
            // longer values are left unpadded.
            return result.OrderBy(p => (p.PosterBoardNumber ?? string.Empty).PadLeft(5, '0')).ToList();
        }


        public static Topic GetTopicByKey(int key)
        {
            return DataManager.GetTopicByKey(key);
        }

        public static List<Topic> GetSubtopics(int topicKey)
        {
            return DataManager.GetSubtopicsByTopicKey(topicKey);
        }
    }
}
