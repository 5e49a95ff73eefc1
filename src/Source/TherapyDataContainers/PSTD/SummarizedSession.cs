/*
 * One summarized session of the newest format: its session info, pressure and oximetry histograms,
 * periodic runs of maximum and minimum IPAP pressure, events, settings and statistics. Collections
 * start empty and are get-only, so they are filled in place. Information stays null until it is
 * set.
 */
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// A summarized session of the newest format. In SessionSettings and SessionStatistics
    /// -1 marks a value that is not set.
    /// </summary>
    public class SummarizedSession
    {
        public SessionInfo Information { get; set; }
        /// <summary>
        /// Holds one counter object per int bin, where a summarized day keeps a list per bin; the
        /// SortedList orders bins by key.
        /// </summary>
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> EventsAtPressureHistogram { get; } = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>>();
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCountersAtOxygenSaturationData>> EventsAtOximetryLevelHistogram { get; } = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCountersAtOxygenSaturationData>>();
        public List<RelativeTimePeriodicData> MaxIpapPressurePeriodic { get; } = new List<RelativeTimePeriodicData>();
        public List<RelativeTimePeriodicData> MinIpapPressurePeriodic { get; } = new List<RelativeTimePeriodicData>();
        /// <summary>
        /// A kind with no entry has no list, so reading it through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<SessionEvents, List<RelativeTimeData>> SessionEvents { get; } = new Dictionary<SessionEvents, List<RelativeTimeData>>();
        public Dictionary<Settings, float> SessionSettings { get; } = new Dictionary<Settings, float>();
        public Dictionary<Statistics, float> SessionStatistics { get; } = new Dictionary<Statistics, float>();
    }
}
