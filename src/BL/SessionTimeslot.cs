/*
 * Pairs one start-to-end time window with a list of sessions given for it.
 */
using System;
using System.Collections.Generic;

namespace Core.BL
{
    public class SessionTimeslot
    {
        public class TimeSlot
        {
            public DateTime StartDate;
            public DateTime EndDate;
        }

        public SessionTimeslot(TimeSlot timeslot, IEnumerable<Session> sessions)
        {
            Timeslot = timeslot;
            // Copies the sequence into a new list, so later changes to the caller's collection
            // don't alter Sessions.
            Sessions = new List<Session>(sessions);
        }

        public TimeSlot Timeslot { get; set; }

        public IList<Session> Sessions { get; set; }
    }
}
