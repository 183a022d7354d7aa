/*
 * Persists and migrates two settings models, the data setup and the retention counters, choosing
 * on each call between a simulator binary file and the setup profile repository according to
 * _configManagerService.PCSimulatorMode. The Load methods deserialize the active stored profile or
 * fall back to a default-constructed model. The Update methods bring an older DBVersion up to the
 * current layout and call the matching Save method only when something changed. The Save methods
 * write the whole object back. Each load, update and save method catches its own exceptions and
 * reports them through _loggingService, so callers get a default or partly loaded model, or false,
 * instead of an exception.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;

namespace Fentenor.Plugin.Infrastructure.Services
   {
   public partial class FalconDataService : IFalconDataService
      {
      // Converts the list to an observable collection, optionally sorted by name;
      // null entries are replaced by empty items.
      public static ObservableCollection<AssignmentData> ConvertDataToObservableCollection(List<AssignmentData> datalist, Boolean sort = true)
         {
         // datalist must not be null, since both Sort and the loop below dereference it; an empty
         // list yields an empty collection.
         ObservableCollection<AssignmentData> filelist = new ObservableCollection<AssignmentData>();
         if (sort)
            {
            // Sorting changes the caller's list in place; null entries and null names sort first.
            datalist.Sort((a, b) => string.Compare(a?.Name, b?.Name));
            }

         foreach (AssignmentData FileName in datalist)
            {
            // Each null entry becomes a placeholder with an empty name and OnCloud false, so the
            // output has as many items as the input, in the same order.
            if (FileName == null)
               filelist.Add(new AssignmentData() { Name = string.Empty, OnCloud = false });
            else
               filelist.Add(FileName);
            }
         return filelist;
         }

      private void SaveGPSDataTick(object sender, EventArgs e)
         {
         }

      /// <summary>
      /// Creates the fixed log folder on first use, then appends the message with a trailing
      /// newline to ERROR_LOG_FILE_NAME inside it, so each call adds to the end of the file.
      /// </summary>
      private void SaveErrorLogFile(string errorMessage)
         {
         if (!System.IO.Directory.Exists(@"C:\Logs\Falcon\"))
            System.IO.Directory.CreateDirectory(@"C:\Logs\Falcon\");
         System.IO.File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", ERROR_LOG_FILE_NAME), errorMessage + "\n");
         }

      #region Retention

      public DataSetupModel LoadDataSetupModel()
         {
         // Starts from a default model so that, if no profile exists or an exception is thrown
         // part way, the caller still receives a usable object.
         DataSetupModel dataSetupModel = new DataSetupModel();

         try
            {
            // Simulator mode reads the model back from the binary file that SaveDataSetup writes
            // under the same name, and skips the default-filling steps below.
            if(_configManagerService.PCSimulatorMode)
               {
               dataSetupModel = new DataSetupModel().FromPCSimBinaryFile<DataSetupModel>("DataSetupModel");
               }
            else
               {
               // Only the first profile marked active is deserialized. If profiles exist but none
               // is active, FirstOrDefault yields null, and the exception from reading JsonData is
               // caught below, leaving the default model.
               List<SetupProfile> list = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.DataSetup);
               if (list.Count > 0)
                  dataSetupModel = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<DataSetupModel>();

               // An empty format falls back to the translated default text for the current
               // language.
               if (string.IsNullOrEmpty(dataSetupModel.LogExportNameFormat)) // if user didn't put anything in file
                  dataSetupModel.LogExportNameFormat = TranslationSource.Instance["Global_Text_Default"];

               if (string.IsNullOrEmpty(dataSetupModel.LogExportPath))
                  {
                  // if it's empty, then try and read it from the path file
                  string LogPathFile = Path.Combine(AppConstants.APP_PATH, "Files", "LogExportPath.txt");
                  // The file's full text becomes the export path; a missing file leaves the path
                  // empty.
                  dataSetupModel.LogExportPath = File.Exists(LogPathFile) ? File.ReadAllText(LogPathFile) : string.Empty;
                  }
               }
            }
         catch (Exception e)
            {
            // The timestamp is UTC shifted by CurrentStatus.UTCOffset, the same local-time
            // convention used for the daily reset in LoadRetentionItems.
            _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadDataSetupModel [{CODE_FILE}].";
            _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {e}.");
            }
         return dataSetupModel;
         }

      /// <summary>
      /// Saves DataSetupModel, full object.
      /// </summary>
      /// <param name="data"></param>
      /// <returns>Didsave.</returns>
      public Boolean SaveDataSetup(DataSetupModel data)
         {
         // Only the repository result sets this, so in simulator mode the method returns false
         // even when the file write succeeds.
         Boolean didSave = false;
         try
            {
            if (_configManagerService.PCSimulatorMode)
               {
               data.ToPCSimBinaryFile<DataSetupModel>("DataSetupModel");
               }
            else
               {
               // The profile reuses the model's Id and is always marked active. It stores the full
               // model, serialized by ToBinaryString, in JsonData, which is what
               // LoadDataSetupModel reads back.
               SetupProfile profile = new SetupProfile { Id = data.Id, ProfileName = "Data Setup Model", ProfileType = E_ProfileType.DataSetup, IsActive = true, JsonData = data.ToBinaryString() };
               didSave = new SetupProfileRepository().SaveSetupProfile(profile);
               }
            }
         catch (Exception e)
            {
            // Failures are logged and reported to the caller as false, not rethrown.
            _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveDataSetup [{CODE_FILE}].";
            _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {e}.");

            }

         return didSave;
         }

      //**************************************************************************
      /// <summary>
      /// Short circuit updates to the data setup model, used when files are loaded.
      /// </summary>
      /// <param name="data"></param>
      public void UpdateDataSetupModel(DataSetupModel data)
         {
         try
            {
            // Set by any migration step that changes data, so the model is written back once at
            // the end instead of after each step.
            Boolean didSave = false;
            // DBVersion = 0

            if (data.DBVersion < 1)
               {
               // Version 0 models are raised to version 1 with ShiftOffsetPaintOnly switched on,
               // overriding whatever the stored flag held.
               data.DBVersion = 1;
               data.ShiftOffsetPaintOnly = true;
               didSave = true;
               }

               // Any other version, including a value above 1, is forced to 1 and saved; for
               // example, a stored 3 becomes 1 with its flags untouched.
               if (data.DBVersion != 1)
            //--------------------------------------------
            // Update to whatever version is current, include didSave where needed, 
            //--------------------------------------------
               {
               data.DBVersion = 1;
               didSave = true;
               }
               ///-------------------------------------------
               ShiftOffsetPaintOnly = data.ShiftOffsetPaintOnly;

               // The service-level ShiftOffsetPaintOnly is copied from data just above whether or
               // not a save follows. A failed save is logged inside SaveDataSetup rather than
               // thrown here.
               if (didSave) // save it if needed
               SaveDataSetup(data);
            }
         catch (Exception e)
            {
            _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateDataSetupModel [{CODE_FILE}].";
            _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {e}.");
           }
         }

      /// <summary>
      /// Short circuit updates to the retention items model, used when files are loaded.
      /// </summary>
      /// <param name="data"></param>
      public void UpdateRetentionItems(RetentionItemsModel data)
         {
         try
            {
            // The version checks run in ascending order and each one raises DBVersion, so one call
            // carries a model through every later step. For example, version 2 runs only the
            // version 3 and 4 steps and is saved once, at version 4.
            Boolean didSave = false;
            // DBVersion = 0
            if (data.DBVersion < 1)
               {
               data.DBVersion = 1;
               didSave = true;
               }

            //Added in version 2
            if (data.DBVersion < 2)
               {
               // Fields introduced in version 2 are filled with copies from a freshly constructed
               // model, so old stored data gets the constructor defaults for them.
               RetentionItemsModel defaultValues = new RetentionItemsModel();
               data.DailyLoadsFire = defaultValues.DailyLoadsFire.Copy();
               data.TotalLoadsFire = defaultValues.TotalLoadsFire.Copy();
               data.DBVersion = 2;
               didSave = true;
               }

            //add them for 3
            if (data.DBVersion < 3)
               {
               RetentionItemsModel defaultValues = new RetentionItemsModel();
               data.DailyWeightDryGate = defaultValues.DailyWeightDryGate.Copy();
               data.DailyWeightDryMetered = defaultValues.DailyWeightDryMetered.Copy();
               data.TotalWeightDryGate = defaultValues.TotalWeightDryGate.Copy();
               data.TotalWeightDryMetered = defaultValues.TotalWeightDryMetered.Copy();
               data.DBVersion = 3;
               didSave = true;
               }

            // add for version 4
            if (data.DBVersion < 4)
               {
               // Version 4 adds the LoadArea accumulators, again seeded from a fresh model's
               // defaults.
               RetentionItemsModel defaultValues = new RetentionItemsModel();
               data.LoadAreaDryGate = defaultValues.LoadAreaDryGate.Copy();
               data.LoadAreaDryMetered = defaultValues.LoadAreaDryMetered.Copy();
               data.LoadAreaLiquid = defaultValues.LoadAreaLiquid.Copy();
               data.DBVersion = 4;
               didSave = true;
               }

            // Catches versions above 4, which are set back to 4 and saved.
            if (data.DBVersion != 4)
            //--------------------------------------------
            // Update to whatever version is current, include didSave where needed, 
            //--------------------------------------------
               {
               data.DBVersion = 4;
               didSave = true;
               }
            ///-------------------------------------------

            // Save it if needed
            if (didSave)
               SaveRetentionItems(data);
            }
         catch (Exception e)
            {
            // Errors are logged only, so a failed migration leaves data partly updated in memory
            // and unsaved.
            _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateRetentionItems [{CODE_FILE}].";
            _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {e}.");
            }
         }

      /// <summary>
      /// Loads Retention Items for Area and Load
      /// </summary>
      /// <returns>RetentionItemsModel.</returns>
      public RetentionItemsModel LoadRetentionItems()
         {
         // The default model serves both as the fallback result and as the source of the fresh
         // accumulator copies taken next.
         RetentionItemsModel retentionItemsModel = new RetentionItemsModel();

         try
            {
            #region copy classes to be restored on load.
            // Keep the accumulating objects from being overwritten.
            SLDouble TotalAreaLiquid = retentionItemsModel.TotalAreaLiquid.Copy();
            // These copies come from the default-constructed model before it is replaced, so they
            // hold constructor defaults, not stored values. Each one is paired with its loaded
            // field by RestoreUponLoad below.
            SLDouble TotalAreaDryGate = retentionItemsModel.TotalAreaDryGate.Copy();
            SLDouble DailyAreaLiquid = retentionItemsModel.DailyAreaLiquid.Copy();
            SLDouble DailyAreaDryGate = retentionItemsModel.DailyAreaDryGate.Copy();
            SLDouble LoadAreaLiquid = retentionItemsModel.LoadAreaLiquid.Copy();
            SLDouble LoadAreaDryGate = retentionItemsModel.LoadAreaDryGate.Copy();
            SLDouble DailyAreaDryMetered = retentionItemsModel.DailyAreaDryMetered.Copy();
            SLDouble DailyTimeDryMetered = retentionItemsModel.DailyTimeDryMetered.Copy();
            SLDouble TotalAreaDryMetered = retentionItemsModel.TotalAreaDryMetered.Copy();
            SLDouble TotalTimeDryMetered = retentionItemsModel.TotalTimeDryMetered.Copy();
            SLDouble LoadAreaDryMetered = retentionItemsModel.LoadAreaDryMetered.Copy();
            SLDouble TotalTimeLiquid = retentionItemsModel.TotalTimeLiquid.Copy();
            SLDouble TotalTimeDryGate = retentionItemsModel.TotalTimeDryGate.Copy();
            SLDouble DailyTimeLiquid = retentionItemsModel.DailyTimeLiquid.Copy();
            SLDouble DailyTimeDryGate = retentionItemsModel.DailyTimeDryGate.Copy();
            SLDouble DailyVolumeLiquid = retentionItemsModel.DailyVolumeLiquid.Copy();
            SLDouble DailyWeightDryGate = retentionItemsModel.DailyWeightDryGate.Copy();
            SLDouble DailyWeightDryMetered = retentionItemsModel.DailyWeightDryMetered.Copy();
            SLDouble TotalVolumeLiquid = retentionItemsModel.TotalVolumeLiquid.Copy();
            SLDouble TotalWeightDryGate = retentionItemsModel.TotalWeightDryGate.Copy();
            SLDouble TotalWeightDryMetered = retentionItemsModel.TotalWeightDryMetered.Copy();
            // The load counters use SLInt and go through SLInt.RestoreUponLoad; DailyLoadsFire and
            // TotalLoadsFire are not copied here.
            SLInt DailyLoadsLiquid = retentionItemsModel.DailyLoadsLiquid.Copy();
            SLInt DailyLoadsDryGate = retentionItemsModel.DailyLoadsDryGate.Copy();
            SLInt DailyLoadsDryMetered = retentionItemsModel.DailyLoadsDryMetered.Copy();
            SLInt TotalLoadsLiquid = retentionItemsModel.TotalLoadsLiquid.Copy();
            SLInt TotalLoadsDryGate = retentionItemsModel.TotalLoadsDryGate.Copy();
            SLInt TotalLoadsDryMetered = retentionItemsModel.TotalLoadsDryMetered.Copy();
            #endregion

            if (_configManagerService.PCSimulatorMode)
               {
               // Simulator mode reads the file that SaveRetentionItems writes under the same name.
               retentionItemsModel = new RetentionItemsModel().FromPCSimBinaryFile<RetentionItemsModel>("RetentionItemsModel");
               }
            else
               {
               // As in LoadDataSetupModel, the first active RetentionItems profile is
               // deserialized. With no profiles, the default model is kept and still passes
               // through the restore and daily-reset steps.
               List<SetupProfile> list = new SetupProfileRepository().LoadProfile(Guid.Empty, E_ProfileType.RetentionItems);
               if (list.Count > 0)
                  retentionItemsModel = list.Where(a => a.IsActive).FirstOrDefault().JsonData.FromBinaryString<RetentionItemsModel>();
               }
   
            // Restore the accumulating objects from being overwritten.
            retentionItemsModel.TotalAreaLiquid = SLDouble.RestoreUponLoad(retentionItemsModel.TotalAreaLiquid, TotalAreaLiquid);
            // Each field is replaced by what RestoreUponLoad returns. Every call passes the loaded
            // object first and its default copy second.
            retentionItemsModel.TotalAreaDryGate = SLDouble.RestoreUponLoad(retentionItemsModel.TotalAreaDryGate, TotalAreaDryGate);
            retentionItemsModel.DailyAreaLiquid = SLDouble.RestoreUponLoad(retentionItemsModel.DailyAreaLiquid, DailyAreaLiquid);
            retentionItemsModel.DailyAreaDryGate = SLDouble.RestoreUponLoad(retentionItemsModel.DailyAreaDryGate, DailyAreaDryGate);
            retentionItemsModel.LoadAreaLiquid = SLDouble.RestoreUponLoad(retentionItemsModel.LoadAreaLiquid, LoadAreaLiquid);
            retentionItemsModel.LoadAreaDryGate = SLDouble.RestoreUponLoad(retentionItemsModel.LoadAreaDryGate, LoadAreaDryGate);
            retentionItemsModel.DailyAreaDryMetered = SLDouble.RestoreUponLoad(retentionItemsModel.DailyAreaDryMetered, DailyAreaDryMetered);
            retentionItemsModel.DailyTimeDryMetered = SLDouble.RestoreUponLoad(retentionItemsModel.DailyTimeDryMetered, DailyTimeDryMetered);
            retentionItemsModel.TotalAreaDryMetered = SLDouble.RestoreUponLoad(retentionItemsModel.TotalAreaDryMetered, TotalAreaDryMetered);
            retentionItemsModel.TotalTimeDryMetered = SLDouble.RestoreUponLoad(retentionItemsModel.TotalTimeDryMetered, TotalTimeDryMetered);
            retentionItemsModel.LoadAreaDryMetered = SLDouble.RestoreUponLoad(retentionItemsModel.LoadAreaDryMetered, LoadAreaDryMetered);
            retentionItemsModel.TotalTimeLiquid = SLDouble.RestoreUponLoad(retentionItemsModel.TotalTimeLiquid, TotalTimeLiquid);
            retentionItemsModel.TotalTimeDryGate = SLDouble.RestoreUponLoad(retentionItemsModel.TotalTimeDryGate, TotalTimeDryGate);
            retentionItemsModel.DailyTimeLiquid = SLDouble.RestoreUponLoad(retentionItemsModel.DailyTimeLiquid, DailyTimeLiquid);
            retentionItemsModel.DailyTimeDryGate = SLDouble.RestoreUponLoad(retentionItemsModel.DailyTimeDryGate, DailyTimeDryGate);
            retentionItemsModel.DailyVolumeLiquid = SLDouble.RestoreUponLoad(retentionItemsModel.DailyVolumeLiquid, DailyVolumeLiquid);
            retentionItemsModel.DailyWeightDryGate = SLDouble.RestoreUponLoad(retentionItemsModel.DailyWeightDryGate, DailyWeightDryGate);
            retentionItemsModel.DailyWeightDryMetered = SLDouble.RestoreUponLoad(retentionItemsModel.DailyWeightDryMetered, DailyWeightDryMetered);
            retentionItemsModel.TotalVolumeLiquid = SLDouble.RestoreUponLoad(retentionItemsModel.TotalVolumeLiquid, TotalVolumeLiquid);
            retentionItemsModel.TotalWeightDryGate = SLDouble.RestoreUponLoad(retentionItemsModel.TotalWeightDryGate, TotalWeightDryGate);
            retentionItemsModel.TotalWeightDryMetered = SLDouble.RestoreUponLoad(retentionItemsModel.TotalWeightDryMetered, TotalWeightDryMetered);
            // The integer counters follow the same pattern through SLInt.RestoreUponLoad.
            retentionItemsModel.DailyLoadsLiquid = SLInt.RestoreUponLoad(retentionItemsModel.DailyLoadsLiquid, DailyLoadsLiquid);
            retentionItemsModel.DailyLoadsDryGate = SLInt.RestoreUponLoad(retentionItemsModel.DailyLoadsDryGate, DailyLoadsDryGate);
            retentionItemsModel.DailyLoadsDryMetered = SLInt.RestoreUponLoad(retentionItemsModel.DailyLoadsDryMetered, DailyLoadsDryMetered);
            retentionItemsModel.TotalLoadsLiquid = SLInt.RestoreUponLoad(retentionItemsModel.TotalLoadsLiquid, TotalLoadsLiquid);
            retentionItemsModel.TotalLoadsDryGate = SLInt.RestoreUponLoad(retentionItemsModel.TotalLoadsDryGate, TotalLoadsDryGate);
            retentionItemsModel.TotalLoadsDryMetered = SLInt.RestoreUponLoad(retentionItemsModel.TotalLoadsDryMetered, TotalLoadsDryMetered);

            // Update the DailyAreaTime if necessary.
            if ((DateTime.UtcNow + CurrentStatus.UTCOffset).Year != retentionItemsModel.DailyAreaTimeDate.Year || 
               (DateTime.UtcNow + CurrentStatus.UTCOffset).Month != retentionItemsModel.DailyAreaTimeDate.Month ||
               (DateTime.UtcNow + CurrentStatus.UTCOffset).Date != retentionItemsModel.DailyAreaTimeDate.Date)
               {
               // The reset runs when today's local date (UTC plus CurrentStatus.UTCOffset) differs
               // from the date in DailyAreaTimeDate. For example, a stamp from yesterday at 23:50
               // checked today at 00:10 zeroes every daily counter, including DailyLoadsFire,
               // while the Total and LoadArea values are kept.
               retentionItemsModel.DailyAreaLiquid.Value = 0.0;
               retentionItemsModel.DailyAreaDryGate.Value = 0.0;
               retentionItemsModel.DailyAreaDryMetered.Value = 0.0;
               retentionItemsModel.DailyTimeDryGate.Value = 0.0;
               retentionItemsModel.DailyTimeDryMetered.Value = 0.0;
               retentionItemsModel.DailyTimeLiquid.Value = 0.0;
               retentionItemsModel.DailyVolumeLiquid.Value = 0.0;
               retentionItemsModel.DailyWeightDryGate.Value = 0.0;
               retentionItemsModel.DailyWeightDryMetered.Value = 0.0;
               retentionItemsModel.DailyLoadsDryGate.Value = 0;
               retentionItemsModel.DailyLoadsLiquid.Value = 0;
               retentionItemsModel.DailyLoadsDryMetered.Value = 0;
               retentionItemsModel.DailyLoadsFire.Value = 0;
               // Restamping with the current local time makes later loads on the same day skip the
               // reset. The change is not saved here, so it persists only once the caller saves
               // the returned model.
               retentionItemsModel.DailyAreaTimeDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
               }
            }
         catch (Exception e)
            {
            // An exception thrown after the model was reassigned returns it as far as it got,
            // possibly without the restore or reset steps applied.
            _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadRetentionItems [{CODE_FILE}].";
            _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {e}.");
            }
         return retentionItemsModel;
         }

      /// <summary>
      /// Saves current retentionItemsModel document to the database .
      /// </summary>
      /// <returns></returns>
      public Boolean SaveRetentionItems(RetentionItemsModel data)
         {
         // As in SaveDataSetup, only the repository call sets this, so simulator mode returns
         // false.
         Boolean didSave = false;
         try
            {
            if (_configManagerService.PCSimulatorMode)
               {
               data.ToPCSimBinaryFile<RetentionItemsModel>("RetentionItemsModel");
               }
            else
               {
               // Written as an active RetentionItems profile keyed by the model's Id, which
               // LoadRetentionItems reads back on the next load.
               SetupProfile profile = new SetupProfile { Id = data.Id, ProfileName = "Retention Items Model", ProfileType = E_ProfileType.RetentionItems, IsActive = true, JsonData = data.ToBinaryString() };
               didSave = new SetupProfileRepository().SaveSetupProfile(profile);
               }
            }
         catch (Exception e)
            {
            // Failures are logged and reported as false; UpdateRetentionItems ignores this result.
            _logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveRetentionItems [{CODE_FILE}].";
            _loggingService.SaveLogFile(_logMessage, $"{_logMessage} : Exception : {e}.");

            }
         return didSave;
         }
      #endregion Retention
      }
   }
