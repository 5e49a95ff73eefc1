/*
 * Each test pins one rule that the ObjectCompare comparisons follow, by pairing data that passes
 * with data that fails where the two differ only in the value the rule concerns. Inputs come from
 * TherapyDataBuilder, so source and target start out equal. Some tests then change one built
 * value, or pass a version number that decides which fields are compared. Others check the
 * duration, flag and statistic look-up members of the containers directly. Failures are expected
 * as AssertFailedException, and AssertFailsWith also checks the message text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V4;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V5;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V6;
using Zentevik.Obtedex.TherapyDataContainers.Tests.Common;
using static Zentevik.Obtedex.TherapyDataContainers.Tests.TherapyDataBuilder;

namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    /// <summary>
    /// The rules that the ObjectCompare comparisons rest on.
    /// </summary>
    [TestClass]
    public class ObjectCompareRuleTests
    {
        /// <summary>
        /// The source side of each pair takes a TherapyModeVariant and the target side a
        /// TherapyModeVariantFlags. An ADVANCED source must match a VAPS target and must not match
        /// a NONE one.
        /// </summary>
        [TestMethod]
        public void AdvancedVariantMapsToVaps()
        {
            // Each comparison gets the target's variant: VAPS must pass, NONE must fail.
            void AssertMapsAdvancedToVaps(Action<TherapyModeVariantFlags> compare)
            {
                // The VAPS call runs outside any assertion, so an unexpected failure there fails
                // the test with the comparison's own message.
                compare(TherapyModeVariantFlags.VAPS);
                Assert.ThrowsExactly<AssertFailedException>(() => compare(TherapyModeVariantFlags.NONE));
            }

            AssertMapsAdvancedToVaps(variant =>
            {
                SummarizedDayV4 source = Day<SummarizedDayV4>(Night.Date);
                SummarizedDayV5 target = Day<SummarizedDayV5>(Night.Date);
                source.LastOfDayModeVariant = TherapyModeVariant.ADVANCED;
                target.LastOfDayModeVariant = variant;
                ObjectCompare.AreSummarizedDaysEqual(source, target, 4);
            });
            AssertMapsAdvancedToVaps(variant => ObjectCompare.AreHistogramCounterAtPressureDataEqual(
                new HistogramCounterAtPressureDataV4 { ModeVariant = TherapyModeVariant.ADVANCED },
                new HistogramCounterAtPressureDataV5 { ModeVariant = variant }));
            AssertMapsAdvancedToVaps(variant =>
            {
                DataModeSourceSpanV4 source = Span<DataModeSourceSpanV4>();
                DataModeSourceSpanV5 target = Span<DataModeSourceSpanV5>();
                source.ModeVariant = TherapyModeVariant.ADVANCED;
                target.ModeVariant = variant;
                ObjectCompare.AreDataModeSourceSpansEqual(source, target);
            });
            AssertMapsAdvancedToVaps(variant =>
            {
                SessionInfoV5 source = Info<SessionInfoV5>(1, Night);
                SessionInfoV6 target = Info<SessionInfoV6>(1, Night);
                source.ModeVariant = TherapyModeVariant.ADVANCED;
                target.ModeVariant = variant;
                ObjectCompare.AreSessionInfosEqual(source, target);
            });
        }

        [TestMethod]
        public void AreSessionInfosEqual_ComparesEachValueFromItsVersionOn()
        {
            SessionInfo source = Info<SessionInfoV6>(1, Night);
            SessionInfo target = Info<SessionInfoV6>(1, Night);
            target.HasDetailData = false;
            // Only HasDetailData differs. Version 2 passes and version 3 fails, so this field is
            // compared from version 3 on.
            ObjectCompare.AreSessionInfosEqual(source, target, 2);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreSessionInfosEqual(source, target, 3));

            // A fresh target undoes the HasDetailData change, so only the CPAP prescription
            // differs, 8 against 9. It passes at version 3 and fails at 4, so the prescription
            // counts from version 4 on.
            target = Info<SessionInfoV6>(1, Night);
            target.Prescription["CPAP"] = "9";
            ObjectCompare.AreSessionInfosEqual(source, target, 3);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreSessionInfosEqual(source, target, 4));

            // A version 5 info keeps its variant in the flags that the gated comparison reads, ADVANCED as VAPS.
            SessionInfoV5 sourceV5 = Info<SessionInfoV5>(1, Night);
            sourceV5.ModeVariant = TherapyModeVariant.ADVANCED;
            Assert.AreEqual(TherapyModeVariant.ADVANCED, sourceV5.ModeVariant);
            // sourceV5 reads ADVANCED while the V6 source still holds FLEX from the builder. The
            // pair passes at version 4 and fails at 5, because the variant is compared only from
            // version 5.
            ObjectCompare.AreSessionInfosEqual(sourceV5, source, 4);
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreSessionInfosEqual(sourceV5, source, 5));

            // With the V6 side set to VAPS, the ADVANCED variant now matches at version 5.
            source.ModeVariant = TherapyModeVariantFlags.VAPS;
            ObjectCompare.AreSessionInfosEqual(sourceV5, source, 5);
        }

        [TestMethod]
        public void SettingsAndStatistics_SkipUnsetValuesAndCompareToOneDecimal()
        {
            SummarizedSession source = Session(1, Night);
            SummarizedSession target = Session(1, Night);
            // A setting of -1 counts as unset and is skipped, even though the target holds 8.2 for
            // CPAP.
            source.SessionSettings[Settings.CPAP_PRESSURE] = -1f;
            // 10.01 and 10.04 agree to one decimal, both being 10.0, so the statistics pass.
            source.SessionStatistics[Statistics.AHI] = 10.01f;
            target.SessionStatistics[Statistics.AHI] = 10.04f;
            ObjectCompare.AreSummarizedSessionsEqual(source, target, 6);

            // 10.0 against 10.5 differ in the first decimal, so the comparison must fail.
            source.SessionStatistics[Statistics.AHI] = 10.0f;
            target.SessionStatistics[Statistics.AHI] = 10.5f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreSummarizedSessionsEqual(source, target, 6));
        }

        [TestMethod]
        public void DayHistograms_SkipALoneCounterWithoutCpapAndEpapCounts()
        {
            HistogramCounterAtPressureDataV5 sourceCounter = PressureCounter(8f);
            // With the CPAP and EPAP counts both zero, only the IPAP count of 1 is left. The pass
            // below, despite pressure 8 against 9, shows that such a lone counter is skipped.
            sourceCounter.CpapCounterAtPressure = 0f;
            sourceCounter.EpapCounterAtPressure = 0f;
            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> source = new()
            {
                { HistogramCounterAtMeasuredValue.TIME, new SortedList<int, List<HistogramCounterAtPressureData>> { { 8, new List<HistogramCounterAtPressureData> { sourceCounter } } } }
            };
            Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> target = new()
            {
                { HistogramCounterAtMeasuredValue.TIME, new SortedList<int, List<HistogramCounterAtPressureData>> { { 8, new List<HistogramCounterAtPressureData> { PressureCounter(9f) } } } }
            };
            ObjectCompare.AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(source, target);

            // sourceCounter is the same object the source list holds. Setting its CPAP count to 2
            // makes it count again, and the 8 against 9 mismatch then fails.
            sourceCounter.CpapCounterAtPressure = 2f;
            Assert.ThrowsExactly<AssertFailedException>(() => ObjectCompare.AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(source, target));

            // An empty pressure list under a key the target lacks also passes, even though the
            // target's TIME entry now has no counterpart in the source.
            source.Remove(HistogramCounterAtMeasuredValue.TIME);
            source[HistogramCounterAtMeasuredValue.HYPOPNEA] = new SortedList<int, List<HistogramCounterAtPressureData>>();
            ObjectCompare.AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(source, target);
        }

        [TestMethod]
        public void MissingParts_FailWithTheirMessage()
        {
            PatientTherapyDeviceData sourceData = DeviceData();
            PatientTherapyDeviceData targetData = DeviceData();
            // The first session's oximetry summary in the target now holds an obstructive apnea
            // counter but not the hypopnea counter that the builder's summary has.
            targetData.Sessions[0].OximetrySummary = new SessionSummary();
            targetData.Sessions[0].OximetrySummary.AddStatistic(new CounterStatistic { CounterType = CounterType.OBSTRUCTIVE_APNEA, StatValue = 4f });
            AssertFailsWith("Statistic : COUNTER_STAT.HYPOPNEA not found.", () => ObjectCompare.ArePTDsEqual(sourceData, targetData));

            SummarizedDayV6 sourceDay = Day<SummarizedDayV6>(Night.Date);
            SummarizedDayV6 targetDay = Day<SummarizedDayV6>(Night.Date);
            // Only wavelet1 is removed, so the message names that key.
            targetDay.PeriodicChannels[0].Wavelets.Remove("wavelet1");
            AssertFailsWith("RelativeTimeWavelet with key: wavelet1 not found.", () => ObjectCompare.AreSummarizedDaysEqual(sourceDay, targetDay, 6));

            // A 1000 ms period leaves the source's 200 ms pressure channel with no match. The
            // message then describes the source channel by its type, range and period.
            targetDay.PeriodicChannels[0].PeriodInMilliseconds = 1000;
            AssertFailsWith("ChannelType not found: PRESSURE [0 to 30] every 200 ms", () => ObjectCompare.AreSummarizedDaysEqual(sourceDay, targetDay, 6));

            SessionSummary expected = new SessionSummary();
            expected.AddStatistic(new CounterStatistic { CounterType = CounterType.OBSTRUCTIVE_APNEA, StatValue = 4f });
            // The builder's summary holds a hypopnea counter that the expected summary lacks, and
            // the message names HYPOPNEA.
            AssertFailsWith("Expected stat missing for HYPOPNEA", () => ObjectCompare.ValidateSummary(Summary(new SessionSummary()), expected));
        }

        [TestMethod]
        public void ChannelDurations_SumTheWaveletsAndSpanFirstToLast()
        {
            // Five 200 ms values give 1 s at 0 s, and ten give 2 s at 10 s. The active time
            // therefore sums to 3 s, and the total runs from 0 s to 12 s.
            PeriodicChannel periodic = PressureChannel();
            Assert.AreEqual(TimeSpan.FromSeconds(3), periodic.ActiveDuration());
            Assert.AreEqual(TimeSpan.FromSeconds(12), periodic.TotalDuration());

            // The wavelets are 4 s at 0 s and 6 s at 20 s, giving 10 s active and a total from 0 s
            // to 26 s.
            CompressedChannel compressed = LeakChannel();
            Assert.AreEqual(TimeSpan.FromSeconds(10), compressed.ActiveDuration());
            Assert.AreEqual(TimeSpan.FromSeconds(26), compressed.TotalDuration());

            // With no wavelets left, both durations come back as zero rather than failing.
            periodic.WaveLets.Clear();
            compressed.WaveLets.Clear();
            Assert.AreEqual(TimeSpan.Zero, periodic.ActiveDuration());
            Assert.AreEqual(TimeSpan.Zero, periodic.TotalDuration());
            Assert.AreEqual(TimeSpan.Zero, compressed.ActiveDuration());
            Assert.AreEqual(TimeSpan.Zero, compressed.TotalDuration());
        }

        [TestMethod]
        public void TherapySessionFlags_FollowTheModeAndTheHeldParts()
        {
            TherapySession session = DeviceData().Sessions[0];
            // AUTO_CPAP counts as both auto and CPAP mode but not as bi-level. The builder's
            // session holds both histograms and both kinds of summary.
            Assert.IsTrue(session.IsSessionAutoMode && session.IsSessionCPaPMode && !session.IsSessionBiLevelMode);
            Assert.IsTrue(session.HasPressureHistogram && session.HasOximetryHistogram && session.HasOximetrySummary && session.HasAccessorySummary);

            // Only the mode is set, so every Has flag reads false on a session without histograms
            // or oximetry and accessory summaries.
            TherapySession bare = new TherapySession { TherapyMode = TherapyMode.BILEVEL };
            Assert.IsTrue(!bare.IsSessionAutoMode && !bare.IsSessionCPaPMode && bare.IsSessionBiLevelMode);
            Assert.IsFalse(bare.HasPressureHistogram || bare.HasOximetryHistogram || bare.HasOximetrySummary || bare.HasAccessorySummary);
        }

        [TestMethod]
        public void StatisticLookUps_YieldOnlyTheAskedTypeAndMarkAMissingValue()
        {
            // The builder's summary holds one counter, one min-max-avg-pct and one time-at
            // statistic. The TIME_AT_STAT enumeration therefore yields exactly one item.
            IEnumerator statistics = Summary(new SessionSummary()).GetStatisticsEnumerator(StatisticType.TIME_AT_STAT);

            Assert.IsTrue(statistics.MoveNext());
            Assert.IsInstanceOfType<TimeAtStatistic>(statistics.Current);
            Assert.IsFalse(statistics.MoveNext());

            // Asking for a statistic type the summary does not hold yields -1 instead of throwing.
            Assert.AreEqual(-1f, new SessionSummary().GetStatistic(CounterType.HYPOPNEA));
            Assert.AreEqual(-1f, new SessionSummary().GetStatistic(TimeAtType.TIME_IN_LARGE_LEAK));
        }

        private static void AssertFailsWith(string message, Action compare)
        {
            // Contains checks for a substring, so the expected text may be part of a longer
            // message.
            StringAssert.Contains(Assert.ThrowsExactly<AssertFailedException>(compare).Message, message);
        }
    }
}
