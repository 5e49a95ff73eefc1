/*
 * Plain data holder for one therapy session: settings, an event log, connections, and optional
 * histograms and summaries. Four presence flags are set by callers, while the others are computed
 * from whether the matching member is null or empty.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    public class TherapySession
    {
        public DeviceDataSource DataSource { get; set; }
        public DateTime SessionStartTime { get; set; }
        public TimeSpan Duration { get; set; }
        public TimeSpan LastEventRelativeTime { get; set; }
        public TherapyMode TherapyMode { get; set; }
        public StopCondition StopCondition { get; set; }
        public TherapyDeviceSummaryType TherapyDeviceSummaryType { get; set; }

        public bool HasDetailData { get; set; }
        public bool HasPeriodicData { get; set; }
        public bool HasStatisticData { get; set; }
        public bool HasTherapyDeviceSummary { get; set; }

        public bool HasPressureHistogram => PressureHistogram != null;
        public bool HasOximetryHistogram => OximetryHistogram != null;
        public bool HasOximetrySummary => OximetrySummary != null;
        public bool HasAccessorySummary => AccessorySummaries.Count > 0;

        /// <summary>
        /// AUTO_CPAP and AUTO_BILEVEL each satisfy two of these checks, so the checks overlap. For
        /// example, AUTO_BILEVEL makes both IsSessionAutoMode and IsSessionBiLevelMode true.
        /// </summary>
        public bool IsSessionAutoMode => TherapyMode == TherapyMode.AUTO_CPAP || TherapyMode == TherapyMode.AUTO_BILEVEL;
        public bool IsSessionBiLevelMode => TherapyMode == TherapyMode.BILEVEL || TherapyMode == TherapyMode.AUTO_BILEVEL;
        public bool IsSessionCPaPMode => TherapyMode == TherapyMode.CPAP || TherapyMode == TherapyMode.AUTO_CPAP;

        /// <summary>
        /// These members are created with the object and have no setter, so they are never null and
        /// callers fill them in place. HasAccessorySummary depends on this.
        /// </summary>
        public List<TherapyEvent> EventLog { get; } = new List<TherapyEvent>();
        public List<PatientConnection> PatientConnections { get; } = new List<PatientConnection>();
        public PressureHistogram PressureHistogram { get; set; }
        public OximetryHistogram OximetryHistogram { get; set; }
        public TherapyDeviceSummary TherapyDeviceSummary { get; } = new TherapyDeviceSummary();
        public SessionSummary OximetrySummary { get; set; }
        public List<SessionSummary> AccessorySummaries { get; } = new List<SessionSummary>();
    }
}
