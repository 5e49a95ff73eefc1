/*
 * Each test builds a source and a target with the same TherapyDataBuilder call and shows that the
 * comparison under test accepts them. It then changes one value in the target and expects
 * AssertFailedException. A passing comparison simply returns, so the first call in each test needs
 * no assertion of its own. Summarized days, sessions and session infos take a version number that
 * decides which fields are compared. ArePSTDsEqual can also run without one, and one test shows
 * how the result then depends on the record versions passed in.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V3;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V4;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V6;
using Zentevik.Obtedex.TherapyDataContainers.Tests.Common;
using static Zentevik.Obtedex.TherapyDataContainers.Tests.TherapyDataBuilder;

namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    /// <summary>
    /// One test per ObjectCompare comparison: equal data passes, one changed value in the target fails.
    /// </summary>
    [TestClass]
    public class ObjectCompareTests
    {
        [TestMethod]
        public void ArePTDsEqual_FailsOnAChangedEventValue()
        {
            PatientTherapyDeviceData source = DeviceData();
            PatientTherapyDeviceData target = DeviceData();
            ObjectCompare.ArePTDsEqual(source, target);

            // The second event of the second night's session held the value 2 and now holds 9.
            target.Sessions[1].EventLog[1].Value = 9f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.ArePTDsEqual(source, target));
        }

        [TestMethod]
        public void ArePSTDsEqual_ComparesSessionInfosUpToTheVersionInUse()
        {
            PatientSummarizedTherapyData source = SummarizedData<PatientSummarizedTherapyData>();
            PatientSummarizedTherapyData target = SummarizedData<PatientSummarizedTherapyData>();
            ObjectCompare.ArePSTDsEqual(source, target);

            // The mode variant is compared from version 5 on: the newest version is 6.
            target.SummarizedSessions.Values[1].Information.ModeVariant = TherapyModeVariantFlags.VAPS;
            // The target's second session changes from FLEX to VAPS. Version 4 ignores the
            // variant, while the default version compares it and fails.
            ObjectCompare.ArePSTDsEqual(source, target, 4);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.ArePSTDsEqual(source, target));

            // Version 4 compares the prescription but not yet the mode variant.
            PatientSummarizedTherapyDataV3 sourceV3 = SummarizedData<PatientSummarizedTherapyDataV3>();
            PatientSummarizedTherapyDataV4 targetV4 = SummarizedData<PatientSummarizedTherapyDataV4>();
            // The same FLEX to VAPS change in a V4 target does not fail against a V3 source.
            targetV4.SummarizedSessions.Values[1].Information.ModeVariant = TherapyModeVariantFlags.VAPS;
            ObjectCompare.ArePSTDsEqual(sourceV3, targetV4);

            // Ramp goes from 15 to 5, a prescription change, and this does fail for the V3 and V4
            // pair.
            targetV4.SummarizedSessions.Values[1].Information.Prescription["Ramp"] = "5";
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.ArePSTDsEqual(sourceV3, targetV4));
        }

        [TestMethod]
        public void AreHealthStatsEqual_FailsOnAChangedStat()
        {
            HealthStats source = HealthStats();
            HealthStats target = HealthStats();
            ObjectCompare.AreHealthStatsEqual(source, target);

            // The builder set 25 days over four hours.
            target.Stats[HealthNotificationStatistics.DAYS_OVER_FOUR_HOURS] = 20f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreHealthStatsEqual(source, target));
        }

        [TestMethod]
        public void AreSummarizedDaysEqual_FailsOnAChangedWaveletValue()
        {
            SummarizedDayV6 source = Day<SummarizedDayV6>(Night.Date);
            SummarizedDayV6 target = Day<SummarizedDayV6>(Night.Date);
            ObjectCompare.AreSummarizedDaysEqual(source, target, 6);

            // wavelet2 held 8 and 9, and its second value becomes 12.
            target.PeriodicChannels[0].Wavelets["wavelet2"].PeriodicData[1] = 12f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreSummarizedDaysEqual(source, target, 6));
        }

        [TestMethod]
        public void AreSummarizedSessionsEqual_FailsOnAChangedSetting()
        {
            SummarizedSession source = Session(1, Night);
            SummarizedSession target = Session(1, Night);
            ObjectCompare.AreSummarizedSessionsEqual(source, target, 6);

            // The builder set EPAP to 3.5.
            target.SessionSettings[Settings.EPAP_PRESSURE] = 5f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreSummarizedSessionsEqual(source, target, 6));
        }

        [TestMethod]
        public void AreSessionInfosEqual_AndAreDaySessionInfosEqual_FailOnAChangedValue()
        {
            DaySessionInfo source = DaySession(1, Night);
            DaySessionInfo target = DaySession(1, Night);
            // The two day infos come from separate DaySession calls, so their session infos are
            // distinct objects with equal values.
            ObjectCompare.AreDaySessionInfosEqual(source, target, 6);

            // Total connect time drops from 3 h to 2 h. This field belongs only to the day info,
            // so the session infos compared next are still equal.
            target.TotalConnect = TimeSpan.FromHours(2);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreDaySessionInfosEqual(source, target, 6));

            ObjectCompare.AreSessionInfosEqual(source.SessionInfo, target.SessionInfo, 6);
            // The serial number in the session info itself changes from SN-1001 to SN-1002.
            target.SessionInfo.DeviceSerialNumber = "SN-1002";
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreSessionInfosEqual(source.SessionInfo, target.SessionInfo, 6));
        }

        [TestMethod]
        public void AreDictionariesOfListOfRelativeTimeDataEqual_FailsOnAChangedDuration()
        {
            Dictionary<SessionEvents, List<RelativeTimeData>> source = FillEvents(new());
            Dictionary<SessionEvents, List<RelativeTimeData>> target = FillEvents(new());
            ObjectCompare.AreDictionariesOfListOfRelativeTimeDataEqual(source, target);

            // The second hypopnea entry was 20 s long in the builder.
            target[SessionEvents.HYPOPNEA][1].Duration = TimeSpan.FromSeconds(40);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreDictionariesOfListOfRelativeTimeDataEqual(source, target));
        }

        [TestMethod]
        public void AreListsOfRelativeTimePeriodicDataEqual_FailsOnAChangedValue()
        {
            List<RelativeTimePeriodicData> source = FillPeriodicData(new());
            List<RelativeTimePeriodicData> target = FillPeriodicData(new());
            ObjectCompare.AreListsOfRelativeTimePeriodicDataEqual(source, target);

            // This is the second value of the second entry, which was 10.5 in the builder.
            target[1].PeriodicData[1] = 11f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreListsOfRelativeTimePeriodicDataEqual(source, target));
        }

        [TestMethod]
        public void AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData_FailsOnAChangedCounter()
        {
            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> source = FillOximetryHistograms(new());
            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> target = FillOximetryHistograms(new());
            ObjectCompare.AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(source, target);

            // Under HYPOPNEA, level 97 holds counters for levels 97 and 98. The second counter,
            // 9.8, becomes 1.
            target[HistogramCounterAtMeasuredValue.HYPOPNEA][97][1].CounterAtOximetryLevel = 1f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(source, target));
        }

        [TestMethod]
        public void AreDictionariesOfSortedListOfHistogramCounterAtPressureDataEqual_FailsOnAChangedCounter()
        {
            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> source = FillSessionPressureHistograms(new());
            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> target = FillSessionPressureHistograms(new());
            ObjectCompare.AreDictionariesOfSortedListOfHistogramCounterAtPressureDataEqual(source, target);

            // The counter at 9 under HYPOPNEA had an IPAP count of 1.
            target[HistogramCounterAtMeasuredValue.HYPOPNEA][9].IpapCounterAtPressure = 3f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreDictionariesOfSortedListOfHistogramCounterAtPressureDataEqual(source, target));
        }

        [TestMethod]
        public void AreListsOfAbsoluteTimeDurationEqual_FailsOnAChangedDuration()
        {
            List<AbsoluteTimeDuration> source = FillTimeDurations(new(), Night.Date);
            List<AbsoluteTimeDuration> target = FillTimeDurations(new(), Night.Date);
            ObjectCompare.AreListsOfAbsoluteTimeDurationEqual(source, target);

            // The second duration, which starts at 02:00 the next day, drops from 2 h to 1 h.
            target[1].Duration = TimeSpan.FromHours(1);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreListsOfAbsoluteTimeDurationEqual(source, target));
        }

        [TestMethod]
        public void ValidateSummary_FailsOnAChangedExpectedValue()
        {
            SessionSummary actual = Summary(new SessionSummary());
            SessionSummary expected = Summary(new SessionSummary());
            ObjectCompare.ValidateSummary(actual, expected);

            // The expected hypopnea count changes from 4 to 7 while the actual summary keeps 4.
            // ValidateSummary takes the actual summary first.
            expected.FindStatistic(CounterType.HYPOPNEA).StatValue = 7f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.ValidateSummary(actual, expected));
        }

        [TestMethod]
        public void AreDataModeSourceSpansEqual_FailsOnAChangedEndDate()
        {
            DataModeSourceSpanV4 source = Span<DataModeSourceSpanV4>();
            DataModeSourceSpanV4 target = Span<DataModeSourceSpanV4>();
            ObjectCompare.AreDataModeSourceSpansEqual(source, target);

            // The seven-day span now ends an hour later.
            target.EndDate = target.EndDate.AddHours(1);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreDataModeSourceSpansEqual(source, target));
        }
    }
}
