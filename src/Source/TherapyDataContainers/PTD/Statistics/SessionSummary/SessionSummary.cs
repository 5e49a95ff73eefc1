using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    public class SessionSummary
    {
        private readonly List<StatisticData> statistics = new List<StatisticData>();

        public void AddStatistic(StatisticData statistic)
        {
            // Duplicates are kept, but FindStatistic returns only the first added of a sub-type,
            // never a later one.
            statistics.Add(statistic);
        }

        /// <summary>
        /// Enumerates the statistics of the given type only.
        /// </summary>
        public IEnumerator GetStatisticsEnumerator(StatisticType type)
        {
            // The filter runs lazily, so adding a statistic while this enumerator is in use makes
            // MoveNext throw.
            return statistics.Where(statistic => statistic.Type == type).GetEnumerator();
        }

        public CounterStatistic FindStatistic(CounterType counterType)
        {
            // Returns null when no statistic of that sub-type was added.
            return statistics.OfType<CounterStatistic>().FirstOrDefault(statistic => statistic.CounterType == counterType);
        }

        public TimeAtStatistic FindStatistic(TimeAtType timeAtType)
        {
            return statistics.OfType<TimeAtStatistic>().FirstOrDefault(statistic => statistic.TimeAtType == timeAtType);
        }

        public MinMaxAvgPctStatistic FindStatistic(MMAPType mmapType)
        {
            return statistics.OfType<MinMaxAvgPctStatistic>().FirstOrDefault(statistic => statistic.MMAPType == mmapType);
        }

        /// <summary>
        /// The statistic's value, or -1f, the value that marks a statistic not set, when the summary lacks it.
        /// </summary>
        public float GetStatistic(CounterType counterType)
        {
            // A stored value of -1f reads the same as a statistic that is absent.
            return FindStatistic(counterType)?.StatValue ?? -1f;
        }

        /// <summary>
        /// The statistic's value, or -1f, the value that marks a statistic not set, when the summary lacks it.
        /// </summary>
        public float GetStatistic(TimeAtType timeAtType)
        {
            return FindStatistic(timeAtType)?.StatValue ?? -1f;
        }
    }
}
