/*
 * A sampled wavelet: a start time and its samples, spaced by the owning channel's period.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    public class PeriodicWavelet
    {
        public DateTime Start { get; set; }
        public List<float> PeriodicData { get; } = new List<float>();
    }
}
