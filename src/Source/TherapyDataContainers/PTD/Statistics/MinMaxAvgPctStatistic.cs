/*
 * A statistic with an MMAPType sub-kind; FullType reads, for example, MIN_MAX_AVG_PCT_STAT.LEAK.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    public class MinMaxAvgPctStatistic : StatisticData
    {
        public MMAPType MMAPType { get; set; }

        public override StatisticType Type => StatisticType.MIN_MAX_AVG_PCT_STAT;

        public override string FullType => Type + "." + MMAPType;
    }
}
