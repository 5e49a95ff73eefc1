/*
 * Builds fixed test data for the therapy containers, all anchored at Night: device data with raw
 * sessions and channels, summarized records with days and sessions, and the collections inside
 * them. Larger builders call smaller ones. DeviceData uses the channel and session builders,
 * SummarizedData uses Day and Session, and those use DaySession, Info and the Fill methods. Tests
 * index straight into these collections, so they rely on the counts, keys and values set here.
 */
using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V3;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V5;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V6;

namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    /// <summary>
    /// Builds the same therapy data at each call, so that a test can build a source and an equal
    /// target and then change one value of the target. The Fill methods fill the collection they
    /// are given and return it.
    /// </summary>
    internal static class TherapyDataBuilder
    {
        /// <summary>
        /// 22:00 on the first night. Days are keyed by Night.Date, and later nights by whole days
        /// added to it.
        /// </summary>
        internal static readonly DateTime Night = new DateTime(2026, 3, 1, 22, 0, 0);

        /// <summary>
        /// Every histogram the builder fills gets exactly these two keys.
        /// </summary>
        private static readonly HistogramCounterAtMeasuredValue[] MeasuredValues = { HistogramCounterAtMeasuredValue.TIME, HistogramCounterAtMeasuredValue.HYPOPNEA };

        /// <summary>
        /// Two sessions a day apart inside a two-day range, plus one channel set keyed 200 that
        /// holds a pressure channel and a leak channel.
        /// </summary>
        internal static PatientTherapyDeviceData DeviceData()
        {
            PatientTherapyDeviceData data = new PatientTherapyDeviceData
            {
                DataSource = DeviceDataSource.SD_CARD,
                StartRange = Night,
                EndRange = Night.AddDays(2),
                ChannelSets = new Dictionary<UInt32, List<Channel>> { { 200, new List<Channel> { PressureChannel(), LeakChannel() } } }
            };

            for (int day = 0; day < 2; day++)
            {
                data.Sessions.Add(DeviceSession(Night.AddDays(day)));
            }

            return data;
        }

        /// <summary>
        /// A 200 ms channel with 5 values (1 s) at Night and 10 values (2 s) 10 s later.
        /// </summary>
        internal static PeriodicChannel PressureChannel()
        {
            // The 200 ms period turns value counts into durations: 5 values span 1 s.
            PeriodicChannel channel = new PeriodicChannel { ChannelInfo = new ChannelInfo { ChannelType = PeriodicChannelTypes.PRESSURE, MaxOfRange = 30f, PeriodInMilliseconds = 200 } };

            foreach (int second in new[] { 0, 10 })
            {
                PeriodicWavelet wavelet = new PeriodicWavelet { Start = Night.AddSeconds(second) };

                // The count is 5 + second / 2, giving 5 values for the wavelet at 0 s and 10 for
                // the one at 10 s. Each run starts at 8 and rises by 1.
                for (int i = 0; i < 5 + second / 2; i++)
                {
                    wavelet.PeriodicData.Add(8f + i);
                }

                // Wavelets are keyed by their start time.
                channel.WaveLets.Add(wavelet.Start, wavelet);
            }

            return channel;
        }

        /// <summary>
        /// A compressed channel with a 4 s wavelet at Night and a 6 s one 20 s later.
        /// </summary>
        internal static CompressedChannel LeakChannel()
        {
            // This channel has no period. Each compressed wavelet carries its own duration and a
            // single value.
            CompressedChannel channel = new CompressedChannel { ChannelInfo = new ChannelInfo { ChannelType = PeriodicChannelTypes.LEAK, MaxOfRange = 120f, WaveletType = WaveletType.COMPRESSED } };

            channel.WaveLets.Add(Night, new CompressedWavelet { Start = Night, Duration = TimeSpan.FromSeconds(4), Value = 20f });
            channel.WaveLets.Add(Night.AddSeconds(20), new CompressedWavelet { Start = Night.AddSeconds(20), Duration = TimeSpan.FromSeconds(6), Value = 25f });
            return channel;
        }

        /// <summary>
        /// Each session gets two of each entry: hypopnea events at 10 and 11 min with values 1 and
        /// 2, 3 h connections at the start and 4 h later, pressure counters at 8 and 9, saturation
        /// levels 95 and 96, and two accessory summaries.
        /// </summary>
        private static TherapySession DeviceSession(DateTime start)
        {
            TherapySession session = new TherapySession
            {
                SessionStartTime = start,
                Duration = TimeSpan.FromHours(7),
                TherapyMode = TherapyMode.AUTO_CPAP,
                HasTherapyDeviceSummary = true,
                PressureHistogram = new PressureHistogram { HistogramStartTime = start },
                OximetryHistogram = new OximetryHistogram { HistogramStartTime = start },
                OximetrySummary = Summary(new SessionSummary())
            };

            for (int i = 0; i < 2; i++)
            {
                session.EventLog.Add(new TherapyEvent { EventType = SessionEvents.HYPOPNEA, EventRelativeTime = TimeSpan.FromMinutes(10 + i), Duration = TimeSpan.FromSeconds(12), Value = 1f + i });
                session.PatientConnections.Add(new PatientConnection { ConnectionStart = start.AddHours(4 * i), ConnectionDuration = TimeSpan.FromHours(3) });
                session.PressureHistogram.CountersAtPressure.Add(new CounterAtPressure { HistogramPressureType = HistogramPressureType.CPAP, Pressure = 8f + i });
                session.OximetryHistogram.CountersAtO2SaturationLevel.Add(new CounterAtO2SaturationLevel { O2SaturationLevel = 95 + i });
                session.AccessorySummaries.Add(Summary(new SessionSummary()));
            }

            // TherapyDeviceSummary is not set in the initializer above, so this call needs the
            // session to hold one already. Summary then fills that object in place.
            Summary(session.TherapyDeviceSummary);
            return session;
        }

        /// <summary>
        /// Adds a counter, a min-max-avg-pct and a time-at statistic.
        /// </summary>
        internal static T Summary<T>(T summary) where T : SessionSummary
        {
            // One statistic of each kind: a hypopnea counter of 4, a pressure min-max-avg-pct of
            // 9.5 and a time in large leak of 12.
            summary.AddStatistic(new CounterStatistic { CounterType = CounterType.HYPOPNEA, StatValue = 4f });
            summary.AddStatistic(new MinMaxAvgPctStatistic { MMAPType = MMAPType.PRESSURE, StatValue = 9.5f });
            summary.AddStatistic(new TimeAtStatistic { TimeAtType = TimeAtType.TIME_IN_LARGE_LEAK, StatValue = 12f });
            // The method returns the summary it was given, so a caller can create, fill and assign
            // it in one expression and keep its own summary type.
            return summary;
        }

        internal static T SummarizedData<T>() where T : PatientSummarizedTherapyData, new()
        {
            // The record spans Night.Date to the next day, matching the two days and sessions
            // added below.
            T data = new T { SummaryStartDay = Night.Date, SummaryEndDay = Night.Date.AddDays(1), SummaryStartSession = Night, SummaryEndSession = Night.AddDays(1) };

            for (int i = 0; i < 2; i++)
            {
                DateTime start = Night.AddDays(i);
                // Days are always V6 whatever T is, so every record built here gets the V6
                // periodic channel.
                data.SummarizedDays.Add(start.Date, Day<SummarizedDayV6>(start.Date));
                // Session IDs are 1 and 2 in night order. Each session is keyed by its start time
                // and each day by its date.
                data.SummarizedSessions.Add(start, Session((uint)i + 1, start));
            }

            return data;
        }

        /// <summary>
        /// A day of any version; a V6 day also gets a periodic channel with two wavelets.
        /// </summary>
        internal static T Day<T>(DateTime day) where T : SummarizedDay, new()
        {
            T summarizedDay = new T { Day = day, BlowerTimeDuration = TimeSpan.FromHours(7), ConnectTimeDuration = TimeSpan.FromHours(6), LastOfDayTherapyMode = TherapyMode.AUTO_CPAP, SleepZoneOffset = 12 };

            for (uint id = 1; id <= 2; id++)
            {
                // 18 + 4 * id hours puts session 1 at 22:00 on the day and session 2 at 02:00 the
                // next morning. Both are keyed by their start time.
                DateTime start = day.AddHours(18 + 4 * id);
                summarizedDay.IntersectingSessions.Add(start, DaySession(id, start));
            }

            // The blower and connect periods of use get the same two durations.
            FillTimeDurations(summarizedDay.BlowerTimePOU, day);
            FillTimeDurations(summarizedDay.ConnectTimePOU, day);
            FillEvents(summarizedDay.DayEvents);
            FillDayHistograms(summarizedDay.DayHistograms);
            FillOximetryHistograms(summarizedDay.EventsAtOximetryLevelHistogram);
            AddValues(summarizedDay.DaySettings, Settings.CPAP_PRESSURE, Settings.EPAP_PRESSURE);
            AddValues(summarizedDay.DayStatistics, Statistics.AHI, Statistics.AVERAGE_LEAK);

            // Only a V6 day gets a periodic channel; days of other types skip this block.
            if (summarizedDay is SummarizedDayV6 dayV6)
            {
                RelativeTimePeriodicChannel channel = new RelativeTimePeriodicChannel { ChannelType = PeriodicChannelTypes.PRESSURE, MaxOfRange = 30f, PeriodInMilliseconds = 200 };

                for (uint id = 1; id <= 2; id++)
                {
                    // Wavelet 1 sits 4 h and wavelet 2 sits 8 h into the day. The keys wavelet1
                    // and wavelet2 are the ones the tests remove or edit.
                    RelativeTimePeriodicWavelet wavelet = new RelativeTimePeriodicWavelet { SessionID = id, RelativeTime = TimeSpan.FromHours(4 * id) };
                    wavelet.PeriodicData.AddRange(new[] { 8f, 9f });
                    channel.Wavelets.Add("wavelet" + id, wavelet);
                }

                dayV6.PeriodicChannels.Add(channel);
            }

            return summarizedDay;
        }

        internal static DaySessionInfo DaySession(uint id, DateTime start)
        {
            TimeSpan threeHours = TimeSpan.FromHours(3);
            // The in-day, connect and total connect durations are all 3 h, matching the 3 h
            // session that Info builds.
            return new DaySessionInfo { SessionInfo = Info<SessionInfoV6>(id, start), DayRelativeStartTime = start, SessionDurationInDay = threeHours, SessionConnectDurationInDay = threeHours, TotalConnect = threeHours };
        }

        internal static T Info<T>(uint id, DateTime start) where T : SessionInfo, new()
        {
            // Every info starts as FLEX, so tests that compare variants change it from this value.
            T info = new T
            {
                SessionID = id,
                DeviceSerialNumber = "SN-1001",
                DeviceModelNumber = "M-20",
                StartTime = start,
                EndTime = start.AddHours(3),
                Duration = TimeSpan.FromHours(3),
                HasDetailData = true,
                HasWaveForm = true,
                TherapyMode = TherapyMode.AUTO_CPAP,
                ModeVariant = TherapyModeVariantFlags.FLEX
            };

            info.ChannelTypes.AddRange(new[] { PeriodicChannelTypes.PRESSURE, PeriodicChannelTypes.FLOW });
            // The tests create differences by changing CPAP from 8 to 9 or Ramp from 15 to 5.
            info.Prescription.Add("CPAP", "8");
            info.Prescription.Add("Ramp", "15");
            return info;
        }

        internal static SummarizedSession Session(uint id, DateTime start)
        {
            // The session info is always a V6 one, whatever the caller compares it against.
            SummarizedSession session = new SummarizedSession { Information = Info<SessionInfoV6>(id, start) };

            FillSessionPressureHistograms(session.EventsAtPressureHistogram);

            foreach (HistogramCounterAtMeasuredValue key in MeasuredValues)
            {
                // Unlike the day histograms, session oximetry histograms hold a single counter per
                // level, at 95 and 96.
                session.EventsAtOximetryLevelHistogram.Add(key, new SortedList<int, HistogramCountersAtOxygenSaturationData> { { 95, OximetryCounter(95) }, { 96, OximetryCounter(96) } });
            }

            FillPeriodicData(session.MaxIpapPressurePeriodic);
            FillPeriodicData(session.MinIpapPressurePeriodic);
            FillEvents(session.SessionEvents);
            AddValues(session.SessionSettings, Settings.CPAP_PRESSURE, Settings.EPAP_PRESSURE);
            AddValues(session.SessionStatistics, Statistics.AHI, Statistics.AVERAGE_LEAK);
            return session;
        }

        internal static List<AbsoluteTimeDuration> FillTimeDurations(List<AbsoluteTimeDuration> durations, DateTime day)
        {
            // The durations are counted from midnight of the given day: 22:00 for 3 h, then 02:00
            // the next day for 2 h.
            durations.Add(new AbsoluteTimeDuration { AbsoluteDateTime = day.AddHours(22), Duration = TimeSpan.FromHours(3) });
            durations.Add(new AbsoluteTimeDuration { AbsoluteDateTime = day.AddHours(26), Duration = TimeSpan.FromHours(2) });
            return durations;
        }

        /// <summary>
        /// Dictionary.Add throws on a key that is already present, so the dictionary passed in must
        /// not yet hold these event keys. The same applies to the other Fill methods that add
        /// histogram keys.
        /// </summary>
        internal static Dictionary<SessionEvents, List<RelativeTimeData>> FillEvents(Dictionary<SessionEvents, List<RelativeTimeData>> events)
        {
            foreach (SessionEvents sessionEvent in new[] { SessionEvents.OBSTRUCTIVE_APNEA, SessionEvents.HYPOPNEA })
            {
                // Two entries per event type, at 20 and 50 min. Only the second entry has
                // LocationLogged set.
                events.Add(sessionEvent, new List<RelativeTimeData>
                {
                    new RelativeTimeData { RelativeTime = TimeSpan.FromMinutes(20), Duration = TimeSpan.FromSeconds(15), Value = 1f },
                    new RelativeTimeData { RelativeTime = TimeSpan.FromMinutes(50), Duration = TimeSpan.FromSeconds(20), LocationLogged = true, Value = 2f }
                });
            }

            return events;
        }

        internal static List<RelativeTimePeriodicData> FillPeriodicData(List<RelativeTimePeriodicData> periodicData)
        {
            for (int i = 0; i < 2; i++)
            {
                // Entries at 0 and 30 min, each 1 min long with a 30 s period, holding the values
                // 10 and 10.5.
                RelativeTimePeriodicData data = new RelativeTimePeriodicData { RelativeTime = TimeSpan.FromMinutes(30 * i), Duration = TimeSpan.FromMinutes(1), Period = TimeSpan.FromSeconds(30) };
                data.PeriodicData.AddRange(new[] { 10f, 10.5f });
                periodicData.Add(data);
            }

            return periodicData;
        }

        internal static HistogramCounterAtPressureDataV5 PressureCounter(float pressure)
        {
            // A CPAP count of 2 and IPAP and EPAP counts of 1. Counters built here differ only in
            // their Pressure.
            return new HistogramCounterAtPressureDataV5 { TherapyMode = TherapyMode.AUTO_CPAP, Pressure = pressure, CpapCounterAtPressure = 2f, IpapCounterAtPressure = 1f, EpapCounterAtPressure = 1f };
        }

        internal static Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> FillDayHistograms(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> histograms)
        {
            foreach (HistogramCounterAtMeasuredValue key in MeasuredValues)
            {
                // Each integer key holds counters at the key and half a step above it: 8 and 8.5
                // under 8, and 9 and 9.5 under 9.
                histograms.Add(key, new SortedList<int, List<HistogramCounterAtPressureData>>
                {
                    { 8, new List<HistogramCounterAtPressureData> { PressureCounter(8f), PressureCounter(8.5f) } },
                    { 9, new List<HistogramCounterAtPressureData> { PressureCounter(9f), PressureCounter(9.5f) } }
                });
            }

            return histograms;
        }

        internal static Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> FillSessionPressureHistograms(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> histograms)
        {
            foreach (HistogramCounterAtMeasuredValue key in MeasuredValues)
            {
                // Session histograms hold one counter per key, at exactly the key's pressure.
                histograms.Add(key, new SortedList<int, HistogramCounterAtPressureData> { { 8, PressureCounter(8f) }, { 9, PressureCounter(9f) } });
            }

            return histograms;
        }

        internal static Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> FillOximetryHistograms(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> histograms)
        {
            foreach (HistogramCounterAtMeasuredValue key in MeasuredValues)
            {
                // Keys 95 and 97 each hold counters for that level and the next one up.
                histograms.Add(key, new SortedList<int, List<HistogramCountersAtOxygenSaturationData>>
                {
                    { 95, new List<HistogramCountersAtOxygenSaturationData> { OximetryCounter(95), OximetryCounter(96) } },
                    { 97, new List<HistogramCountersAtOxygenSaturationData> { OximetryCounter(97), OximetryCounter(98) } }
                });
            }

            return histograms;
        }

        private static HistogramCountersAtOxygenSaturationData OximetryCounter(int level)
        {
            // The count is the level divided by 10, so level 95 counts 9.5.
            return new HistogramCountersAtOxygenSaturationData { OximetryLevel = level, CounterAtOximetryLevel = level / 10f };
        }

        private static void AddValues<TKey>(Dictionary<TKey, float> values, TKey first, TKey second)
        {
            // The first key gets 8.2 and the second 3.5, so settings and statistics built here
            // share these numbers.
            values.Add(first, 8.2f);
            values.Add(second, 3.5f);
        }

        internal static HealthStats HealthStats()
        {
            // A version 1 record dated Night, with 28 days used and 25 days over four hours.
            HealthStats stats = new HealthStats { Date = Night, Version = 1 };
            stats.Stats.Add(HealthNotificationStatistics.DAYS_USED, 28f);
            stats.Stats.Add(HealthNotificationStatistics.DAYS_OVER_FOUR_HOURS, 25f);
            return stats;
        }

        internal static T Span<T>() where T : DataModeSourceSpanV3, new()
        {
            // The constraint accepts DataModeSourceSpanV3 and any type derived from it, so V4 and
            // V5 spans are built the same way. Each span covers seven days from Night.
            return new T { DeviceDataSource = DeviceDataSource.MODEM, TherapyMode = TherapyMode.AUTO_CPAP, StartDate = Night, EndDate = Night.AddDays(7) };
        }
    }
}
