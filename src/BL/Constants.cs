using System;

namespace Core.BL
{
    public static class Constants
    {
        /// <summary>
        /// The event's first day: day 1 of DataManager.GetSessions is the 24 hours from here.
        /// </summary>
        public static readonly DateTime StartDateMin = new DateTime(2027, 6, 14);
    }
}
