/*
 * One timed value: an offset relative to some start, a duration, a float value and a logged flag.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class RelativeTimeData
    {
        public TimeSpan RelativeTime { get; set; }
        public TimeSpan Duration { get; set; }
        public bool LocationLogged { get; set; }
        public float Value { get; set; }
    }
}
