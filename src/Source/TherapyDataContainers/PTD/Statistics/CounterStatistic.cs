/*
 * A counter statistic; FullType joins the type and the counter kind, for example
 * COUNTER_STAT.OBSTRUCTIVE_APNEA.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    public class CounterStatistic : StatisticData
    {
        public CounterType CounterType { get; set; }

        public override StatisticType Type => StatisticType.COUNTER_STAT;

        public override string FullType => Type + "." + CounterType;
    }
}
