/*
 * One patient connection: when it began and how long it lasted.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    public class PatientConnection
    {
        public DateTime ConnectionStart { get; set; }
        public TimeSpan ConnectionDuration { get; set; }
    }
}
