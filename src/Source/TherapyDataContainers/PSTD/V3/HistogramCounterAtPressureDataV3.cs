/*
 * Version 3 pressure histogram bin; it adds nothing to the shared base.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V3
{
    public class HistogramCounterAtPressureDataV3 : HistogramCounterAtPressureData
    {
    }
}
