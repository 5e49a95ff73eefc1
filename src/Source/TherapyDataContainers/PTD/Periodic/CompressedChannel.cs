/*
 * A channel whose wavelets each hold one value for a stored duration; both duration methods read
 * those stored durations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    public class CompressedChannel : Channel
    {
        /// <summary>
        /// The wavelets keyed by their start.
        /// </summary>
        public SortedList<DateTime, CompressedWavelet> WaveLets { get; } = new SortedList<DateTime, CompressedWavelet>();

        public override TimeSpan ActiveDuration()
        {
            // Sums ticks, so wavelets of 2 and 3 minutes give 5 minutes; gaps between wavelets do
            // not count.
            return TimeSpan.FromTicks(WaveLets.Values.Sum(wavelet => wavelet.Duration.Ticks));
        }

        public override TimeSpan TotalDuration()
        {
            if (WaveLets.Count == 0)
            {
                return TimeSpan.Zero;
            }

            CompressedWavelet last = WaveLets.Values[WaveLets.Count - 1];
            // Runs from the first start to the end of the last wavelet by start: a first wavelet
            // at 22:00 and a last one at 23:00 lasting 10 minutes give 1 h 10 min, gaps included.
            return last.Start + last.Duration - WaveLets.Values[0].Start;
        }
    }
}
