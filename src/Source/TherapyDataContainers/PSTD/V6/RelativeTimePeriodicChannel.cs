/*
 * Version 6 periodic channel: its type, value range and sample period, with wavelets keyed by
 * string so that each key appears at most once.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V6
{
    public class RelativeTimePeriodicChannel
    {
        public PeriodicChannelTypes ChannelType { get; set; }
        public float MinOfRange { get; set; }
        public float MaxOfRange { get; set; }
        public UInt32 PeriodInMilliseconds { get; set; }
        public Dictionary<string, RelativeTimePeriodicWavelet> Wavelets { get; } = new Dictionary<string, RelativeTimePeriodicWavelet>();

        /// <summary>
        /// Gives, for example, "PRESSURE [4 to 20] every 200 ms"; the floats are formatted with the
        /// current culture.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} [{1} to {2}] every {3} ms", ChannelType, MinOfRange, MaxOfRange, PeriodInMilliseconds);
        }
    }
}
