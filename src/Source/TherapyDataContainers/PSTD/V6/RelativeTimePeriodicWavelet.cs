/*
 * One version 6 wavelet: the session it belongs to, its relative offset and its samples, which
 * start empty.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V6
{
    public class RelativeTimePeriodicWavelet
    {
        public uint SessionID { get; set; }
        public TimeSpan RelativeTime { get; set; }
        public List<float> PeriodicData { get; } = new List<float>();
    }
}
