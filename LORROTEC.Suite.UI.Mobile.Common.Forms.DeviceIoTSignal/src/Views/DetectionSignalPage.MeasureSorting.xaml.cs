/*
 * Regroups downloaded measure collections by timestamp, decides for each time group whether it
 * came over LoRaWAN or Sigfox from the data type ids it contains, and keeps one SignalStrengthRow
 * per protocol in the page's _measures dictionary, replacing a row only with a newer one. Rows
 * already in _measures from earlier calls take part in every later step. After grouping, the
 * method checks all rows for installation errors and for a gas level that disagrees with
 * OldDialValue. It then orders the rows by signal level and copies them into _measureToDispley.
 * Every control and display-list update is queued through Device.BeginInvokeOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent.Helpers;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Models;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{
    using Xamarin.Forms;

    public partial class DetectionSignal : BasePage, IBasePage
    {
        /// <summary>
        /// Runs in three stages: collections are bucketed by measure time, each bucket becomes or
        /// replaces a protocol row in _measures, and then all rows are checked, sorted and
        /// published to the display list.
        /// </summary>
        private void SortDowloadMeasuer(List<DBCollectorWrapper.MeasureCollection> collections)
        {
            // Each key is a measure timestamp. Each value holds collections that carry only
            // measures at that time, so a bucket's time can be read from any of its entries.
            var measuresByTime = new Dictionary<DateTime, List<DBCollectorWrapper.MeasureCollection>>();
            MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.StartSortByData);
            if (collections != null && collections.Count > 0)
            {
                // Collections with null or empty Measures are skipped entirely and add no key.
                foreach (var col in collections.Where(q => q.Measures != null && q.Measures.Count > 0))
                {
                    // A single-measure collection is stored as the same instance. Multi-measure
                    // collections are split below.
                    if (col.Measures != null && col.Measures.Count == 1)
                    {
                        if (!measuresByTime.ContainsKey(col.Measures.FirstOrDefault().Time))
                        {
                            measuresByTime.Add(col.Measures.FirstOrDefault().Time, new List<DBCollectorWrapper.MeasureCollection> { col });
                        }
                        else
                        {
                            measuresByTime[col.Measures.FirstOrDefault().Time].Add(col);
                        }
                    }
                    else if (col.Measures != null && col.Measures.Count > 1)
                    {
                        // Each measure becomes a new one-measure collection that copies SerialNbr,
                        // IdDataType and IndexNbr. For example, a collection with measures at
                        // 10:00 and 10:05 adds one entry under the 10:00 key and one under the
                        // 10:05 key.
                        foreach (var measure in col.Measures)
                        {
                            if (!measuresByTime.ContainsKey(measure.Time))
                            {
                                measuresByTime.Add(measure.Time, new List<DBCollectorWrapper.MeasureCollection>()
                                {
                                    new DBCollectorWrapper.MeasureCollection()
                                    {
                                        SerialNbr = col.SerialNbr,
                                        IdDataType = col.IdDataType,
                                        IndexNbr = col.IndexNbr,
                                        Measures = new List<DBCollectorWrapper.Measure>()
                                        {
                                            new DBCollectorWrapper.Measure()
                                            {
                                                Time = measure.Time,
                                                Value = measure.Value
                                            }
                                        }
                                    }
                                }
                                );
                            }
                            else
                            {
                                measuresByTime[measure.Time].Add(new DBCollectorWrapper.MeasureCollection()
                                {
                                    SerialNbr = col.SerialNbr,
                                    IdDataType = col.IdDataType,
                                    IndexNbr = col.IndexNbr,
                                    Measures = new List<DBCollectorWrapper.Measure>()
                                    {
                                        new DBCollectorWrapper.Measure()
                                        {
                                            Time = measure.Time,
                                            Value = measure.Value
                                        }
                                    }
                                }
                                );
                            }
                        }
                    }
                }
            }

            MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.DictionaryCount, MobileLogger.Params(measuresByTime.Count));
            MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.CheckProtocolType);
            if (measuresByTime != null && measuresByTime.Count > 0)
            {
                // The data type filter is fetched once and passed to every row built below.
                var dataTypes = UserSession.MobileDataProvider.GetDataTypeFilter(true, true, new long[] { 2005 });
                foreach (var measures in measuresByTime)
                {
                    // A bucket counts as LoRaWAN if any entry has either of these ids. This test
                    // runs before the Sigfox test, so a bucket holding both kinds is treated as
                    // LoRaWAN.
                    if (measures.Value.Exists(q => q.IdDataType == 104697 || q.IdDataType == 104733))
                    {
                        MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.ConnectionType, MobileLogger.Params("LoRa"));

                        if (_measures == null || _measures.Count == 0 || !_measures.ContainsKey(Protocol.LoRaWan))
                        {
                            // The row's time is the first entry's first measure time, which equals
                            // the bucket key because of how the buckets were built.
                            _measures.Add(Protocol.LoRaWan, new SignalStrengthRow(opMeter.MeterSerialNbr, opMeter.TankCapacity.ToString(), Protocol.LoRaWan, measures.Value, measures.Value.FirstOrDefault().Measures.FirstOrDefault().Time, dataTypes));
                        }
                        else
                        {
                            // The newest bucket wins no matter what order the buckets are
                            // enumerated in. For example, with an existing row at 10:00, a 10:05
                            // bucket replaces it and a 09:55 bucket is ignored. A row with no time
                            // is always replaced.
                            if (!_measures[Protocol.LoRaWan].Time.HasValue || _measures[Protocol.LoRaWan].Time < measures.Value.FirstOrDefault().Measures.FirstOrDefault().Time)
                            {
                                _measures[Protocol.LoRaWan] = new SignalStrengthRow(opMeter.MeterSerialNbr, opMeter.TankCapacity.ToString(), Protocol.LoRaWan, measures.Value, measures.Value.FirstOrDefault().Measures.FirstOrDefault().Time, dataTypes);

                            }
                        }
                    }
                    else if (measures.Value.Exists(q => q.IdDataType == 104775))
                    {
                        MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.ConnectionType, MobileLogger.Params("SigFox"));
                        if (_measures == null || _measures.Count == 0 || !_measures.ContainsKey(Protocol.Sigfox))
                        {
                            _measures.Add(Protocol.Sigfox, new SignalStrengthRow(opMeter.MeterSerialNbr, opMeter.TankCapacity.ToString(), Protocol.Sigfox, measures.Value, measures.Value.FirstOrDefault().Measures.FirstOrDefault().Time, dataTypes));
                        }
                        else
                        {
                            // Same newest-wins rule as for LoRaWAN, applied to the Sigfox row.
                            if (!_measures[Protocol.Sigfox].Time.HasValue || _measures[Protocol.Sigfox].Time < measures.Value.FirstOrDefault().Measures.FirstOrDefault().Time)
                            {
                                _measures[Protocol.Sigfox] = new SignalStrengthRow(opMeter.MeterSerialNbr, opMeter.TankCapacity.ToString(), Protocol.Sigfox, measures.Value, measures.Value.FirstOrDefault().Measures.FirstOrDefault().Time, dataTypes);
                            }
                        }
                    }
                    else
                    {
                        // Buckets without a recognised id are only logged and produce no row.
                        MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.ConnectionType, MobileLogger.Params("Cannot identifi"));
                    }
                }
            }
            // The checks run over every row in _measures, including rows kept from earlier calls.
            if (_measures != null && _measures.Count > 0)
            {
                var isError = false;
                var isDialError = false;
                int switchPosition = 0;
                foreach (var measure in _measures.Select(q => q.Value))
                {
                    if (measure.ErrorInstallation)
                    {
                        isError = true;
                    }
                    // Enumerable.Range(g - 5, 10) yields g-5 through g+4. With a gas level of 50,
                    // a dial value of 45 to 54 passes, while 55 or 44 raises the dial error. The
                    // check runs only when both values exist.
                    if (measure.GasLevelPercentageValue.HasValue &&
                        OldDialValue.HasValue && !Enumerable.Range(((int)measure.GasLevelPercentageValue.Value) - 5, 10).Contains(OldDialValue.Value))
                    {
                        isDialError = true;
                        // If several rows disagree with the dial, the last one enumerated sets the
                        // reported position. The gas level is truncated to int.
                        switchPosition = (int)measure.GasLevelPercentageValue.Value;
                    }
                }
                // Both flags are local and are final before the queued actions run, so the main
                // thread sees the values computed above.
                Device.BeginInvokeOnMainThread(() =>
                {
                    bError.IsVisible = isError;
                });
                Device.BeginInvokeOnMainThread(() =>
                {
                    bDialError.IsVisible = isDialError;
                });
                if (isError)
                {
                    MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.DetectInstallationError);
                }
                if (isDialError)
                {
                    // OldDialValue always has a value here, because isDialError is only set when
                    // it does, so the 0 fallback is not reached.
                    MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.DetectDialError, MobileLogger.Params(OldDialValue.HasValue ? OldDialValue.Value : 0, switchPosition));
                }
            }
                
            MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.SortBySignal);
            if (_measures != null && _measures.Count > 1)
            {
                // Rebuilds the dictionary in descending SignalLVL order so that the display list
                // built below lists the strongest signal first. The keys still map to the same
                // rows.
                _measures = _measures.OrderByDescending(q => q.Value.SignalLVL).ToDictionary(x => x.Key, x => x.Value);
            }
            if (_measures != null && _measures.Count > 0)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The list is cleared and refilled inside one queued action. Rows therefore
                    // replace the previous contents instead of accumulating, and the lambda reads
                    // the _measures field when it runs.
                    _measureToDispley.Clear();
                    _measureToDispley.AddRange(_measures.Select(q => q.Value));
                });
            }
        }
    }
}
