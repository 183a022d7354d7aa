/*
 * Loads, migrates and saves the display hot key, screen control, screen display layout, AgLaser
 * and AIMMS settings models. Each Load method starts from a freshly built model, then either reads
 * a PC simulator binary file or, on the device, reads SetupProfile rows of one profile type and
 * deserializes the first active row's JsonData. Load methods then patch what was read: the hot key
 * and screen display loaders rewrite stored values, while the screen control, AgLaser and AIMMS
 * loaders pass captured default SLDouble values through SLDouble.RestoreUponLoad. Update methods
 * walk a model's DBVersion forward step by step, copying constructor defaults into the fields each
 * step introduces, and call the matching Save only if something changed. Every method catches its
 * own exceptions and writes them to _loggingService through the shared _logMessage field, so
 * callers get the default or partly built result instead of an exception.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class FalconDataService : IFalconDataService
    {
        #region Display HotKeys        
        /// <summary>
        /// Reads the hot key model, converts old eight-slot hot key sets into paged sets once, then
        /// normalises the default flags. Loading is guarded by an outer try. The migration and the
        /// flag fix are guarded by an inner try, so a failure there is logged and the model that
        /// was already loaded is still returned.
        /// </summary>
        public HotKeysModel LoadDisplayHotKeys()
        {
            // This fresh model is what the caller gets when no profile row exists, or when loading
            // throws before setupObject is reassigned.
            HotKeysModel setupObject = new HotKeysModel();
            try
            {
                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    setupObject = Extensions.FromPCSimBinaryFile<HotKeysModel>(new HotKeysModel(), typeof(HotKeysModel).Name);
                }
                else
                {
                    //Check SetupProfile table
                    SetupProfileRepository repo = new SetupProfileRepository();
                    List<SetupProfile> loadedProfile = repo.LoadProfile(Guid.Empty, E_ProfileType.DisplayHotKeys);
                    // Only the first row with IsActive set is deserialized. When the repository
                    // returns no rows, the default model built above is kept and goes through the
                    // same migration.
                    if (loadedProfile.Count > 0) setupObject = Extensions.FromBinaryString<HotKeysModel>((loadedProfile.Where(a => a.IsActive).FirstOrDefault().JsonData));                   
                }
                // A separate try means a failed migration or default fix cannot throw away the
                // model loaded above. The model is returned with whatever changes were made before
                // the failure.
                try
                {
                    // The flag makes the migration run only once, because it is set and saved at
                    // the end. If the loop throws first, the stored flag stays false and the next
                    // load runs the migration again from the stored data.
                    if (!setupObject.TransferredOldHotKeysToPaged)
                    {
                        // Older stored models may not have the paged list at all. Migrated sets
                        // are appended, so any paged sets already present stay ahead of them.
                        if(setupObject.HotKeyPagedSetList==null) setupObject.HotKeyPagedSetList = new List<HotKeysPagedSet>();
                        foreach (HotKeysSet set in setupObject.HotKeySetList)
                        {
                            // A nonzero slot 7 means the old set used its eighth key. For example,
                            // old keys [4,9,2,0,0,1,3,6] give page 0 = [4,9,2,0,0,1,3] and page 1
                            // slot 0 = 6. With slot 7 = 0, only page 0 is built. Reading slot 7
                            // needs every old list to hold at least eight entries; otherwise the
                            // inner catch logs the exception.
                            if (set.HotKeyList[7] != 0)
                            {
                                //if there is ext keys the transfer first 7 to new keypagedset first page and 8th to second page
                                setupObject.HotKeyPagedSetList.Add(new HotKeysPagedSet());
                                // Each new paged set opens on its first page and takes the old
                                // set's description and default flag. The description and flag are
                                // then checked by the default fix below.
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count-1].CurrentPage=0;
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeySetDescription = set.HotKeySetDescription;
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].IsDefaultFor = set.IsDefaultFor;
                                //first page has the first 7 hotkeys
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList.Add(new HotKeysPage());
                                // Page 0 takes old slots 0 to 6 one for one. The HotKeys array
                                // created by HotKeysPage must have at least seven slots for these
                                // writes to succeed.
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[0] = set.HotKeyList[0];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[1] = set.HotKeyList[1];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[2] = set.HotKeyList[2];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[3] = set.HotKeyList[3];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[4] = set.HotKeyList[4];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[5] = set.HotKeyList[5];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[6] = set.HotKeyList[6];
                                //second page has the 8th hotkey
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList.Add(new HotKeysPage());
                                // Only slot 0 of the second page is filled. Its other slots keep
                                // whatever HotKeysPage sets them to.
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[1].HotKeys[0] = set.HotKeyList[7];
                            }
                            else
                            {
                                //if not just transfer first 7 to new - count or page already set
                                setupObject.HotKeyPagedSetList.Add(new HotKeysPagedSet());
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count-1].CurrentPage=0;
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeySetDescription = set.HotKeySetDescription;
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].IsDefaultFor = set.IsDefaultFor;
                                // Without an eighth key the set gets a single page holding the
                                // same seven keys, and no second page is added.
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList.Add(new HotKeysPage());

                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[0] = set.HotKeyList[0];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[1] = set.HotKeyList[1];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[2] = set.HotKeyList[2];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[3] = set.HotKeyList[3];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[4] = set.HotKeyList[4];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[5] = set.HotKeyList[5];
                                setupObject.HotKeyPagedSetList[setupObject.HotKeyPagedSetList.Count - 1].HotKeyPageList[0].HotKeys[6] = set.HotKeyList[6];
                            }

                        }
                        // The flag is set before saving so that the stored copy records the
                        // migration. The boolean returned by SaveDisplayHotKeys is ignored; if the
                        // save fails, the stored flag is still false and the next load migrates
                        // again.
                        setupObject.TransferredOldHotKeysToPaged=true;
                        SaveDisplayHotKeys(setupObject);
                    }

                    //Fix for Displaying Defaults
                    bool isThereAny = false;
                    // Leaves at most one set flagged All and clears every Spray or Manual flag.
                    // For example, flags [Spray, All, Manual] become [All, NONE, NONE]: the first
                    // Spray is promoted, the later All is cleared, and Manual is cleared. Any
                    // other flag value passes through unchanged and does not count as a default.
                    for (int set = 0; set < setupObject.HotKeyPagedSetList.Count; set++)
                    {
                    
                        if (setupObject.HotKeyPagedSetList[set].IsDefaultFor == E_FlightMode.All)
                        {
                            if (isThereAny)
                            {
                                // A set flagged All after the first default has been seen loses
                                // its flag, so the earliest set in list order wins.
                                setupObject.HotKeyPagedSetList[set].IsDefaultFor = E_FlightMode.NONE;

                            }
                            else
                            {
                                isThereAny = true;
                            }
                        
                        }
                        else if (setupObject.HotKeyPagedSetList[set].IsDefaultFor == E_FlightMode.Spray || setupObject.HotKeyPagedSetList[set].IsDefaultFor == E_FlightMode.Manual)
                        {
                            // Spray or Manual is promoted to All only when no earlier set is the
                            // default yet; otherwise it is cleared to NONE.
                            if(!isThereAny)
                            {
                                setupObject.HotKeyPagedSetList[set].IsDefaultFor = E_FlightMode.All;
                                isThereAny = true;
                            }
                            else
                            {
                                setupObject.HotKeyPagedSetList[set].IsDefaultFor = E_FlightMode.NONE;
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    // The timestamp is UTC shifted by CurrentStatus.UTCOffset. The first string is
                    // the short message, and the second adds the full exception text.
                    _logMessage = string.Format("{0} : Failed  : Migrate to Paged Hotkeys [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
                }

            }
            catch (Exception ex)
            {
                // Covers the repository read and deserialization. setupObject keeps whatever it
                // held when the exception was thrown.
                _logMessage = string.Format("{0} : Failed  : LoadHotKeys [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return setupObject;
        }
        /// <summary>
        /// Writes the hot key model either to the simulator file named after the type, or as an
        /// active DisplayHotKeys SetupProfile row keyed by the model's Id. Only the repository
        /// branch assigns result. The simulator branch and any caught exception therefore return
        /// false even when the file was written.
        /// </summary>
        public bool SaveDisplayHotKeys(HotKeysModel data)
        {
            bool result = false;
            try
            {
                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(typeof(HotKeysModel).Name);
                }
                else
                {
                    // JsonData holds the ToBinaryString output, which LoadDisplayHotKeys reads
                    // back with FromBinaryString. The row is always marked active so that the
                    // loader's IsActive filter finds it.
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Display Hot Keys Model",
                        ProfileType = E_ProfileType.DisplayHotKeys,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    SetupProfileRepository repo = new SetupProfileRepository();
                    result = repo.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveHotKeys [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion
        #region Display Control        
        /// <summary>
        /// Brings a screen control model up to DBVersion 5 in steps and saves it only if a step
        /// changed it. For example, a model at version 3 runs the version 4 and version 5 steps:
        /// ObstacleLines, InclusionPolys and ExclusionPolys are replaced with defaults, DBVersion
        /// becomes 5, and one save follows. A model already at 5 is not saved.
        /// </summary>
        public void UpdateDisplayControl(ScreenControlModel data)
        {
            try
            {
                bool safeToSave = false;
                // Versions 1 and 2 added nothing that needs filling, so these steps only move the
                // number forward. They still mark the model for saving.
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    safeToSave = true;
                }
                if (data.DBVersion < 2)
                {
                    data.DBVersion = 2;
                    safeToSave = true;
                }
                if (data.DBVersion < 3)
                {
                    // Version 3 switches polygon labels on, whatever the stored value was.
                    data.ShowPolyLabels = true;
                    data.DBVersion = 3;
                    safeToSave = true;
                }
                if(data.DBVersion<4)
                {
                    // A new ScreenControlModel supplies the constructor defaults. Each step builds
                    // its own instance just to copy the fields that step introduces.
                    ScreenControlModel defaultModel = new ScreenControlModel();
                    data.ObstacleLines = defaultModel.ObstacleLines;
                    data.DBVersion = 4;
                    safeToSave = true;
                }
                if (data.DBVersion < 5)
                {
                    ScreenControlModel defaultModel = new ScreenControlModel();
                    data.InclusionPolys = defaultModel.InclusionPolys;
                    data.ExclusionPolys = defaultModel.ExclusionPolys;
                    data.DBVersion = 5;
                    safeToSave = true;
                }
                // After the steps the version is at least 5, so this only catches stored versions
                // above 5. Those are forced back to 5 and saved.
                if (data.DBVersion != 5)
                {
                    data.DBVersion = 5;
                    safeToSave = true;
                }
                if (safeToSave) SaveDisplayControl(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateDisplayControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Loads the screen control model and repairs values that old or partial data leaves at
        /// zero or in a retired form. Simulator data gets the same fix-ups as device data.
        /// </summary>
        public ScreenControlModel LoadDisplayControl()
        {
            ScreenControlModel setupObject = new ScreenControlModel();
            try
            {
                // The default ClearTracksTime is copied before setupObject can be replaced,
                // because reassignment discards the fresh instance that holds the default.
                var storedClearTracksTime = setupObject.ClearTracksTime.Copy();
                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    setupObject = Extensions.FromPCSimBinaryFile<ScreenControlModel>(new ScreenControlModel(), typeof(ScreenControlModel).Name);
                }
                else
                {
                    //Check SetupProfile table
                    SetupProfileRepository repo = new SetupProfileRepository();
                    List<SetupProfile> loadedProfile = repo.LoadProfile(Guid.Empty, E_ProfileType.ScreenControl);
                    if (loadedProfile.Count > 0) setupObject = Extensions.FromBinaryString<ScreenControlModel>((loadedProfile.Where(a => a.IsActive).FirstOrDefault().JsonData));
                }

                // If deserialization returns null, the fix-ups are skipped and null is returned to
                // the caller.
                if (setupObject != null)
                {
                    // The loaded value and the captured default are passed together to
                    // SLDouble.RestoreUponLoad, and its result replaces the field.
                    setupObject.ClearTracksTime = SLDouble.RestoreUponLoad(setupObject.ClearTracksTime, storedClearTracksTime);

                    // A stored zero is treated as unset, so map opacity becomes 1 and button
                    // opacity becomes 0.7 below. A zero opacity therefore cannot survive a load.
                    if (setupObject.MapOpacity.Equals(0)) setupObject.MapOpacity = 1;

                    if (setupObject.ButtonOpacity.Equals(0)) setupObject.ButtonOpacity = 0.7;

                    // The combined motion mode is split in two: the screen motion becomes
                    // AircraftStationary and the separate AutoZoom switch is turned on.
                    if (setupObject.ScreenMotion == E_ScreenMotion.AircraftStationaryWithAutoZoom)
                    {
                        setupObject.ScreenMotion = E_ScreenMotion.AircraftStationary;
                        setupObject.AutoZoom = true;
                    }
                    // Each bound is checked separately. A zero minimum becomes 18 and a zero
                    // maximum becomes 12, while a nonzero value on the other bound stays as
                    // stored.
                    if (setupObject.AutoZoomMin.Equals(0)) setupObject.AutoZoomMin = 18;
                    if (setupObject.AutoZoomMax.Equals(0)) setupObject.AutoZoomMax = 12;
                }

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : ScreenControlModel [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return setupObject;
        }

        /// <summary>
        /// Saves the model the same way as SaveDisplayHotKeys, as a ScreenControl profile row or
        /// simulator file. It returns true only from a successful repository save.
        /// </summary>
        public bool SaveDisplayControl(ScreenControlModel data)
        {
            bool result = false;
            try
            {
                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(typeof(ScreenControlModel).Name);
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Display Screen Control Model",
                        ProfileType = E_ProfileType.ScreenControl,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    SetupProfileRepository repo = new SetupProfileRepository();
                    result = repo.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveScreenControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion

        #region ScreenPagesModel        
        /// <summary>
        /// Keeps the screen displays model at DBVersion 1. For example, 0 becomes 1 and is saved, 1
        /// is left alone and not saved, and 4 is reset to 1 and saved.
        /// </summary>
        public void UpdateScreenDisplays(ScreenDisplaysModel data)
        {
            try
            {
                bool safeToSave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    safeToSave = true;
                }
                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    safeToSave = true;
                }
                if (safeToSave) SaveScreenDisplays(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateScreenDisplays [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the screen display layouts. On the device it also normalises default flags and
        /// remaps retired button and top display entries. The simulator branch returns the file
        /// contents without those fix-ups.
        /// </summary>
        public ScreenDisplaysModel LoadScreenDisplays()
        {
            ScreenDisplaysModel setupObject = new ScreenDisplaysModel();
            try
            {
                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    setupObject = Extensions.FromPCSimBinaryFile<ScreenDisplaysModel>(new ScreenDisplaysModel(), typeof(ScreenDisplaysModel).Name);
                }
                else
                {
                    //Check SetupProfile table
                    SetupProfileRepository repo = new SetupProfileRepository();
                    List<SetupProfile> loadedProfile = repo.LoadProfile(Guid.Empty, E_ProfileType.DisplayScreenDisplay);
                    // Same first-active-row rule as the other loaders. With no rows, the default
                    // model's ScreenDisplayList is the one that gets normalised.
                    if (loadedProfile.Count > 0) setupObject = Extensions.FromBinaryString<ScreenDisplaysModel>((loadedProfile.Where(a => a.IsActive).FirstOrDefault().JsonData));

                    //Fix for Displaying Defaults
                    bool isThereAny = false;
                    // Uses the same single-default rule as the hot key loader. The earliest All,
                    // or the earliest Spray or Manual promoted to All, stays the default, and
                    // later ones become NONE.
                    for (int a = 0; a < setupObject.ScreenDisplayList.Count; a++)
                    {

                        if (setupObject.ScreenDisplayList[a].IsDefaultFor == E_FlightMode.All)
                        {
                            if (isThereAny)
                            {
                                setupObject.ScreenDisplayList[a].IsDefaultFor = E_FlightMode.NONE;

                            }
                            else
                            {
                                isThereAny = true;
                            }

                        }
                        else if (setupObject.ScreenDisplayList[a].IsDefaultFor == E_FlightMode.Spray || setupObject.ScreenDisplayList[a].IsDefaultFor == E_FlightMode.Manual)
                        {
                            if (!isThereAny)
                            {
                                setupObject.ScreenDisplayList[a].IsDefaultFor = E_FlightMode.All;
                                isThereAny = true;
                            }
                            else
                            {
                                setupObject.ScreenDisplayList[a].IsDefaultFor = E_FlightMode.NONE;
                            }
                        }

                        // Left buttons are rewritten in place, so the list length does not change.
                        // Each entry goes through every test in order, so a value written by one
                        // test is also checked by the tests after it.
                        for (int b = 0; b < setupObject.ScreenDisplayList[a].LeftDisplayButtonList.Count; b++)
                        {

                            //AddUltrasonics
                            if (setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] == E_ScreenInfoLeftButtons.CommandHandeling)
                            {
                                setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] = E_ScreenInfoLeftButtons.Ultrasonics;
                            }
                            if (setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] == E_ScreenInfoLeftButtons.ScreenControl)
                            {
                                setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] = E_ScreenInfoLeftButtons.UltrasonicControl;
                            }
                            if (setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] == E_ScreenInfoLeftButtons.DevicesSetup)
                            {
                                setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] = E_ScreenInfoLeftButtons.UltrasonicDevice;
                            }
                            //New Layers has been bumped out of the list
                            if (setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] == E_ScreenInfoLeftButtons.MapLayers)
                            {
                                // MapLayers and ProductCalibrate both become USB, so two entries
                                // from old data can end up as the same button.
                                setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] = E_ScreenInfoLeftButtons.USB;
                            }
                            //really just the calibrate button and it is completely new list of top things
                            if (setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] == E_ScreenInfoLeftButtons.ProductCalibrate)
                            {
                                setupObject.ScreenDisplayList[a].LeftDisplayButtonList[b] = E_ScreenInfoLeftButtons.USB;
                            }
                        }
                        //topdisplay switched product and spacer
                        for (int c = 0; c < setupObject.ScreenDisplayList[a].TopDisplayList.Count; c++)
                        {
                            //AddNeedleValve
                            if (setupObject.ScreenDisplayList[a].TopDisplayList[c] == E_ScreenInfoTopDisplay.WindMeter)
                            {
                                // Top display entries are replaced in place as well. The three
                                // wind and weather entries map to the needle valve entries, and
                                // the two retired entries below both become SpacerTopLeft, so each
                                // list keeps its length.
                                setupObject.ScreenDisplayList[a].TopDisplayList[c] = E_ScreenInfoTopDisplay.NeedleValve;
                            }
                            if (setupObject.ScreenDisplayList[a].TopDisplayList[c] == E_ScreenInfoTopDisplay.Weather)
                            {
                                setupObject.ScreenDisplayList[a].TopDisplayList[c] = E_ScreenInfoTopDisplay.NeedleHistory;
                            }
                            if (setupObject.ScreenDisplayList[a].TopDisplayList[c] == E_ScreenInfoTopDisplay.WindHistory)
                            {
                                setupObject.ScreenDisplayList[a].TopDisplayList[c] = E_ScreenInfoTopDisplay.NeedleStatus;
                            }
                            //really just the calibrate button and it is completely new list of top things

                            if (setupObject.ScreenDisplayList[a].TopDisplayList[c] == E_ScreenInfoTopDisplay.FirstButtonGroup)
                            {
                                setupObject.ScreenDisplayList[a].TopDisplayList[c] = E_ScreenInfoTopDisplay.SpacerTopLeft;
                            }
                            if (setupObject.ScreenDisplayList[a].TopDisplayList[c] == E_ScreenInfoTopDisplay.ProductCalibration)
                            {
                                setupObject.ScreenDisplayList[a].TopDisplayList[c] = E_ScreenInfoTopDisplay.SpacerTopLeft;
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadScreenDisplays [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return setupObject;
        }

        /// <summary>
        /// Stores the layout as an active DisplayScreenDisplay row or a simulator file. The
        /// remapping done by LoadScreenDisplays is only written back when this save is called.
        /// </summary>
        public bool SaveScreenDisplays(ScreenDisplaysModel data)
        {
            bool result = false;
            try
            {
                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(typeof(ScreenDisplaysModel).Name);
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "Screen Displays Model",
                        ProfileType = E_ProfileType.DisplayScreenDisplay,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    SetupProfileRepository repo = new SetupProfileRepository();
                    result = repo.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveScreenDisplay [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion        
        #region AgLaserModel
        /// <summary>
        /// Keeps the AgLaser model at DBVersion 1. Any other version is reset to 1 and saved, and a
        /// model already at 1 is not written.
        /// </summary>
        public void UpdateAgLaser(AgLaserModel data)
        {
            try
            {
                bool safeToSave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    safeToSave = true;
                }
                if (data.DBVersion != 1)
                {
                    data.DBVersion = 1;
                    safeToSave = true;
                }
                if (safeToSave) SaveAgLaser(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateAgLaser [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Loads the AgLaser model and passes its three SLDouble values through
        /// SLDouble.RestoreUponLoad. No other fields are changed.
        /// </summary>
        public AgLaserModel LoadAgLaser()
        {
            AgLaserModel setupObject = new AgLaserModel();
            try
            {
                // The offset and the two height defaults are copied from the fresh model before
                // loading can replace it.
                var storedAgLaserOffset = setupObject.AgLaserOffset.Copy();
                var storedAgLaserMaxHeight = setupObject.AgLaserMaxHeight.Copy();
                var storedAgLaserMinHeight = setupObject.AgLaserMinHeight.Copy();

                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    setupObject = Extensions.FromPCSimBinaryFile<AgLaserModel>(new AgLaserModel(), typeof(AgLaserModel).Name);
                }
                else
                {
                    //Check SetupProfile table
                    SetupProfileRepository repo = new SetupProfileRepository();
                    List<SetupProfile> loadedProfile = repo.LoadProfile(Guid.Empty, E_ProfileType.DevicesAgLaser);
                    if (loadedProfile.Count > 0) setupObject = Extensions.FromBinaryString<AgLaserModel>((loadedProfile.Where(a => a.IsActive).FirstOrDefault().JsonData));
                }

                if(setupObject != null)
                {
                    // Each loaded value is paired with its own captured default, and the result
                    // replaces the field. A null model skips this step and is returned as null.
                    setupObject.AgLaserOffset = SLDouble.RestoreUponLoad(setupObject.AgLaserOffset, storedAgLaserOffset);
                    setupObject.AgLaserMaxHeight = SLDouble.RestoreUponLoad(setupObject.AgLaserMaxHeight, storedAgLaserMaxHeight);
                    setupObject.AgLaserMinHeight = SLDouble.RestoreUponLoad(setupObject.AgLaserMinHeight, storedAgLaserMinHeight);
                }
                

            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadAgLaser [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return setupObject;
        }

        /// <summary>
        /// Writes an active DevicesAgLaser row or a simulator file named after the type, returning
        /// false from the simulator branch and on any exception.
        /// </summary>
        public bool SaveAgLaser(AgLaserModel data)
        {
            bool result = false;
            try
            {
                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    data.ToPCSimBinaryFile(typeof(AgLaserModel).Name);
                }
                else
                {
                    SetupProfile profile = new SetupProfile()
                    {
                        Id = data.Id,
                        ProfileName = "AgLaser Model",
                        ProfileType = E_ProfileType.DevicesAgLaser,
                        IsActive = true,
                        JsonData = data.ToBinaryString()
                    };
                    SetupProfileRepository repo = new SetupProfileRepository();
                    result = repo.SaveSetupProfile(profile);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : SaveAgLaser [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return result;
        }
        #endregion
        #region DevicesAIMMSModel
        /// <summary>
        /// Brings the AIMMS model up to DBVersion 3. For example, a model at version 1 has its five
        /// leg and variance thresholds reset to defaults, then its BaudRate reset, ends at version
        /// 3 and is saved once. A model at 3 is left alone, and a model above 3 is reset to 3 and
        /// saved.
        /// </summary>
        public void UpdateAIMMS(DevicesAIMMSModel data)
        {
            try
            {
                bool safeToSave = false;
                if (data.DBVersion < 1)
                {
                    data.DBVersion = 1;
                    safeToSave = true;
                }
                if (data.DBVersion < 2)
                {
                    DevicesAIMMSModel defaultModel = new DevicesAIMMSModel();
                    // Version 2 overwrites all five threshold values with the constructor
                    // defaults, including any values the user had stored.
                    data.LegDuration = defaultModel.LegDuration;
                    data.MaxHeadingVariance = defaultModel.MaxHeadingVariance;
                    data.MaxAltitudeVariance = defaultModel.MaxAltitudeVariance;
                    data.MaxAOAPressureDifferential = defaultModel.MaxAOAPressureDifferential;
                    data.MaxSideSlipDifferential = defaultModel.MaxSideSlipDifferential;
                    data.DBVersion = 2;
                    safeToSave = true;
                }
                if (data.DBVersion < 3)
                {
                    DevicesAIMMSModel defaultModel = new DevicesAIMMSModel();
                    // Version 3 replaces the stored baud rate with the default.
                    data.BaudRate = defaultModel.BaudRate;
                    data.DBVersion = 3;
                    safeToSave = true;
                }
                if (data.DBVersion != 3)
                {
                    data.DBVersion = 3;
                    safeToSave = true;
                }
                if (safeToSave) SaveAIMMS(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateAIMMS [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }
        /// <summary>
        /// Loads the AIMMS model and passes its five SLDouble thresholds through
        /// SLDouble.RestoreUponLoad, the same five fields that UpdateAIMMS resets at version 2.
        /// </summary>
        public DevicesAIMMSModel LoadAIMMS()
        {
            DevicesAIMMSModel setupObject = new DevicesAIMMSModel();
            try
            {
                // Defaults are captured from the fresh model before the load can replace it, one
                // copy per restored field.
                var storedLegDuration = setupObject.LegDuration.Copy();
                var storedMaxHeadingVariance = setupObject.MaxHeadingVariance.Copy();
                var storedMaxAltitudeVariance = setupObject.MaxAltitudeVariance.Copy();
                var storedMaxAOAPressureDifferential = setupObject.MaxAOAPressureDifferential.Copy();
                var storedMaxSideSlipDifferential = setupObject.MaxSideSlipDifferential.Copy();

                //Check PC/Datalogger environment
                if (_configManagerService.PCSimulatorMode)
                {
                    // The simulator file is read under the fixed name "AIMMSModel" rather than the
                    // type's name, which the other loaders in this file use.
                    setupObject = Extensions.FromPCSimBinaryFile<DevicesAIMMSModel>(new DevicesAIMMSModel(), "AIMMSModel");
                }
                else
                {
                    //Check SetupProfile table
                    SetupProfileRepository repo = new SetupProfileRepository();
                    List<SetupProfile> loadedProfile = repo.LoadProfile(Guid.Empty, E_ProfileType.DevicesAIMMS);
                    if (loadedProfile.Count > 0) setupObject = Extensions.FromBinaryString<DevicesAIMMSModel>((loadedProfile.Where(a => a.IsActive).FirstOrDefault().JsonData));
                }

                //Pass along saved Unit Value or Passed Values or Language Type of Display Values(Long/Short)
                if (setupObject != null)
                {
                    // Each field is paired with its own captured default. Without these steps the
                    // loaded SLDouble values would be returned as deserialized.
                    setupObject.LegDuration = SLDouble.RestoreUponLoad(setupObject.LegDuration, storedLegDuration);
                    setupObject.MaxHeadingVariance = SLDouble.RestoreUponLoad(setupObject.MaxHeadingVariance, storedMaxHeadingVariance);
                    setupObject.MaxAltitudeVariance = SLDouble.RestoreUponLoad(setupObject.MaxAltitudeVariance, storedMaxAltitudeVariance);
                    setupObject.MaxAOAPressureDifferential = SLDouble.RestoreUponLoad(setupObject.MaxAOAPressureDifferential, storedMaxAOAPressureDifferential);
                    setupObject.MaxSideSlipDifferential = SLDouble.RestoreUponLoad(setupObject.MaxSideSlipDifferential, storedMaxSideSlipDifferential);
                }
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : LoadAIMMS [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            return setupObject;
        }
        #endregion
    }
}
