/*
 * One bin of an oximetry histogram: an integer oxygen saturation level, its counter and the data
 * source.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class HistogramCountersAtOxygenSaturationData
    {
        public DeviceDataSource DeviceDataSource { get; set; }
        public int OximetryLevel { get; set; }
        public float CounterAtOximetryLevel { get; set; }
    }
}
