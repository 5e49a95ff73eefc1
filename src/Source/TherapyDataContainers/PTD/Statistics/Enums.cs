/*
 * The sub-kinds that the counter, time-at and MMAPType statistics carry and that their FullType
 * strings end with.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    public enum CounterType
    {
        OBSTRUCTIVE_APNEA,
        HYPOPNEA
    }

    public enum TimeAtType
    {
        TIME_IN_LARGE_LEAK,
        TIME_IN_PERIODIC_BREATHING
    }

    public enum MMAPType
    {
        PRESSURE,
        LEAK
    }
}
