/*
 * A channel of sampled wavelets whose durations are not stored but derived as sample count times
 * the channel's period.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    public class PeriodicChannel : Channel
    {
        /// <summary>
        /// The wavelets keyed by their start.
        /// </summary>
        public SortedList<DateTime, PeriodicWavelet> WaveLets { get; } = new SortedList<DateTime, PeriodicWavelet>();

        public override TimeSpan ActiveDuration()
        {
            // For example, wavelets of 300 and 150 samples at 200 ms give 60 s plus 30 s, that is
            // 90 s.
            return TimeSpan.FromTicks(WaveLets.Values.Sum(wavelet => WaveletDuration(wavelet).Ticks));
        }

        public override TimeSpan TotalDuration()
        {
            if (WaveLets.Count == 0)
            {
                return TimeSpan.Zero;
            }

            PeriodicWavelet last = WaveLets.Values[WaveLets.Count - 1];
            // The end of the last wavelet by start, minus the first start, gaps included.
            return last.Start + WaveletDuration(last) - WaveLets.Values[0].Start;
        }

        private TimeSpan WaveletDuration(PeriodicWavelet wavelet)
        {
            // Requires ChannelInfo to be set; the count is converted to double before multiplying,
            // so the product is not limited to integer range.
            return TimeSpan.FromMilliseconds((double)wavelet.PeriodicData.Count * ChannelInfo.PeriodInMilliseconds);
        }
    }
}
