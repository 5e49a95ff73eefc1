/*
 * Describes a periodic channel: its type, value range, sample period in milliseconds, and whether
 * its wavelets are periodic or compressed.
 */
using System;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    public class ChannelInfo
    {
        public PeriodicChannelTypes ChannelType { get; set; }
        public float MinOfRange { get; set; }
        public float MaxOfRange { get; set; }
        public UInt32 PeriodInMilliseconds { get; set; }
        public WaveletType WaveletType { get; set; }
    }
}
