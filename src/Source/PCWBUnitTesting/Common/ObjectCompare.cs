/*
 * Provides MSTest assertion helpers that check whether a source and a target therapy data
 * container hold the same values, across the container versions V3 to V6 and the device-level
 * session data. The entry points are ArePTDsEqual, ArePSTDsEqual, AreHealthStatsEqual and
 * ValidateSummary. Each walks a structure and hands its nested parts to narrower helpers: days go
 * to AreSummarizedDaysEqual, which in turn calls the session-info, time-span, event and histogram
 * helpers, and sessions go to AreSummarizedSessionsEqual. Overloads are bound at compile time from
 * the static types of the arguments, so callers often cast elements to a version type to select
 * one. A version number is threaded down to AreSessionInfosEqual to decide which fields are
 * compared. No state is shared; the first failing assertion throws and ends the test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V3;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V4;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V5;
using Zentevik.Obtedex.TherapyDataContainers.PSTD.V6;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Periodic = Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using V3 = Zentevik.Obtedex.TherapyDataContainers.PSTD.V3;
using V4 = Zentevik.Obtedex.TherapyDataContainers.PSTD.V4;
using V5 = Zentevik.Obtedex.TherapyDataContainers.PSTD.V5;
using V6 = Zentevik.Obtedex.TherapyDataContainers.PSTD.V6;

namespace Zentevik.Obtedex.TherapyDataContainers.Tests.Common
{
    /// <summary>
    /// Every method either returns normally when the two inputs agree or throws from an MSTest
    /// assertion, so callers need no return value. The source side drives each walk: collections
    /// are iterated over the source, and the target is looked up by the same key or index.
    /// </summary>
    public static class ObjectCompare
    {

        /// <summary>
        /// Compares two device-data containers from the top down. It checks the header fields, then
        /// the periodic channel sets keyed by period, then the sessions paired by position. Inside
        /// each session it checks the event log, the patient connections, the two histograms and
        /// three kinds of statistic summaries. Because sessions are paired by index, both
        /// containers must list them in the same order.
        /// </summary>
        public static void ArePTDsEqual(PatientTherapyDeviceData sourcePTD, PatientTherapyDeviceData targetPTD)
        {
            Assert.AreEqual(sourcePTD.DataSource, targetPTD.DataSource);
            Assert.AreEqual(sourcePTD.DataSourceCategory, targetPTD.DataSourceCategory);

            Assert.AreEqual(sourcePTD.EndRange, targetPTD.EndRange);
            Assert.AreEqual(sourcePTD.FormatType, targetPTD.FormatType);
            Assert.AreEqual(sourcePTD.InteractionType, targetPTD.InteractionType);
            Assert.AreEqual(sourcePTD.IsDuplicateData, targetPTD.IsDuplicateData);
            Assert.AreEqual(sourcePTD.StartRange, targetPTD.StartRange);

            // The session count is asserted here so that the index-based session loop further down
            // cannot run past the end of the target list. Channel sets are compared in between,
            // but they do not depend on this count.
            Assert.AreEqual(sourcePTD.Sessions.Count, targetPTD.Sessions.Count);

            // Channel sets are optional. A null source skips the whole block, and in that case the
            // target's channel sets are not inspected at all.
            if (sourcePTD.ChannelSets != null)
            {
                Assert.AreEqual(sourcePTD.ChannelSets.Count, targetPTD.ChannelSets.Count);

                // Each key is a sampling period. The target's channel list is fetched with the
                // same period key, so both containers must group their channels under identical
                // periods.
                foreach (UInt32 periodInMilliseconds in sourcePTD.ChannelSets.Keys)
                {
                    List<Periodic.Channel> sourcePeriodicChannelArray = sourcePTD.ChannelSets[periodInMilliseconds];
                    List<Periodic.Channel> targetPeriodicChannelArray = targetPTD.ChannelSets[periodInMilliseconds];

                    // Channels under one period are paired by position, and the loop is bounded by
                    // the source list. Both lists must therefore hold the same channels in the
                    // same order.
                    for (int i = 0; i < sourcePeriodicChannelArray.Count; i++)
                    {
                        Periodic.Channel sourceChannel = sourcePeriodicChannelArray[i];
                        Periodic.Channel targetChannel = targetPeriodicChannelArray[i];

                        Assert.AreEqual(sourceChannel.ChannelType, targetChannel.ChannelType);

                        // ActiveDuration and TotalDuration are methods, so they are evaluated on
                        // both channels. This check applies to every channel, before the
                        // subtype-specific branches below compare further details.
                        Assert.AreEqual(sourceChannel.ActiveDuration(), targetChannel.ActiveDuration());
                        Assert.AreEqual(sourceChannel.TotalDuration(), targetChannel.TotalDuration());

                        // The subtype is decided from the source channel alone. The target is
                        // converted with as, so this branch expects the target channel at the same
                        // position to be of the same subtype.
                        if (sourceChannel is Periodic.PeriodicChannel)
                        {
                            Periodic.PeriodicChannel sourcePeriodicChannel = sourceChannel as Periodic.PeriodicChannel;
                            Periodic.PeriodicChannel targetPeriodicChannel = targetChannel as Periodic.PeriodicChannel;

                            Assert.AreEqual(sourcePeriodicChannel.ActiveDuration(), targetPeriodicChannel.ActiveDuration());
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.ChannelType, targetPeriodicChannel.ChannelInfo.ChannelType);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.MaxOfRange, targetPeriodicChannel.ChannelInfo.MaxOfRange);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.MinOfRange, targetPeriodicChannel.ChannelInfo.MinOfRange);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.PeriodInMilliseconds, targetPeriodicChannel.ChannelInfo.PeriodInMilliseconds);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.WaveletType, targetPeriodicChannel.ChannelInfo.WaveletType);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelType, targetPeriodicChannel.ChannelType);
                            Assert.AreEqual(sourcePeriodicChannel.TotalDuration(), targetPeriodicChannel.TotalDuration());

                            // Wavelets are matched by their DateTime key rather than by position.
                            // The source lookup always succeeds because the key comes from the
                            // source's own key set. The target lookup is the real check that a
                            // wavelet with the same key exists.
                            foreach (DateTime key in sourcePeriodicChannel.WaveLets.Keys)
                            {
                                Periodic.PeriodicWavelet sourcePeriodicWavelet;
                                var success = sourcePeriodicChannel.WaveLets.TryGetValue(key, out sourcePeriodicWavelet);
                                Assert.IsTrue(success);

                                Periodic.PeriodicWavelet targetPeriodicWavelet;
                                success = targetPeriodicChannel.WaveLets.TryGetValue(key, out targetPeriodicWavelet);
                                Assert.IsTrue(success);

                                Assert.AreEqual(sourcePeriodicWavelet.Start, targetPeriodicWavelet.Start);

                                // Samples inside a wavelet are paired index by index, with the
                                // source's sample count as the bound.
                                for (int periodicData = 0; periodicData < sourcePeriodicWavelet.PeriodicData.Count; periodicData++)
                                {
                                    Assert.AreEqual(sourcePeriodicWavelet.PeriodicData[periodicData], targetPeriodicWavelet.PeriodicData[periodicData]);
                                }
                            }
                        }
                        else if (sourceChannel is Periodic.CompressedChannel)
                        {
                            Periodic.CompressedChannel sourcePeriodicChannel = sourceChannel as Periodic.CompressedChannel;
                            Periodic.CompressedChannel targetPeriodicChannel = targetChannel as Periodic.CompressedChannel;

                            Assert.AreEqual(sourcePeriodicChannel.ActiveDuration(), targetPeriodicChannel.ActiveDuration());
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.ChannelType, targetPeriodicChannel.ChannelInfo.ChannelType);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.MaxOfRange, targetPeriodicChannel.ChannelInfo.MaxOfRange);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.MinOfRange, targetPeriodicChannel.ChannelInfo.MinOfRange);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelInfo.WaveletType, targetPeriodicChannel.ChannelInfo.WaveletType);
                            Assert.AreEqual(sourcePeriodicChannel.ChannelType, targetPeriodicChannel.ChannelType);
                            Assert.AreEqual(sourcePeriodicChannel.TotalDuration(), targetPeriodicChannel.TotalDuration());

                            foreach (DateTime key in sourcePeriodicChannel.WaveLets.Keys)
                            {
                                Periodic.CompressedWavelet sourcePeriodicWavelet;
                                var success = sourcePeriodicChannel.WaveLets.TryGetValue(key, out sourcePeriodicWavelet);
                                Assert.IsTrue(success);

                                Periodic.CompressedWavelet targetPeriodicWavelet;
                                success = targetPeriodicChannel.WaveLets.TryGetValue(key, out targetPeriodicWavelet);
                                Assert.IsTrue(success);

                                Assert.AreEqual(sourcePeriodicWavelet.Start, targetPeriodicWavelet.Start);
                                Assert.AreEqual(sourcePeriodicWavelet.Duration, targetPeriodicWavelet.Duration);

                                Assert.AreEqual(sourcePeriodicWavelet.Value, targetPeriodicWavelet.Value);
                            }
                        }
                    }
                }
            }

            // Sessions are paired by index. The count assertion before the channel block
            // guarantees that every index used here is valid in the target.
            for (int sessionIndex = 0; sessionIndex < sourcePTD.Sessions.Count; sessionIndex++)
            {
                TherapySession sourceSession = sourcePTD.Sessions[sessionIndex];
                TherapySession targetSession = targetPTD.Sessions[sessionIndex];

                // The summary flags and mode values are asserted one at a time, so a failure
                // points at the exact property that differs.
                Assert.AreEqual(sourceSession.DataSource, targetSession.DataSource);
                Assert.AreEqual(sourceSession.Duration, targetSession.Duration);
                Assert.AreEqual(sourceSession.HasTherapyDeviceSummary, targetSession.HasTherapyDeviceSummary);
                Assert.AreEqual(sourceSession.HasDetailData, targetSession.HasDetailData);
                Assert.AreEqual(sourceSession.HasPressureHistogram, targetSession.HasPressureHistogram);
                Assert.AreEqual(sourceSession.HasOximetryHistogram, targetSession.HasOximetryHistogram);
                Assert.AreEqual(sourceSession.HasPeriodicData, targetSession.HasPeriodicData);
                Assert.AreEqual(sourceSession.HasStatisticData, targetSession.HasStatisticData);
                Assert.AreEqual(sourceSession.HasOximetrySummary, targetSession.HasOximetrySummary);
                Assert.AreEqual(sourceSession.HasAccessorySummary, targetSession.HasAccessorySummary);
                Assert.AreEqual(sourceSession.IsSessionAutoMode, targetSession.IsSessionAutoMode);
                Assert.AreEqual(sourceSession.IsSessionBiLevelMode, targetSession.IsSessionBiLevelMode);
                Assert.AreEqual(sourceSession.IsSessionCPaPMode, targetSession.IsSessionCPaPMode);
                Assert.AreEqual(sourceSession.LastEventRelativeTime, targetSession.LastEventRelativeTime);
                Assert.AreEqual(sourceSession.SessionStartTime, targetSession.SessionStartTime);
                Assert.AreEqual(sourceSession.TherapyDeviceSummaryType, targetSession.TherapyDeviceSummaryType);
                Assert.AreEqual(sourceSession.StopCondition, targetSession.StopCondition);
                Assert.AreEqual(sourceSession.TherapyMode, targetSession.TherapyMode);

                // The event count is asserted before the loop so the positional comparison stays
                // within the target list. Events must therefore appear in the same order on both
                // sides, and each field is compared exactly.
                Assert.AreEqual(sourceSession.EventLog.Count, targetSession.EventLog.Count);

                for (int eventIndex = 0; eventIndex < sourceSession.EventLog.Count; eventIndex++)
                {
                    Assert.AreEqual(sourceSession.EventLog[eventIndex].Duration, targetSession.EventLog[eventIndex].Duration);
                    Assert.AreEqual(sourceSession.EventLog[eventIndex].EventRelativeTime, targetSession.EventLog[eventIndex].EventRelativeTime);
                    Assert.AreEqual(sourceSession.EventLog[eventIndex].EventSubTypeCode, targetSession.EventLog[eventIndex].EventSubTypeCode);
                    Assert.AreEqual(sourceSession.EventLog[eventIndex].EventType, targetSession.EventLog[eventIndex].EventType);
                    Assert.AreEqual(sourceSession.EventLog[eventIndex].EventTypeCode, targetSession.EventLog[eventIndex].EventTypeCode);
                    Assert.AreEqual(sourceSession.EventLog[eventIndex].LocationLogged, targetSession.EventLog[eventIndex].LocationLogged);
                    Assert.AreEqual(sourceSession.EventLog[eventIndex].Value, targetSession.EventLog[eventIndex].Value);
                }

                // Patient connections follow the same rule as events: counts must match, then
                // start and duration are compared by position.
                Assert.AreEqual(sourceSession.PatientConnections.Count, targetSession.PatientConnections.Count);

                for (int connectionIndex = 0; connectionIndex < sourceSession.PatientConnections.Count; connectionIndex++)
                {
                    Assert.AreEqual(sourceSession.PatientConnections[connectionIndex].ConnectionDuration, targetSession.PatientConnections[connectionIndex].ConnectionDuration);
                    Assert.AreEqual(sourceSession.PatientConnections[connectionIndex].ConnectionStart, targetSession.PatientConnections[connectionIndex].ConnectionStart);
                }

                // Histograms are optional. A null source histogram skips this check, while a
                // present one requires the target to have one as well. After the counter counts
                // match, each counter is compared by position on its pressure type and pressure
                // only.
                if (sourceSession.PressureHistogram != null)
                {
                    Assert.AreEqual(sourceSession.PressureHistogram.HistogramStartTime, targetSession.PressureHistogram.HistogramStartTime);
                    Assert.AreEqual(sourceSession.PressureHistogram.CountersAtPressure.Count, targetSession.PressureHistogram.CountersAtPressure.Count);

                    for (int counterIndex = 0; counterIndex < sourceSession.PressureHistogram.CountersAtPressure.Count; counterIndex++)
                    {
                        Assert.AreEqual(sourceSession.PressureHistogram.CountersAtPressure[counterIndex].HistogramPressureType, targetSession.PressureHistogram.CountersAtPressure[counterIndex].HistogramPressureType);
                        Assert.AreEqual(sourceSession.PressureHistogram.CountersAtPressure[counterIndex].Pressure, targetSession.PressureHistogram.CountersAtPressure[counterIndex].Pressure);
                    }
                }

                // The oximetry histogram uses the same pattern, but each counter contributes only
                // its O2SaturationLevel to the comparison.
                if (sourceSession.OximetryHistogram != null)
                {
                    Assert.AreEqual(sourceSession.OximetryHistogram.HistogramStartTime, targetSession.OximetryHistogram.HistogramStartTime);
                    Assert.AreEqual(sourceSession.OximetryHistogram.CountersAtO2SaturationLevel.Count, targetSession.OximetryHistogram.CountersAtO2SaturationLevel.Count);

                    for (int counterIndex = 0; counterIndex < sourceSession.OximetryHistogram.CountersAtO2SaturationLevel.Count; counterIndex++)
                    {
                        Assert.AreEqual(sourceSession.OximetryHistogram.CountersAtO2SaturationLevel[counterIndex].O2SaturationLevel, targetSession.OximetryHistogram.CountersAtO2SaturationLevel[counterIndex].O2SaturationLevel);
                    }
                }

                // The device summary's TherapyMode is compared before, and independently of, the
                // HasTherapyDeviceSummary check that guards the statistic walk below.
                Assert.AreEqual(sourceSession.TherapyDeviceSummary.TherapyMode, targetSession.TherapyDeviceSummary.TherapyMode);

                // Statistics are walked once per StatisticType value. For each source statistic,
                // the target summary is scanned for a statistic of the same category and sub-type,
                // and their StatValue must be exactly equal. A source statistic with no partner
                // fails the test, with its FullType in the message. Statistics that exist only in
                // the target are not visited.
                if (sourceSession.HasTherapyDeviceSummary)
                {
                    // Enum.GetValues yields every declared StatisticType, so the source enumerator
                    // is requested once for each category. The is-checks below then dispatch on
                    // the concrete class of each item rather than on StatType.
                    foreach (StatisticType StatType in System.Enum.GetValues(typeof(StatisticType)))
                    {
                        IEnumerator dsSourceEnumerator = sourceSession.TherapyDeviceSummary.GetStatisticsEnumerator(StatType);

                        while (dsSourceEnumerator.MoveNext())
                        {
                            // Each item comes through a non-generic IEnumerator, so it is cast to
                            // the common StatisticData base before its concrete class is tested.
                            PTD.Statistics.StatisticData dsSource = (PTD.Statistics.StatisticData)dsSourceEnumerator.Current;

                            if (dsSource is PTD.Statistics.CounterStatistic)
                            {
                                PTD.Statistics.CounterStatistic cSource = (PTD.Statistics.CounterStatistic)dsSource;

                                // A fresh target enumerator is created for every source statistic,
                                // so each lookup is a linear scan of the target. It is requested
                                // only for counter statistics, and the unconditional cast below
                                // relies on that enumerator yielding only CounterStatistic items.
                                IEnumerator newpdTargetEnumerator = targetSession.TherapyDeviceSummary.GetStatisticsEnumerator(StatisticType.COUNTER_STAT);

                                bool found = false;
                                PTD.Statistics.CounterStatistic cTarget = null;

                                while (newpdTargetEnumerator.MoveNext())
                                {
                                    PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                    cTarget = (PTD.Statistics.CounterStatistic)newDsTarget;

                                    // Counters are identified by CounterType. The first target
                                    // counter with the same type is the one whose value is
                                    // compared.
                                    if (cTarget.CounterType == cSource.CounterType)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                // found is only ever set just before a break, so when it is true,
                                // cTarget still refers to the matching item.
                                if (found && cTarget != null)
                                {
                                    Assert.AreEqual(cSource.StatValue, cTarget.StatValue);
                                }
                                else
                                {
                                    // The failure names the statistic by FullType, so a missing
                                    // counter can be identified without a debugger.
                                    Assert.Fail("Statistic : " + cSource.FullType + " not found.");
                                }
                            }
                            else if (dsSource is PTD.Statistics.MinMaxAvgPctStatistic)
                            {
                                PTD.Statistics.MinMaxAvgPctStatistic mSource = (PTD.Statistics.MinMaxAvgPctStatistic)dsSource;

                                // The same lookup is done for min/max/avg/pct statistics, scanning
                                // only that category in the target.
                                IEnumerator newpdTargetEnumerator = targetSession.TherapyDeviceSummary.GetStatisticsEnumerator(StatisticType.MIN_MAX_AVG_PCT_STAT);

                                bool found = false;
                                PTD.Statistics.MinMaxAvgPctStatistic mTarget = null;

                                while (newpdTargetEnumerator.MoveNext())
                                {
                                    PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                    mTarget = (PTD.Statistics.MinMaxAvgPctStatistic)newDsTarget;

                                    // Min/max/avg/pct statistics are matched on MMAPType, and the
                                    // first match is compared exactly, with no rounding.
                                    if (mTarget.MMAPType == mSource.MMAPType)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if (found && mTarget != null)
                                {
                                    Assert.AreEqual(mSource.StatValue, mTarget.StatValue);
                                }
                                else
                                {
                                    Assert.Fail("Statistic : " + mSource.FullType + " not found.");
                                }
                            }
                            else if (dsSource is PTD.Statistics.TimeAtStatistic)
                            {
                                PTD.Statistics.TimeAtStatistic tSource = (PTD.Statistics.TimeAtStatistic)dsSource;

                                // Time-at statistics get their own category scan in the target.
                                IEnumerator newpdTargetEnumerator = targetSession.TherapyDeviceSummary.GetStatisticsEnumerator(StatisticType.TIME_AT_STAT);

                                bool found = false;
                                PTD.Statistics.TimeAtStatistic tTarget = null;

                                while (newpdTargetEnumerator.MoveNext())
                                {
                                    PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                    tTarget = (PTD.Statistics.TimeAtStatistic)newDsTarget;

                                    // Time-at statistics are matched on TimeAtType, and the first
                                    // match's StatValue must be equal.
                                    if (tTarget.TimeAtType == tSource.TimeAtType)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if (found && tTarget != null)
                                {
                                    Assert.AreEqual(tSource.StatValue, tTarget.StatValue);
                                }
                                else
                                {
                                    Assert.Fail("Statistic : " + tSource.FullType + " not found.");
                                }
                            }
                        }
                    }
                }

                // The oximetry summary uses the same matching scheme as the device summary: for
                // each category and each source statistic, the target is searched linearly by
                // sub-type and StatValue must be exactly equal.
                if (sourceSession.HasOximetrySummary)
                {
                    foreach (StatisticType StatType in System.Enum.GetValues(typeof(StatisticType)))
                    {
                        IEnumerator dsSourceEnumerator = sourceSession.OximetrySummary.GetStatisticsEnumerator(StatType);

                        while (dsSourceEnumerator.MoveNext())
                        {
                            PTD.Statistics.StatisticData dsSource = (PTD.Statistics.StatisticData)dsSourceEnumerator.Current;

                            if (dsSource is PTD.Statistics.CounterStatistic)
                            {
                                PTD.Statistics.CounterStatistic cSource = (PTD.Statistics.CounterStatistic)dsSource;

                                IEnumerator newpdTargetEnumerator = targetSession.OximetrySummary.GetStatisticsEnumerator(StatisticType.COUNTER_STAT);

                                bool found = false;
                                PTD.Statistics.CounterStatistic cTarget = null;

                                while (newpdTargetEnumerator.MoveNext())
                                {
                                    PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                    cTarget = (PTD.Statistics.CounterStatistic)newDsTarget;

                                    if (cTarget.CounterType == cSource.CounterType)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if (found && cTarget != null)
                                {
                                    Assert.AreEqual(cSource.StatValue, cTarget.StatValue);
                                }
                                else
                                {
                                    Assert.Fail("Statistic : " + cSource.FullType + " not found.");
                                }
                            }
                            else if (dsSource is PTD.Statistics.MinMaxAvgPctStatistic)
                            {
                                PTD.Statistics.MinMaxAvgPctStatistic mSource = (PTD.Statistics.MinMaxAvgPctStatistic)dsSource;

                                IEnumerator newpdTargetEnumerator = targetSession.OximetrySummary.GetStatisticsEnumerator(StatisticType.MIN_MAX_AVG_PCT_STAT);

                                bool found = false;
                                PTD.Statistics.MinMaxAvgPctStatistic mTarget = null;

                                while (newpdTargetEnumerator.MoveNext())
                                {
                                    PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                    mTarget = (PTD.Statistics.MinMaxAvgPctStatistic)newDsTarget;

                                    if (mTarget.MMAPType == mSource.MMAPType)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if (found && mTarget != null)
                                {
                                    Assert.AreEqual(mSource.StatValue, mTarget.StatValue);
                                }
                                else
                                {
                                    Assert.Fail("Statistic : " + mSource.FullType + " not found.");
                                }
                            }
                            else if (dsSource is PTD.Statistics.TimeAtStatistic)
                            {
                                PTD.Statistics.TimeAtStatistic tSource = (PTD.Statistics.TimeAtStatistic)dsSource;

                                IEnumerator newpdTargetEnumerator = targetSession.OximetrySummary.GetStatisticsEnumerator(StatisticType.TIME_AT_STAT);

                                bool found = false;
                                PTD.Statistics.TimeAtStatistic tTarget = null;

                                while (newpdTargetEnumerator.MoveNext())
                                {
                                    PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                    tTarget = (PTD.Statistics.TimeAtStatistic)newDsTarget;

                                    if (tTarget.TimeAtType == tSource.TimeAtType)
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if (found && tTarget != null)
                                {
                                    Assert.AreEqual(tSource.StatValue, tTarget.StatValue);
                                }
                                else
                                {
                                    Assert.Fail("Statistic : " + tSource.FullType + " not found.");
                                }
                            }
                        }
                    }
                }

                // Accessory summaries are paired by index and bounded by the source list. There is
                // no count assertion, so the target must hold at least as many summaries, in the
                // same order.
                if (sourceSession.HasAccessorySummary)
                {
                    for (int accessoryIndex = 0; accessoryIndex < sourceSession.AccessorySummaries.Count; accessoryIndex++)
                    {
                        foreach (StatisticType StatType in System.Enum.GetValues(typeof(StatisticType)))
                        {
                            // Within each accessory, the statistic walk is the same as for the
                            // device and oximetry summaries, but the target lookup uses the
                            // accessory at the same index.
                            IEnumerator dsSourceEnumerator = sourceSession.AccessorySummaries[accessoryIndex].GetStatisticsEnumerator(StatType);

                            while (dsSourceEnumerator.MoveNext())
                            {
                                PTD.Statistics.StatisticData dsSource = (PTD.Statistics.StatisticData)dsSourceEnumerator.Current;

                                if (dsSource is PTD.Statistics.CounterStatistic)
                                {
                                    PTD.Statistics.CounterStatistic cSource = (PTD.Statistics.CounterStatistic)dsSource;

                                    IEnumerator newpdTargetEnumerator = targetSession.AccessorySummaries[accessoryIndex].GetStatisticsEnumerator(StatisticType.COUNTER_STAT);

                                    bool found = false;
                                    PTD.Statistics.CounterStatistic cTarget = null;

                                    while (newpdTargetEnumerator.MoveNext())
                                    {
                                        PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                        cTarget = (PTD.Statistics.CounterStatistic)newDsTarget;

                                        if (cTarget.CounterType == cSource.CounterType)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (found && cTarget != null)
                                    {
                                        Assert.AreEqual(cSource.StatValue, cTarget.StatValue);
                                    }
                                    else
                                    {
                                        Assert.Fail("Statistic : " + cSource.FullType + " not found.");
                                    }
                                }
                                else if (dsSource is PTD.Statistics.MinMaxAvgPctStatistic)
                                {
                                    PTD.Statistics.MinMaxAvgPctStatistic mSource = (PTD.Statistics.MinMaxAvgPctStatistic)dsSource;

                                    IEnumerator newpdTargetEnumerator = targetSession.AccessorySummaries[accessoryIndex].GetStatisticsEnumerator(StatisticType.MIN_MAX_AVG_PCT_STAT);

                                    bool found = false;
                                    PTD.Statistics.MinMaxAvgPctStatistic mTarget = null;

                                    while (newpdTargetEnumerator.MoveNext())
                                    {
                                        PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                        mTarget = (PTD.Statistics.MinMaxAvgPctStatistic)newDsTarget;

                                        if (mTarget.MMAPType == mSource.MMAPType)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (found && mTarget != null)
                                    {
                                        Assert.AreEqual(mSource.StatValue, mTarget.StatValue);
                                    }
                                    else
                                    {
                                        Assert.Fail("Statistic : " + mSource.FullType + " not found.");
                                    }
                                }
                                else if (dsSource is PTD.Statistics.TimeAtStatistic)
                                {
                                    PTD.Statistics.TimeAtStatistic tSource = (PTD.Statistics.TimeAtStatistic)dsSource;

                                    IEnumerator newpdTargetEnumerator = targetSession.AccessorySummaries[accessoryIndex].GetStatisticsEnumerator(StatisticType.TIME_AT_STAT);

                                    bool found = false;
                                    PTD.Statistics.TimeAtStatistic tTarget = null;

                                    while (newpdTargetEnumerator.MoveNext())
                                    {
                                        PTD.Statistics.StatisticData newDsTarget = (PTD.Statistics.StatisticData)newpdTargetEnumerator.Current;

                                        tTarget = (PTD.Statistics.TimeAtStatistic)newDsTarget;

                                        if (tTarget.TimeAtType == tSource.TimeAtType)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (found && tTarget != null)
                                    {
                                        Assert.AreEqual(tSource.StatValue, tTarget.StatValue);
                                    }
                                    else
                                    {
                                        Assert.Fail("Statistic : " + tSource.FullType + " not found.");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Checks the summary range boundaries and the day count, then compares every day and every
        /// session found in the source with the target entry under the same DateTime key. The
        /// caller-supplied sourceVersion decides which SessionInfo fields are compared further
        /// down. For example, a value of 4 brings in prescription and model number but not the mode
        /// variant.
        /// </summary>
        public static void ArePSTDsEqual(PatientSummarizedTherapyData sourcePSTD, PatientSummarizedTherapyData targetPSTD, uint sourceVersion)
        {
            Assert.AreEqual(sourcePSTD.SummaryStartDay, targetPSTD.SummaryStartDay);
            Assert.AreEqual(sourcePSTD.SummaryEndDay, targetPSTD.SummaryEndDay);
            Assert.AreEqual(sourcePSTD.SummaryStartSession, targetPSTD.SummaryStartSession);
            Assert.AreEqual(sourcePSTD.SummaryEndSession, targetPSTD.SummaryEndSession);
            // Only the day count is asserted here. The session collection below is walked by the
            // source's keys alone.
            Assert.AreEqual(sourcePSTD.SummarizedDays.Count, targetPSTD.SummarizedDays.Count);

            foreach (DateTime summarizedDay in sourcePSTD.SummarizedDays.Keys)
            {
                // Both days are cast to SummarizedDayV6 so that the V6-to-V6 overload is the one
                // bound. The day objects must therefore be V6 instances for the cast to succeed.
                AreSummarizedDaysEqual((V6.SummarizedDayV6)sourcePSTD.SummarizedDays[summarizedDay], 
                                       (V6.SummarizedDayV6)targetPSTD.SummarizedDays[summarizedDay], 
                                       sourceVersion);
            }

            foreach (DateTime summarizedSession in sourcePSTD.SummarizedSessions.Keys)
            {
                // Sessions are passed without a cast, so the overload is chosen from the element
                // type of SummarizedSessions. Each source key must also exist in the target.
                AreSummarizedSessionsEqual(sourcePSTD.SummarizedSessions[summarizedSession], 
                                           targetPSTD.SummarizedSessions[summarizedSession], 
                                           sourceVersion);
            }
        }


        public static void ArePSTDsEqual(PatientSummarizedTherapyData sourcePSTD, PatientSummarizedTherapyData targetPSTD)
        {
            // This performs the same walk as the overload above, except that the target
            // container's own Version is passed down instead of a caller-supplied value. The set
            // of SessionInfo fields checked therefore follows the target.
            Assert.AreEqual(sourcePSTD.SummaryStartDay, targetPSTD.SummaryStartDay);
            Assert.AreEqual(sourcePSTD.SummaryEndDay, targetPSTD.SummaryEndDay);
            Assert.AreEqual(sourcePSTD.SummaryStartSession, targetPSTD.SummaryStartSession);
            Assert.AreEqual(sourcePSTD.SummaryEndSession, targetPSTD.SummaryEndSession);
            Assert.AreEqual(sourcePSTD.SummarizedDays.Count, targetPSTD.SummarizedDays.Count);

            foreach (DateTime summarizedDay in sourcePSTD.SummarizedDays.Keys)
            {
                AreSummarizedDaysEqual((V6.SummarizedDayV6)sourcePSTD.SummarizedDays[summarizedDay],
                                       (V6.SummarizedDayV6)targetPSTD.SummarizedDays[summarizedDay],
                                       targetPSTD.Version);
            }

            foreach (DateTime summarizedSession in sourcePSTD.SummarizedSessions.Keys)
            {
                AreSummarizedSessionsEqual(sourcePSTD.SummarizedSessions[summarizedSession],
                                           targetPSTD.SummarizedSessions[summarizedSession],
                                           targetPSTD.Version);
            }
        }

        /// <summary>
        /// This routine compares PSTDs converted from version 3 to version 4.
        /// </summary>
        /// <param name="sourcePSTD"></param>
        /// <param name="targetPSTD"></param>
        public static void ArePSTDsEqual(V3.PatientSummarizedTherapyDataV3 sourcePSTD, V4.PatientSummarizedTherapyDataV4 targetPSTD)
        {
            // Although the two containers are of different version types, the days are still cast
            // to SummarizedDayV6, and the target's Version drives the SessionInfo checks, just as
            // in the untyped overload.
            Assert.AreEqual(sourcePSTD.SummaryStartDay, targetPSTD.SummaryStartDay);
            Assert.AreEqual(sourcePSTD.SummaryEndDay, targetPSTD.SummaryEndDay);
            Assert.AreEqual(sourcePSTD.SummaryStartSession, targetPSTD.SummaryStartSession);
            Assert.AreEqual(sourcePSTD.SummaryEndSession, targetPSTD.SummaryEndSession);
            Assert.AreEqual(sourcePSTD.SummarizedDays.Count, targetPSTD.SummarizedDays.Count);

            foreach (DateTime summarizedDay in sourcePSTD.SummarizedDays.Keys)
            {
                AreSummarizedDaysEqual((V6.SummarizedDayV6)sourcePSTD.SummarizedDays[summarizedDay], 
                                       (V6.SummarizedDayV6)targetPSTD.SummarizedDays[summarizedDay], 
                                       targetPSTD.Version);
            }

            foreach (DateTime summarizedSession in sourcePSTD.SummarizedSessions.Keys)
            {
                AreSummarizedSessionsEqual(sourcePSTD.SummarizedSessions[summarizedSession], 
                                           targetPSTD.SummarizedSessions[summarizedSession], 
                                           targetPSTD.Version);
            }
        }


        public static void AreHealthStatsEqual(HealthStats sourceStats, HealthStats targetStats)
        {
            // The date is compared only to the second through AreDatesEqual. Stats is compared by
            // count and then key by key from the source, so with equal counts every source key
            // must also be present in the target. Version is checked last.
            AreDatesEqual(sourceStats.Date, targetStats.Date);
            Assert.AreEqual(sourceStats.Stats.Count, targetStats.Stats.Count);

            foreach (HealthNotificationStatistics key in sourceStats.Stats.Keys)
            {
                Assert.AreEqual(sourceStats.Stats[key], targetStats.Stats[key]);
            }

            Assert.AreEqual(sourceStats.Version, targetStats.Version);
        }


        /// <summary>
        /// Compare method for users of version 4 SummarizedDay (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceDay"></param>
        /// <param name="targetDay"></param>
        public static void AreSummarizedDaysEqual(SummarizedDayV3 sourceDay, SummarizedDayV3 targetDay, uint sourceVersion)
        {
            // Scalar totals, duplicate type, data source and offsets are compared exactly, and the
            // day itself to the second. The nested collections are then delegated: intersecting
            // sessions (which carry sourceVersion down to the SessionInfo check), blower and
            // connect time spans, day events, pressure histograms, oximetry histograms, and
            // finally the settings and statistics maps.
            Assert.AreEqual(sourceDay.BlowerTimeDuration, targetDay.BlowerTimeDuration);
            Assert.AreEqual(sourceDay.ConnectTimeDuration, targetDay.ConnectTimeDuration);
            AreDatesEqual(sourceDay.Day, targetDay.Day);
            Assert.AreEqual(sourceDay.DuplicateType, targetDay.DuplicateType);
            Assert.AreEqual(sourceDay.LastOfDayDeviceDataSource, targetDay.LastOfDayDeviceDataSource);
            // The custom message names the day and both modes, so a mismatch in a long run of days
            // can be located from the test output.
            Assert.AreEqual(sourceDay.LastOfDayTherapyMode, targetDay.LastOfDayTherapyMode,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Mode = " +sourceDay.LastOfDayTherapyMode.ToString() +
                                ", Target Mode = " + targetDay.LastOfDayTherapyMode.ToString());
            Assert.AreEqual(sourceDay.SleepZoneOffset, targetDay.SleepZoneOffset);
            Assert.AreEqual(sourceDay.TimeZoneOffset, targetDay.TimeZoneOffset);


            // sourceVersion is passed through AreDaySessionInfosEqual into AreSessionInfosEqual,
            // where it gates which SessionInfo fields are compared.
            AreSortedListsOfDaySessionInfoEqual(sourceDay.IntersectingSessions, targetDay.IntersectingSessions, sourceVersion);

            // Blower and connect time spans are paired by position, and each span's timestamp is
            // compared to the second.
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.BlowerTimePOU, targetDay.BlowerTimePOU);
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.ConnectTimePOU, targetDay.ConnectTimePOU);

            AreDictionariesOfListOfRelativeTimeDataEqual(sourceDay.DayEvents, targetDay.DayEvents);

            AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(sourceDay.DayHistograms, targetDay.DayHistograms);

            AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(sourceDay.EventsAtOximetryLevelHistogram, targetDay.EventsAtOximetryLevelHistogram);

            // Settings whose source value is exactly -1 are left out of the comparison, so the
            // target may hold anything for those keys. All other settings are rounded to one
            // decimal place on both sides: 20.04 and 20.01 both become 20.0 and pass, while 20.04
            // and 20.06 become 20.0 and 20.1 and fail.
            foreach (Settings key in sourceDay.DaySettings.Keys)
            {
                if (sourceDay.DaySettings[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DaySettings[key], targetDay.DaySettings[key], 1);
                }
            }

            // Statistics use the same -1 exclusion and one-decimal rounding, with each source key
            // looked up in the target.
            foreach (Statistics key in sourceDay.DayStatistics.Keys)
            {
                if (sourceDay.DayStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DayStatistics[key], targetDay.DayStatistics[key], 1);
                }
            }
        }


        /// <summary>
        /// Compare method for users of version 4 SummarizedDay (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceDay"></param>
        /// <param name="targetDay"></param>
        public static void AreSummarizedDaysEqual(SummarizedDayV3 sourceDay, SummarizedDayV4 targetDay, uint sourceVersion)
        {
            // Makes the same checks as the V3-to-V3 overload, against a V4 target. No mode-variant
            // comparison is made in this pairing.
            Assert.AreEqual(sourceDay.BlowerTimeDuration, targetDay.BlowerTimeDuration);
            Assert.AreEqual(sourceDay.ConnectTimeDuration, targetDay.ConnectTimeDuration);
            AreDatesEqual(sourceDay.Day, targetDay.Day);
            Assert.AreEqual(sourceDay.DuplicateType, targetDay.DuplicateType);
            Assert.AreEqual(sourceDay.LastOfDayDeviceDataSource, targetDay.LastOfDayDeviceDataSource);
            Assert.AreEqual(sourceDay.LastOfDayTherapyMode, targetDay.LastOfDayTherapyMode,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Mode = " + sourceDay.LastOfDayTherapyMode.ToString() +
                                ", Target Mode = " + targetDay.LastOfDayTherapyMode.ToString());
            Assert.AreEqual(sourceDay.SleepZoneOffset, targetDay.SleepZoneOffset);
            Assert.AreEqual(sourceDay.TimeZoneOffset, targetDay.TimeZoneOffset);


            AreSortedListsOfDaySessionInfoEqual(sourceDay.IntersectingSessions, targetDay.IntersectingSessions, sourceVersion);

            AreListsOfAbsoluteTimeDurationEqual(sourceDay.BlowerTimePOU, targetDay.BlowerTimePOU);
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.ConnectTimePOU, targetDay.ConnectTimePOU);

            AreDictionariesOfListOfRelativeTimeDataEqual(sourceDay.DayEvents, targetDay.DayEvents);

            AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(sourceDay.DayHistograms, targetDay.DayHistograms);

            AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(sourceDay.EventsAtOximetryLevelHistogram, targetDay.EventsAtOximetryLevelHistogram);

            foreach (Settings key in sourceDay.DaySettings.Keys)
            {
                if (sourceDay.DaySettings[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DaySettings[key], targetDay.DaySettings[key], 1);
                }
            }

            foreach (Statistics key in sourceDay.DayStatistics.Keys)
            {
                if (sourceDay.DayStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DayStatistics[key], targetDay.DayStatistics[key], 1);
                }
            }
        }


        /// <summary>
        /// Compare method for users of version 4 SummarizedDay (mostly version 4 to version 5 conversion)
        /// </summary>
        /// <param name="sourceDay"></param>
        /// <param name="targetDay"></param>
        public static void AreSummarizedDaysEqual(SummarizedDayV4 sourceDay, SummarizedDayV4 targetDay, uint sourceVersion)
        {
            // Adds LastOfDayModeVariant, with a message carrying the day and both variants, on top
            // of the fields compared in the V3 pairings.
            Assert.AreEqual(sourceDay.BlowerTimeDuration, targetDay.BlowerTimeDuration);
            Assert.AreEqual(sourceDay.ConnectTimeDuration, targetDay.ConnectTimeDuration);
            AreDatesEqual(sourceDay.Day, targetDay.Day);
            Assert.AreEqual(sourceDay.DuplicateType, targetDay.DuplicateType);
            Assert.AreEqual(sourceDay.LastOfDayDeviceDataSource, targetDay.LastOfDayDeviceDataSource);
            Assert.AreEqual(sourceDay.LastOfDayTherapyMode, targetDay.LastOfDayTherapyMode,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Mode = " + sourceDay.LastOfDayTherapyMode.ToString() +
                                ", Target Mode = " + targetDay.LastOfDayTherapyMode.ToString());
            // The variant message repeats the day so that a mode match with a variant mismatch is
            // easy to tell apart from a mode mismatch.
            Assert.AreEqual(sourceDay.LastOfDayModeVariant, targetDay.LastOfDayModeVariant,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Variant = " + sourceDay.LastOfDayModeVariant.ToString() +
                                ", Target Variant = " + targetDay.LastOfDayModeVariant.ToString());
            Assert.AreEqual(sourceDay.SleepZoneOffset, targetDay.SleepZoneOffset);
            Assert.AreEqual(sourceDay.TimeZoneOffset, targetDay.TimeZoneOffset);


            AreSortedListsOfDaySessionInfoEqual(sourceDay.IntersectingSessions, targetDay.IntersectingSessions, sourceVersion);

            AreListsOfAbsoluteTimeDurationEqual(sourceDay.BlowerTimePOU, targetDay.BlowerTimePOU);
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.ConnectTimePOU, targetDay.ConnectTimePOU);

            AreDictionariesOfListOfRelativeTimeDataEqual(sourceDay.DayEvents, targetDay.DayEvents);

            AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(sourceDay.DayHistograms, targetDay.DayHistograms);

            AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(sourceDay.EventsAtOximetryLevelHistogram, targetDay.EventsAtOximetryLevelHistogram);

            foreach (Settings key in sourceDay.DaySettings.Keys)
            {
                if (sourceDay.DaySettings[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DaySettings[key], targetDay.DaySettings[key], 1);
                }
            }

            foreach (Statistics key in sourceDay.DayStatistics.Keys)
            {
                if (sourceDay.DayStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DayStatistics[key], targetDay.DayStatistics[key], 1);
                }
            }
        }


        /// <summary>
        /// Compare method for users of version 4 SummarizedDay (mostly version 4 to version 5 conversion)
        /// </summary>
        /// <param name="sourceDay"></param>
        /// <param name="targetDay"></param>
        public static void AreSummarizedDaysEqual(SummarizedDayV4 sourceDay, SummarizedDayV5 targetDay, uint sourceVersion)
        {
            // In this pairing DuplicateType is not compared, and the mode variant is translated
            // before comparison, as shown further down.
            Assert.AreEqual(sourceDay.BlowerTimeDuration, targetDay.BlowerTimeDuration);
            Assert.AreEqual(sourceDay.ConnectTimeDuration, targetDay.ConnectTimeDuration);
            AreDatesEqual(sourceDay.Day, targetDay.Day);
            Assert.AreEqual(sourceDay.LastOfDayDeviceDataSource, targetDay.LastOfDayDeviceDataSource);
            Assert.AreEqual(sourceDay.LastOfDayTherapyMode, targetDay.LastOfDayTherapyMode,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Mode = " + sourceDay.LastOfDayTherapyMode.ToString() +
                                ", Target Mode = " + targetDay.LastOfDayTherapyMode.ToString());
            Assert.AreEqual(sourceDay.SleepZoneOffset, targetDay.SleepZoneOffset);
            // The target offset is converted to double so that both arguments reach the assertion
            // as the same numeric type.
            Assert.AreEqual(sourceDay.TimeZoneOffset, (double)targetDay.TimeZoneOffset);

            // Below is the change that will cause the version 4 data to be migrated to version 5+
            TherapyModeVariantFlags convertedLastOfDayModeVariant = (sourceDay.LastOfDayModeVariant == TherapyModeVariant.ADVANCED ? 
                                                                     TherapyModeVariantFlags.VAPS : 
                                                                     (TherapyModeVariantFlags)sourceDay.LastOfDayModeVariant);
            // The mapping above sends ADVANCED to VAPS and casts every other variant to the flags
            // type with the same underlying number. The target must hold exactly that converted
            // value.
            Assert.AreEqual(convertedLastOfDayModeVariant, targetDay.LastOfDayModeVariant);

            AreSortedListsOfDaySessionInfoEqual(sourceDay.IntersectingSessions, targetDay.IntersectingSessions, sourceVersion);

            AreListsOfAbsoluteTimeDurationEqual(sourceDay.BlowerTimePOU, targetDay.BlowerTimePOU);
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.ConnectTimePOU, targetDay.ConnectTimePOU);

            AreDictionariesOfListOfRelativeTimeDataEqual(sourceDay.DayEvents, targetDay.DayEvents);

            AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(sourceDay.DayHistograms, targetDay.DayHistograms);

            AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(sourceDay.EventsAtOximetryLevelHistogram, targetDay.EventsAtOximetryLevelHistogram);

            foreach (Settings key in sourceDay.DaySettings.Keys)
            {
                if (sourceDay.DaySettings[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DaySettings[key], targetDay.DaySettings[key], 1);
                }
            }

            foreach (Statistics key in sourceDay.DayStatistics.Keys)
            {
                if (sourceDay.DayStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DayStatistics[key], targetDay.DayStatistics[key], 1);
                }
            }
        }


        /// <summary>
        /// Compare method for users of version 5 SummarizedDay (mostly version 4 to version 5 conversion)
        /// </summary>
        /// <param name="sourceDay"></param>
        /// <param name="targetDay"></param>
        public static void AreSummarizedDaysEqual(SummarizedDayV5 sourceDay, SummarizedDayV5 targetDay, uint sourceVersion)
        {
            // Adds the Suspect flag to the checks and compares the mode variant directly, since
            // both days are V5.
            Assert.AreEqual(sourceDay.BlowerTimeDuration, targetDay.BlowerTimeDuration);
            Assert.AreEqual(sourceDay.ConnectTimeDuration, targetDay.ConnectTimeDuration);
            AreDatesEqual(sourceDay.Day, targetDay.Day);
            Assert.AreEqual(sourceDay.LastOfDayDeviceDataSource, targetDay.LastOfDayDeviceDataSource);
            Assert.AreEqual(sourceDay.LastOfDayTherapyMode, targetDay.LastOfDayTherapyMode,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Mode = " + sourceDay.LastOfDayTherapyMode.ToString() +
                                ", Target Mode = " + targetDay.LastOfDayTherapyMode.ToString());
            Assert.AreEqual(sourceDay.LastOfDayModeVariant, targetDay.LastOfDayModeVariant,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Variant = " + sourceDay.LastOfDayModeVariant.ToString() +
                                ", Target Variant = " + targetDay.LastOfDayModeVariant.ToString());
            Assert.AreEqual(sourceDay.SleepZoneOffset, targetDay.SleepZoneOffset);
            Assert.AreEqual(sourceDay.TimeZoneOffset, targetDay.TimeZoneOffset);

            Assert.AreEqual(sourceDay.Suspect, targetDay.Suspect);

            AreSortedListsOfDaySessionInfoEqual(sourceDay.IntersectingSessions, targetDay.IntersectingSessions, sourceVersion);

            AreListsOfAbsoluteTimeDurationEqual(sourceDay.BlowerTimePOU, targetDay.BlowerTimePOU);
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.ConnectTimePOU, targetDay.ConnectTimePOU);

            AreDictionariesOfListOfRelativeTimeDataEqual(sourceDay.DayEvents, targetDay.DayEvents);

            AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(sourceDay.DayHistograms, targetDay.DayHistograms);

            AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(sourceDay.EventsAtOximetryLevelHistogram, targetDay.EventsAtOximetryLevelHistogram);

            foreach (Settings key in sourceDay.DaySettings.Keys)
            {
                if (sourceDay.DaySettings[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DaySettings[key], targetDay.DaySettings[key], 1);
                }
            }

            foreach (Statistics key in sourceDay.DayStatistics.Keys)
            {
                if (sourceDay.DayStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DayStatistics[key], targetDay.DayStatistics[key], 1);
                }
            }
        }
        

        /// <summary>
        /// Compare method for version 5 SummarizedDay 
        /// </summary>
        /// <param name="sourceDay"></param>
        /// <param name="targetDay"></param>
        public static void AreSummarizedDaysEqual(SummarizedDayV5 sourceDay, SummarizedDayV6 targetDay, uint sourceVersion)
        {
            // Unlike the V4-to-V5 pairing, the variant is compared directly here. V5 and V6 days
            // are therefore expected to store it in the same form.
            Assert.AreEqual(sourceDay.BlowerTimeDuration, targetDay.BlowerTimeDuration);
            Assert.AreEqual(sourceDay.ConnectTimeDuration, targetDay.ConnectTimeDuration);
            AreDatesEqual(sourceDay.Day, targetDay.Day);
            Assert.AreEqual(sourceDay.LastOfDayDeviceDataSource, targetDay.LastOfDayDeviceDataSource);
            Assert.AreEqual(sourceDay.LastOfDayTherapyMode, targetDay.LastOfDayTherapyMode,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Mode = " + sourceDay.LastOfDayTherapyMode.ToString() +
                                ", Target Mode = " + targetDay.LastOfDayTherapyMode.ToString());
            Assert.AreEqual(sourceDay.LastOfDayModeVariant, targetDay.LastOfDayModeVariant,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Variant = " + sourceDay.LastOfDayModeVariant.ToString() +
                                ", Target Variant = " + targetDay.LastOfDayModeVariant.ToString());
            Assert.AreEqual(sourceDay.SleepZoneOffset, targetDay.SleepZoneOffset);
            Assert.AreEqual(sourceDay.TimeZoneOffset, targetDay.TimeZoneOffset);

            Assert.AreEqual(sourceDay.Suspect, targetDay.Suspect);

            AreSortedListsOfDaySessionInfoEqual(sourceDay.IntersectingSessions, targetDay.IntersectingSessions, sourceVersion);

            AreListsOfAbsoluteTimeDurationEqual(sourceDay.BlowerTimePOU, targetDay.BlowerTimePOU);
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.ConnectTimePOU, targetDay.ConnectTimePOU);

            AreDictionariesOfListOfRelativeTimeDataEqual(sourceDay.DayEvents, targetDay.DayEvents);

            AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(sourceDay.DayHistograms, targetDay.DayHistograms);

            AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(sourceDay.EventsAtOximetryLevelHistogram, targetDay.EventsAtOximetryLevelHistogram);

            foreach (Settings key in sourceDay.DaySettings.Keys)
            {
                if (sourceDay.DaySettings[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DaySettings[key], targetDay.DaySettings[key], 1);
                }
            }

            foreach (Statistics key in sourceDay.DayStatistics.Keys)
            {
                if (sourceDay.DayStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DayStatistics[key], targetDay.DayStatistics[key], 1);
                }
            }
        }


        /// <summary>
        /// Compare method for version 6 SummarizedDay 
        /// </summary>
        /// <param name="sourceDay"></param>
        /// <param name="targetDay"></param>
        public static void AreSummarizedDaysEqual(SummarizedDayV6 sourceDay, SummarizedDayV6 targetDay, uint sourceVersion)
        {
            // Repeats every V5 check, then matches periodic channels, which only this pairing
            // compares.
            Assert.AreEqual(sourceDay.BlowerTimeDuration, targetDay.BlowerTimeDuration);
            Assert.AreEqual(sourceDay.ConnectTimeDuration, targetDay.ConnectTimeDuration);
            AreDatesEqual(sourceDay.Day, targetDay.Day);
            Assert.AreEqual(sourceDay.LastOfDayDeviceDataSource, targetDay.LastOfDayDeviceDataSource);
            Assert.AreEqual(sourceDay.LastOfDayTherapyMode, targetDay.LastOfDayTherapyMode,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Mode = " + sourceDay.LastOfDayTherapyMode.ToString() +
                                ", Target Mode = " + targetDay.LastOfDayTherapyMode.ToString());
            Assert.AreEqual(sourceDay.LastOfDayModeVariant, targetDay.LastOfDayModeVariant,
                                "Source Date: " + sourceDay.Day.ToString() + ", Source Variant = " + sourceDay.LastOfDayModeVariant.ToString() +
                                ", Target Variant = " + targetDay.LastOfDayModeVariant.ToString());
            Assert.AreEqual(sourceDay.SleepZoneOffset, targetDay.SleepZoneOffset);
            Assert.AreEqual(sourceDay.TimeZoneOffset, targetDay.TimeZoneOffset);

            Assert.AreEqual(sourceDay.Suspect, targetDay.Suspect);

            AreSortedListsOfDaySessionInfoEqual(sourceDay.IntersectingSessions, targetDay.IntersectingSessions, sourceVersion);

            AreListsOfAbsoluteTimeDurationEqual(sourceDay.BlowerTimePOU, targetDay.BlowerTimePOU);
            AreListsOfAbsoluteTimeDurationEqual(sourceDay.ConnectTimePOU, targetDay.ConnectTimePOU);

            AreDictionariesOfListOfRelativeTimeDataEqual(sourceDay.DayEvents, targetDay.DayEvents);

            AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(sourceDay.DayHistograms, targetDay.DayHistograms);

            AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(sourceDay.EventsAtOximetryLevelHistogram, targetDay.EventsAtOximetryLevelHistogram);

            foreach (Settings key in sourceDay.DaySettings.Keys)
            {
                if (sourceDay.DaySettings[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DaySettings[key], targetDay.DaySettings[key], 1);
                }
            }

            foreach (Statistics key in sourceDay.DayStatistics.Keys)
            {
                if (sourceDay.DayStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceDay.DayStatistics[key], targetDay.DayStatistics[key], 1);
                }
            }

            // Below are changes in Version 6 SummarizedDay
            foreach (RelativeTimePeriodicChannel sourceChannel in sourceDay.PeriodicChannels)
            {
                // Channels are not paired by position. A target channel is found by the
                // combination of type, range limits and period, and the first match is taken, so
                // when two target channels share that combination, only the first is compared. For
                // example, a source channel with a 1000 ms period and a range of 0 to 30 needs a
                // target channel with the same type, 1000, 0 and 30.
                var targetChannel = targetDay.PeriodicChannels.FirstOrDefault(P => P.ChannelType == sourceChannel.ChannelType && 
                                                                              P.MaxOfRange == sourceChannel.MaxOfRange && 
                                                                              P.MinOfRange == sourceChannel.MinOfRange && 
                                                                              P.PeriodInMilliseconds == sourceChannel.PeriodInMilliseconds);

                // A missing partner fails with the source channel's ToString text in the message.
                // A found partner goes on to the wavelet comparison.
                if (targetChannel != null)
                {
                    ArePeriodicChannelsEqual(sourceChannel, targetChannel);
                }
                else
                {
                    Assert.Fail("ChannelType not found: " + sourceChannel.ToString());
                }
            }
        }


        private static void ArePeriodicChannelsEqual(RelativeTimePeriodicChannel sourceChannel, RelativeTimePeriodicChannel targetChannel)
        {
            // The four identifying fields are asserted again with descriptive messages. When
            // called from the V6 day comparison, they already agree through the search that
            // selected the target channel.
            Assert.AreEqual(sourceChannel.ChannelType, targetChannel.ChannelType, "RalativeTimePeriodicChannel channel types do not match");
            Assert.AreEqual(sourceChannel.MaxOfRange, targetChannel.MaxOfRange, "RalativeTimePeriodicChannel Max of Range values do not match");
            Assert.AreEqual(sourceChannel.MinOfRange, targetChannel.MinOfRange, "RalativeTimePeriodicChannel Min of Range values do not match");
            Assert.AreEqual(sourceChannel.PeriodInMilliseconds, targetChannel.PeriodInMilliseconds, "RalativeTimePeriodicChannel Period in Milliseconds values do not match");

            // Wavelets are keyed by string. Each source key must exist in the target, otherwise
            // the test fails and names the key.
            foreach (string waveletKey in sourceChannel.Wavelets.Keys)
            {
                if (targetChannel.Wavelets.ContainsKey(waveletKey))
                {
                    AreWaveletsEqual(sourceChannel.Wavelets[waveletKey], targetChannel.Wavelets[waveletKey]);
                }
                else
                {
                    Assert.Fail(string.Format("RelativeTimeWavelet with key: {0} not found.", waveletKey));
                }
            }
        }

        private static void AreWaveletsEqual(RelativeTimePeriodicWavelet sourceWavelet, RelativeTimePeriodicWavelet targetWavelet)
        {
            // Relative time and session id are compared first, then the sample counts. The equal
            // counts keep the index loop within the target list.
            Assert.AreEqual(sourceWavelet.RelativeTime, targetWavelet.RelativeTime, "The RelativeTimePeriodicWavelet relative time values do not match");
            Assert.AreEqual(sourceWavelet.SessionID, targetWavelet.SessionID, "The RelativeTimePeriodicWavelet session id values do not match");
            Assert.AreEqual(sourceWavelet.PeriodicData.Count, targetWavelet.PeriodicData.Count, "The RelativeTimePeriodicWavelet periodic data counts do not match");

            for (int i = 0; i < sourceWavelet.PeriodicData.Count; i++)
            {
                // The message carries the index, so a failure at position 12 means the thirteenth
                // sample differs.
                Assert.AreEqual(sourceWavelet.PeriodicData[i], targetWavelet.PeriodicData[i], string.Format("The RelativeTimePeriodicWavelet periodic value at position {0} do not match.", i));
            }
        }


        /// <summary>
        /// Compare method for users of version 4 SummarizedDays sorted lists (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceDayList"></param>
        /// <param name="targetDayList"></param>
        public static void AreSortedListsOfSummarizedDayEqual(SortedList<DateTime, SummarizedDay> sourceDayList, SortedList<DateTime, SummarizedDay> targetDayList, uint sourceVersion)
        {
            foreach (DateTime day in sourceDayList.Keys)
            {
                // Each source day is found in the target by its DateTime key. Both days are cast
                // to SummarizedDayV6, which selects the V6-to-V6 day comparison, and the list
                // sizes are not asserted here.
                AreSummarizedDaysEqual((SummarizedDayV6)sourceDayList[day], (SummarizedDayV6)targetDayList[day], sourceVersion);
            }
        }


        /// <summary>
        /// Compare method for users of version 4 SummarizedSession (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceSummarizedSession"></param>
        /// <param name="targetSummarizedSession"></param>
        public static void AreSummarizedSessionsEqual(SummarizedSession sourceSummarizedSession, SummarizedSession targetSummarizedSession, uint sourceVersion)
        {
            // The three-argument call binds to the version-gated SessionInfo overload, the only
            // one that accepts a version. That check already compares channel types as a set. The
            // loop below adds an order check by position, but only when the source has waveform
            // data.
            AreSessionInfosEqual(sourceSummarizedSession.Information, targetSummarizedSession.Information, sourceVersion);

            if (sourceSummarizedSession.Information.HasWaveForm)
            {
                for (int i = 0; i < sourceSummarizedSession.Information.ChannelTypes.Count; i++)
                {
                    Assert.AreEqual(sourceSummarizedSession.Information.ChannelTypes[i], targetSummarizedSession.Information.ChannelTypes[i]);
                }
            }

            // Here each sorted key maps to a single counter rather than a list, so the flat
            // helpers are used instead of the list-of-list helpers used for days.
            AreDictionariesOfSortedListOfHistogramCounterAtPressureDataEqual(sourceSummarizedSession.EventsAtPressureHistogram, targetSummarizedSession.EventsAtPressureHistogram);

            AreDictionariesOfSortedListOfHistogramCountersAtOxygenSaturationData(sourceSummarizedSession.EventsAtOximetryLevelHistogram, targetSummarizedSession.EventsAtOximetryLevelHistogram);

            // The maximum and minimum IPAP periodic series are compared entry by entry over the
            // source lists, and each entry includes its full sample array.
            AreListsOfRelativeTimePeriodicDataEqual(sourceSummarizedSession.MaxIpapPressurePeriodic, targetSummarizedSession.MaxIpapPressurePeriodic);

            AreListsOfRelativeTimePeriodicDataEqual(sourceSummarizedSession.MinIpapPressurePeriodic, targetSummarizedSession.MinIpapPressurePeriodic);

            // Each source event category is looked up in the target, and the event lists under it
            // are compared by position.
            foreach (SessionEvents sessionEvent in sourceSummarizedSession.SessionEvents.Keys)
            {
                AreListsOfRelativeTimeDataEqual(sourceSummarizedSession.SessionEvents[sessionEvent], targetSummarizedSession.SessionEvents[sessionEvent]);
            }

            // Session settings and statistics follow the same rule as days: source values of -1
            // are skipped, and the rest must match after rounding to one decimal place.
            foreach (Settings key in sourceSummarizedSession.SessionSettings.Keys)
            {
                if (sourceSummarizedSession.SessionSettings[key] != -1f)
                {
                    AreFloatsEqual(sourceSummarizedSession.SessionSettings[key], targetSummarizedSession.SessionSettings[key], 1);
                }
            }

            foreach (Statistics key in sourceSummarizedSession.SessionStatistics.Keys)
            {
                if (sourceSummarizedSession.SessionStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceSummarizedSession.SessionStatistics[key], targetSummarizedSession.SessionStatistics[key], 1);
                }
            }
        }


        public static void AreSummarizedSessionsEqual(SummarizedSessionV3 sourceSummarizedSession, SummarizedSessionV4 targetSummarizedSession, uint sourceVersion)
        {
            // Takes the same steps as the untyped overload. The Information objects still go
            // through the version-gated SessionInfo comparison, because only that overload accepts
            // the version argument.
            AreSessionInfosEqual(sourceSummarizedSession.Information, targetSummarizedSession.Information, sourceVersion);

            if (sourceSummarizedSession.Information.HasWaveForm)
            {
                for (int i = 0; i < sourceSummarizedSession.Information.ChannelTypes.Count; i++)
                {
                    Assert.AreEqual(sourceSummarizedSession.Information.ChannelTypes[i], targetSummarizedSession.Information.ChannelTypes[i]);
                }
            }

            AreDictionariesOfSortedListOfHistogramCounterAtPressureDataEqual(sourceSummarizedSession.EventsAtPressureHistogram, targetSummarizedSession.EventsAtPressureHistogram);

            AreDictionariesOfSortedListOfHistogramCountersAtOxygenSaturationData(sourceSummarizedSession.EventsAtOximetryLevelHistogram, targetSummarizedSession.EventsAtOximetryLevelHistogram);

            AreListsOfRelativeTimePeriodicDataEqual(sourceSummarizedSession.MaxIpapPressurePeriodic, targetSummarizedSession.MaxIpapPressurePeriodic);

            AreListsOfRelativeTimePeriodicDataEqual(sourceSummarizedSession.MinIpapPressurePeriodic, targetSummarizedSession.MinIpapPressurePeriodic);

            foreach (SessionEvents sessionEvent in sourceSummarizedSession.SessionEvents.Keys)
            {
                AreListsOfRelativeTimeDataEqual(sourceSummarizedSession.SessionEvents[sessionEvent], targetSummarizedSession.SessionEvents[sessionEvent]);
            }

            foreach (Settings key in sourceSummarizedSession.SessionSettings.Keys)
            {
                if (sourceSummarizedSession.SessionSettings[key] != -1f)
                {
                    AreFloatsEqual(sourceSummarizedSession.SessionSettings[key], targetSummarizedSession.SessionSettings[key], 1);
                }
            }

            foreach (Statistics key in sourceSummarizedSession.SessionStatistics.Keys)
            {
                if (sourceSummarizedSession.SessionStatistics[key] != -1f)
                {
                    AreFloatsEqual(sourceSummarizedSession.SessionStatistics[key], targetSummarizedSession.SessionStatistics[key], 1);
                }
            }
        }


        /// <summary>
        /// Compare method for users of version 4 SummarizedSessions sorted lists (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceSessionList"></param>
        /// <param name="targetSessionList"></param>
        public static void AreSortedListsOfSummarizedSessionEqual(SortedList<DateTime, SummarizedSession> sourceSessionList, SortedList<DateTime, SummarizedSession> targetSessionList, uint sourceVersion)
        {
            foreach (DateTime session in sourceSessionList.Keys)
            {
                // Sessions are matched by DateTime key, with each source key looked up in the
                // target and sourceVersion passed down unchanged.
                AreSummarizedSessionsEqual(sourceSessionList[session], targetSessionList[session], sourceVersion);
            }
        }


        /// <summary>
        /// Compare method for users of SessionInfo
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfo sourceSessionInfo, SessionInfo targetSessionInfo, uint sourceVersion)
        {
            // Fields common to all versions are always compared. The remaining fields are added as
            // sourceVersion rises: HasDetailData from 3, prescription and model number from 4,
            // mode variant from 5. For example, sourceVersion 4 checks the prescription map and
            // model number but skips ModeVariant, while sourceVersion 2 checks none of these and
            // skips HasDetailData too.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            // End and start times are compared to the second, while duration and the other scalar
            // values must match exactly.
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);

            if (sourceVersion >= 3)
            {
                Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            }

            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            // Channel types are compared as a set: the counts must match and each source type must
            // appear somewhere in the target, so order does not matter. For example, source [A, B]
            // against target [B, A] passes. Duplicates are not counted, so source [A, A] against
            // target [A, B] passes as well.
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }

			// The prescription is compared by count and then by each source key. With equal counts
			// and every source key present, both maps have the same key set.
			if (sourceVersion >= 4)
            {
				Assert.AreEqual(sourceSessionInfo.Prescription.Count, targetSessionInfo.Prescription.Count);
                foreach (string key in sourceSessionInfo.Prescription.Keys)
                {
                    Assert.AreEqual(sourceSessionInfo.Prescription[key], targetSessionInfo.Prescription[key]);
                }

                Assert.AreEqual(sourceSessionInfo.DeviceModelNumber, targetSessionInfo.DeviceModelNumber);

                // The mode-variant check is nested inside the version-4 block, so it runs only
                // when sourceVersion is 5 or above.
                if (sourceVersion >= 5)
                {
                    Assert.AreEqual(sourceSessionInfo.ModeVariant, targetSessionInfo.ModeVariant);
                }
            }
        }


        /// <summary>
        /// Compare method for version 4 users of SessionInfo
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfoV3 sourceSessionInfo, SessionInfoV3 targetSessionInfo)
        {
            // A fixed comparison with no version gate. It covers the base fields, including
            // HasDetailData, with channel types checked as a set.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }
        }

        /// <summary>
        /// Compare method for users of version 4 SessionInfo5 (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfoV3 sourceSessionInfo, SessionInfoV4 targetSessionInfo)
        {
            // Compares the same fields as the V3-to-V3 overload. The target's prescription and
            // model number are not examined in this pairing.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }
        }

        
        /// <summary>
        /// Compare method for version 4 (v3 to v4 conversion)
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfoV3 sourceSessionInfo, SessionInfoV5 targetSessionInfo)
        {
            // Compares the same field set as the other V3-sourced pairings, against a V5 target.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }
        }


        public static void AreSessionInfosEqual(SessionInfoV4 sourceSessionInfo, SessionInfoV5 targetSessionInfo)
        {
            // Adds model number and prescription to the base fields. The mode variant is not
            // compared in this pairing.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);
            Assert.AreEqual(sourceSessionInfo.DeviceModelNumber, targetSessionInfo.DeviceModelNumber);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }

            Assert.AreEqual(sourceSessionInfo.Prescription.Count, targetSessionInfo.Prescription.Count);
            foreach (string key in sourceSessionInfo.Prescription.Keys)
            {
                Assert.AreEqual(sourceSessionInfo.Prescription[key], targetSessionInfo.Prescription[key]);
            }
        }


        public static void AreSessionInfosEqual(SessionInfoV5 sourceSessionInfo, SessionInfoV5 targetSessionInfo)
        {
            // Full comparison of a V5 pair, including ModeVariant, which is compared directly
            // because both sides are the same type.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);
            Assert.AreEqual(sourceSessionInfo.DeviceModelNumber, targetSessionInfo.DeviceModelNumber);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }

            Assert.AreEqual(sourceSessionInfo.Prescription.Count, targetSessionInfo.Prescription.Count);
            foreach (string key in sourceSessionInfo.Prescription.Keys)
            {
                Assert.AreEqual(sourceSessionInfo.Prescription[key], targetSessionInfo.Prescription[key]);
            }


            Assert.AreEqual(sourceSessionInfo.ModeVariant, targetSessionInfo.ModeVariant);
        }


        /// <summary>
        /// Compare method for version 4 (v3 to v6 conversion)
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfoV3 sourceSessionInfo, SessionInfoV6 targetSessionInfo)
        {
            // For a V3 source against a V6 target, only the base fields and the channel-type set
            // are compared.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }
        }


        /// <summary>
        /// Compare method for version 4 (v3 to v6 conversion)
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfoV4 sourceSessionInfo, SessionInfoV6 targetSessionInfo)
        {
            // For a V4 source against a V6 target, model number and prescription are included but
            // the mode variant is not.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);
            Assert.AreEqual(sourceSessionInfo.DeviceModelNumber, targetSessionInfo.DeviceModelNumber);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }

            Assert.AreEqual(sourceSessionInfo.Prescription.Count, targetSessionInfo.Prescription.Count);
            foreach (string key in sourceSessionInfo.Prescription.Keys)
            {
                Assert.AreEqual(sourceSessionInfo.Prescription[key], targetSessionInfo.Prescription[key]);
            }
        }


        /// <summary>
        /// Compare method for version 5 (v3 to v6 conversion)
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfoV5 sourceSessionInfo, SessionInfoV6 targetSessionInfo)
        {
            // Compares every field a V5 source has. The mode variant is translated at the end
            // before it is compared.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);
            Assert.AreEqual(sourceSessionInfo.DeviceModelNumber, targetSessionInfo.DeviceModelNumber);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }

            Assert.AreEqual(sourceSessionInfo.Prescription.Count, targetSessionInfo.Prescription.Count);
            foreach (string key in sourceSessionInfo.Prescription.Keys)
            {
                Assert.AreEqual(sourceSessionInfo.Prescription[key], targetSessionInfo.Prescription[key]);
            }

            // The V5 variant is translated to the V6 flags type in the same way as for days and
            // histograms: ADVANCED becomes VAPS, and any other variant keeps its underlying
            // number.
            TherapyModeVariantFlags convertedLastSessionModeVariant = (sourceSessionInfo.ModeVariant == TherapyModeVariant.ADVANCED ?
                                                                       TherapyModeVariantFlags.VAPS :
                                                                       (TherapyModeVariantFlags)sourceSessionInfo.ModeVariant);

            Assert.AreEqual(convertedLastSessionModeVariant, targetSessionInfo.ModeVariant);

        }

        /// <summary>
        /// Compare method for version 6
        /// </summary>
        /// <param name="sourceSessionInfo"></param>
        /// <param name="targetSessionInfo"></param>
        public static void AreSessionInfosEqual(SessionInfoV6 sourceSessionInfo, SessionInfoV6 targetSessionInfo)
        {
            // Full comparison of a V6 pair, with the mode variant compared directly.
            Assert.AreEqual(sourceSessionInfo.DataSource, targetSessionInfo.DataSource);
            Assert.AreEqual(sourceSessionInfo.DeviceSerialNumber, targetSessionInfo.DeviceSerialNumber);
            Assert.AreEqual(sourceSessionInfo.Duration, targetSessionInfo.Duration);
            AreDatesEqual(sourceSessionInfo.EndTime, targetSessionInfo.EndTime);
            Assert.AreEqual(sourceSessionInfo.HasDetailData, targetSessionInfo.HasDetailData);
            Assert.AreEqual(sourceSessionInfo.HasWaveForm, targetSessionInfo.HasWaveForm);
            Assert.AreEqual(sourceSessionInfo.SessionID, targetSessionInfo.SessionID);
            AreDatesEqual(sourceSessionInfo.StartTime, targetSessionInfo.StartTime);
            Assert.AreEqual(sourceSessionInfo.TherapyMode, targetSessionInfo.TherapyMode);
            Assert.AreEqual(sourceSessionInfo.Transport, targetSessionInfo.Transport);
            Assert.AreEqual(sourceSessionInfo.ChannelTypes.Count, targetSessionInfo.ChannelTypes.Count);
            Assert.AreEqual(sourceSessionInfo.DeviceModelNumber, targetSessionInfo.DeviceModelNumber);

            foreach (PeriodicChannelTypes dataType in sourceSessionInfo.ChannelTypes)
            {
                Assert.IsTrue(targetSessionInfo.ChannelTypes.Contains(dataType));
            }

            Assert.AreEqual(sourceSessionInfo.Prescription.Count, targetSessionInfo.Prescription.Count);
            foreach (string key in sourceSessionInfo.Prescription.Keys)
            {
                Assert.AreEqual(sourceSessionInfo.Prescription[key], targetSessionInfo.Prescription[key]);
            }

            Assert.AreEqual(sourceSessionInfo.ModeVariant, targetSessionInfo.ModeVariant);
        }


        /// <summary>
        /// Compare method for users of version 4 SessionInfos sorted lists (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceDaySessionList"></param>
        /// <param name="targetDaySessionList"></param>
        public static void AreSortedListsOfDaySessionInfoEqual(SortedList<DateTime, DaySessionInfo> sourceDaySessionList, SortedList<DateTime, DaySessionInfo> targetDaySessionList, uint sourceVersion)
        {
            foreach (DateTime daySession in sourceDaySessionList.Keys)
            {
                // Day sessions are matched by DateTime key, and the version is handed down
                // unchanged.
                AreDaySessionInfosEqual(sourceDaySessionList[daySession], targetDaySessionList[daySession], sourceVersion);
            }
        }

        /// <summary>
        /// Compare method for version 4 DaySessionInfo (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceDaySessionInfo"></param>
        /// <param name="targetDaySessionInfo"></param>
        public static void AreDaySessionInfosEqual(DaySessionInfo sourceDaySessionInfo, DaySessionInfo targetDaySessionInfo, uint sourceVersion)
        {
            // DayRelativeStartTime is compared to the second. The in-day connect and session
            // durations and TotalConnect must match exactly, and the embedded SessionInfo goes
            // through the version-gated check.
            AreDatesEqual(sourceDaySessionInfo.DayRelativeStartTime, targetDaySessionInfo.DayRelativeStartTime);
            Assert.AreEqual(sourceDaySessionInfo.SessionConnectDurationInDay, targetDaySessionInfo.SessionConnectDurationInDay);
            Assert.AreEqual(sourceDaySessionInfo.SessionDurationInDay, targetDaySessionInfo.SessionDurationInDay);

            AreSessionInfosEqual(sourceDaySessionInfo.SessionInfo, targetDaySessionInfo.SessionInfo, sourceVersion);

            Assert.AreEqual(sourceDaySessionInfo.TotalConnect, targetDaySessionInfo.TotalConnect);
        }


        /// <summary>
        /// Compare method for users of version 4 RelativeTimeData (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceTimeData"></param>
        /// <param name="targetTimeData"></param>
        public static void AreRelativeTimeDataEqual(RelativeTimeData sourceTimeData, RelativeTimeData targetTimeData)
        {
            // All four values, Value included, are compared exactly, with no rounding.
            Assert.AreEqual(sourceTimeData.Duration, targetTimeData.Duration);
            Assert.AreEqual(sourceTimeData.LocationLogged, targetTimeData.LocationLogged);
            Assert.AreEqual(sourceTimeData.RelativeTime, targetTimeData.RelativeTime);
            Assert.AreEqual(sourceTimeData.Value, targetTimeData.Value);
        }


        /// <summary>
        /// This method uses AreRelativeTimeDataEqual to check if the lists contain the same publically accessible items
        /// in the same order.  It is expected that the lists are not null and the same size.  
        /// </summary>
        /// <param name="sourceTimeDataList"></param>
        /// <param name="targetTimeDataList"></param>
        public static void AreListsOfRelativeTimeDataEqual(List<RelativeTimeData> sourceTimeDataList, List<RelativeTimeData> targetTimeDataList)
        {
            // Entries are paired by index over the source list, so the order must match and the
            // target must be at least as long. No count is asserted here.
            for (int timeData = 0; timeData < sourceTimeDataList.Count; timeData++)
            {
                AreRelativeTimeDataEqual(sourceTimeDataList[timeData], targetTimeDataList[timeData]);
            }
        }


        /// <summary>
        /// This method uses AreListsOfRelativeTimeDataEqual to check if the dictionaries contain the same publically accessible items
        /// in the same order.  It is expected that the dictionaries are not null and contain the same items.  
        /// </summary>
        /// <param name="sourceRelativeTimeDataDictionary"></param>
        /// <param name="targetRelativeTimeDataDictionary"></param>
        public static void AreDictionariesOfListOfRelativeTimeDataEqual(Dictionary<SessionEvents, List<RelativeTimeData>> sourceRelativeTimeDataDictionary, Dictionary<SessionEvents, List<RelativeTimeData>> targetRelativeTimeDataDictionary)
        {
            foreach (SessionEvents sessionEvent in sourceRelativeTimeDataDictionary.Keys)
            {
                // Each event category in the source is looked up in the target by key. Categories
                // that exist only in the target are not visited.
                AreListsOfRelativeTimeDataEqual(sourceRelativeTimeDataDictionary[sessionEvent], targetRelativeTimeDataDictionary[sessionEvent]);
            }
        }


        /// <summary>
        /// Compare method for users of version 4 RelativeTimePeriodicData (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourcePeriodicData"></param>
        /// <param name="targetPeriodicData"></param>
        public static void AreRelativeTimePeriodicDataEqual(RelativeTimePeriodicData sourcePeriodicData, RelativeTimePeriodicData targetPeriodicData)
        {
            // Duration, period and relative time are compared before the sample count. The count
            // assertion then keeps the indexed loop within the target's sample list.
            Assert.AreEqual(sourcePeriodicData.Duration, targetPeriodicData.Duration);
            Assert.AreEqual(sourcePeriodicData.Period, targetPeriodicData.Period);
            Assert.AreEqual(sourcePeriodicData.RelativeTime, targetPeriodicData.RelativeTime);
            Assert.AreEqual(sourcePeriodicData.PeriodicData.Count, targetPeriodicData.PeriodicData.Count);

            for (int i = 0; i < sourcePeriodicData.PeriodicData.Count; i++)
            {
                Assert.AreEqual(sourcePeriodicData.PeriodicData[i], targetPeriodicData.PeriodicData[i]);
            }
        }


        /// <summary>
        ///  This method uses AreRelativeTimePeriodicDataEqual to check if the lists contain the same 
        ///  publically accessible items in the same order. 
        /// </summary>
        /// <param name="sourceDataList"></param>
        /// <param name="targeDataList"></param>
        public static void AreListsOfRelativeTimePeriodicDataEqual(List<RelativeTimePeriodicData> sourceDataList, List<RelativeTimePeriodicData> targeDataList)
        {
            for (int i = 0; i < sourceDataList.Count; i++)
            {
                // Pairs entries by position over the source list, as the other list helpers do,
                // without a count assertion.
                AreRelativeTimePeriodicDataEqual(sourceDataList[i], targeDataList[i]);
            }
        }


        /// <summary>
        /// Compare method for users of version 4 HistogramCountersAtOxygenSaturationData (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceOximetryData"></param>
        /// <param name="targetOximetryData"></param>
        public static void AreHistogramCountersAtOxygenSaturationDataEqual(HistogramCountersAtOxygenSaturationData sourceOximetryData, 
                                                                         HistogramCountersAtOxygenSaturationData targetOximetryData)
        {
            // The counter, the device data source and the saturation level are all compared
            // exactly.
            Assert.AreEqual(sourceOximetryData.CounterAtOximetryLevel, targetOximetryData.CounterAtOximetryLevel);
            Assert.AreEqual(sourceOximetryData.DeviceDataSource, targetOximetryData.DeviceDataSource);
            Assert.AreEqual(sourceOximetryData.OximetryLevel, targetOximetryData.OximetryLevel);
        }


        /// <summary>
        /// This method uses AreHistogramCountersAtOxygenSaturationDataEqual to check if the lists contain 
        /// the same publically accessible items in the same order. 
        /// </summary>
        /// <param name="sourceOximetryList"></param>
        /// <param name="targetOximetryList"></param>
        public static void AreListsOfHistogramCountersAtOxygenSaturationDataEqual(List<HistogramCountersAtOxygenSaturationData> sourceOximetryList,
                                                                                          List<HistogramCountersAtOxygenSaturationData> targetOximetryList)
        {
            for (int i = 0; i < sourceOximetryList.Count; i++)
            {
                // Pairs entries by position over the source list.
                AreHistogramCountersAtOxygenSaturationDataEqual(sourceOximetryList[i], targetOximetryList[i]);
            }
        }


        /// <summary>
        /// This method uses AreListsOfHistogramCountersAtOxygenSaturationDataEqual to check if the sorted lists contain the same 
        ///  publically accessible items in the same order. 
        /// </summary>
        /// <param name="sourceSortedOximetryList"></param>
        /// <param name="targetSortedOximetryList"></param>
        public static void AreSortedListsOfListOfHistogramCountersAtOxygenSaturationDataEqual(SortedList<int, List<HistogramCountersAtOxygenSaturationData>> sourceSortedOximetryList, SortedList<int, List<HistogramCountersAtOxygenSaturationData>> targetSortedOximetryList)
        {
            foreach (int sourceSortedKey in sourceSortedOximetryList.Keys)
            {
                // The sorted list is walked by the source's integer keys, and each key's inner
                // list is compared by position.
                AreListsOfHistogramCountersAtOxygenSaturationDataEqual(sourceSortedOximetryList[sourceSortedKey], targetSortedOximetryList[sourceSortedKey]);
            }
        }


        // Used below by AreDictionariesOfSortedListOfHistogramCountersAtOxygenSaturationData for version 4 HistogramCountersAtOxygenSaturationData
        public static void AreSortedListsOfHistogramCountersAtOxygenSaturationDataEqual(SortedList<int, HistogramCountersAtOxygenSaturationData> sourceSortedOximetryList, SortedList<int, HistogramCountersAtOxygenSaturationData> targetSortedOximetryList)
        {
            foreach (int sourceSortedKey in sourceSortedOximetryList.Keys)
            {
                // Each key maps to a single counter here, so each pair is compared directly rather
                // than through a list.
                AreHistogramCountersAtOxygenSaturationDataEqual(sourceSortedOximetryList[sourceSortedKey], targetSortedOximetryList[sourceSortedKey]);
            }
        }


        /// <summary>
        /// This method uses AreSortedListsOfListOfHistogramCountersAtOxygenSaturationDataEqual 
        ///  to check if the dictionaries contain the same publically accessible items
        /// in the same order.   
        /// </summary>
        /// <param name="sourceOximetryDictionary"></param>
        /// <param name="targetOximetryDictionary"></param>
        public static void AreDictionariesOfSortedListOfListOfHistogramCountersAtOxygenSaturationData(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> sourceOximetryDictionary, Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCountersAtOxygenSaturationData>>> targetOximetryDictionary)
        {
            foreach (HistogramCounterAtMeasuredValue sourceDictionaryKey in sourceOximetryDictionary.Keys)
            {
                // The outer key selects a histogram kind. For each source kind, the target must
                // contain the same key, and its sorted list is compared key by key.
                AreSortedListsOfListOfHistogramCountersAtOxygenSaturationDataEqual(sourceOximetryDictionary[sourceDictionaryKey], targetOximetryDictionary[sourceDictionaryKey]);
            }
        }


        /// <summary>
        /// This method uses AreSortedListsOfHistogramCountersAtOxygenSaturationDataEqual 
        ///  to check if the dictionaries contain the same publically accessible items
        /// in the same order.  It is expected that the dictionaries are not null and contain the same items.  
        /// </summary>
        /// <param name="sourceOximetryDictionary"></param>
        /// <param name="targetOximetryDictionary"></param>
        public static void AreDictionariesOfSortedListOfHistogramCountersAtOxygenSaturationData(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCountersAtOxygenSaturationData>> sourceOximetryDictionary, Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCountersAtOxygenSaturationData>> targetOximetryDictionary)
        {
            foreach (HistogramCounterAtMeasuredValue sourceDictionaryKey in sourceOximetryDictionary.Keys)
            {
                // This is the session-level counterpart, where each sorted key holds one counter,
                // and each source kind must also be present in the target.
                AreSortedListsOfHistogramCountersAtOxygenSaturationDataEqual(sourceOximetryDictionary[sourceDictionaryKey], targetOximetryDictionary[sourceDictionaryKey]);
            }
        }


        /// <summary>
        /// Compare method for users of version 4 HistogramCounterAtPressureData (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceHistogramData"></param>
        /// <param name="targetHistogramData"></param>
        public static void AreHistogramCounterAtPressureDataEqual(V3.HistogramCounterAtPressureDataV3 sourceHistogramData, V3.HistogramCounterAtPressureDataV3 targetHistogramData)
        {
            // The CPAP, EPAP and IPAP counters, the pressure, the data source and the mode are all
            // compared exactly.
            Assert.AreEqual(sourceHistogramData.CpapCounterAtPressure, targetHistogramData.CpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.DeviceDataSource, targetHistogramData.DeviceDataSource);
            Assert.AreEqual(sourceHistogramData.EpapCounterAtPressure, targetHistogramData.EpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.IpapCounterAtPressure, targetHistogramData.IpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.Pressure, targetHistogramData.Pressure);
            Assert.AreEqual(sourceHistogramData.TherapyMode, targetHistogramData.TherapyMode);
        }


        /// <summary>
        /// Compare method for users of version 4 HistogramCounterAtPressureData (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceHistogramData"></param>
        /// <param name="targetHistogramData"></param>
        public static void AreHistogramCounterAtPressureDataEqual(V3.HistogramCounterAtPressureDataV3 sourceHistogramData, V4.HistogramCounterAtPressureDataV4 targetHistogramData)
        {
            // The same six fields are compared against a V4 target. No variant is compared in this
            // pairing.
            Assert.AreEqual(sourceHistogramData.CpapCounterAtPressure, targetHistogramData.CpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.DeviceDataSource, targetHistogramData.DeviceDataSource);
            Assert.AreEqual(sourceHistogramData.EpapCounterAtPressure, targetHistogramData.EpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.IpapCounterAtPressure, targetHistogramData.IpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.Pressure, targetHistogramData.Pressure);
            Assert.AreEqual(sourceHistogramData.TherapyMode, targetHistogramData.TherapyMode);
        }


        /// <summary>
        /// Compare method for users of version 4 HistogramCounterAtPressureData (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="sourceHistogramData"></param>
        /// <param name="targetHistogramData"></param>
        public static void AreHistogramCounterAtPressureDataEqual(V4.HistogramCounterAtPressureDataV4 sourceHistogramData, V4.HistogramCounterAtPressureDataV4 targetHistogramData)
        {
            // Adds ModeVariant, compared directly because both counters are V4.
            Assert.AreEqual(sourceHistogramData.CpapCounterAtPressure, targetHistogramData.CpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.DeviceDataSource, targetHistogramData.DeviceDataSource);
            Assert.AreEqual(sourceHistogramData.EpapCounterAtPressure, targetHistogramData.EpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.IpapCounterAtPressure, targetHistogramData.IpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.Pressure, targetHistogramData.Pressure);
            Assert.AreEqual(sourceHistogramData.TherapyMode, targetHistogramData.TherapyMode);
            Assert.AreEqual(sourceHistogramData.ModeVariant, targetHistogramData.ModeVariant);
        }

        public static void AreHistogramCounterAtPressureDataEqual(V4.HistogramCounterAtPressureDataV4 sourceHistogramData, V5.HistogramCounterAtPressureDataV5 targetHistogramData)
        {
            // The counter values are compared exactly, then the V4 variant is translated to the V5
            // flags type before it is compared.
            Assert.AreEqual(sourceHistogramData.CpapCounterAtPressure, targetHistogramData.CpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.DeviceDataSource, targetHistogramData.DeviceDataSource);
            Assert.AreEqual(sourceHistogramData.EpapCounterAtPressure, targetHistogramData.EpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.IpapCounterAtPressure, targetHistogramData.IpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.Pressure, targetHistogramData.Pressure);
            Assert.AreEqual(sourceHistogramData.TherapyMode, targetHistogramData.TherapyMode);

            // ADVANCED becomes VAPS, and every other variant is cast with its underlying number
            // unchanged, which matches the translation used for days and spans.
            TherapyModeVariantFlags convertedHistogramDataModeVariant = (sourceHistogramData.ModeVariant == TherapyModeVariant.ADVANCED ?
                                                                         TherapyModeVariantFlags.VAPS :
                                                                         (TherapyModeVariantFlags)sourceHistogramData.ModeVariant);
            Assert.AreEqual(convertedHistogramDataModeVariant, targetHistogramData.ModeVariant);
        }

        public static void AreHistogramCounterAtPressureDataEqual(V5.HistogramCounterAtPressureDataV5 sourceHistogramData, V5.HistogramCounterAtPressureDataV5 targetHistogramData)
        {
            // Both counters are V5, so every field, the variant included, is compared directly.
            Assert.AreEqual(sourceHistogramData.CpapCounterAtPressure, targetHistogramData.CpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.DeviceDataSource, targetHistogramData.DeviceDataSource);
            Assert.AreEqual(sourceHistogramData.EpapCounterAtPressure, targetHistogramData.EpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.IpapCounterAtPressure, targetHistogramData.IpapCounterAtPressure);
            Assert.AreEqual(sourceHistogramData.Pressure, targetHistogramData.Pressure);
            Assert.AreEqual(sourceHistogramData.TherapyMode, targetHistogramData.TherapyMode);
            Assert.AreEqual(sourceHistogramData.ModeVariant, targetHistogramData.ModeVariant);
        }


        /// <summary>
        /// This method uses AreHistogramCounterAtPressureDataEqual to check if the lists contain 
        /// the same publically accessible items in the same order.  It is expected that the lists are 
        /// not null and the same size.  
        /// </summary>
        /// <param name="sourceHistogramList"></param>
        /// <param name="targetHistogramList"></param>
        public static void AreListsOfHistogramCounterAtPressureDataEqual(List<HistogramCounterAtPressureData> sourceHistogramList, List<HistogramCounterAtPressureData> targetHistogramList)
        {
            // Every element is cast to HistogramCounterAtPressureDataV5, which binds the V5-to-V5
            // overload. The lists are therefore expected to hold V5 instances.
            for (int i = 0; i < sourceHistogramList.Count; i++)
            {
                AreHistogramCounterAtPressureDataEqual((V5.HistogramCounterAtPressureDataV5)sourceHistogramList[i], (V5.HistogramCounterAtPressureDataV5)targetHistogramList[i]);
            }
        }


        /// <summary>
        /// This method uses AreListsOfHistogramCounterAtPressureDataEqual to check if the sorted lists contain
        /// the same publically accessible items in the same order.  It is expected that the dictionaries are 
        /// not null and contain the same items.  
        /// </summary>
        /// <param name="sourceHistogramList"></param>
        /// <param name="targetHistogramList"></param>
        public static void AreSortedListsOfListOfHistogramCounterAtPressureDataEqual(SortedList<int, List<HistogramCounterAtPressureData>> sourceHistogramList, SortedList<int, List<HistogramCounterAtPressureData>> targetHistogramList)
        {
            // Each integer key from the source is looked up in the target, except those skipped by
            // the guard below.
            foreach (int sortedKey in sourceHistogramList.Keys)
            {
                // A key is skipped when its list holds exactly one counter whose CPAP and EPAP
                // values are both 0; IPAP is not part of the test. For example, a single entry
                // with CPAP 0, EPAP 0 and IPAP 7 is skipped, while a single entry with CPAP 3, or
                // any list of two entries, is compared. The || chain short-circuits, so index 0 is
                // read only when the list has exactly one entry.
                if ((sourceHistogramList[sortedKey].Count != 1) ||
                    (((V5.HistogramCounterAtPressureDataV5)sourceHistogramList[sortedKey][0]).CpapCounterAtPressure != 0f) ||
                    (((V5.HistogramCounterAtPressureDataV5)sourceHistogramList[sortedKey][0]).EpapCounterAtPressure != 0f))
                {
                    AreListsOfHistogramCounterAtPressureDataEqual(sourceHistogramList[sortedKey], targetHistogramList[sortedKey]);
                }
            }
        }


        /// <summary>
        /// This method uses AreHistogramCounterAtPressureDataEqual to check if the sorted lists contain
        /// the same publically accessible items in the same order.  It is expected that the dictionaries are 
        /// not null and contain the same items.  
        /// </summary>
        /// <param name="sourceHistogramList"></param>
        /// <param name="targetHistogramList"></param>
        public static void AreSortedListsOfHistogramCounterAtPressureDataEqual(SortedList<int, HistogramCounterAtPressureData> sourceHistogramList, SortedList<int, HistogramCounterAtPressureData> targetHistogramList)
        {
            foreach (int sortedKey in sourceHistogramList.Keys)
            {
                // Both counters are cast to V5 to bind the V5-to-V5 overload, with each source key
                // looked up in the target.
                AreHistogramCounterAtPressureDataEqual((V5.HistogramCounterAtPressureDataV5)sourceHistogramList[sortedKey], (V5.HistogramCounterAtPressureDataV5)targetHistogramList[sortedKey]);
            }
        }


        /// <summary>
        /// This method uses AreSortedListsOfListOfHistogramCounterAtPressureDataEqual to check if the sorted lists contain
        /// the same publically accessible items in the same order.  It is expected that the dictionaries are 
        /// not null and contain the same items.  
        /// </summary>
        /// <param name="sourceHistogramDictionary"></param>
        /// <param name="targetHistogramDictionary"></param>
        public static void AreDictionariesOfSortedListOfListOfHistogramCounterAtPressureDataEqual(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> sourceHistogramDictionary, Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, List<HistogramCounterAtPressureData>>> targetHistogramDictionary)
        {
            foreach (HistogramCounterAtMeasuredValue dictionaryKey in sourceHistogramDictionary.Keys)
            {
                // This applies the same skip one level up. A histogram kind is skipped when its
                // sorted list has exactly one key, that key's list has exactly one counter, and
                // that counter's CPAP and EPAP are both 0. Short-circuiting means Keys[0] and [0]
                // are read only when the earlier counts are 1.
                if ((sourceHistogramDictionary[dictionaryKey].Count != 1) ||
                    (sourceHistogramDictionary[dictionaryKey][sourceHistogramDictionary[dictionaryKey].Keys[0]].Count != 1) ||
                    (((V5.HistogramCounterAtPressureDataV5)sourceHistogramDictionary[dictionaryKey][sourceHistogramDictionary[dictionaryKey].Keys[0]][0]).CpapCounterAtPressure != 0f) ||
                    (((V5.HistogramCounterAtPressureDataV5)sourceHistogramDictionary[dictionaryKey][sourceHistogramDictionary[dictionaryKey].Keys[0]][0]).EpapCounterAtPressure != 0f))
                {
                    // This second guard allows the comparison when the source list is non-empty,
                    // or when the target holds this kind with a non-empty list. With a non-empty
                    // source, the target is then indexed directly by the key, so it must contain
                    // that kind.
                    if ((sourceHistogramDictionary[dictionaryKey].Count != 0) || (targetHistogramDictionary.ContainsKey(dictionaryKey) && (targetHistogramDictionary[dictionaryKey].Count != 0)))
                    {
                        AreSortedListsOfListOfHistogramCounterAtPressureDataEqual(sourceHistogramDictionary[dictionaryKey], targetHistogramDictionary[dictionaryKey]);
                    }
                }
            }
        }


        /// <summary>
        /// This method uses AreSortedListsOfHistogramCounterAtPressureDataEqual to check if the sorted lists contain
        /// the same publically accessible items in the same order.  It is expected that the dictionaries are 
        /// not null and contain the same items.  
        /// </summary>
        /// <param name="sourceHistogramDictionary"></param>
        /// <param name="targetHistogramDictionary"></param>
        public static void AreDictionariesOfSortedListOfHistogramCounterAtPressureDataEqual(Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> sourceHistogramDictionary, Dictionary<HistogramCounterAtMeasuredValue, SortedList<int, HistogramCounterAtPressureData>> targetHistogramDictionary)
        {
            foreach (HistogramCounterAtMeasuredValue dictionaryKey in sourceHistogramDictionary.Keys)
            {
                // For every source kind, its sorted single-counter list is compared with the
                // target's list under the same key.
                AreSortedListsOfHistogramCounterAtPressureDataEqual(sourceHistogramDictionary[dictionaryKey], targetHistogramDictionary[dictionaryKey]);
            }
        }


        /// <summary>
        /// Compare method for users of version 4 AbsoluteTimeDuration (mostly version 3 to version 4 conversion)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public static void AreAbsoluteTimeDurationEqual(AbsoluteTimeDuration source, AbsoluteTimeDuration target)
        {
            // The timestamp is compared to the second and the duration exactly.
            AreDatesEqual(source.AbsoluteDateTime, target.AbsoluteDateTime);
            Assert.AreEqual(source.Duration, target.Duration);
        }


        /// <summary>
        /// This method uses AreAbsoluteTimeDurationEqual to check if the lists contain the same publically accessible items
        /// in the same order.  It is expected that the lists are not null and the same size.  
        /// </summary>
        /// <param name="sourceList"></param>
        /// <param name="targetList"></param>
        public static void AreListsOfAbsoluteTimeDurationEqual(List<AbsoluteTimeDuration> sourceList, List<AbsoluteTimeDuration> targetList)
        {
            // Spans are paired by index over the source list, so the order must match.
            for (int i = 0; i < sourceList.Count; i++)
            {
                AreAbsoluteTimeDurationEqual(sourceList[i], targetList[i]);
            }
        }


        /// <summary>
        /// Compares the dates, including the individual time components
        /// </summary>
        /// <param name="souceDate"></param>
        /// <param name="targetDate"></param>
        private static void AreDatesEqual(DateTime souceDate, DateTime targetDate)
        {
            // Comparing the date part, hour, minute and second ignores everything below one
            // second. For example, 08:30:15.200 and 08:30:15.950 on the same day pass, while
            // 08:30:15 and 08:30:16 fail. DateTime equality looks only at the value, not at Kind.
            Assert.AreEqual(souceDate.Date, targetDate.Date);
            Assert.AreEqual(souceDate.Hour, targetDate.Hour);
            Assert.AreEqual(souceDate.Minute, targetDate.Minute);
            Assert.AreEqual(souceDate.Second, targetDate.Second);
        }


        private static void AreFloatsEqual(float source, float target, int significantDigits)
        {
            // Both floats are widened to double and rounded by Math.Round to the given number of
            // digits after the decimal point. With 1, 12.34 and 12.31 both give 12.3 and pass.
            // Values on either side of a rounding step can differ even when close: 12.349 and
            // 12.351 give 12.3 and 12.4.
            Assert.AreEqual(Math.Round(source, significantDigits), Math.Round(target, significantDigits));
        }

        /// <summary>
        /// Walks every statistic in actual, category by category, and requires a statistic of the
        /// same sub-type in expected. Counter and time-at values must be exactly equal, while
        /// min/max/avg/pct values are compared after rounding to one decimal place. Statistics
        /// present only in expected are not visited, because actual drives the walk.
        /// </summary>
        public static void ValidateSummary(PTD.Statistics.SessionSummary.SessionSummary actual, PTD.Statistics.SessionSummary.SessionSummary expected)
        {
            foreach (StatisticType StatType in System.Enum.GetValues(typeof(StatisticType)))
            {
                IEnumerator Source = actual.GetStatisticsEnumerator(StatType);

                while (Source.MoveNext())
                {
                    PTD.Statistics.StatisticData aStat = (PTD.Statistics.StatisticData)Source.Current;

                    // Dispatch uses the statistic's own Type rather than StatType, and a Type
                    // without a case here is passed over without any check.
                    switch (aStat.Type)
                    {
                        case StatisticType.COUNTER_STAT:
                            PTD.Statistics.CounterStatistic counter = (PTD.Statistics.CounterStatistic)aStat;
                            PTD.Statistics.CounterStatistic expCounter = expected.FindStatistic(counter.CounterType);

                            // The presence check comes first because building the next assertion's
                            // message reads expCounter.StatValue. When the statistic is missing,
                            // this assertion throws before that read is reached.
                            Assert.IsTrue(expCounter != null, "Expected stat missing for " + counter.CounterType.ToString());
                            // The value itself is fetched again through expected.GetStatistic,
                            // keyed by CounterType, while the message shows the value found by
                            // FindStatistic.
                            Assert.IsTrue(counter.StatValue == expected.GetStatistic(counter.CounterType), "Statistic = " + counter.CounterType.ToString() + ", actual = " + counter.StatValue.ToString() + ", expected = " + expCounter.StatValue.ToString());
                            break;
                        case StatisticType.TIME_AT_STAT:
                            PTD.Statistics.TimeAtStatistic timeAt = (PTD.Statistics.TimeAtStatistic)aStat;
                            PTD.Statistics.TimeAtStatistic expTimeAt = expected.FindStatistic(timeAt.TimeAtType);

                            // As with counters, the presence check guards the message built on the
                            // next line, which reads expTimeAt.StatValue.
                            Assert.IsTrue(expTimeAt != null, "Expected stat missing for " + timeAt.TimeAtType.ToString());
                            Assert.IsTrue(timeAt.StatValue == expected.GetStatistic(timeAt.TimeAtType), "Statistic = " + timeAt.TimeAtType.ToString() + ", actual = " + timeAt.StatValue.ToString() + ", expected = " + expTimeAt.StatValue.ToString());
                            break;
                        case StatisticType.MIN_MAX_AVG_PCT_STAT:
                            PTD.Statistics.MinMaxAvgPctStatistic mmap = (PTD.Statistics.MinMaxAvgPctStatistic)aStat;
                            PTD.Statistics.MinMaxAvgPctStatistic expMmap = expected.FindStatistic(mmap.MMAPType);

                            Assert.IsTrue(expMmap != null, "Expected stat missing for " + mmap.MMAPType.ToString());
                            // Rounding both values to one decimal place lets 42.34 and 42.31 pass
                            // as 42.3, while 42.34 and 42.36 fail as 42.3 against 42.4.
                            Assert.IsTrue(Math.Round(mmap.StatValue,1) == Math.Round(expMmap.StatValue,1), "Statistic = " + mmap.MMAPType.ToString() + ", actual = " + mmap.StatValue.ToString() + ", expected = " + expMmap.StatValue.ToString());
                            break;
                    }
                }
            }
        }
        

        public static void AreDataModeSourceSpansEqual(V3.DataModeSourceSpanV3 sourceSpan, V4.DataModeSourceSpanV4 targetSpan)
        {
            // StartDate must match exactly, whereas EndDate is compared only to the second through
            // AreDatesEqual.
            Assert.AreEqual(sourceSpan.DeviceDataSource, targetSpan.DeviceDataSource);
            Assert.AreEqual(sourceSpan.TherapyMode, targetSpan.TherapyMode);
            Assert.AreEqual(sourceSpan.StartDate, targetSpan.StartDate);
            AreDatesEqual(sourceSpan.EndDate, targetSpan.EndDate);
        }


        public static void AreDataModeSourceSpansEqual(V4.DataModeSourceSpanV4 sourceSpan, V4.DataModeSourceSpanV4 targetSpan)
        {
            // Same as the V3-to-V4 pairing, plus ModeVariant, which is compared directly because
            // both spans are V4.
            Assert.AreEqual(sourceSpan.DeviceDataSource, targetSpan.DeviceDataSource);
            Assert.AreEqual(sourceSpan.TherapyMode, targetSpan.TherapyMode);
            Assert.AreEqual(sourceSpan.StartDate, targetSpan.StartDate);
            AreDatesEqual(sourceSpan.EndDate, targetSpan.EndDate);
            Assert.AreEqual(sourceSpan.ModeVariant, targetSpan.ModeVariant);
        }


        public static void AreDataModeSourceSpansEqual(V4.DataModeSourceSpanV4 sourceSpan, V5.DataModeSourceSpanV5 targetSpan)
        {
            Assert.AreEqual(sourceSpan.DeviceDataSource, targetSpan.DeviceDataSource);
            Assert.AreEqual(sourceSpan.TherapyMode, targetSpan.TherapyMode);
            Assert.AreEqual(sourceSpan.StartDate, targetSpan.StartDate);
            AreDatesEqual(sourceSpan.EndDate, targetSpan.EndDate);
            // Uses the same ADVANCED-to-VAPS translation as days, session info and histograms,
            // with every other variant keeping its underlying number.
            TherapyModeVariantFlags convertedModeVariant = (sourceSpan.ModeVariant == TherapyModeVariant.ADVANCED ?
                                                            TherapyModeVariantFlags.VAPS :
                                                            (TherapyModeVariantFlags)sourceSpan.ModeVariant);
            Assert.AreEqual(convertedModeVariant, targetSpan.ModeVariant);
        }


    }
}
