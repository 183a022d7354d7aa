/*
 * Restores the working product, swathing, application offset and active polygon list from stored
 * log records, and keeps an index of swathing patterns that these loads are keyed on.
 * UpdateSwathingKeyFeaturesList builds or refreshes one SwathingKeyFeatures entry per swathing
 * group. It adds the entry to SwathingKeyFeaturesList once per group and to
 * AllSwathingKeyFeaturesList on every accepted call. The LoadX methods ask _falconDataService for
 * the LogSettingProfile records of one log, take the record with the highest DataIndex, and
 * deserialize it into a CurrentStatus field. The variable rate methods build the selected dry
 * product list and then interpolate a product for any requested rate from that list. The methods
 * catch exceptions themselves and write them to the logging service, apart from
 * FindNearestVariableRateProduct.
 */
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.DataTransformManager;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.ShapefileReader;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Looks up the key-feature entry for the swathing's group and creates one if there is
        /// none. It then overwrites the entry's position, pattern totals, swath width and AB
        /// heading from the swathing. The entry is stored only when the heading is finite.
        /// </summary>
        public void UpdateSwathingKeyFeaturesList(Swathing swathing)
        {
            try
            {
                // Matches on SwathingGroupId only; because entries join SwathingKeyFeaturesList
                // only when new, a group has at most one entry there.
                SwathingKeyFeatures sfeat = (from a in SwathingKeyFeaturesList where a.SwathingGroupId.Equals(swathing.SwathingGroupId) select a).FirstOrDefault();
                bool isNew = false;
                if (sfeat == null)
                {
                    // FieldCurrentSwathNumber is indexed by CurrentFieldNumber, so a field number
                    // it does not cover throws and ends up in the catch block below.
                    sfeat = new SwathingKeyFeatures()
                    {
                        Pattern = swathing.CurrentPattern,
                        LastUpdate = swathing.LastModified,
                        indexInLogList = 0,
                        InLogDataId = ActiveLogData.Id,
                        SwathingGroupId = swathing.SwathingGroupId,
                        CurrentSwathNumber = swathing.FieldCurrentSwathNumber[swathing.CurrentFieldNumber],
                        CurrentFieldNumber = swathing.CurrentFieldNumber
                    };
                    isNew = true;
                }
                else
                {
                    sfeat.Pattern = swathing.CurrentPattern;
                    sfeat.LastUpdate = swathing.LastModified;
                    // The entry is tied to the currently active log, so the later
                    // LoadX(keyFeatures) calls read their records from that log's id.
                    sfeat.indexInLogList = 0;
                    sfeat.InLogDataId = ActiveLogData.Id;
                    sfeat.CurrentSwathNumber = swathing.FieldCurrentSwathNumber[swathing.CurrentFieldNumber];
                    sfeat.CurrentFieldNumber = swathing.CurrentFieldNumber;
                }
                // A missing total on the swathing becomes 0 instead of leaving the value from an
                // earlier update of the same entry.
                if (swathing.PatternArea != null)
                {
                    sfeat.PatternArea.Value = swathing.PatternArea.Value;
                }
                else
                {
                    sfeat.PatternArea.Value = 0;
                }
                if (swathing.PatternTime != null)
                {
                    sfeat.PatternTime.Value = swathing.PatternTime.Value;
                }
                else
                {
                    sfeat.PatternTime.Value = 0;
                }
                if (swathing.PatternLiquidVolume != null)
                {
                    sfeat.PatternLiquidVolume.Value = swathing.PatternLiquidVolume.Value;
                }
                else
                {
                    sfeat.PatternLiquidVolume.Value = 0;
                }
                if (swathing.PatternDryGateWeight != null)
                {
                    sfeat.PatternDryGateWeight.Value = swathing.PatternDryGateWeight.Value;
                }
                else
                {
                    sfeat.PatternDryGateWeight.Value = 0;
                }
                if (swathing.PatternDryMeteredWeight != null)
                {
                    sfeat.PatternDryMeteredWeight.Value = swathing.PatternDryMeteredWeight.Value;
                }
                else
                {
                    sfeat.PatternDryMeteredWeight.Value = 0;
                }
                if (swathing.SwathWidth != null)
                {
                    sfeat.SwathWidth.Value = swathing.SwathWidth.Value;
                }
                else
                {
                    // With no width on the swathing, the width comes from
                    // GetActualSwathWidth(false).
                    sfeat.SwathWidth.Value = GetActualSwathWidth(false).Value;
                }
                // -1 is treated as "no width known", whether it came from the swathing or from
                // GetActualSwathWidth.
                if (sfeat.SwathWidth.Value == -1) sfeat.SwathWidth.Value = 22.86000000009144; //meters, this is the default

                // The AB line is taken from the first two markers of the current field; any
                // further markers do not affect the heading.
                if (swathing.FieldSwathMarkers[swathing.CurrentFieldNumber].Count >= 2)
                {
                    sfeat.ABHeading.Value = TrackingData.NormalizeRadians(TrackingData.CalculateHeadingRadFromLatLons(swathing.FieldSwathMarkers[swathing.CurrentFieldNumber][0].Latitude.Value,
                                                                                                                      swathing.FieldSwathMarkers[swathing.CurrentFieldNumber][0].Longitude.Value,
                                                                                                                      swathing.FieldSwathMarkers[swathing.CurrentFieldNumber][1].Latitude.Value,
                                                                                                                      swathing.FieldSwathMarkers[swathing.CurrentFieldNumber][1].Longitude.Value));
                }
                else
                {
                    // NegativeInfinity marks "no AB line yet"; the finiteness test below then
                    // keeps the entry out of both lists.
                    sfeat.ABHeading.Value = double.NegativeInfinity;
                }


                // IsInfinity already covers both infinities, so only real, finite headings pass. A
                // new entry that fails is dropped, while an existing entry is still changed in
                // place.
                if ((!double.IsNaN(sfeat.ABHeading.Value) && !double.IsNegativeInfinity(sfeat.ABHeading.Value)) && !double.IsInfinity(sfeat.ABHeading.Value))
                {
                    if (isNew)
                    {                        
                        // Count before Add is the index the entry is about to take, so
                        // indexInKeyList matches its position in the list.
                        sfeat.indexInKeyList = SwathingKeyFeaturesList.Count;
                        SwathingKeyFeaturesList.Add(sfeat);
                        // Only a group seen for the first time is announced, with the entry's
                        // ToString() as the payload.
                        _eventAggregator.GetEvent<PolySelectionSelectPattEvent>().Publish(sfeat.ToString());
                    }
                    // The same object is appended on every accepted call, so one instance can
                    // appear several times here, always with its latest values.
                    AllSwathingKeyFeaturesList.Add(sfeat);
                }
            }
            catch (Exception e)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset, and the failing
                // swathing is logged through its ToString().
                string fmsg = String.Format("{0} : Failed  : UpdateSwathingKeyFeaturesList [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), swathing.ToString());
                _loggingService.SaveLogFile(fmsg, String.Format("{0} : Exception : {1}.", fmsg, e.ToString()));
            }
        }

        /// <summary>
        /// Sets CurrentStatus.Product from the Product record with the highest DataIndex in the
        /// last log of LogDataLoadList. When there are no logs or no records, the product is a
        /// fresh default.
        /// </summary>
        public void LoadProductFromLog()
        {
            try
            {
                if (LogDataLoadList.Count > 0)
                {
                    // Reset before the lookup, so an empty record list or an exception during
                    // deserialization still leaves a default product rather than the previous one.
                    CurrentStatus.Product = new Model.Product();
                    // The last element of LogDataLoadList is the log whose product is restored.
                    List<LogSettingProfile> logExSettings = _falconDataService.GetDataListByLogDataId<LogSettingProfile>(LogDataLoadList[LogDataLoadList.Count - 1].Id, E_LogSettingProfileType.Product);
                    // OrderBy sorts by ascending DataIndex and is stable, so LastOrDefault picks
                    // the highest index; on equal indexes the later record from the query wins.
                    if (logExSettings.Count > 0)
                        CurrentStatus.Product = logExSettings.OrderBy(a => a.DataIndex).ToList().LastOrDefault().SerializedData.FromBinaryString<Model.Product>();
                }
                // Covers a deserialization that returns null, and the case where Product was null
                // and no log was loaded.
                if (CurrentStatus.Product == null)
                    CurrentStatus.Product = new Model.Product();
            }
            catch (Exception e)
            {

                string fmsg = String.Format("{0} : Failed  : LoadProductFromLog [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(fmsg, String.Format("{0} : Exception : {1}.", fmsg, e.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds CurrentStatus.Swathing from the Swathing records of the log named in
        /// keyFeatures, not the newest log. It then overlays the pattern totals and swath width
        /// kept in keyFeatures. The LogLoaded change is raised at the end even when nothing was
        /// loaded or the load failed.
        /// </summary>
        public void LoadSwathingFromLog(SwathingKeyFeatures keyFeatures)
        {
            if (LogDataLoadList.Count > 0)
            {
                try
                {
                    List<LogSettingProfile> logExSettings = _falconDataService.GetDataListByLogDataId<LogSettingProfile>(keyFeatures.InLogDataId, E_LogSettingProfileType.Swathing);

                    // Taken from the swathing in place before it is replaced, so it can be
                    // restored at the end if the loaded swathing has no end point.
                    MarkerPoint preSwathOutputMarker = CurrentStatus.Swathing.EndPoint.Default();

                    // With no records, the current swathing is kept and still goes through
                    // UpdateSwathing and the overlay below.
                    if (logExSettings.Count > 0)
                        CurrentStatus.Swathing = logExSettings.OrderBy(a => a.DataIndex).ToList().LastOrDefault().SerializedData.FromBinaryString<Swathing>();

                    if (CurrentStatus.Swathing != null)
                    {
                        CurrentStatus.Swathing = Swathing.UpdateSwathing(CurrentStatus.Swathing);
                    }
                    else
                    {
                        CurrentStatus.Swathing = new Swathing();
                    }

                    // A group id already in the loaded swathing is kept; keyFeatures only fills an
                    // empty one.
                    if (CurrentStatus.Swathing.SwathingGroupId.Equals(Guid.Empty)) CurrentStatus.Swathing.SwathingGroupId = keyFeatures.SwathingGroupId;
                    CurrentStatus.Swathing.SwathLinesUpdated = true;
                    // Area and time are assigned as objects, so from here the swathing and
                    // keyFeatures share them; the totals below copy only the Value.
                    CurrentStatus.Swathing.PatternArea = keyFeatures.PatternArea;
                    CurrentStatus.Swathing.PatternTime = keyFeatures.PatternTime;
                    // A missing total object is replaced with the one a new Swathing starts with,
                    // so the Value assignment after it has a target.
                    if (CurrentStatus.Swathing.PatternLiquidVolume == null)
                    {
                        CurrentStatus.Swathing.PatternLiquidVolume = new Swathing().PatternLiquidVolume;
                    }
                    CurrentStatus.Swathing.PatternLiquidVolume.Value = keyFeatures.PatternLiquidVolume.Value;
                    if (CurrentStatus.Swathing.PatternDryGateWeight == null)
                    {
                        CurrentStatus.Swathing.PatternDryGateWeight = new Swathing().PatternDryGateWeight;
                    }
                    CurrentStatus.Swathing.PatternDryGateWeight.Value = keyFeatures.PatternDryGateWeight.Value;
                    if (CurrentStatus.Swathing.PatternDryMeteredWeight == null)
                    {
                        CurrentStatus.Swathing.PatternDryMeteredWeight = new Swathing().PatternDryMeteredWeight;
                    }
                    CurrentStatus.Swathing.PatternDryMeteredWeight.Value = keyFeatures.PatternDryMeteredWeight.Value;
                    if (CurrentStatus.Swathing.SwathWidth == null)
                    {
                        CurrentStatus.Swathing.SwathWidth = new Swathing().SwathWidth;

                    }
                    CurrentStatus.Swathing.SwathWidth.Value = keyFeatures.SwathWidth.Value;

                    if (CurrentStatus.Swathing.EndPoint == null)
                        CurrentStatus.Swathing.EndPoint = preSwathOutputMarker;
                }
                catch (Exception e)
                {
                    string fmsg = String.Format("{0} : Failed  : LoadSwathingFromLog [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                    _loggingService.SaveLogFile(fmsg, String.Format("{0} : Exception : {1}.", fmsg, e.ToString()));
                }
            }
            // Outside the try block, so listeners are told the log was loaded after a failure too.
            CurrentStatus.StatusChanges.LogLoaded.SetStatusChange();
        }
        /// <summary>
        /// Sets CurrentStatus.ApplicationOffsetData from the log named in keyFeatures. If that log
        /// has no offset records, it tries the logs of other entries with the same name in
        /// AllSwathingKeyFeaturesList and uses the first one that has records. With an empty key
        /// list nothing is changed.
        /// </summary>
        public void LoadApplicationOffsetFromLog(SwathingKeyFeatures keyFeatures)
        {
            try
            {
                if (SwathingKeyFeaturesList == null || SwathingKeyFeaturesList.Count.Equals(0))
                    return;
                Guid InLogDataId = keyFeatures.InLogDataId;
                List<LogSettingProfile> logExSettings = _falconDataService.GetDataListByLogDataId<LogSettingProfile>(InLogDataId, E_LogSettingProfileType.ApplicationOffset);
                if (logExSettings.Count > 0)
                {
                    CurrentStatus.ApplicationOffsetData = logExSettings.OrderBy(a => a.DataIndex).ToList().LastOrDefault().SerializedData.FromBinaryString<ApplicationOffsetData>();
                    // The warning flag is only ever set to true here; a loaded offset that is not
                    // applied leaves it as it was.
                    if (CurrentStatus.ApplicationOffsetData.Applied)
                        CurrentStatus.ApplicationOffsetStatus.ShowLoadedOffsetWarning = true;
                }
                else
                {
                    string swathingName = keyFeatures.ToString();
                    // Entries are matched by their ToString() text, and the log already tried is
                    // excluded so it is not queried twice.
                    List<SwathingKeyFeatures> mline = (from a in AllSwathingKeyFeaturesList where a.ToString().Equals(swathingName) && !a.InLogDataId.Equals(InLogDataId) select a).ToList();
                    if (mline != null && mline.Count > 0)
                    {
                        foreach (SwathingKeyFeatures ftmp in mline)
                        {
                            InLogDataId = ftmp.InLogDataId;
                            // An entry without a log id falls back to
                            // LogDataLoadList[indexInLogList]; UpdateSwathingKeyFeaturesList sets
                            // that index to 0, which is the first loaded log.
                            if (InLogDataId.Equals(Guid.Empty))
                                InLogDataId = LogDataLoadList[ftmp.indexInLogList].Id;

                            logExSettings = _falconDataService.GetDataListByLogDataId<LogSettingProfile>(InLogDataId, E_LogSettingProfileType.ApplicationOffset);
                            if (logExSettings.Count > 0)
                            {
                                CurrentStatus.ApplicationOffsetData = logExSettings.OrderBy(a => a.DataIndex).ToList().LastOrDefault().SerializedData.FromBinaryString<ApplicationOffsetData>();
                                if (CurrentStatus.ApplicationOffsetData.Applied)
                                    CurrentStatus.ApplicationOffsetStatus.ShowLoadedOffsetWarning = true;
                                // Stops at the first matching log with offset records, in
                                // AllSwathingKeyFeaturesList order.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

                string fmsg = String.Format("{0} : Failed  : LoadApplicationOffsetFromLog [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(fmsg, String.Format("{0} : Exception : {1}.", fmsg, e.ToString()));
            }
        }

        /// <summary>
        /// Sets CurrentStatus.ActivePolyList from the ActivePolyList records of the log named in
        /// keyFeatures, using the newest record. When there are no loaded logs or no records, the
        /// list is left unchanged.
        /// </summary>
        public void LoadActivePolysFromLogUsingKeyFeaturesList(SwathingKeyFeatures keyFeatures)
        {
            try
            {
                if (LogDataLoadList.Count > 0)
                {
                    List<LogSettingProfile> logExSettings = _falconDataService.GetDataListByLogDataId<LogSettingProfile>(keyFeatures.InLogDataId, E_LogSettingProfileType.ActivePolyList);
                    if (logExSettings.Count > 0)
                    {
                        LogSettingProfile tmpPoly = logExSettings.OrderBy(a => a.DataIndex).ToList().LastOrDefault();

                        CurrentStatus.ActivePolyList = tmpPoly.SerializedData.FromBinaryString<List<Guid>>();
                        // An empty newest list at DataIndex 1 falls back to the lowest-index
                        // record. For example, records at DataIndex 0 holding two ids and at
                        // DataIndex 1 holding none restore the two ids.
                        if (CurrentStatus.ActivePolyList.Count.Equals(0) && tmpPoly.DataIndex.Equals(1))
                            CurrentStatus.ActivePolyList = logExSettings.OrderBy(a => a.DataIndex).ToList().FirstOrDefault().SerializedData.FromBinaryString<List<Guid>>();
                    }
                }
                // Inside the try block, so if reading the records throws, the LogLoaded change is
                // not raised here.
                CurrentStatus.StatusChanges.LogLoaded.SetStatusChange();
            }
            catch (Exception e)
            {

                string fmsg = String.Format("{0} : Failed  : LoadActivePolysFromLogUsingKeyFeaturesList [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(fmsg, String.Format("{0} : Exception : {1}.", fmsg, e.ToString()));
            }
        }
        /// <summary>
        /// Works like LoadActivePolysFromLogUsingKeyFeaturesList, but reads from the last log in
        /// LogDataLoadList and also allows that list to be null.
        /// </summary>
        public void LoadActivePolysFromLog()
        {
            try
            {
                if (LogDataLoadList != null && LogDataLoadList.Count > 0)
                {
                    List<LogSettingProfile> logExSettings = _falconDataService.GetDataListByLogDataId<LogSettingProfile>(LogDataLoadList[LogDataLoadList.Count - 1].Id, E_LogSettingProfileType.ActivePolyList);
                    if (logExSettings.Count > 0)
                    {
                        LogSettingProfile tmpPoly = logExSettings.OrderBy(a => a.DataIndex).ToList().LastOrDefault();

                        CurrentStatus.ActivePolyList = tmpPoly.SerializedData.FromBinaryString<List<Guid>>();
                        if (CurrentStatus.ActivePolyList.Count.Equals(0) && tmpPoly.DataIndex.Equals(1))
                            CurrentStatus.ActivePolyList = logExSettings.OrderBy(a => a.DataIndex).ToList().FirstOrDefault().SerializedData.FromBinaryString<List<Guid>>();
                    }
                }
                CurrentStatus.StatusChanges.LogLoaded.SetStatusChange();
            }
            catch (Exception e)
            {

                string fmsg = String.Format("{0} : Failed  : LoadActivePolysFromLog [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
                _loggingService.SaveLogFile(fmsg, String.Format("{0} : Exception : {1}.", fmsg, e.ToString()));
            }
        }
       
        /// <summary>
        /// Rebuilds the product list for the active variable rate profile and lets the dry control
        /// settings view refresh. It then sets the VR swath width from SetPolygonVRRates, or falls
        /// back to 100 and marks the VR rates as not loaded.
        /// </summary>
        public void VariableRateProfileSelectionChange()
        {
            try
            {

                // Replaced before the profile checks, so with no variable rate profile the list is
                // empty and FindNearestVariableRateProduct returns null.
                CurrentStatus.VariableRateSelectedProductList = new List<DryProduct>();
                if (ApplicationDryGateSingleProfileModel.HasProductProfileOnly() && ApplicationDryGateSingleProfileModel.ActiveProfile().HasVariableRateProfile())
                {
                    // Products are added in the order of the profile's GUID list; a GUID matching
                    // several products adds each of them.
                    foreach (Guid guid in ApplicationDryGateSingleProfileModel.ActiveProfile().ActiveVariableRateProfile().ProductGuidList)
                    {
                        foreach (DryProduct product in ApplicationDryGateSingleProfileModel.ActiveProfile().DryProductList)
                        {
                            if (guid == product.Id)
                                CurrentStatus.VariableRateSelectedProductList.Add(product);
                        }
                    }
                }
                _eventAggregator.GetEvent<ApplicationDryControlSettingsViewUpdateEvent>().Publish();

                double newSpacingVR = SetPolygonVRRates();

                // Only a positive, finite result is used; 0, a negative value, double.MaxValue or
                // NaN all fail the test and give the fallback.
                if ((newSpacingVR > 0) && (newSpacingVR < double.MaxValue))
                {
                    CurrentStatus.LastDryGatePreparation.VRSwathWidth.Value = newSpacingVR;
                    CurrentStatus.TLElectricGateStatus.VRSwathWidth.Value = newSpacingVR;
                    CurrentStatus.LastDryGatePreparation.LoadingVRRatesGood = true;
                }
                else
                {
                    CurrentStatus.LastDryGatePreparation.VRSwathWidth.Value = 100;
                    CurrentStatus.TLElectricGateStatus.VRSwathWidth.Value = 100;
                    CurrentStatus.LastDryGatePreparation.LoadingVRRatesGood = false;
                }
            }
            catch (Exception e)
            {

                string fmsg = String.Format("{0} : Failed  : VariableRateProfileSelectionChange.", (DateTime.UtcNow + CurrentStatus.UTCOffset));
                _loggingService.SaveLogFile(fmsg, String.Format("{0} : Exception : {1}.", fmsg, e.ToString()));
            }

        }
        /// <summary>
        /// Builds a DryProduct for DryRate from the selected variable rate products, which must
        /// number at least two. An exact match with the lowest or highest rate returns a copy of
        /// that product. Below the lowest or above the highest rate, the two nearest products are
        /// extrapolated linearly; between them, the bracketing pair is interpolated. Every product
        /// returned carries the average lead times of all selected products.
        /// </summary>
        public DryProduct FindNearestVariableRateProduct(double DryRate)
        {
            double avgGateEdgeOnLeadTime = 0;
            double avgGateEdgeOffLeadTime = 0;

            if (CurrentStatus.VariableRateSelectedProductList.Count > 1)
            {
                List<double> originalData = new List<double>();
                foreach (DryProduct product in CurrentStatus.VariableRateSelectedProductList)
                {
                    originalData.Add(product.ApplicationRate.Value);

                    avgGateEdgeOnLeadTime += product.GateEdgeOnLeadTime.Value;
                    avgGateEdgeOffLeadTime += product.GateEdgeOffLeadTime.Value;
                }
                // A plain mean over all selected products; for example, on lead times of 0.2 and
                // 0.4 it gives 0.3.
                avgGateEdgeOnLeadTime = avgGateEdgeOnLeadTime / CurrentStatus.VariableRateSelectedProductList.Count;
                avgGateEdgeOffLeadTime = avgGateEdgeOffLeadTime / CurrentStatus.VariableRateSelectedProductList.Count;


                // Only the rates are sorted; products are found again by equal rate. When two
                // products share a rate, the low and high copies below keep the last one in list
                // order.
                originalData.Sort();
                double ratio = 0;
                DryProduct lowProduct = new DryProduct();
                DryProduct highProduct = new DryProduct();
                // Exact equality on doubles; a rate equal to an interior product rate is not
                // caught here but by the interpolation branch, where the ratio is 0.
                if (DryRate == originalData[0])
                {
                    foreach (DryProduct product in CurrentStatus.VariableRateSelectedProductList)
                    {
                        if (originalData[0] == product.ApplicationRate.Value)
                        {
                            DryProduct tmpProduct = product.Copy();

                            tmpProduct.GateEdgeOnLeadTime.Value = avgGateEdgeOnLeadTime;
                            tmpProduct.GateEdgeOffLeadTime.Value = avgGateEdgeOffLeadTime;

                            return tmpProduct;
                        }
                    }
                }
                else if (DryRate == originalData[originalData.Count - 1])
                {
                    foreach (DryProduct product in CurrentStatus.VariableRateSelectedProductList)
                    {
                        if (originalData[originalData.Count - 1] == product.ApplicationRate.Value)
                        {
                            DryProduct tmpProduct = product.Copy();

                            tmpProduct.GateEdgeOnLeadTime.Value = avgGateEdgeOnLeadTime;
                            tmpProduct.GateEdgeOffLeadTime.Value = avgGateEdgeOffLeadTime;

                            return tmpProduct;
                        }
                    }
                }
                else if (DryRate < originalData[0])
                {
                    // Extrapolates down from the two lowest rates. For example, rates 100 and 200
                    // with gate levels 10 and 20 at DryRate 50 give 10 - 50 * 10 / 100 = 5.
                    foreach (DryProduct product in CurrentStatus.VariableRateSelectedProductList)
                    {
                        if (originalData[0] == product.ApplicationRate.Value)
                        {
                            lowProduct = product.Copy();
                        }
                        if (originalData[1] == product.ApplicationRate.Value)
                        {
                            highProduct = product.Copy();
                        }
                    }

                    DryProduct newProduct = new DryProduct();
                    newProduct.ApplicationRate.Value = DryRate;
                    newProduct.GateLevel = (int)Math.Round(lowProduct.GateLevel - (lowProduct.ApplicationRate.Value - DryRate) * (highProduct.GateLevel - lowProduct.GateLevel) / (highProduct.ApplicationRate.Value - lowProduct.ApplicationRate.Value), 0);
                    // Gate level is held at 2 or more, swath width at 10 or more, and base speed
                    // at 100 or more.
                    if (newProduct.GateLevel <= 2)
                        newProduct.GateLevel = 2;

                    newProduct.SwathWidth.Value = lowProduct.SwathWidth.Value - (lowProduct.ApplicationRate.Value - DryRate) * (highProduct.SwathWidth.Value - lowProduct.SwathWidth.Value) / (highProduct.ApplicationRate.Value - lowProduct.ApplicationRate.Value);
                    if (newProduct.SwathWidth.Value < 10)
                        newProduct.SwathWidth.Value = 10;

                    newProduct.BaseSpeed.Value = lowProduct.BaseSpeed.Value - (lowProduct.ApplicationRate.Value - DryRate) * (highProduct.BaseSpeed.Value - lowProduct.BaseSpeed.Value) / (highProduct.ApplicationRate.Value - lowProduct.ApplicationRate.Value);
                    if (newProduct.BaseSpeed.Value <= 100)
                        newProduct.BaseSpeed.Value = 1 * 100;

                    newProduct.GateEdgeOnLeadTime.Value = avgGateEdgeOnLeadTime;
                    newProduct.GateEdgeOffLeadTime.Value = avgGateEdgeOffLeadTime;

                    return newProduct;
                }
                else if (DryRate > originalData[originalData.Count - 1])
                {
                    // Extrapolates up from the two highest rates, with no clamping. For example,
                    // rates 100 and 200 with gate levels 10 and 20 at DryRate 250 give 10 / 100 *
                    // 50 + 20 = 25.
                    foreach (DryProduct product in CurrentStatus.VariableRateSelectedProductList)
                    {
                        if (originalData[originalData.Count - 2] == product.ApplicationRate.Value)
                        {
                            lowProduct = product.Copy();
                        }
                        if (originalData[originalData.Count - 1] == product.ApplicationRate.Value)
                        {
                            highProduct = product.Copy();
                        }
                    }

                    DryProduct newProduct = new DryProduct();
                    newProduct.ApplicationRate.Value = DryRate;
                    newProduct.GateLevel = (int)Math.Round((highProduct.GateLevel - lowProduct.GateLevel) / (highProduct.ApplicationRate.Value - lowProduct.ApplicationRate.Value) * (DryRate - highProduct.ApplicationRate.Value) + highProduct.GateLevel, 0);
                    newProduct.SwathWidth.Value = (highProduct.SwathWidth.Value - lowProduct.SwathWidth.Value) / (highProduct.ApplicationRate.Value - lowProduct.ApplicationRate.Value) * (DryRate - highProduct.ApplicationRate.Value) + highProduct.SwathWidth.Value;
                    newProduct.BaseSpeed.Value = (highProduct.BaseSpeed.Value - lowProduct.BaseSpeed.Value) / (highProduct.ApplicationRate.Value - lowProduct.ApplicationRate.Value) * (DryRate - highProduct.ApplicationRate.Value) + highProduct.BaseSpeed.Value;

                    newProduct.GateEdgeOnLeadTime.Value = avgGateEdgeOnLeadTime;
                    newProduct.GateEdgeOffLeadTime.Value = avgGateEdgeOffLeadTime;

                    return newProduct;
                }
                else
                {
                    // Finds the pair with data[i] <= DryRate < data[i + 1]; any pair found has
                    // highIndex of at least 1.
                    int lowIndex = 0;
                    int highIndex = 0;
                    for (int i = 0; i < originalData.Count - 1; i++)
                    {
                        if (DryRate >= originalData[i] && DryRate < originalData[i + 1])
                        {
                            lowIndex = i;
                            highIndex = i + 1;
                            break;
                        }
                    }
                    // Both indexes stay 0 only when no pair was found, for example for a NaN rate,
                    // which fails every comparison above. The exception is not caught in this
                    // method.
                    if (lowIndex == 0 && highIndex == 0)
                    {
                        throw new Exception("low/high index =0");
                    }

                    foreach (DryProduct product in CurrentStatus.VariableRateSelectedProductList)
                    {
                        if (originalData[lowIndex] == product.ApplicationRate.Value)
                        {
                            lowProduct = product.Copy();
                        }
                        if (originalData[highIndex] == product.ApplicationRate.Value)
                        {
                            highProduct = product.Copy();
                        }
                    }
                    // For example, rates 100, 200 and 300 at DryRate 250 give lowIndex 1 and ratio
                    // 0.5, so gate levels 20 and 30 give 25.
                    ratio = (DryRate - originalData[lowIndex]) / (originalData[highIndex] - originalData[lowIndex]);

                    DryProduct newProduct = new DryProduct();
                    newProduct.ApplicationRate.Value = DryRate;
                    newProduct.GateLevel = (int)Math.Round(((ratio * (highProduct.GateLevel - lowProduct.GateLevel)) + lowProduct.GateLevel), 0);
                    newProduct.SwathWidth.Value = (ratio * (highProduct.SwathWidth.Value - lowProduct.SwathWidth.Value)) + lowProduct.SwathWidth.Value;
                    newProduct.BaseSpeed.Value = (ratio * (highProduct.BaseSpeed.Value - lowProduct.BaseSpeed.Value)) + lowProduct.BaseSpeed.Value;

                    newProduct.GateEdgeOnLeadTime.Value = avgGateEdgeOnLeadTime;
                    newProduct.GateEdgeOffLeadTime.Value = avgGateEdgeOffLeadTime;

                    return newProduct;
                }

            }

            // Reached only when fewer than two products are selected, because each branch above
            // returns or throws.
            return null;
        }
    }
}
