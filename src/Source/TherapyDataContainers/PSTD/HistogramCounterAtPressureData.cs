/*
 * Abstract base for one pressure histogram bin: a pressure with CPAP, IPAP and EPAP counters,
 * tagged with data source and therapy mode. Versions 3 to 5 derive their own bin classes from it.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public abstract class HistogramCounterAtPressureData
    {
        public DeviceDataSource DeviceDataSource { get; set; }
        public TherapyMode TherapyMode { get; set; }
        public float Pressure { get; set; }
        public float CpapCounterAtPressure { get; set; }
        public float IpapCounterAtPressure { get; set; }
        public float EpapCounterAtPressure { get; set; }
    }
}
