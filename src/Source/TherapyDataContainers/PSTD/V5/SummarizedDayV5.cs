/*
 * Version 5 day, derived from the base rather than from version 4, with a flag variant, a float
 * offset and a suspect marker.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V5
{
    public class SummarizedDayV5 : SummarizedDay
    {
        public TherapyModeVariantFlags LastOfDayModeVariant { get; set; }
        public float TimeZoneOffset { get; set; }
        public bool Suspect { get; set; }
    }
}
