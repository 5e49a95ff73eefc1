/*
 * Version 5 span, derived directly from version 3, holding its variant as flags where VAPS is 4.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V3;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V5
{
    public class DataModeSourceSpanV5 : DataModeSourceSpanV3
    {
        public TherapyModeVariantFlags ModeVariant { get; set; }
    }
}
