/*
 * Resets the schedule tables, then saves one room, one session type, and two sessions on
 * consecutive days that share a chairman and a presentation. It then reads day 1 back and prints
 * each session with its chairmen and presentations. Every link row names its rows by Key, not by
 * ID.
 */
using System;
using System.Linq;
using Core.BL;
using Core.DAL;
using Core.DL;

// Starts from empty tables, saves a small schedule, then prints day 1 as read back from the database.
DataManager.DeleteRooms();
DataManager.DeleteSessionTypes();
DataManager.DeleteSessions();
DataManager.DeletePersons();
DataManager.DeletePresentations();
DataManager.DeleteSessionPersons();
DataManager.DeleteSessionPresentations();

// Room 1 and type 1 must exist, because session reads drop sessions whose room or type is missing.
DataManager.SaveRooms(new[] { new Room { Key = 1, Description = "Hall A" } });
DataManager.SaveSessionTypes(new[] { new SessionType { Type = 1, Title = "Plenary", Color = "#336699" } });
// Only session 10 falls on day 1; session 11 starts a day later and is not printed.
DataManager.SaveSessions(new[]
{
    new Session { Key = 10, Type = 1, Room = 1, Start = Constants.StartDateMin.AddHours(9) },
    new Session { Key = 11, Type = 1, Room = 1, Start = Constants.StartDateMin.AddDays(1).AddHours(9) },
});
DataManager.SavePerson(new Person { Key = 100, Title = "Dr", FirstName = "Ann", LastName = "Smith" });
DataManager.SaveSessionPersons(new[] { new SessionPerson(10, 100), new SessionPerson(11, 100) });
DataManager.SavePresentation(new Presentation { Key = 1000, Title = "Opening &amp; welcome" });
DataManager.SaveSessionPresentations(new[] { new SessionPresentation(10, 1000), new SessionPresentation(11, 1000) });

Console.WriteLine("Database: " + SoltetorDatabase.DatabaseFilePath);
Console.WriteLine("Day 1 (" + Constants.StartDateMin.ToString("yyyy-MM-dd") + "):");
foreach (Session session in DataManager.GetSessions(day: 1))
{
    // The read by key fills Chairmen and Presentations, which the line below joins.
    Session full = DataManager.GetSessionWithKey(session.Key);
    Console.WriteLine("  {0:HH:mm} {1}, {2}; chairmen: {3}; presentations: {4}",
        session.Start, session.RoomDescription, session.TypeDescription,
        string.Join(", ", full.Chairmen.Select(p => p.Title + " " + p.FirstName + " " + p.LastName)),
        string.Join(", ", full.Presentations.Select(p => p.Title)));
}
