using System;
using System.Collections.Generic; 
using System.Linq;
using Core.BL;
using Core.DL;
using Core.PersonsService;

namespace Core.DAL
{
    public static class DataManager
    {
        #region NEWS

        /// <summary>
        /// Returns the SoltetorDatabase sessions.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Session> GetSessions()
        {
            return SoltetorDatabase.GetItems<Session>();
        }

        /// <summary>
        /// Returns the Session with the given key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Session GetSessionWithKey(int key)
        {
            return SoltetorDatabase.GetSessionWithKey(key, true, true);
        }

        /// <summary>
        /// Saves the Session in the SoltetorDatabase.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static int SaveSession(Session item)
        {
            return SoltetorDatabase.SaveItem(item);
        }

        /// <summary>
        /// Saves the Sessions in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveSessions(IEnumerable<Session> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Saves the SessionPersons in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveSessionPersons(IEnumerable<SessionPerson> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Saves the SessionPresentation in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveSessionPresentations(IEnumerable<SessionPresentation> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Deletes the Session with the given id in the SoltetorDatabase.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int DeleteSession(int id)
        {
            return SoltetorDatabase.DeleteItem<Session>(id);
        }

        /// <summary>
        /// Deletes all Sessions in the SoltetorDatabase.
        /// </summary>
        public static void DeleteSessions()
        {
            SoltetorDatabase.ClearTable<Session>();
        }

        /// <summary>
        /// Deletes all Session - Persons.
        /// </summary>
        public static void DeleteSessionPersons()
        {
            SoltetorDatabase.ClearTable<SessionPerson>();
        }

        /// <summary>
        /// Deletes all Session - Presentations.
        /// </summary>
        public static void DeleteSessionPresentations()
        {
            SoltetorDatabase.ClearTable<SessionPresentation>();
        }

        /// <summary>
        /// Deletes all SessionTypes in the SoltetorDatabase.
        /// </summary>
        public static void DeleteSessionTypes()
        {
            SoltetorDatabase.ClearTable<SessionType>();
        }

        /// <summary>
        /// Saves the SessionTypes in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveSessionTypes(IEnumerable<SessionType> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Deletes all Topic - Presentations.
        /// </summary>
        public static void DeleteTopicPresentations()
        {
            SoltetorDatabase.ClearTable<TopicPresentation>();
        }

        /// <summary>
        /// Deletes all Topic - Subtopic.
        /// </summary>
        public static void DeleteTopicSubtopic()
        {
            SoltetorDatabase.ClearTable<TopicSubtopic>();
        }

        /// <summary>
        /// Saves the TopicPresentations in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveTopicPresentations(IEnumerable<TopicPresentation> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Saves the TopicSubtopic in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveTopicSubtopic(IEnumerable<TopicSubtopic> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Deletes all Topics in the SoltetorDatabase.
        /// </summary>
        public static void DeleteTopics()
        {
            SoltetorDatabase.ClearTable<Topic>();
        }

        /// <summary>
        /// Saves the Topics in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveTopics(IEnumerable<Topic> items)
        {
            SoltetorDatabase.SaveItems(items);
        }
        #endregion

        #region SPECIAL

