/*
 * A run of float samples that starts at a relative offset, with its duration and period; the
 * sample list starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class RelativeTimePeriodicData
    {
        public TimeSpan RelativeTime { get; set; }
        public TimeSpan Duration { get; set; }
        public TimeSpan Period { get; set; }
        public List<float> PeriodicData { get; } = new List<float>();
    }
}
