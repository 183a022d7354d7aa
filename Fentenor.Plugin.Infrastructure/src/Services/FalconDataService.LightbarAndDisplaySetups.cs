using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Repository;
using Fentenor.Units;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        #region public functions
        public LightbarDisplaysModel LoadLightbarDisplays()
        {
            LightbarDisplaysModel lightbarDisplaysModel = new LightbarDisplaysModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    SLDouble defaultApplicationHeightTolerance = new LightbarDisplay().ApplicationHeightTolerance;
                    SLDouble defaultErrorLimitForXtrackLEDS = new LightbarDisplay().WaitC_AngleErrorLimitForXtrackLEDS;

                    SLDouble defaultEdgeTriggerStartDistance = new LightbarDisplay().EdgeTriggerStartDistance;
                    SLDouble defaultEdgeTriggerStopDistance = new LightbarDisplay().EdgeTriggerStopDistance;
                    SLDouble defaultEdgeTriggerStartTime = new LightbarDisplay().EdgeTriggerStartTime;
                    SLDouble defaultEdgeTriggerStopTime = new LightbarDisplay().EdgeTriggerStopTime;
                    lightbarDisplaysModel = new LightbarDisplaysModel().FromPCSimBinaryFile<LightbarDisplaysModel>("LightbarDisplaysModel");
                    for (int k = 0; k < lightbarDisplaysModel.LightbarDisplayList.Count; k++)
                    {
                        lightbarDisplaysModel.LightbarDisplayList[k].ApplicationHeightTolerance =
                                SLDouble.RestoreUponLoad(
                                lightbarDisplaysModel.LightbarDisplayList[k].ApplicationHeightTolerance,
                                defaultApplicationHeightTolerance);
                        lightbarDisplaysModel.LightbarDisplayList[k].WaitC_AngleErrorLimitForXtrackLEDS =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].WaitC_AngleErrorLimitForXtrackLEDS,
                            defaultErrorLimitForXtrackLEDS);

                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartDistance =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartDistance,
                            defaultEdgeTriggerStartDistance);
                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopDistance =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopDistance,
                            defaultEdgeTriggerStopDistance);
                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartTime =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartTime,
                            defaultEdgeTriggerStartTime);
                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopTime =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopTime,
                            defaultEdgeTriggerStopTime);
                    }
                }
                else
                {
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.LightbarDisplay);
                    if (setupProfileList.Count > 0)
                        lightbarDisplaysModel = setupProfileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<LightbarDisplaysModel>();
                    bool hasSeenDefaultInList = false;
                    for (int k = 0; k < lightbarDisplaysModel.LightbarDisplayList.Count; k++)
                    {
                        if ((lightbarDisplaysModel.LightbarDisplayList[k].HeadingList == null) || (lightbarDisplaysModel.LightbarDisplayList[k].HeadingList.Count == 0))
                        {
                            lightbarDisplaysModel.LightbarDisplayList[k].HeadingList = new List<SLDouble>();
                            for (int j = 0; j < 18; j++)
                            {
                                lightbarDisplaysModel.LightbarDisplayList[k].HeadingList.Add(
                                    new SLDouble(
                                            "Heading Offset" + (j + 1).ToString(),
                                            j == 0 ? TrackingData.DegreeToRadian(0.5) : TrackingData.DegreeToRadian(j),
                                            E_ValueUnitTypes.Radians,
                                            E_ValueLimitType.WithLimits, E_ValueLimitType.None,
                                            0.0, TrackingData.DegreeToRadian(90.0), TrackingData.DegreeToRadian(0.5), E_FormatSpecifiers.F2,
                                            double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.F0,
                                            double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.F0
                                        )
                                    );
                            }
                        }
                        if ((lightbarDisplaysModel.LightbarDisplayList[k].XTrackList != null) && ( lightbarDisplaysModel.LightbarDisplayList[k].XTrackList.Count == 22))
                        {
                            for (int j = 0; j < lightbarDisplaysModel.LightbarDisplayList[k].XTrackList.Count; j++)
                            {
                                SLDouble xtx = new SLDouble("XTx", 0, E_ValueUnitTypes.Millimeters,
                                E_ValueLimitType.WithLimits, E_ValueLimitType.None,
                                0.0, 1500.0, 0.5, E_FormatSpecifiers.F2,
                                0.0, 5000.0, 0.5, E_FormatSpecifiers.F2,
                                double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.F0);
                                xtx.TextLabel = lightbarDisplaysModel.LightbarDisplayList[k].XTrackList[j].TextLabel;
                                xtx.Value = lightbarDisplaysModel.LightbarDisplayList[k].XTrackList[j].Value;
                                lightbarDisplaysModel.LightbarDisplayList[k].XTrackList[j] = xtx;
                            }
                        }
                        // if display is the default for both modes, then see if we need to swap that one out
                        if (lightbarDisplaysModel.LightbarDisplayList[k].IsDefaultFor == E_FlightMode.Unknown)
                        {
                            if (hasSeenDefaultInList)
                                lightbarDisplaysModel.LightbarDisplayList[k].IsDefaultFor = E_FlightMode.None;
                            else
                                hasSeenDefaultInList = true;
                        }
                        else
                        // if the display is the default for just one mode, then see if the other one is already set to default, if not, swap in.
                        if
                        (
                               (lightbarDisplaysModel.LightbarDisplayList[k].IsDefaultFor == E_FlightMode.Application)
                            || (lightbarDisplaysModel.LightbarDisplayList[k].IsDefaultFor == E_FlightMode.Helicopter)
                        )
                        {
                            if (!hasSeenDefaultInList)
                            {
                                lightbarDisplaysModel.LightbarDisplayList[k].IsDefaultFor = E_FlightMode.Unknown;
                                hasSeenDefaultInList = true;
                            }
                            else
                                lightbarDisplaysModel.LightbarDisplayList[k].IsDefaultFor = E_FlightMode.None;
                        }

                        lightbarDisplaysModel.LightbarDisplayList[k].ApplicationHeightTolerance =
                                SLDouble.RestoreUponLoad(
                                lightbarDisplaysModel.LightbarDisplayList[k].ApplicationHeightTolerance,
                                new LightbarDisplay().ApplicationHeightTolerance);

                        lightbarDisplaysModel.LightbarDisplayList[k].WaitC_AngleErrorLimitForXtrackLEDS =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].WaitC_AngleErrorLimitForXtrackLEDS,
                            new LightbarDisplay().WaitC_AngleErrorLimitForXtrackLEDS);

                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartDistance =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartDistance,
                            new LightbarDisplay().EdgeTriggerStartDistance);
                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopDistance =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopDistance,
                            new LightbarDisplay().EdgeTriggerStopDistance);
                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartTime =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStartTime,
                            new LightbarDisplay().EdgeTriggerStartTime);
                        lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopTime =
                            SLDouble.RestoreUponLoad(
                            lightbarDisplaysModel.LightbarDisplayList[k].EdgeTriggerStopTime,
                            new LightbarDisplay().EdgeTriggerStopTime);

                        if (lightbarDisplaysModel.LightbarDisplayList[k].TopRGBMode == Fentenor.Enums.E_LightbarTopBotttomDisplay.DEVTest_RGB_Encrypted_Route)
                            lightbarDisplaysModel.LightbarDisplayList[k].TopRGBMode = Fentenor.Enums.E_LightbarTopBotttomDisplay.RouteErrorDirection;
                        if (lightbarDisplaysModel.LightbarDisplayList[k].BottomRGBMode == Enums.E_LightbarTopBotttomDisplay.DEVTest_RGB_Encrypted_Route)
                            lightbarDisplaysModel.LightbarDisplayList[k].BottomRGBMode = Enums.E_LightbarTopBotttomDisplay.RouteErrorDirection;

                        for (int j = 0; j < lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList.Count; j++)
                        {
                            if (lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] == Enums.E_LightbarTextDisplay.DEV_TEST_Hdg360)
                                lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] = Enums.E_LightbarTextDisplay.Hdg360;
                            if (lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] == Enums.E_LightbarTextDisplay.TimeToWayPoint)
                                lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] = Enums.E_LightbarTextDisplay.TimeToWaypoint;
                            if (lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] == Enums.E_LightbarTextDisplay.BearingToWayPoint)
                                lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] = Enums.E_LightbarTextDisplay.BearingToWaypoint;
                            if (lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] == Enums.E_LightbarTextDisplay.WayPointText)
                                lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] = Enums.E_LightbarTextDisplay.WaypointText;
                            if (lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] == Enums.E_LightbarTextDisplay.DEVTest_WayPoint)
                                lightbarDisplaysModel.LightbarDisplayList[k].TextDisplayList[j] = Enums.E_LightbarTextDisplay.WaypointText;
                        }

                    } // for lightbars
                }

                foreach (LightbarDisplay ld in lightbarDisplaysModel.LightbarDisplayList)
                {
                    if (ld.AlternateTextForABList == null)
                    {
                        ld.AlternateTextForABList = new List<Enums.E_LightbarTextDisplay>();
                    }
                    if (ld.AlternateTextForABList.Count == 0)
                    {
                        ld.AlternateTextForABList.Add(Enums.E_LightbarTextDisplay.LeftAB);
                    }
                    if (ld.AlternateTextForABList.Count == 1)
                    {
                        ld.AlternateTextForABList.Add(Enums.E_LightbarTextDisplay.RightAB);
                    }
                    if (ld.AlternateTextForABList.Count == 2)
                    {
                        ld.AlternateTextForABList.Add(Enums.E_LightbarTextDisplay.LeftA);
                    }
                    if (ld.AlternateTextForABList.Count == 3)
                    {
                        ld.AlternateTextForABList.Add(Enums.E_LightbarTextDisplay.RightA);
                    }
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadLightbarDisplays [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return lightbarDisplaysModel;
        }

        public bool SaveLightbarDisplays(LightbarDisplaysModel data)
        {
            bool returnValue = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<LightbarDisplaysModel>("LightbarDisplaysModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Lightbar Displays Model",
                        ProfileType = E_ProfileType.LightbarDisplay,
                        IsActive = true,
                        JsonData = data.ToBinaryString<LightbarDisplaysModel>()
                    };
                    returnValue = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveLightbarDisplays [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return returnValue;
        }

        public void UpdateLightbarSetup(LightbarSetupModel data)
        {
            try
            {
                bool changed = false;
                if (data.DBVersion < 1) // first version
                {
                    data.DBVersion = 1;
                    changed = true;

                }
                if (data.DBVersion < 2) // April 30 changes
                {
                    LightbarSetupModel temp = new LightbarSetupModel();
                    data.DBVersion = 2;
                    data.DayColorScheme = temp.DayColorScheme;
                    data.NightColorScheme = temp.NightColorScheme;
                    changed = true;
                }
                if (data.DBVersion < 3) // May 12, 2020 changes - Added full virtual lightbar option!
                {
                    data.DBVersion = 3;
                    LightbarSetupModel temp = new LightbarSetupModel();
                    data.VirtualLightbar = temp.VirtualLightbar;
                    data.VirtualLightbarText = temp.VirtualLightbarText;
                    changed = true;
                }
                if (data.DBVersion < 4) // August 25, 2020 changed default for ZoopTime from 0 to 5000
                {
                    data.DBVersion = 4;
                    data.ZoopTime.Value = 5000;
                    changed = true;
                }
                if (data.DBVersion != 4) // Replace with the actual version number of this database
                                         // (ie, set to 1 by default, then update this as you make database changes)
                {
                    data.DBVersion = 4;
                    changed = true;
                }
                if (changed)
                    SaveLightbarSetup(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateLightbarSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
        }

        public LightbarSetupModel LoadLightbarSetup()
        {
            LightbarSetupModel lightbarSetupModel = new LightbarSetupModel();

            try
            {
                SLDouble defaultSmileHoldTime =  lightbarSetupModel.SmileHoldtime.Copy();
                SLDouble defaultLightbarMatrixBrightnessPercent = lightbarSetupModel.LightbarMatrixBrightnessPercent.Copy();
                SLDouble defaultLightbarRGBBrightnessPercent = lightbarSetupModel.LightbarRGBBrightnessPercent.Copy();

                if (_configManagerService.PCSimulatorMode)
                {
                    lightbarSetupModel = new LightbarSetupModel().FromPCSimBinaryFile<LightbarSetupModel>("LightbarSetupModel");
                }
                else
                {
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.LightbarSetup);
                    if (setupProfileList.Count > 0)
                        lightbarSetupModel = setupProfileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<LightbarSetupModel>();
                }

                if (lightbarSetupModel != null)
                {
                    lightbarSetupModel.SmileHoldtime =
                        SLDouble.RestoreUponLoad(lightbarSetupModel.SmileHoldtime, defaultSmileHoldTime);
                    lightbarSetupModel.LightbarMatrixBrightnessPercent =
                        SLDouble.RestoreUponLoad(lightbarSetupModel.LightbarMatrixBrightnessPercent, defaultLightbarMatrixBrightnessPercent);
                    lightbarSetupModel.LightbarRGBBrightnessPercent =
                        SLDouble.RestoreUponLoad(lightbarSetupModel.LightbarRGBBrightnessPercent, defaultLightbarRGBBrightnessPercent);
                }

            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadLightbarSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return lightbarSetupModel;
        }

        public bool SaveLightbarSetup(LightbarSetupModel data)
        {
            bool returnValue = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<LightbarSetupModel>("LightbarSetupModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Lightbar Setup Model",
                        ProfileType = E_ProfileType.LightbarSetup,
                        IsActive = true,
                        JsonData = data.ToBinaryString<LightbarSetupModel>()
                    };
                    returnValue = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveLightbarSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return returnValue;
        }

        public void UpdateDisplayLanguageModel(DisplayedLanguageModel data)
        {
            try
            {
                bool changed = false;
                if (data.DBVersion < 1) // first version
                {
                    data.DBVersion = 1;
                    changed = true;

                }
                if (data.DBVersion != 1) // Replace with the actual version number of this database
                                                    // (ie, set to 1 by default, then update this as you make database changes)
                {
                    data.DBVersion = 1;
                    changed = true;
                }
                if (changed)
                    SaveDisplayLanguageModel(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateDisplayLanguageModel [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
        }

        public DisplayedLanguageModel LoadDisplayLanguageModel()
        {
            DisplayedLanguageModel displayedLanguageModel = new DisplayedLanguageModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    displayedLanguageModel = new DisplayedLanguageModel().FromPCSimBinaryFile<DisplayedLanguageModel>("DisplayedLanguageModel");
                }
                else
                {
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DisplayLanguage);
                    if (setupProfileList.Count > 0)
                        displayedLanguageModel = setupProfileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DisplayedLanguageModel>();
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadLanguage [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return displayedLanguageModel;
        }

        public bool SaveDisplayLanguageModel(DisplayedLanguageModel data)
        {
            bool returnValue = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DisplayedLanguageModel>("DisplayedLanguageModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Display Language Model",
                        ProfileType = E_ProfileType.DisplayLanguage,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DisplayedLanguageModel>()
                    };
                    returnValue = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveDisplayLanguageModel [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return returnValue;
        }

        public void UpdateDisplayUnitSystem(DisplayUnitSystemModel data)
        {
            try
            {
                bool changed = false;
                if (data.DBVersion < 1) // first version
                {
                    data.DBVersion = 1;
                    changed = true;

                }
                if (data.DBVersion < 2)
                {
                    data.UnitSystemBarometricPressure = Enums.E_UnitSystem.English;
                    data.DBVersion = 2;
                    changed = true;

                }
                if (data.DBVersion != 2) // Replace with the actual version number of this database
                                         // (ie, set to 1 by default, then update this as you make database changes)
                {
                    data.DBVersion = 2;
                    changed = true;
                }
                if (changed)
                    SaveDisplayUnitSystem(data);
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateDisplayUnitSystem [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
        }

        public DisplayUnitSystemModel LoadDisplayUnitSystem()
        {
            DisplayUnitSystemModel displayUnitSystemModel = new DisplayUnitSystemModel();
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    displayUnitSystemModel = new DisplayUnitSystemModel().FromPCSimBinaryFile<DisplayUnitSystemModel>("DisplayUnitSystemModel");
                }
                else
                {
                    List<SetupProfile> setupProfileList = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DisplayUnitSystem);
                    if (setupProfileList.Count > 0)
                        displayUnitSystemModel = setupProfileList.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DisplayUnitSystemModel>();
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : LoadDisplayUnitSystem [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return displayUnitSystemModel;
        }

        public bool SaveDisplayUnitSystem(DisplayUnitSystemModel data)
        {
            bool returnValue = false;
            try
            {
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile<DisplayUnitSystemModel>("DisplayUnitSystemModel");
                }
                else
                {
                    SetupProfile setupProfile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Display Unit System Model",
                        ProfileType = E_ProfileType.DisplayUnitSystem,
                        IsActive = true,
                        JsonData = data.ToBinaryString<DisplayUnitSystemModel>()
                    };
                    returnValue = new SetupProfileRepository().SaveSetupProfile(setupProfile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : SaveDisplayUnitSystem [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
            return returnValue;
        }

        public void UpdateDisplayHotKeys(HotKeysModel data)
        {
            try
            {
                bool changed = false;
                if (data.DBVersion < 1) // first version
                {
                    data.DBVersion = 1;
                    changed = true;
                }
                if (data.DBVersion != 1) // Replace with the actual version number of this database
                                         // (ie, set to 1 by default, then update this as you make database changes)
                {
                    data.DBVersion = 1;
                    changed = true;
                }
                if (changed)
                {
                    SaveDisplayHotKeys(data);
                }
            }
            catch (Exception ex)
            {
                _logMessage = String.Format("{0} : Failed  : UpdateDisplayHotKeys [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, String.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                #if DEBUG
                throw (ex);
                #endif
            }
        }
        #endregion
    }
}
