/*
 * A time-at statistic; FullType reads, for example, TIME_AT_STAT.TIME_IN_LARGE_LEAK, and
 * SessionSummary finds it by TimeAtType.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    public class TimeAtStatistic : StatisticData
    {
        public TimeAtType TimeAtType { get; set; }

        public override StatisticType Type => StatisticType.TIME_AT_STAT;

        public override string FullType => Type + "." + TimeAtType;
    }
}
