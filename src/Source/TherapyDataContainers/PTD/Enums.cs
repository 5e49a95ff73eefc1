/*
 * Enumerations used by the therapy device data: statistic kinds, data source category, format,
 * interaction direction, stop condition, histogram pressure kind and summary kind.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Each value is the Type returned by one concrete statistic class.
    /// </summary>
    public enum StatisticType
    {
        COUNTER_STAT,
        MIN_MAX_AVG_PCT_STAT,
        TIME_AT_STAT
    }

    public enum DataSourceCategory
    {
        THERAPY_DEVICE,
        ACCESSORY
    }

    public enum FormatType
    {
        BINARY,
        XML
    }

    public enum InteractionType
    {
        DOWNLOAD,
        UPLOAD
    }

    public enum StopCondition
    {
        MASK_OFF,
        BLOWER_OFF
    }

    public enum HistogramPressureType
    {
        CPAP,
        IPAP,
        EPAP
    }

    public enum TherapyDeviceSummaryType
    {
        STANDARD,
        EXTENDED
    }
}
