/*
 * Main calls BuildRecord twice, so the source and the target hold equal values but share no
 * objects, and a change to the target leaves the source as it was. The first comparison is
 * expected to pass. After one day setting in the target is changed, the second comparison throws
 * an AssertFailedException, which is caught here and its message printed, so the program does not
 * stop.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V6;
using Zentevik.Obtedex.TherapyDataContainers.Tests.Common;

namespace Zentevik.Obtedex.TherapyDataContainers.Examples
{
    /// <summary>
    /// Builds two equal summarized therapy records, compares them, then changes one day setting
    /// in the target and shows the assertion that ObjectCompare fails with.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            PatientSummarizedTherapyData source = BuildRecord();
            PatientSummarizedTherapyData target = BuildRecord();

            // A mismatch surfaces as an AssertFailedException, so reaching the next line means no
            // difference was found.
            ObjectCompare.ArePSTDsEqual(source, target);
            Console.WriteLine("The two records are equal.");

            // Index 1 of Values is the second night's day. BuildRecord gave every day a CPAP
            // pressure of 8, so 9.5 is the only difference between the two records.
            target.SummarizedDays.Values[1].DaySettings[Settings.CPAP_PRESSURE] = 9.5f;

            try
            {
                ObjectCompare.ArePSTDsEqual(source, target);
            }
            catch (AssertFailedException exception)
            {
                Console.WriteLine("With the second day's CPAP pressure changed in the target: " + exception.Message);
            }
        }

        private static PatientSummarizedTherapyData BuildRecord()
        {
            DateTime firstNight = new DateTime(2026, 3, 1, 22, 0, 0);
            PatientSummarizedTherapyData record = new PatientSummarizedTherapyData
            {
                SummaryStartDay = firstNight.Date,
                SummaryEndDay = firstNight.Date.AddDays(1),
                SummaryStartSession = firstNight,
                SummaryEndSession = firstNight.AddDays(1)
            };

            // Two sessions, one per night, matching the one-day span from SummaryStartDay to
            // SummaryEndDay set above.
            for (uint sessionID = 1; sessionID <= 2; sessionID++)
            {
                // Session 1 starts at 22:00 on the first night and session 2 a day later. Because
                // sessionID starts at 1, the unsigned subtraction never goes below zero.
                DateTime start = firstNight.AddDays(sessionID - 1);
                SessionInfoV6 session = new SessionInfoV6 { SessionID = sessionID, DeviceSerialNumber = "SN-1001", StartTime = start, EndTime = start.AddHours(7), Duration = TimeSpan.FromHours(7), TherapyMode = TherapyMode.AUTO_CPAP };

                // Each day is keyed by the date its session starts, so the two sessions land on
                // two separate days.
                SummarizedDayV6 day = new SummarizedDayV6 { Day = start.Date, BlowerTimeDuration = session.Duration, LastOfDayTherapyMode = TherapyMode.AUTO_CPAP };
                day.DaySettings.Add(Settings.CPAP_PRESSURE, 8f);
                day.DayStatistics.Add(Statistics.AHI, 2.5f);
                day.IntersectingSessions.Add(start, new DaySessionInfo { SessionInfo = session, DayRelativeStartTime = start, SessionDurationInDay = session.Duration });

                record.SummarizedDays.Add(day.Day, day);
                record.SummarizedSessions.Add(start, new SummarizedSession { Information = session });
            }

            return record;
        }
    }
}
