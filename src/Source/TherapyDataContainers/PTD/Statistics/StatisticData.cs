namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    public abstract class StatisticData
    {
        public abstract StatisticType Type { get; }

        /// <summary>
        /// The statistic type and its sub-type, e.g. COUNTER_STAT.HYPOPNEA.
        /// </summary>
        public abstract string FullType { get; }

        /// <summary>
        /// SessionSummary's getters return -1f when a statistic is absent, so storing -1f looks
        /// absent.
        /// </summary>
        public float StatValue { get; set; }
    }
}
