/*
 * Points the database at a temporary home once per test run. It also clears each listed table
 * before every test, so a test sees only the rows it saves.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Core.BL;
using Core.DL;
using Xunit;

// The tests share one database file, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    /// <summary>
    /// Every test starts on empty tables, in a database under a new temporary $HOME.
    /// </summary>
    public abstract class DatabaseTest
    {
        /// <summary>
        /// Runs when the test assembly loads, before any test touches SoltetorDatabase, so the
        /// database file is created under the temporary directory.
        /// </summary>
        [ModuleInitializer]
        internal static void UseTemporaryHome()
        {
            Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory("soltetor").FullName);
        }

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. Link tables
        /// are cleared too, or links from an earlier test could join to new rows.
        /// </summary>
        protected DatabaseTest()
        {
            SoltetorDatabase.ClearTable<Exhibitor>();
            SoltetorDatabase.ClearTable<Session>();
            SoltetorDatabase.ClearTable<Person>();
            SoltetorDatabase.ClearTable<Favorite>();
            SoltetorDatabase.ClearTable<Presentation>();
            SoltetorDatabase.ClearTable<SessionType>();
            SoltetorDatabase.ClearTable<Room>();
            SoltetorDatabase.ClearTable<Topic>();
            SoltetorDatabase.ClearTable<EventProperties>();
            SoltetorDatabase.ClearTable<StaticData>();
            SoltetorDatabase.ClearTable<SessionPerson>();
            SoltetorDatabase.ClearTable<PresentationPerson>();
            SoltetorDatabase.ClearTable<PresentationAuthor>();
            SoltetorDatabase.ClearTable<SessionPresentation>();
            SoltetorDatabase.ClearTable<TopicPresentation>();
            SoltetorDatabase.ClearTable<TopicSubtopic>();
            SoltetorDatabase.ClearTable<Twitter>();
            SoltetorDatabase.ClearTable<RSSEntry>();
        }
    }
}
