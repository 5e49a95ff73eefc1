/*
 * A two-value marker, used by SummarizedDayV3, for whether data is duplicated.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public enum DuplicateType
    {
        NONE,
        DUPLICATE
    }
}
