using System;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    public abstract class Channel
    {
        /// <summary>
        /// Must be set before ChannelType is read or a PeriodicChannel's durations are computed,
        /// else both throw.
        /// </summary>
        public ChannelInfo ChannelInfo { get; set; }

        public PeriodicChannelTypes ChannelType => ChannelInfo.ChannelType;

        /// <summary>
        /// The time the channel holds data for: the sum of its wavelets' durations.
        /// </summary>
        public abstract TimeSpan ActiveDuration();

        /// <summary>
        /// The time from the start of the first wavelet to the end of the last one.
        /// </summary>
        public abstract TimeSpan TotalDuration();
    }
}
