/*
 * Root container of summarized therapy data: the day and session ranges it covers, plus the
 * summarized days and sessions. Subclasses for older versions set Version in their constructors.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class PatientSummarizedTherapyData
    {
        /// <summary>
        /// The format version; the newest, 6, unless a version's own class sets another.
        /// </summary>
        public uint Version { get; set; } = 6;

        public DateTime SummaryStartDay { get; set; }
        public DateTime SummaryEndDay { get; set; }
        public DateTime SummaryStartSession { get; set; }
        public DateTime SummaryEndSession { get; set; }
        /// <summary>
        /// Both lists are keyed by DateTime, so they enumerate in time order, and Add throws on a
        /// key already present.
        /// </summary>
        public SortedList<DateTime, SummarizedDay> SummarizedDays { get; } = new SortedList<DateTime, SummarizedDay>();
        public SortedList<DateTime, SummarizedSession> SummarizedSessions { get; } = new SortedList<DateTime, SummarizedSession>();
    }
}
