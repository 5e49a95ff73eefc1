/*
 * An oximetry histogram: its start time and its saturation level entries, a list that starts
 * empty.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    public class OximetryHistogram
    {
        public DateTime HistogramStartTime { get; set; }
        public List<CounterAtO2SaturationLevel> CountersAtO2SaturationLevel { get; } = new List<CounterAtO2SaturationLevel>();
    }
}
