/*
 * Version 3 day, adding a duplicate marker and a double time zone offset.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V3
{
    public class SummarizedDayV3 : SummarizedDay
    {
        public DuplicateType DuplicateType { get; set; }
        public double TimeZoneOffset { get; set; }
    }
}
