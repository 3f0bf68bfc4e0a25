/*
 * Checks the content reads of DataManager, TopicManager and PersonManager against a cleared
 * database. It covers exhibitors, tweets, news, topics with subtopics and posters, static data,
 * event properties and the replacement of persons. Each test saves rows, asserts ordering and
 * lookups, then deletes them and checks that the tables are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.BL;
using Core.BL.Managers;
using Core.DAL;
using Core.DL;
using Xunit;

namespace Core.Tests
{
    public class ContentTests : DatabaseTest
    {
        [Fact]
        public void ExhibitorsAndAcknowledgmentsAreListedApartByName()
        {
            DataManager.SaveExhibitor(new Exhibitor { Key = 1, Name = "Zeta" });
            // Key 3 is an acknowledgment, so it is expected only in GetAcknowledgments, while
            // GetExhibitors lists the others by Name.
            DataManager.SaveExhibitors(new[] { new Exhibitor { Key = 2, Name = "Alpha" }, new Exhibitor { Key = 3, Name = "Sponsor", IsAcknowledgment = true } });

            Assert.Equal(new[] { "Alpha", "Zeta" }, DataManager.GetExhibitors().Select(e => e.Name));
            Assert.Equal("Sponsor", Assert.Single(DataManager.GetAcknowledgments()).Name);
            Assert.Equal("Alpha", DataManager.GetExhibitor(2).Name);
            Exhibitor zeta = DataManager.GetExhibitorWithName("Zeta");
            Assert.Equal(1, zeta.Key);
            // The name lookup is expected to match case exactly: "zeta" finds nothing.
            Assert.Null(DataManager.GetExhibitorWithName("zeta"));

            // DeleteExhibitor takes the row ID, not Key, and returns the count of deleted rows.
            Assert.Equal(1, DataManager.DeleteExhibitor(zeta.ID));
            Assert.Null(DataManager.GetExhibitorWithName("Zeta"));
            // DeleteExhibitors is expected to remove acknowledgments as well.
            DataManager.DeleteExhibitors();
            Assert.Empty(DataManager.GetAcknowledgments());
        }

        [Fact]
        public void TweetsComeNewestFirst()
        {
            DataManager.SaveTweets(new[]
            {
                new Twitter { Key = 1, Date = new DateTime(2027, 1, 2) },
                new Twitter { Key = 2, Date = new DateTime(2027, 1, 3) },
                new Twitter { Key = 3, Date = new DateTime(2027, 1, 1) },
            });

            // Ordered by Date descending: 3 January (key 2), then 2 January (key 1), then 1
            // January (key 3).
            Assert.Equal(new[] { 2, 1, 3 }, DataManager.GetTweets().Select(t => t.Key));
            Assert.Equal(2, DataManager.GetLatestTweet().Key);
            Assert.Equal(new DateTime(2027, 1, 1), DataManager.GetTweet(3).Date);
            DataManager.DeleteTweets();
            // With no tweets the latest is null, not an exception.
            Assert.Null(DataManager.GetLatestTweet());
        }

        [Fact]
        public void NewsComeNewestFirst()
        {
            var old = new RSSEntry { Published = new DateTime(2027, 1, 1) };
            DataManager.SaveNews(new[] { old, new RSSEntry { Published = new DateTime(2027, 2, 1) } });

            Assert.Equal(new[] { 2, 1 }, DataManager.GetNews().Select(n => n.Published.Month));
            // Relies on the save writing the new ID back into old.
            Assert.Equal(old.Published, DataManager.GetNews(old.ID).Published);
            DataManager.DeleteNews();
            Assert.Empty(DataManager.GetNews());
        }

        [Fact]
        public void TopicsSubtopicsAndPostersAreReadThroughTheirLinks()
        {
            // Topic 1 has subtopic 3 and four presentations; the other topics have none.
            var topics = new List<Topic>
            {
                new Topic { Key = 1, SortOrder = 2, Description = "B", SubtopicKeys = { 3 }, PresentationKeys = { 1000, 1001, 1002, 1003 } },
                new Topic { Key = 2, SortOrder = 1, Description = "Z" },
                new Topic { Key = 4, SortOrder = 2, Description = "A" },
                new Topic { Key = 3, IsSubtopic = true, Description = "Sub" },
            };
            DataManager.SaveTopics(topics);
            // Subtopic 3 is tied to topic 1 only through the TopicSubtopic row built here.
            DataManager.SaveTopicSubtopic(TopicManager.GenerateKeysAndSubtopics(topics));
            // Topic 1's four PresentationKeys become the four rows counted below.
            DataManager.SaveTopicPresentations(TopicManager.GenerateKeysAndPresentations(topics));
            DataManager.SavePresentations(new[]
            {
                new Presentation { Key = 1000, PosterBoardNumber = "12" },
                new Presentation { Key = 1001, PosterBoardNumber = "7" },
                new Presentation { Key = 1002, PosterBoardNumber = "7" },
                new Presentation { Key = 1003 },
            });

            Assert.Equal(4, SoltetorDatabase.CountTable<TopicPresentation>());
            // Main topics are ordered by SortOrder, then Description: Z (1) comes first, then A
            // and B, which tie at 2. Subtopic 3 is left out.
            Assert.Equal(new[] { 2, 4, 1 }, TopicManager.GetTopics().Select(t => t.Key));
            Assert.Equal(3, Assert.Single(TopicManager.GetSubtopics(1)).Key);
            // Board numbers compare as numbers, with the missing one first: 7 comes before 12,
            // though "12" precedes "7" as text.
            Assert.Equal(new[] { null, "7", "7", "12" }, TopicManager.GetPresentationsByTopic(1).Select(p => p.PosterBoardNumber));
            Assert.True(TopicManager.GetTopicByKey(3).IsSubtopic);

            DataManager.DeleteTopics();
            DataManager.DeleteTopicSubtopic();
            DataManager.DeleteTopicPresentations();
            // After DeleteTopics the key lookup returns null.
            Assert.Null(TopicManager.GetTopicByKey(1));
            Assert.Equal(0, SoltetorDatabase.CountTable<TopicSubtopic>() + SoltetorDatabase.CountTable<TopicPresentation>());
        }

        [Fact]
        public void StaticDataIsFoundByKey()
        {
            DataManager.SaveStaticData(new[] { new StaticData { Key = 1, Title = "Venue" }, new StaticData { Key = 2, Title = "Wifi", IsUrl = true } });

            Assert.Equal(2, DataManager.GetStaticData().Count);
            // The lookup is by Key, not ID.
            Assert.True(DataManager.GetStaticDataByKey(2).IsUrl);
            DataManager.DeleteStaticData();
            Assert.Empty(DataManager.GetStaticData());
        }

        [Fact]
        public void EventPropertiesAreSavedListedAndCleared()
        {
            DataManager.SaveEventProperties(new[] { new EventProperties { PropertyName = "city", PropertyValue = "Oslo" } });

            // Properties are stored as name and value pairs and read back as a list.
            Assert.Equal("Oslo", Assert.Single(DataManager.GetEventProperties()).PropertyValue);
            DataManager.DeleteEventProperties();
            Assert.Empty(DataManager.GetEventProperties());
        }

        [Fact]
        public void UpdatePersonDataReplacesAllPersons()
        {
            DataManager.SavePersons(new[] { new Person { Key = 1 }, new Person { Key = 2 } });

            // The old persons 1 and 2 are removed, and only the new list remains.
            PersonManager.UpdatePersonData(new List<Person> { new Person { Key = 3, LastName = "New" } });

            Assert.Equal(3, Assert.Single(SoltetorDatabase.GetItems<Person>()).Key);
        }
    }
}
