/*
 * A session summary, with all of its statistic lookups, that also records the therapy mode.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    public class TherapyDeviceSummary : SessionSummary
    {
        public TherapyMode TherapyMode { get; set; }
    }
}
