/*
 * Plain data holder for one logged therapy event: its kind as a SessionEvents value plus raw type
 * codes, a relative time, a duration, a flag and a value.
 */
using System;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    public class TherapyEvent
    {
        public SessionEvents EventType { get; set; }
        public int EventTypeCode { get; set; }
        public int EventSubTypeCode { get; set; }
        public TimeSpan EventRelativeTime { get; set; }
        public TimeSpan Duration { get; set; }
        public bool LocationLogged { get; set; }
        public float Value { get; set; }
    }
}
