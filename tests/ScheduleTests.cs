/*
 * Exercises the schedule side of DataManager and PersonManager, along with the raw storage calls
 * of SoltetorDatabase. It covers sessions with rooms, types, chairmen and presentations, and the
 * day, hall and date filters. It also covers presentations with presenter and author text, person
 * roles, favorites, batch rollback and index rebuilding. Tests save link rows by key and assert
 * what the joined reads return.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core.BL;
using Core.BL.Managers;
using Core.DAL;
using Core.DL;
using Xunit;

namespace Core.Tests
{
    public class ScheduleTests : DatabaseTest
    {
        private static readonly DateTime Day1 = Constants.StartDateMin;

        private static void SaveRoomsAndType()
        {
            // Room 1 is Hall B and room 2 is Hall A, so ordering by description reverses key
            // order.
            DataManager.SaveRooms(new[] { new Room { Key = 1, Description = "Hall B" }, new Room { Key = 2, Description = "Hall A" } });
            // Type 5 is the only session type, so sessions with any other type are dropped by the
            // reads.
            DataManager.SaveSessionTypes(new[] { new SessionType { Type = 5, Title = "Poster", Color = "#ff0000" } });
        }

        private static IEnumerable<int> Keys(IEnumerable<Session> sessions)
        {
            // Sorted so that the assertions do not depend on the order in which the reads return
            // sessions.
            return sessions.Select(s => s.Key).OrderBy(k => k);
        }

        [Fact]
        public void SessionsAreSavedReadWithTheirLinksAndDeleted()
        {
            SaveRoomsAndType();
            var first = new Session { Key = 10, Type = 5, Room = 1, Start = Day1.AddHours(9) };
            // The save sets first.ID, which DeleteSession uses later.
            DataManager.SaveSession(first);
            DataManager.SaveSessions(new[] { new Session { Key = 11, Type = 5, Room = 2, Start = Day1.AddHours(11) } });
            DataManager.SavePerson(new Person { Key = 100, LastName = "Chair" });
            DataManager.SavePresentation(new Presentation { Key = 1000, Title = "Talk" });
            // Session 10 gets chairman 100 and presentation 1000; session 11 gets no links.
            DataManager.SaveSessionPersons(new[] { new SessionPerson(10, 100) });
            DataManager.SaveSessionPresentations(new[] { new SessionPresentation(10, 1000) });

            Assert.Equal(new[] { 10, 11 }, Keys(DataManager.GetSessions()));
            Session read = DataManager.GetSessionWithKey(10);
            // RoomDescription comes from the join with room 1.
            Assert.Equal("Hall B", read.RoomDescription);
            Assert.Equal("Chair", Assert.Single(read.Chairmen).LastName);
            Assert.Equal(1000, Assert.Single(read.Presentations).Key);

            // Deletes by ID and returns the number of rows removed.
            Assert.Equal(1, DataManager.DeleteSession(first.ID));
            Assert.Equal(new[] { 11 }, Keys(DataManager.GetSessions()));
            // Each delete clears only its own table, so types and both link tables need their own
            // calls.
            DataManager.DeleteSessions();
            DataManager.DeleteSessionTypes();
            DataManager.DeleteSessionPersons();
            DataManager.DeleteSessionPresentations();
            Assert.Empty(DataManager.GetSessions());
            Assert.Equal(0, SoltetorDatabase.CountTable<SessionType>() + SoltetorDatabase.CountTable<SessionPerson>()
                + SoltetorDatabase.CountTable<SessionPresentation>());
        }

        [Fact]
        public void SessionWithKeyIsNullWhenUnknownOrItsRoomIsMissing()
        {
            SaveRoomsAndType();
            // Room 9 was never saved.
            DataManager.SaveSession(new Session { Key = 10, Type = 5, Room = 9, Start = Day1 });

            // Expected null here because the room is missing, and below for key 11 because no such
            // session exists.
            Assert.Null(DataManager.GetSessionWithKey(10));
            Assert.Null(DataManager.GetSessionWithKey(11));
        }

        [Fact]
        public void GetSessionsAppliesOnlyTheFirstFilterAndNeedsTypeAndRoom()
        {
            SaveRoomsAndType();
            // Keys 1 and 2 start at 00:00 and 23:00 on day 1, and key 3 at 01:00 on day 2. Key 4
            // has the unknown type 9 and key 5 the unknown room 7.
            DataManager.SaveSessions(new[]
            {
                new Session { Key = 1, Type = 5, Room = 1, Start = Day1 },
                new Session { Key = 2, Type = 5, Room = 2, Start = Day1.AddHours(23) },
                new Session { Key = 3, Type = 5, Room = 1, Start = Day1.AddDays(1).AddHours(1) },
                new Session { Key = 4, Type = 9, Room = 1, Start = Day1.AddHours(2) },
                new Session { Key = 5, Type = 5, Room = 7, Start = Day1.AddHours(2) },
            });

            // Day 1 holds keys 1, 2, 4 and 5, but 4 and 5 are dropped for lacking a type or a
            // room.
            Assert.Equal(new[] { 1, 2 }, Keys(DataManager.GetSessions(day: 1)));
            Assert.Equal(new[] { 3 }, Keys(DataManager.GetSessions(day: 2)));
            // Key 4 is also in room 1, but it is dropped for its type.
            Assert.Equal(new[] { 1, 3 }, Keys(DataManager.GetSessions(hall: 1)));
            // Only key 2 is expected for 12:00 on day 1: key 1 starts earlier that day, and key 3
            // starts the next day.
            Assert.Equal(new[] { 2 }, Keys(DataManager.GetSessions(date: Day1.AddHours(12))));
            // With both day and hall set, only day is applied, so room 2 does not narrow the
            // result.
            Assert.Equal(new[] { 1, 2 }, Keys(DataManager.GetSessions(day: 1, hall: 2)));
            // With no filter at all the result is null, not an empty list.
            Assert.Null(DataManager.GetSessions(day: null));

            Session second = DataManager.GetSessions(hall: 2).Single();
            // The column aliases fill these from room 2 and type 5.
            Assert.Equal(new[] { "Hall A", "Poster", "#ff0000" }, new[] { second.RoomDescription, second.TypeDescription, second.Color });
        }

        [Fact]
        public void RoomsAreSortedByDescriptionFoundByKeyAndCleared()
        {
            SaveRoomsAndType();

            // Sorted by Description, so key 2 comes first.
            Assert.Equal(new[] { "Hall A", "Hall B" }, DataManager.GetRooms().Select(r => r.Description));
            Assert.Equal("Hall B", DataManager.GetRoom(1).Description);
            // An unknown key gives null.
            Assert.Null(DataManager.GetRoom(3));
            DataManager.DeleteRooms();
            Assert.Empty(DataManager.GetRooms());
        }

        [Fact]
        public void PresentationsAreReadBySessionAndKeyWithTheirPeopleAndDeleted()
        {
            // Invariant culture makes the day name in TimeSlot English and its times 24-hour.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            SaveRoomsAndType();
            DataManager.SaveSession(new Session { Key = 10, Type = 5, Room = 2, Start = Day1 });
            // Ends 10.5 hours after midnight, at 10:30. 14 June 2027 is a Monday, which gives the
            // slot checked below.
            var talk = new Presentation { Key = 1000, Title = "Cells &amp; genes", Start = Day1.AddHours(9), End = Day1.AddHours(10.5) };
            DataManager.SavePresentation(talk);
            DataManager.SavePresentations(new[] { new Presentation { Key = 1001, Title = "Unscheduled" } });
            DataManager.SavePersons(new[]
            {
                new Person { Key = 1, Title = "Dr", LastName = "Smith", FirstName = "Ann", Affiliation = "Uni A" },
                new Person { Key = 2, Title = "Prof", LastName = "Lee", FirstName = "Bo", Affiliation = " " },
            });
            // The link to 9999 has no presentation row, and only one presentation is expected
            // back.
            DataManager.SaveSessionPresentations(new[] { new SessionPresentation(10, 1000), new SessionPresentation(10, 9999) });
            DataManager.SavePresentationsPersons(new[] { new PresentationPerson(1000, 1), new PresentationPerson(1000, 2) });
            DataManager.SaveAuthorPresentations(new[] { new PresentationAuthor(1000, 2) });

            Assert.Equal(2, DataManager.GetPresentations().Count());
            Presentation read = Assert.Single(DataManager.GetPresentationsBySessionKey(10, getAuthors: true, getPresenters: true));
            Assert.Equal("Hall A", read.Room);
            Assert.Equal("Cells & genes", read.Title);
            // Each presenter reads as Title, LastName, FirstName, and presenters are joined with
            // "; ".
            Assert.Equal("Dr Smith Ann; Prof Lee Bo", read.PresenterNames);
            // Lee's blank affiliation is left out, leaving only Uni A.
            Assert.Equal("Uni A", read.PresenterAffiliations);
            Assert.Equal("Prof Lee Bo", read.AuthorsNames);
            // The only author has a blank affiliation, so the text is empty rather than null.
            Assert.Equal("", read.AuthorAffiliations);
            Assert.Equal("Monday 09:00 - 10:30", read.TimeSlot);

            // Read by key, Presenters is an empty list even though two presenter links exist.
            Assert.Empty(DataManager.GetPresentationWithKey(1000).Presenters);
            // Presentation 1001 exists but is expected as null; unlike 1000, it has no session
            // link or times.
            Assert.Null(DataManager.GetPresentationWithKey(1001));
            Assert.Equal(1, DataManager.DeletePresentation(talk.ID));
            // The session link row remains, yet the session lists nothing once its presentation is
            // gone.
            Assert.Empty(DataManager.GetPresentationsBySessionKey(10));
            DataManager.DeletePresentations();
            DataManager.DeleteAuthorPresentations();
            DataManager.DeletePresentationsPersons();
            Assert.Empty(DataManager.GetPresentations());
            Assert.Equal(0, SoltetorDatabase.CountTable<PresentationAuthor>() + SoltetorDatabase.CountTable<PresentationPerson>());
        }

        [Fact]
        public void PersonsOfARoleAreSortedByNameWithoutTheNameless()
        {
            // Key 3's names are blank, so the role lists are expected to skip it.
            DataManager.SavePersons(new[]
            {
                new Person { Key = 1, FirstName = "Zoe", LastName = "Brown" },
                new Person { Key = 2, FirstName = "Al", LastName = "Brown" },
                new Person { Key = 3, FirstName = " ", LastName = "" },
                new Person { Key = 4, FirstName = "Ann", LastName = "Adams" },
            });
            DataManager.SaveAuthorPresentations(new[]
            {
                new PresentationAuthor(1000, 1), new PresentationAuthor(1001, 1), new PresentationAuthor(1000, 2), new PresentationAuthor(1000, 3),
            });
            DataManager.SavePresentationsPersons(new[] { new PresentationPerson(1000, 4) });

            // The authors are 1, 2 and 3, and 3 is nameless. The two Browns order by first name,
            // Al before Zoe, and key 1 appears once despite two author links.
            Assert.Equal(new[] { 2, 1 }, PersonManager.GetPersons(PersonTypes.Author).Select(p => p.Key));
            // Speakers come from presentation links only.
            Assert.Equal(new[] { 4 }, PersonManager.GetPersons(PersonTypes.Speaker).Select(p => p.Key));
        }

        [Fact]
        public void PersonWithKeyBringsSessionsAbstractsAndPresentationsOnRequest()
        {
            var person = new Person { Key = 1, LastName = "Smith" };
            DataManager.SavePerson(person);
            DataManager.SavePersons(new[] { new Person { Key = 2 } });
            DataManager.SaveSession(new Session { Key = 10 });
            DataManager.SavePresentations(new[] { new Presentation { Key = 1000 }, new Presentation { Key = 1001 } });
            // The duplicate link still yields one session in Sessions.
            DataManager.SaveSessionPersons(new[] { new SessionPerson(10, 1), new SessionPerson(10, 1) });
            DataManager.SaveAuthorPresentations(new[] { new PresentationAuthor(1000, 1) });
            DataManager.SavePresentationsPersons(new[] { new PresentationPerson(1001, 1) });

            // This read fills no lists.
            Person bare = PersonManager.GetPersonWithKey(1);
            Assert.Equal("Smith", bare.LastName);
            Assert.Null(bare.Sessions);
            Person full = DataManager.GetPersonWithKey(1, getSessions: true, getAbstracts: true, getPresentations: true);
            Assert.Equal(10, Assert.Single(full.Sessions).Key);
            Assert.Equal(1000, Assert.Single(full.Abstracts).Key);
            Assert.Equal(1001, Assert.Single(full.Presentations).Key);
            // Only the requested lists are filled; the others stay null.
            Person abstractsOnly = DataManager.GetPersonWithKey(1, getAbstracts: true);
            Assert.Single(abstractsOnly.Abstracts);
            Assert.Null(abstractsOnly.Presentations);

            Assert.Equal(1, DataManager.DeletePerson(person.ID));
            Assert.Null(DataManager.GetPersonWithKey(1));
            // A deleted person gives null even when lists are requested.
            Assert.Null(DataManager.GetPersonWithKey(1, getSessions: true));
            DataManager.DeletePersons();
            Assert.Equal(0, SoltetorDatabase.CountTable<Person>());
        }

        [Fact]
        public void FavoritesAreCheckedAndDeletedBySessionKey()
        {
            DataManager.SaveFavorite(new Favorite { EntityKey = 10 });
            DataManager.SaveFavorite(new Favorite { EntityKey = 11 });

            Assert.Equal(2, DataManager.GetFavorites().Count());
            Assert.True(DataManager.GetIsFavorite(10));
            // Deletes by session key and returns 1 when a favorite existed.
            Assert.Equal(1, DataManager.DeleteFavorite(10));
            Assert.False(DataManager.GetIsFavorite(10));
            // With nothing to delete the result is -1, not 0.
            Assert.Equal(-1, DataManager.DeleteFavorite(10));
            Assert.True(DataManager.GetIsFavorite(11));
        }

        [Fact]
        public void StorageInsertsUpdatesReadsCountsDeletesAndClears()
        {
            var room = new Room { Key = 1, Description = "Old" };
            // The insert sets room.ID and returns the same value.
            int id = SoltetorDatabase.SaveItem(room);
            Assert.Equal(room.ID, id);
            room.Description = "New";
            // A nonzero ID makes the save an update, which returns the same ID.
            Assert.Equal(room.ID, SoltetorDatabase.SaveItem(room));
            Assert.Equal("New", SoltetorDatabase.GetItem<Room>(room.ID).Description);
            SoltetorDatabase.SaveItems(new[] { new Room { Key = 2 }, new Room { Key = 3 } });
            Assert.Equal(3, SoltetorDatabase.CountTable<Room>());
            Assert.Equal(3, SoltetorDatabase.GetItems<Room>().Count());

            Assert.Equal(1, SoltetorDatabase.DeleteItem<Room>(room.ID));
            Assert.Null(SoltetorDatabase.GetItem<Room>(room.ID));
            // A second delete of the same ID removes nothing and returns 0.
            Assert.Equal(0, SoltetorDatabase.DeleteItem<Room>(room.ID));
            // A failing item rolls its whole batch back, and the next batch saves.
            Assert.Throws<NullReferenceException>(() => SoltetorDatabase.SaveItems(new[] { new Room { Key = 4 }, null }));
            // Rooms 2 and 3 remain, and room 4 from the failed batch was not kept.
            Assert.Equal(2, SoltetorDatabase.CountTable<Room>());
            SoltetorDatabase.SaveItems(new[] { new Room { Key = 5 } });
            Assert.Equal(3, SoltetorDatabase.CountTable<Room>());
            SoltetorDatabase.ClearTable<Room>();
            Assert.Equal(0, SoltetorDatabase.CountTable<Room>());
        }

        [Fact]
        public void IndexesAreCreatedAgainAfterTheyAreDeleted()
        {
            // Passes if dropping and rebuilding the indexes twice throws nothing.
            SoltetorDatabase.DeleteIndex();
            SoltetorDatabase.CreateIndex();
            SoltetorDatabase.DeleteIndex();
            SoltetorDatabase.CreateIndex();
        }
    }
}
