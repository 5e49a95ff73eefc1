/*
 * A pressure histogram: its start time and its pressure entries, a list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    public class PressureHistogram
    {
        public DateTime HistogramStartTime { get; set; }
        public List<CounterAtPressure> CountersAtPressure { get; } = new List<CounterAtPressure>();
    }
}
