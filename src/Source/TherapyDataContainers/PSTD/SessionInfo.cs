/*
 * Abstract description of one therapy session, shared by the versioned session info classes:
 * identity, source and transport, device serial and model, start, end and duration, detail and
 * waveform flags, and mode with its variant. Duration is stored on its own and is not derived from
 * StartTime and EndTime here. ChannelTypes and Prescription start empty and can only be filled in
 * place.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public abstract class SessionInfo
    {
        public uint SessionID { get; set; }
        public DeviceDataSource DataSource { get; set; }
        public DeviceDataSource Transport { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string DeviceModelNumber { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public TimeSpan Duration { get; set; }
        public bool HasDetailData { get; set; }
        public bool HasWaveForm { get; set; }
        public TherapyMode TherapyMode { get; set; }
        /// <summary>
        /// SessionInfoV5 hides this property with a plain-enum view that maps ADVANCED to VAPS and
        /// back.
        /// </summary>
        public TherapyModeVariantFlags ModeVariant { get; set; }
        public List<PeriodicChannelTypes> ChannelTypes { get; } = new List<PeriodicChannelTypes>();
        public Dictionary<string, string> Prescription { get; } = new Dictionary<string, string>();
    }
}
