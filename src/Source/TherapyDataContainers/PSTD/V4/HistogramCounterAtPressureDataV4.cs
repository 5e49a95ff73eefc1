/*
 * Version 4 pressure histogram bin, tagged with the plain mode variant enum.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V4
{
    public class HistogramCounterAtPressureDataV4 : HistogramCounterAtPressureData
    {
        public TherapyModeVariant ModeVariant { get; set; }
    }
}
