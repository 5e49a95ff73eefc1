using System;

namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Also the type of SessionInfo.Transport, so one value can name a source or a transport.
    /// </summary>
    public enum DeviceDataSource
    {
        SD_CARD,
        MODEM,
        BLUETOOTH
    }

    public enum TherapyMode
    {
        CPAP,
        AUTO_CPAP,
        BILEVEL,
        AUTO_BILEVEL
    }

    /// <summary>
    /// Mode variant of the format versions up to 4 (and of version 5 session infos).
    /// </summary>
    public enum TherapyModeVariant
    {
        NONE = 0,
        FLEX = 1,
        /// <summary>
        /// ADVANCED's 2 has no counterpart in the flags, so SessionInfoV5 maps it to VAPS by hand.
        /// </summary>
        ADVANCED = 2
    }

    /// <summary>
    /// Mode variant from format version 5 on: ADVANCED became VAPS, the others keep their numbers.
    /// </summary>
    [Flags]
    public enum TherapyModeVariantFlags
    {
        NONE = 0,
        FLEX = 1,
        /// <summary>
        /// NONE and FLEX must keep TherapyModeVariant's numbers, because SessionInfoV5 casts them
        /// across unchanged.
        /// </summary>
        VAPS = 4
    }

    public enum PeriodicChannelTypes
    {
        PRESSURE,
        FLOW,
        LEAK,
        SPO2
    }

    public enum SessionEvents
    {
        OBSTRUCTIVE_APNEA,
        HYPOPNEA,
        LARGE_LEAK
    }

    public enum Settings
    {
        CPAP_PRESSURE,
        IPAP_PRESSURE,
        EPAP_PRESSURE
    }

    public enum Statistics
    {
        AHI,
        AVERAGE_PRESSURE,
        AVERAGE_LEAK
    }

    public enum HistogramCounterAtMeasuredValue
    {
        TIME,
        OBSTRUCTIVE_APNEA,
        HYPOPNEA
    }

    public enum HealthNotificationStatistics
    {
        DAYS_USED,
        DAYS_OVER_FOUR_HOURS
    }
}
