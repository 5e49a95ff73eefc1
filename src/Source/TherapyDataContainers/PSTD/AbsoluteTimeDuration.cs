/*
 * Pairs an absolute start moment with a length of time.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class AbsoluteTimeDuration
    {
        public DateTime AbsoluteDateTime { get; set; }
        public TimeSpan Duration { get; set; }
    }
}
