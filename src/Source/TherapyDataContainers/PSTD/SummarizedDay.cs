/*
 * Base for the versioned summarized day classes. It holds one day's totals and detail: blower and
 * connect times, the day's last source and mode, the sessions that intersect the day, periods of
 * use, events, histograms, and settings and statistics. Every collection starts empty and is
 * exposed only through a getter, so callers fill it in place rather than replacing it.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// What every format version of a summarized day holds. In DaySettings and DayStatistics
    /// -1 marks a value that is not set.
    /// </summary>
    public abstract class SummarizedDay
    {
        public DateTime Day { get; set; }
        public TimeSpan BlowerTimeDuration { get; set; }
        public TimeSpan ConnectTimeDuration { get; set; }
        public DeviceDataSource LastOfDayDeviceDataSource { get; set; }
        public TherapyMode LastOfDayTherapyMode { get; set; }
        public double SleepZoneOffset { get; set; }
        /// <summary>
        /// Sessions are keyed by DateTime, so they stay in time order, and Add throws on a key
        /// already present.
        /// </summary>
        public SortedList<DateTime, DaySessionInfo> IntersectingSessions { get; } = new SortedList<DateTime, DaySessionInfo>();
        public List<AbsoluteTimeDuration> BlowerTimePOU { get; } = new List<AbsoluteTimeDuration>();
        public List<AbsoluteTimeDuration> ConnectTimePOU { get; } = new List<AbsoluteTimeDuration>();
        /// <summary>
        /// A kind with no entry has no list, so reading it through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<SessionEvents, List<RelativeTimeData>> DayEvents { get; } = new Dictionary<SessionEvents, List<RelativeTimeData>>();
        /// <summary>
        /// For each measured value, bins are keyed by an int and each bin holds a list of pressure
        /// counters, where a summarized session keeps one counter per bin.
        /// </summary>
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> DayHistograms { get; } = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>>();
        public Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> EventsAtOximetryLevelHistogram { get; } = new Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>>();
        public Dictionary<Settings, float> DaySettings { get; } = new Dictionary<Settings, float>();
        public Dictionary<Statistics, float> DayStatistics { get; } = new Dictionary<Statistics, float>();
    }
}
