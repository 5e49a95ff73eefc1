/*
 * Holds one dated, versioned set of health notification figures. Stats starts empty and keeps at
 * most one float per statistic kind.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class HealthStats
    {
        public DateTime Date { get; set; }
        public uint Version { get; set; }
        public Dictionary<HealthNotificationStatistics, float> Stats { get; } = new Dictionary<HealthNotificationStatistics, float>();
    }
}
