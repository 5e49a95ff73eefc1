/*
 * A pressure histogram entry: the pressure kind and its pressure value.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    public class CounterAtPressure
    {
        public HistogramPressureType HistogramPressureType { get; set; }
        public float Pressure { get; set; }
    }
}
