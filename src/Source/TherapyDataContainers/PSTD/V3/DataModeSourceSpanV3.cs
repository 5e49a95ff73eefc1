/*
 * A span of dates in which one data source and therapy mode applied; versions 4 and 5 add a mode
 * variant.
 */
using System;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V3
{
    public class DataModeSourceSpanV3
    {
        public DeviceDataSource DeviceDataSource { get; set; }
        public TherapyMode TherapyMode { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
