/*
 * Version 5 pressure histogram bin, with the variant kept as flags where VAPS is 4.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V5
{
    public class HistogramCounterAtPressureDataV5 : HistogramCounterAtPressureData
    {
        public TherapyModeVariantFlags ModeVariant { get; set; }
    }
}