        /// <summary>
        /// Returns the SoltetorDatabase sessions that satisfy the given filter parameters.
        /// </summary>
        /// <param name="day"></param>
        /// <param name="hall"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static IEnumerable<Session> GetSessions(int? day = null, int? hall = null, DateTime? date = null)
        {
            // Filters are exclusive and checked in order day, hall, date; only the first one given
            // is applied, and none given returns null rather than an empty list.
            if (day.HasValue)
            {
                var startDate = Constants.StartDateMin;
                // Day is 1-based: day 1 starts at Constants.StartDateMin, day 3 at StartDateMin
                // plus two days. Day 0 or less yields a range before the event.
                startDate = startDate.AddDays(day.Value - 1);
                
                // The window is a fixed 24 hours from the day's start, e.g. StartDateMin at 08:00
                // with day 2 covers 08:00 on the next day to 08:00 the day after.
                var endDate = startDate.AddHours(24);
                return SoltetorDatabase.GetSessionsByStartDate(startDate, endDate);
            }
            else if (hall.HasValue)
            {
                return SoltetorDatabase.GetSessionsByHall(hall.Value);
            }
            else if (date.HasValue)
            {
                // The end is midnight after the given day, but the start keeps the given time, so
                // a date of 14:30 covers 14:30 until midnight.
                var endDate = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day).AddDays(1);
                return SoltetorDatabase.GetSessionsByStartDate(date.Value, endDate);
            }
            return null;
        }

        /// <summary>
        /// Saves rooms in the SoltetorDatabase.
        /// </summary>
        /// <param name="rooms"></param>
        public static void SaveRooms(IEnumerable<Room> rooms)
        {
            SoltetorDatabase.SaveItems(rooms);
        }

        /// <summary>
        /// Returns all rooms from the SoltetorDatabase.
        /// </summary>
        /// <returns></returns>
        public static IList<Room> GetRooms()
        {
            return SoltetorDatabase.GetRooms();
        }

        /// <summary>
        /// Returns a room by the room key.
        /// </summary>
        /// <param name="roomKey"></param>
        /// <returns></returns>
        public static Room GetRoom(int roomKey)
        {
            return SoltetorDatabase.GetRoom(roomKey);
        }

        /// <summary>
        /// Deletes all Rooms in the SoltetorDatabase.
        /// </summary>
        public static void DeleteRooms()
        {
            SoltetorDatabase.ClearTable<Room>();
        }

        #endregion

        #region PresentationsAuthors

        /// <summary>
        /// Returns the SoltetorDatabase Presentations.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Presentation> GetPresentations()
        {
            return SoltetorDatabase.GetItems<Presentation>();
        }

        /// <summary>
        /// Returns presentations for a session
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <param name="getAuthors"></param>
        /// <param name="getPresenters"></param>
        /// <returns></returns>
        public static IList<Presentation> GetPresentationsBySessionKey(int sessionKey, bool getAuthors = false, bool getPresenters = false)
        {
            return SoltetorDatabase.GetPresentationsBySessionKey(sessionKey, getAuthors, getPresenters);
        }

        /// <summary>
        /// Returns the Presentation with the given key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="getAuthors"></param>
        /// <param name="getPresenters"></param>
        /// <returns></returns>
        public static Presentation GetPresentationWithKey(int key, bool getAuthors = false, bool getPresenters = false)
        {
            return SoltetorDatabase.GetPresentationWithKey(key, getAuthors, getPresenters);
        }

        /// <summary>
        /// Saves the Presentation in the SoltetorDatabase.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static int SavePresentation(Presentation item)
        {
            return SoltetorDatabase.SaveItem(item);
        }

        /// <summary>
        /// Saves the Presentations in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SavePresentations(IEnumerable<Presentation> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Saves the AuthorPresentations in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveAuthorPresentations(IEnumerable<PresentationAuthor> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        public static void SavePresentationsPersons(IEnumerable<PresentationPerson> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Deletes the Presentation with the given id in the SoltetorDatabase.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int DeletePresentation(int id)
        {
            return SoltetorDatabase.DeleteItem<Presentation>(id);
        }

        /// <summary>
        /// Deletes all Presentations in the SoltetorDatabase.
        /// </summary>
        public static void DeletePresentations()
        {
            SoltetorDatabase.ClearTable<Presentation>();
        }

        /// <summary>
        /// Deletes all AuthorPresentations.
        /// </summary>
        public static void DeleteAuthorPresentations()
        {
            SoltetorDatabase.ClearTable<PresentationAuthor>();
        }

