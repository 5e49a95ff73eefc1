/*
 * Version 4 span: the version 3 fields plus a plain mode variant, NONE, FLEX or ADVANCED.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V3;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V4
{
    public class DataModeSourceSpanV4 : DataModeSourceSpanV3
    {
        public TherapyModeVariant ModeVariant { get; set; }
    }
}
