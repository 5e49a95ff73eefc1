/*
 * Version 4 day: everything of version 3 plus the day's last mode variant.
 */
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V3;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V4
{
    public class SummarizedDayV4 : SummarizedDayV3
    {
        public TherapyModeVariant LastOfDayModeVariant { get; set; }
    }
}
