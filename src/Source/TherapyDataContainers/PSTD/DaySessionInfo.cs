/*
 * Ties one session to a day: its start relative to that day and the session and connect durations
 * that fall within the day.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class DaySessionInfo
    {
        public SessionInfo SessionInfo { get; set; }
        public DateTime DayRelativeStartTime { get; set; }
        public TimeSpan SessionDurationInDay { get; set; }
        public TimeSpan SessionConnectDurationInDay { get; set; }
        public TimeSpan TotalConnect { get; set; }
    }
}
