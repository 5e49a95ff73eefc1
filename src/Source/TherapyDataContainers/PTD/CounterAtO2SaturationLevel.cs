/*
 * An oxygen saturation level as an int, one entry of an oximetry histogram.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    public class CounterAtO2SaturationLevel
    {
        public int O2SaturationLevel { get; set; }
    }
}
