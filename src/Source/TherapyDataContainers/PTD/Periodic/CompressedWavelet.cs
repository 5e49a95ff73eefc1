/*
 * A compressed wavelet: one value held from Start for Duration.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    public class CompressedWavelet
    {
        public DateTime Start { get; set; }
        public TimeSpan Duration { get; set; }
        public float Value { get; set; }
    }
}
