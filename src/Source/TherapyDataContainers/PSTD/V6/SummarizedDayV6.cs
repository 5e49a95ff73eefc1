/*
 * Version 6 day: everything of version 5 plus a list of periodic channels, empty at first.
 */
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V5;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD.V6
{
    public class SummarizedDayV6 : SummarizedDayV5
    {
        public List<RelativeTimePeriodicChannel> PeriodicChannels { get; } = new List<RelativeTimePeriodicChannel>();
    }
}
