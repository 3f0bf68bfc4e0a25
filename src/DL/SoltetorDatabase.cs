/*
 * Keeps one shared SQLite connection to the event database and wraps every read and write in
 * static methods that callers use without holding a connection themselves. Opening that connection
 * for the first time creates any entity tables that are missing, so the queries can assume the
 * tables exist. The generic methods work on any IBusinessEntity by its ID, and the specific
 * queries join sessions, rooms, session types, people, presentations and topics through their link
 * tables, filling extra display fields from column aliases. Each method takes a single static lock
 * around the connection, and several specific queries load child lists after the main row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Core.BL;
using SQLite;
using Core.BL.Contracts;

namespace Core.DL
{
    /// <summary>
    /// A SQLite connection that also acts as its own static facade. Every static method goes
    /// through the single instance held in me, so callers never create a connection of their own.
    /// </summary>
    public class SoltetorDatabase : SQLiteConnection
    {
        #region singleton implementation
        /// <summary>
        /// Static field initializers run in textual order before this body, so dbLocation already
        /// holds the resolved file path when the instance is built here.
        /// </summary>
        static SoltetorDatabase()
        {
            me = new SoltetorDatabase(dbLocation);
        }
        /// <summary>
        /// The only instance. The null initializer runs first and is replaced by the static
        /// constructor before any static method can run.
        /// </summary>
        protected static SoltetorDatabase me = null;

        /// <summary>
        /// A shared monitor that serializes access to me. C# locks are reentrant, so methods
        /// holding it can call other locked methods, as SaveItems does with SaveItem.
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// Resolved once, when the type is initialized, from the DatabaseFilePath property.
        /// </summary>
        protected static string dbLocation = DatabaseFilePath;
        
        /// <summary>
        /// Each CreateTable call runs on every first open of the process, so a newly installed
        /// database gets all eighteen tables before any query touches them.
        /// </summary>
        protected SoltetorDatabase(string path) : base(path)
        {
            //create tables if either is needed
            CreateTable<Exhibitor>();
            CreateTable<Session>();
            CreateTable<Person>();
            CreateTable<Favorite>();
            CreateTable<Presentation>();
            CreateTable<SessionType>();
            CreateTable<Room>();
            CreateTable<Topic>();
            CreateTable<EventProperties>();
            CreateTable<StaticData>();
            CreateTable<SessionPerson>();
            CreateTable<PresentationPerson>();
            CreateTable<PresentationAuthor>();
            CreateTable<SessionPresentation>();
            CreateTable<TopicPresentation>();
            CreateTable<TopicSubtopic>();
            CreateTable<Twitter>();
            CreateTable<RSSEntry>();
        }
        
        /// <summary>
        /// Builds the database path from the user's home folder ($HOME) plus a
        /// fixed file name. The file sits in the same place on every launch, so data persists
        /// between runs.
        /// </summary>
        public static string DatabaseFilePath
        {
            get
            {
                    // UserProfile is $HOME; since .NET 8 SpecialFolder.Personal means ~/Documents, and an
                    // empty path (the current folder) where that folder is missing.
                    string libraryPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile); 
                    var path = System.IO.Path.Combine(libraryPath, "SoltetorDB.db3");

                return path;
            }
        }
        #endregion
        
        //reading generic document
        public static IEnumerable<T> GetItems<T>() where T : IBusinessEntity, new()
        {
            // ToList materializes the rows while the lock is held, so enumeration does not reach
            // the connection after the lock is released.
            lock (locker)
                return (from i in me.Table<T>() select i).ToList();
        }

        //reading specific document by ID
        public static T GetItem<T>(int id) where T : IBusinessEntity, new()
        {
            lock (locker)
            {
                // Returns default(T) when no row has this ID. For a class entity that is null.
                return me.Table<T>().FirstOrDefault(x => x.ID == id);
            }
        }
        //saving generic item
        public static int SaveItem<T>(T item) where T : IBusinessEntity
        {
            lock (locker)
            {
                // ID 0 marks an unsaved item. Any other value is treated as an existing row and
                // updated in place.
                if (item.ID != 0)
                {
                    me.Update(item);
                    return item.ID;
                }
                else
                {
                    // Insert fills item.ID with the new row's ID, which is returned as in the
                    // update branch.
                    me.Insert(item);
                    return item.ID;
                }
            }
        }
        /// <summary>
        /// fastest method for saving a LOT of data - so save interrupted sessions can be replayed
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        public static void SaveItems<T>(IEnumerable<T> items)
            where T : IBusinessEntity
        {
            lock (locker)
            {
                // One transaction around the whole loop lets all rows commit together instead of
                // one commit per row. The nested SaveItem call takes the same lock again without
                // blocking, because it is held by the same thread. A failing item rolls the whole
                // transaction back and the exception is passed on.
                me.BeginTransaction();
                try
                {
                    foreach (var item in items)
                    {
                        SaveItem<T>(item);
                    }
                    me.Commit();
                }
                catch
                {
                    me.Rollback();
                    throw;
                }
            }
        }

        #region implicit delete methods

        //delete a favorite - by key
        public static int DeleteFavorite(int id)
        {
            lock (locker)
            {
                // The Favorite has only its ID filled in, and the delete is matched on that value.
                // The return is Delete's result.
                return me.Delete(new Favorite { ID = id });
            }
        }

        //generic delete
        public static int DeleteItem<T>(int id) where T : IBusinessEntity, new()
        {
            lock (locker)
            {
                // new() is needed here to build a throwaway entity that carries only the key to
                // delete.
                T item = new T();
                item.ID = id;
                return me.Delete(item);
            }
        }
        //it's very fast to ClearTable, but it's also easy to accidentaly do
        //not refering to the cost of population - which is done again on next usage

        public static void ClearTable<T>() where T : IBusinessEntity, new()
        {
            try
            {
                lock (locker)
                {
                    // The table name is the entity's type name, quoted. For ClearTable<Room>()
                    // this runs delete from "Room".
                    me.Execute(string.Format("delete from \"{0}\"", typeof(T).Name));
                }
            }
            catch { }
        }

        public static int CountTable<T>() where T : IBusinessEntity, new()
        {
            lock (locker)
            {
                // Counts rows without loading them. An empty table gives 0.
                string sql = string.Format("select count (1) from \"{0}\"", typeof(T).Name);
                var command = me.CreateCommand(sql);
                return command.ExecuteScalar<int>();
            }
        }
        #endregion

        #region specific, very useful queries
        public static IEnumerable<Session> GetSessionsByStartDate(DateTime dateMin, DateTime dateMax)
        {
            lock (locker)
            {
                // The inner joins leave out any session whose Type or Room has no matching
                // SessionType or Room row. The aliased columns fill RoomDescription,
                // TypeDescription and Color on each Session. Both bounds are inclusive: a session
                // starting exactly at dateMax is included.
                return (me.Query<Session> (@"select s.*,r.Description as RoomDescription, st.Title as TypeDescription, st.Color as Color 
                                            from Session s
                                            inner join SessionType st on s.Type = st.Type
                                            inner join Room r on r.Key = s.Room
                                            where s.Start >= ? and s.Start <= ?
                                            ", dateMin, dateMax
                                            ).ToList());
            }
        }
        public static Session GetSessionWithKey(int sessionKey, bool getChairmen = true, bool getPresentations = true)
        {
            lock (locker)
            {
                // FirstOrDefault gives null when no session matches, or when the session's type or
                // room row is missing.
                Session result = (me.Query<Session>(@"select s.*,r.Description as RoomDescription, st.Title as TypeDescription, st.Color as Color 
                                            from Session s
                                            inner join SessionType st on s.Type = st.Type
                                            inner join Room r on r.Key = s.Room
                                            where s.Key = ?", 
                                            sessionKey).FirstOrDefault()
                                  );
                // If result is null, the first child assignment throws, the empty catch absorbs
                // it, and the method returns null. A failure in the second query keeps the
                // chairmen already loaded.
                try
                {
                    if (getChairmen)
                    {
                        // Chairmen are the people linked to the session through SessionPerson.
                        result.Chairmen = (me.Query<Person>(@" select p.*
                                                                from Person p
                                                                inner join SessionPerson sp on sp.personKey = p.Key
                                                                where sp.sessionKey = ?", sessionKey).ToList());
                    }
                    if (getPresentations)
                    {
                        // The child lists are loaded only when their flags ask for them, so
                        // callers that show only the header skip two queries.
                        result.Presentations = (me.Query<Presentation>(@"select p.*
                                                                        from Presentation p
                                                                        inner join SessionPresentation sp on sp.presentationKey = p.key
                                                                        where sp.sessionKey = ?", 
                                                                        sessionKey).ToList());
                    }
                }
                catch { }
                return result;
            }
        }

        public static Person GetPersonWithKey(int key, bool getSessions = false, bool getPresentations = false, bool getAbstracts = false)
        {
            lock (locker)
            {
                // Looks up the person by key alone, with no joins, so the person is found even
                // without any links.
                Person result = me.Query<Person>(@"select *
                                                    from Person
                                                    where key = ?", key).FirstOrDefault();
                if (result == null)
                    return null;

                if (getSessions)
                {
                    // distinct collapses duplicate SessionPerson links, so a person linked twice
                    // to one session lists it once.
                    result.Sessions = (me.Query<Session>(@" select distinct s.*
                                                            from Session s
                                                            inner join SessionPerson sp on sp.sessionKey = s.Key
                                                            where sp.personKey = ?", key).ToList());
                }

                if (getAbstracts)
                {
                    // Abstracts come from the PresentationAuthor links, and Presentations below
                    // come from PresentationPerson. The two lists can differ for the same person.
                    result.Abstracts = (me.Query<Presentation>(@"select distinct  p.*
                                                                from Presentation p
                                                                inner join PresentationAuthor ap on ap.presentationKey = p.key
                                                                where ap.personKey = ?", key).ToList());
                }

                if (getPresentations)
                {
                    result.Presentations = (me.Query<Presentation>(@"select distinct  p.*
                                                                    from Presentation p
                                                                    inner join PresentationPerson ap on ap.presentationKey = p.key
                                                                    where ap.personKey = ?", key).ToList());
                }

                return result;
            }
        }

        public static IList<Presentation> GetPresentationsBySessionKey(int sessionKey, bool getAuthors = false, bool getPresenters = false)
        {
            lock (locker)
            {
                // Reads the link rows first, then loads each presentation through
                // GetPresentationWithKey. That call takes the same lock again on this thread
                // without blocking.
                List<SessionPresentation> sessionPresentations = (me.Query<SessionPresentation>(@"select distinct * from SessionPresentation where sessionKey = ?", sessionKey).ToList());

                List<Presentation> presentations = new List<Presentation>();
                foreach (SessionPresentation sessionPresentation in sessionPresentations)
                {
                    // The author and presenter flags are passed through unchanged, so each
                    // presentation comes back with the same child lists.
                    Presentation result = GetPresentationWithKey(sessionPresentation.PresentationKey, getAuthors, getPresenters);
                    // A link whose presentation cannot be joined to a session and room gives null
                    // and is skipped. Three links with one unresolvable give a list of two.
                    if (result != null)
                    {
                        presentations.Add(result);
                    }
                }

                return presentations;
            }
        }

        public static Presentation GetPresentationWithKey(int key, bool getAuthors = false, bool getPresenters = false)
        {
            lock (locker)
            {
                // The Room field is filled from the description of the room of a session that
                // holds this presentation. A presentation with no session link, or whose session
                // has no room row, gives null. If several sessions hold it, the first returned row
                // decides the room.
                Presentation result = me.Query<Presentation>(@"select distinct  p.*, r.Description as Room
                                                            from Presentation p
                                                            inner join SessionPresentation sp on sp.presentationKey = p.Key
                                                            inner join Session s on s.key = sp.sessionKey
                                                            inner join Room r on r.key = s.room
                                                            where p.key = ?", key).FirstOrDefault();
                // As in GetSessionWithKey, a null result makes the child assignments throw into
                // the empty catch, and null is returned.
                try
                {
                    if (getPresenters)
                    {
                        // Presenters come through PresentationPerson and Authors through
                        // PresentationAuthor. distinct removes people linked more than once.
                        result.Presenters = (me.Query<Person>(@"select distinct  p.*
                                                                    from Person p
                                                                    join PresentationPerson pp on pp.personKey = p.Key
                                                                    where pp.presentationKey = ?", key).ToList());
                    }
                    if (getAuthors)
                    {
                        result.Authors = (me.Query<Person>(@"select distinct  p.*
                                                                    from Person p
                                                                    join PresentationAuthor pp on pp.personKey = p.Key
                                                                    where pp.presentationKey = ?", key).ToList());
                    }
                }
                catch { }
                return result;
            }
        }

        public static Exhibitor GetExhibitor(int id)
        {
            lock (locker)
            {
                return me.Query<Exhibitor>("select * from Exhibitor where key = ?", id).FirstOrDefault();
            }
        }

        public static Exhibitor GetExhibitorWithName(string name)
        {
            lock (locker)
            {
                // Exact equality on Name. The first match is returned when several exhibitors
                // share a name.
                return me.Table<Exhibitor>().Where(s => s.Name == name).FirstOrDefault();
            }
        }

        public static Twitter GetTweet(int id)
        {
            lock (locker)
            {
                return me.Query<Twitter>("select * from Twitter where key = ?", id).FirstOrDefault();
            }
        }

        internal static Twitter GetLatestTweet()
        {
            lock (locker)
            {
                // Sorting by date descending and taking the first row gives the newest tweet, or
                // null when the table is empty.
                return me.Query<Twitter>("select * from Twitter order by date desc").FirstOrDefault();
            }
        }

        internal static IEnumerable<Twitter> GetTweets()
        {
            lock (locker)
            {
                // Returned directly from Query, already ordered newest first.
                return me.Query<Twitter>("select distinct * from Twitter order by date desc");
            }
        }

        public static RSSEntry GetNews(int id)
        {
            lock (locker)
            {
                // Looks the entry up by ID through the table mapping instead of raw SQL. Gives
                // null when the ID is absent.
                return me.Table<RSSEntry>().Where(s => s.ID == id).FirstOrDefault();
            }
        }

        internal static IEnumerable<Session> GetSessionsByHall(int hall)
        {
            lock (locker)
            {
                // The same joins and aliases as GetSessionsByStartDate, filtered on the room key
                // passed as hall.
                return (me.Query<Session>(@"select s.*,r.Description as RoomDescription, st.Title as TypeDescription, st.Color as Color 
                                        from Session s
                                        inner join SessionType st on s.Type = st.Type
                                        inner join Room r on r.Key = s.Room
                                        where s.Room = ?", hall).ToList());
            }
        }

        internal static IEnumerable<Session> GetSessionsAfterDate(DateTime dateTime)
        {
            lock (locker)
            {
                // Drops the time of day, so the filter starts at midnight. Passing 14:30 on a
                // given day includes sessions from 00:00 that same day.
                DateTime dt = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);

                return (me.Query<Session>(@"select s.*,r.Description as RoomDescription, st.Title as TypeDescription, st.Color as Color 
                                        from Session s
                                        inner join SessionType st on s.Type = st.Type
                                        inner join Room r on r.Key = s.Room
                                        where s.Start >= ?", dt).ToList());
            }
        }
        public static IList<Room> GetRooms()
        {
            // Rooms come back sorted by their description text.
            lock (locker)
                return (me.Query<Room>("select * from Room order by Description").ToList());
        }

        public static Room GetRoom(int roomKey)
        {
            // Matches a single key. Gives null when no room has it.
            lock (locker)
                return (me.Query<Room>("select * from Room where key = ? order by Description", roomKey).FirstOrDefault());
        }

        /// <summary>
        /// Query is used here only to run DDL, and the type argument does not affect the statement.
        /// SQLite rejects create index for a name that already exists, so DeleteIndex must run
        /// first if the indexes may still be present.
        /// </summary>
        public static void CreateIndex()
        {
            lock (locker)
            {
                // These indexes cover the key columns and the link-table column pairs that the joins
                // above filter on.
                me.Query<Session>("create index 'sessionKeyIndex' on Session (key asc)");
                me.Query<Presentation>("create index 'presentationKeyIndex' on Presentation (key asc)");
                me.Query<Person>("create index 'personKeyIndex' on Person (key asc)");
                me.Query<PresentationAuthor>("create index 'authorPresentationIndex' on PresentationAuthor (personKey asc, presentationKey asc)");
                me.Query<PresentationPerson>("create index 'speakerPresentationIndex' on PresentationPerson (personKey asc, presentationKey asc)");
                me.Query<Room>("create index 'roomKeyIndex' on Room (key asc)");
                me.Query<SessionPerson>("create index 'chairmenSessionIndex' on SessionPerson (personKey asc, sessionKey asc)");
                me.Query<SessionPresentation>("create index 'sessionPresentationIndex' on SessionPresentation (sessionKey asc, presentationKey asc)");
                me.Query<Topic>("create index 'topicIndex' on Topic(key asc)");
                me.Query<TopicPresentation>("create index 'topicPresentationIndex' on TopicPresentation(topicKey asc, presentationKey asc)");
                me.Query<TopicPresentation>("create index 'topicSubtopicIndex' on TopicSubtopic(topicKey asc, subtopicKey asc)");
                me.Query<StaticData>("create index 'staticDataIndex' on StaticData(key asc)");
                me.Query<StaticData>("create index 'exhibitorsIndex' on Exhibitor(key asc)");
            }
        }

        /// <summary>
        /// Each drop uses if exists, so this can run whether or not CreateIndex has run, and can
        /// run twice in a row.
        /// </summary>
        public static void DeleteIndex()
        {
            lock (locker)
            {
                me.Query<Session>("drop index if exists 'sessionKeyIndex'");
                me.Query<Presentation>("drop index if exists 'presentationKeyIndex'");
                me.Query<Person>("drop index if exists 'personKeyIndex'");
                me.Query<PresentationAuthor>("drop index if exists 'authorPresentationIndex'");
                me.Query<PresentationPerson>("drop index if exists 'speakerPresentationIndex'");
                me.Query<Room>("drop index if exists 'roomKeyIndex'");
                me.Query<SessionPerson>("drop index if exists 'chairmenSessionIndex'");
                me.Query<SessionPresentation>("drop index if exists 'sessionPresentationIndex'");
                me.Query<Topic>("drop index if exists 'topicIndex'");
                me.Query<TopicPresentation>("drop index if exists 'topicPresentationIndex'");
                me.Query<TopicPresentation>("drop index if exists 'topicSubtopicIndex'");
                me.Query<StaticData>("drop index if exists 'staticDataIndex'");
                me.Query<StaticData>("drop index if exists 'exhibitorsIndex'");
            }
        }

        public static IEnumerable<Person> GetPersons(PersonTypes personType)
        {
            lock (locker)
            {
                // Author lists people linked through PresentationAuthor. Speaker and any other value
                // fall through to PresentationPerson.
                switch(personType)
                {
                    case PersonTypes.Author:
                        // distinct leaves one row per person even when they are linked to many
                        // presentations. Results are sorted by last name, then first name.
                        return me.Query<Person>(@"select distinct p.* 
                                                from Person p
                                                inner join PresentationAuthor pp on pp.personKey = p.Key
                                                order by p.LastName, p.FirstName").ToList();

                    case PersonTypes.Speaker:
                    default:
                        return me.Query<Person>(@"select distinct p.* 
                                                from Person p
                                                inner join PresentationPerson pp on pp.personKey = p.Key
                                                order by p.LastName, p.FirstName").ToList();
                }
            }
        }

        internal static List<Topic> GetTopics()
        {
            // Only top-level topics, those with IsSubtopic equal to 0. Subtopics are reached
            // through GetSubtopicsByTopicKey.
            lock (locker)
                return (me.Query<Topic>("select distinct * from Topic where IsSubtopic = 0 order by SortOrder, Description").ToList());
        }

        internal static List<Presentation> GetPresentationsByTopicKey(int topicKey)
        {
            // Grouping by key leaves one row per presentation, even when it is linked to the topic
            // more than once; presentations that share a board number are all listed.
            lock (locker)
                return (me.Query<Presentation>(@"select distinct  p.*
                                            from Presentation p
                                            inner join TopicPresentation tp on tp.presentationKey = p.key
                                            where tp.topicKey = ?
                                            group by p.Key
                                            order by p.PosterBoardNumber, p.Title", topicKey).ToList());
        }

        internal static List<Topic> GetSubtopicsByTopicKey(int topicKey)
        {
            // The subtopics are the Topic rows linked from topicKey through TopicSubtopic.
            // Grouping by key removes duplicates when a subtopic is linked more than once.
            lock (locker)
                return (me.Query<Topic>(@"select t.*
                                    from Topic t
                                    inner join TopicSubtopic ts on ts.subtopicKey = t.key
                                    where ts.topicKey = ?
                                    group by t.Key
                                    order by t.SortOrder, t.Description", topicKey).ToList());
        }

        internal static Topic GetTopicByKey(int key)
        {
            // Finds a topic by key whether or not it is a subtopic.
            lock (locker)
                return (me.Query<Topic>("select * from Topic where key = ? order by SortOrder, Description", key).FirstOrDefault());
        }

        internal static List<EventProperties> GetEventProperties()
        {
            // All rows, unfiltered and in table order.
            lock (locker)
                return (me.Query<EventProperties>("select * from EventProperties").ToList());
        }

        internal static List<StaticData> GetStaticData()
        {
            lock (locker)
                return (me.Query<StaticData>("select * from StaticData").ToList());
        }

        internal static StaticData GetStaticDataByKey(int key)
        {
            // The first StaticData row with this key, or null.
            lock (locker)
                return (me.Query<StaticData>("select * from StaticData where key=?", key).FirstOrDefault());
        }

        internal static IEnumerable<Exhibitor> GetExhibitors()
        {
            // Exhibitors and acknowledgments share the Exhibitor table. The IsAcknowledgment flag,
            // 0 here and 1 below, splits them into the two lists, each sorted by name.
            lock (locker)
                return (me.Query<Exhibitor>("select * from Exhibitor where IsAcknowledgment = 0 order by name").ToList());
        }

        internal static IEnumerable<Exhibitor> GetAcknowledgments()
        {
            lock (locker)
                return (me.Query<Exhibitor>("select * from Exhibitor where IsAcknowledgment = 1 order by name").ToList());
        }
        #endregion
    }


}