        public static void DeletePresentationsPersons()
        {
            SoltetorDatabase.ClearTable<PresentationPerson>();
        }
        #endregion

        #region Person

        /// <summary>
        /// Returns the persons from the SoltetorDatabase.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Person> GetPersons(PersonTypes personType)
        {
            return SoltetorDatabase.GetPersons(personType);
        }

        /// <summary>
        /// Returns the Person with the given key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="getSessions"></param>
        /// <param name="getAbstracts"></param>
        /// <param name="getPresentations"></param>
        /// <returns></returns>
        public static Person GetPersonWithKey(int key, bool getSessions = false, bool getAbstracts = false, bool getPresentations = false)
        {
            // The callee takes presentations before abstracts, so the two flags are passed in
            // swapped order here; keep this when changing either signature.
            return SoltetorDatabase.GetPersonWithKey(key, getSessions, getPresentations, getAbstracts);
        }

        /// <summary>
        /// Saves the Person in the SoltetorDatabase.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static int SavePerson(Person item)
        {
            return SoltetorDatabase.SaveItem(item);
        }

        /// <summary>
        /// Saves the Persons in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SavePersons(IEnumerable<Person> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Deletes the Person with the given id in the SoltetorDatabase.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int DeletePerson(int id)
        {
            return SoltetorDatabase.DeleteItem<Person>(id);
        }

        /// <summary>
        /// Deletes all Persons in the SoltetorDatabase.
        /// </summary>
        public static void DeletePersons()
        {
            SoltetorDatabase.ClearTable<Person>();
        }

        #endregion Person

        #region Exhibitor

        /// <summary>
        /// Returns all exhibitors from the SoltetorDatabase.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Exhibitor> GetExhibitors()
        {
            return SoltetorDatabase.GetExhibitors();
        }

        /// <summary>
        /// Returns the Exhibitor by the given id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Exhibitor GetExhibitor(int id)
        {
            return SoltetorDatabase.GetExhibitor(id);
        }

        /// <summary>
        /// Returns the Exhibitor by the given name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Exhibitor GetExhibitorWithName(string name)
        {
            return SoltetorDatabase.GetExhibitorWithName(name);
        }

        /// <summary>
        /// Saves the Exhibitor in the SoltetorDatabase.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static int SaveExhibitor(Exhibitor item)
        {
            return SoltetorDatabase.SaveItem(item);
        }

