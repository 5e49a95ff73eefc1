using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// InteractionType says whether this data came from a download or an upload.
    /// </summary>
    public class PatientTherapyDeviceData
    {
        public DeviceDataSource DataSource { get; set; }
        public DataSourceCategory DataSourceCategory { get; set; }
        public DateTime StartRange { get; set; }
        public DateTime EndRange { get; set; }
        public FormatType FormatType { get; set; }
        public InteractionType InteractionType { get; set; }
        public bool IsDuplicateData { get; set; }
        /// <summary>
        /// Sessions is created empty; ChannelSets below has no initializer and stays null until
        /// assigned.
        /// </summary>
        public List<TherapySession> Sessions { get; } = new List<TherapySession>();

        /// <summary>
        /// The periodic channels keyed by their period in milliseconds; null when the data holds none.
        /// </summary>
        public Dictionary<UInt32, List<Periodic.Channel>> ChannelSets { get; set; }
    }
}