        /// <summary>
        /// Saves the Exhibitors in the SoltetorDatabase.
        /// </summary>
        /// <param name="items"></param>
        public static void SaveExhibitors(IEnumerable<Exhibitor> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Deletes the Exhibitor with the given id in the SoltetorDatabase.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int DeleteExhibitor(int id)
        {
            return SoltetorDatabase.DeleteItem<Exhibitor>(id);
        }

        /// <summary>
        /// Deletes all Exhibitors in the SoltetorDatabase.
        /// </summary>
        public static void DeleteExhibitors()
        {
            SoltetorDatabase.ClearTable<Exhibitor>();
        }

        internal static IEnumerable<Exhibitor> GetAcknowledgments()
        {
            return SoltetorDatabase.GetAcknowledgments();
        }

        #endregion

        #region Favorite

        /// <summary>
        /// Saves the Favorite in the SoltetorDatabase.
        /// </summary>
        /// <param name="favorite"></param>
        /// <returns></returns>
        public static int SaveFavorite(Favorite favorite)
        {
            return SoltetorDatabase.SaveItem(favorite);
        }

        /// <summary>
        /// Returns the SoltetorDatabase Favorites.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Favorite> GetFavorites()
        {
            return SoltetorDatabase.GetItems<Favorite>();
        }

        /// <summary>
        /// Returns true if a favorite has the given session key.
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <returns></returns>
        public static bool GetIsFavorite(int sessionKey)
        {
            // Loads every favorite and filters in memory; the cost grows with the number of
            // favorites.
            return GetFavorites().Where(f => f.EntityKey == sessionKey).FirstOrDefault() != null;
        }

        /// <summary>
        /// Returns -1 when no favorite has this key; with duplicates only the first match is
        /// returned.
        /// </summary>
        private static int GetFavoriteID(int sessionKey)
        {
            var fav = GetFavorites().Where(f => f.EntityKey == sessionKey).FirstOrDefault();
            if (fav == null)
                return -1;
            else return fav.ID;
        }

        /// <summary>
        /// Deletes the Favorite with the given session key in the SoltetorDatabase.
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <returns></returns>
        public static int DeleteFavorite(int sessionKey)
        {
            // Only one favorite per call is removed, so duplicates for the same session key need
            // repeated calls.
            var id = GetFavoriteID(sessionKey);
            // A missing favorite returns -1 without touching the database, so callers can tell it
            // from the database result.
            if (id >= 0)
                return SoltetorDatabase.DeleteFavorite(id);
            else return -1;
        }

        #endregion

        #region Twitter
        public static void SaveTweets(IEnumerable<Twitter> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        public static Twitter GetTweet(int id)
        {
            return SoltetorDatabase.GetTweet(id);
        }


        public static IEnumerable<Twitter> GetTweets()
        {
            return SoltetorDatabase.GetTweets();
        }

        public static void DeleteTweets()
        {
            SoltetorDatabase.ClearTable<Twitter>();
        }

        internal static Twitter GetLatestTweet()
        {
            return SoltetorDatabase.GetLatestTweet();
        }

        #endregion Twitter

        #region News

        public static void SaveNews(IEnumerable<RSSEntry> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        public static RSSEntry GetNews(int id)
        {
            return SoltetorDatabase.GetNews(id);
        }


        public static IEnumerable<RSSEntry> GetNews()
        {
            // Newest first; the ordering is done in memory after all entries are loaded.
            return SoltetorDatabase.GetItems<RSSEntry>().OrderByDescending(item => item.Published);
        }

        public static void DeleteNews()
        {
            SoltetorDatabase.ClearTable<RSSEntry>();
        }
        #endregion News

        #region Topics
        internal static List<Topic> GetTopics()
        {
            return SoltetorDatabase.GetTopics();
        }

        internal static List<Presentation> GetPresentationsByTopicKey(int topicKey)
        {
            return SoltetorDatabase.GetPresentationsByTopicKey(topicKey);
        }

        internal static Topic GetTopicByKey(int key)
        {
            return SoltetorDatabase.GetTopicByKey(key);
        }

        internal static List<Topic> GetSubtopicsByTopicKey(int key)
        {
            return SoltetorDatabase.GetSubtopicsByTopicKey(key);
        }

        #endregion Topics

        #region StaticData

        /// <summary>
        /// Saves the StaticData in the SoltetorDatabase.
        /// </summary>
        public static void SaveStaticData(IEnumerable<StaticData> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        public static void DeleteStaticData()
        {
            SoltetorDatabase.ClearTable<StaticData>();
        }

        internal static List<StaticData> GetStaticData()
        {
            return SoltetorDatabase.GetStaticData();
        }

        internal static StaticData GetStaticDataByKey(int key)
        {
            return SoltetorDatabase.GetStaticDataByKey(key);
        }

        #endregion StaticData


        #region  Event Properties

        /// <summary>
        /// Adds a list of EventProperty items
        /// </summary>
        public static void SaveEventProperties(IEnumerable<EventProperties> items)
        {
            SoltetorDatabase.SaveItems(items);
        }

        /// <summary>
        /// Returns properties per event
        /// </summary>
        /// <returns></returns>
        internal static List<EventProperties> GetEventProperties()
        {
            return SoltetorDatabase.GetEventProperties();
        }

        public static void DeleteEventProperties()
        {
            SoltetorDatabase.ClearTable<EventProperties>();
        }

        #endregion
    }
}
