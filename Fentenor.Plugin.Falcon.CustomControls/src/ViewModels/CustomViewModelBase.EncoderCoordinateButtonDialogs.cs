/*
 * Builds and shows several pop-up dialogs on the main view (fractional gate levels, latitude or
 * longitude entry, manual jam buttons, and one, two or three big-button prompts), each through the
 * MahApps dialog coordinator, and applies the user's answer to the shared MainControlService
 * models. Every Show method follows the same order: it creates the view, builds its view model
 * with an async callback, sets the view's DataContext, and shows the dialog without awaiting it.
 * The callback runs when the user closes the dialog. It hides the dialog first, then writes the
 * chosen value into a model and calls the matching Change method, or opens a follow-up dialog. The
 * new-waypoint entry is a small state machine kept in CurrentStatus.NewWaypointState, passed
 * through a latitude dialog, a longitude dialog and a pin-type selection. A failure while showing
 * a dialog is written to the log file, not rethrown.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase: ViewModelBase
    {
        #region AG790

        /// <summary>
        /// Edits a dry-gate level given in E_FractionalsThirtySeconds steps; inputType decides
        /// whether the value goes to the levels-opening setting or to the single-profile gate
        /// level.
        /// </summary>
        protected void ShowFractionalEncoderInputDialog(E_FractionalDialogType inputType, FractionalEncoderDialogInputData fractionalEncoderDialogInputData)
        {
            // A new view and view model are built on each call, so nothing from an earlier dialog
            // is reused.
            FractionalEncoderInputDialog inputDialog = new FractionalEncoderInputDialog();
            // The callback runs once the user closes the dialog; instance carries Cancel and the
            // chosen InputData.
            FractionalEncoderInputDialogViewModel viewModel = new FractionalEncoderInputDialogViewModel(fractionalEncoderDialogInputData, async (instance) =>
            {
                // The dialog is hidden before the result is used, and any hide error is swallowed,
                // so the result is still applied even if hiding fails.
                try
                {
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch { }

                // On Cancel nothing is written and no Change call is made.
                if (instance.Cancel == false)
                {
                    switch (inputType)
                    {
                        case E_FractionalDialogType.DryGateOpeningLevels:
                            // The value is stored on the dry-gate model itself, and that same
                            // model is then passed to the change call with the last flag true.
                            MainControlService.ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds = instance.InputData;
                            MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel, false, true);
                            break;

                        case E_FractionalDialogType.DryGateOpeningSingleProfile:
                            // The single-profile value lives in CurrentStatus, not in the dry-gate
                            // model. The changed flag is raised so the change call, made with both
                            // flags false, has a way to tell that a new single-profile level is
                            // pending.
                            MainControlService.CurrentStatus.SingleProfileChangedGateLevel = instance.InputData;
                            MainControlService.CurrentStatus.SingleProfileGateLevelChanged = true;
                            MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel, false, false);
                            break;
                    }
                }
            });

            // The DataContext must be set before the dialog is shown so the view binds to this
            // view model.
            inputDialog.DataContext = viewModel;

            try
            {
                // The call is not awaited, so this method returns while the dialog is still open.
                // Results come back only through the callback above.
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                // The log line is stamped with UtcNow plus CurrentStatus.UTCOffset. For example,
                // an offset of -5 hours turns 14:00 UTC into 09:00, and that local time opens the
                // message, followed by the method name and CODE_FILE.
                string funcFiled = string.Format("{0} : Failed  : ShowFractionalEncoderInputDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                LoggingService.SaveLogFile(funcFiled, string.Format("{0} : Exception : {1}.", funcFiled, ex.ToString()));
            }
        }

        #endregion AG790

        #region Map

        /// <summary>
        /// Handles latitude or longitude entry for the active general pin, the selected point or
        /// line obstacle, and the two-step new-waypoint entry. optionalIndex is not read in the
        /// shown body.
        /// </summary>
        protected void ShowCoordinateInputDialog(E_CoordinateDialogType inputType, CoordinateDialogInputData coordinateDialogInputData, int optionalIndex = -1)
        {
            CoordinateInputDialog inputDialog = new CoordinateInputDialog();
            // On OK, inputType chooses which coordinate receives InputData. On Cancel, only the
            // new-waypoint types react, by resetting the waypoint state.
            CoordinateInputDialogViewModel viewModel = new CoordinateInputDialogViewModel(coordinateDialogInputData, async (instance) =>
            {
                try
                {
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch { }

                if (instance.Cancel == false)
                {
                    switch (inputType)
                    {
                        case E_CoordinateDialogType.WaypointLat:
                            // Writes to the pin returned by ActivePin() and then saves the whole
                            // pins model. The longitude case below does the same for Longitude.
                            MainControlService.MappingGeneralPinsModel.ActivePin().Latitude.UserValue = instance.InputData;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel, true);
                            break;

                        case E_CoordinateDialogType.WaypointLon:
                            MainControlService.MappingGeneralPinsModel.ActivePin().Longitude.UserValue = instance.InputData;
                            MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel, true);
                            break;

                        case E_CoordinateDialogType.MappingNewWaypointLatitude:
                            // The latitude result counts only while the waypoint state is still
                            // Latitude. In any other state, the entry is dropped and the state
                            // goes back to Normal.
                            if (MainControlService.CurrentStatus.NewWaypointState == E_NewWaypointState.Latitude)
                            {
                                MainControlService.CurrentStatus.NewWaypointLatitude.UserValue = instance.InputData;
                                MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.NewWaypointLatitudeSet;
                                // The longitude dialog is seeded with the current
                                // NewWaypointLongitude and the display LatLonFormat. Its fourth
                                // argument is true only when that value is greater than zero, so a
                                // value of 0 or -97.5 passes false.
                                CoordinateDialogInputData coordInputData = new CoordinateDialogInputData(MainControlService.CurrentStatus.NewWaypointLongitude, MainControlService.DisplayUnitSystemModel.LatLonFormat, false, (MainControlService.CurrentStatus.NewWaypointLongitude.UserValue > 0), true);
                                // This is a recursive call made from inside the callback. It runs
                                // after the latitude dialog has been hidden, so the longitude
                                // dialog replaces it on screen.
                                ShowCoordinateInputDialog(E_CoordinateDialogType.MappingNewWaypointLongitude, coordInputData);
                            }
                            else
                            {
                                // Any state other than Latitude ends the entry, so a stale
                                // callback cannot advance the state machine.
                                MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Normal;
                            }
                            break;

                        case E_CoordinateDialogType.MappingNewWaypointLongitude:
                            // Back on the longitude dialog returns to latitude entry without
                            // storing the typed longitude.
                            if (instance.Back == false)
                            {
                                if (MainControlService.CurrentStatus.NewWaypointState == E_NewWaypointState.NewWaypointLatitudeSet)
                                {
                                    MainControlService.CurrentStatus.NewWaypointLongitude.UserValue = instance.InputData;
                                    MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Type;
                                    // The pin type offered for a new waypoint is limited to three
                                    // names, in this order: Headland, Structure, Obstacle.
                                    ObservableCollection<string> selectionList = ConvertToObservableCollection(new List<string>() { E_PinType.Headland.ToName(), E_PinType.Structure.ToName(), E_PinType.Obstacle.ToName() });
                                    // Moving to state Type before opening the selection lets the
                                    // selection's handler check that the latitude and longitude
                                    // steps are done.
                                    ShowSelectionDialog(E_SelectionDialogType.NewWaypointPinType, TranslationSource.Instance["Mapping_Text_WaypointType"], "", selectionList, -1, 3, true, true);
                                }
                                else
                                {
                                    MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Normal;
                                }
                            }
                            else
                            {
                                // Back is honoured only after the latitude has been set. Otherwise
                                // the entry is reset to Normal.
                                if (MainControlService.CurrentStatus.NewWaypointState == E_NewWaypointState.NewWaypointLatitudeSet)
                                {
                                    MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Latitude;
                                    // The latitude dialog is rebuilt from the latitude stored
                                    // earlier, so the user edits the previous entry instead of
                                    // starting empty. Its boolean arguments are the mirror of
                                    // those given to the longitude dialog.
                                    CoordinateDialogInputData coordInputData = new CoordinateDialogInputData(MainControlService.CurrentStatus.NewWaypointLatitude, MainControlService.DisplayUnitSystemModel.LatLonFormat, true, (MainControlService.CurrentStatus.NewWaypointLatitude.UserValue > 0), false);
                                    ShowCoordinateInputDialog(E_CoordinateDialogType.MappingNewWaypointLatitude, coordInputData);
                                }
                                else
                                {
                                    MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Normal;
                                }
                            }
                            break;

                        case E_CoordinateDialogType.PointObstacleLat:
                            // The obstacle edited is the entry at
                            // CurrentStatus.SelectedFalconPointObstacle, so that index must be set
                            // before this dialog opens. Each obstacle case saves the whole
                            // obstacles model with MappingObstaclesChange.
                            MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].Latitude.UserValue = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                            break;

                        case E_CoordinateDialogType.PointObstacleLon:
                            MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].Longitude.UserValue = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                            break;

                        case E_CoordinateDialogType.LineObstacleLat1:
                            // Line obstacles keep their first end in Latitude and Longitude and
                            // their second end in Latitude2 and Longitude2. They are indexed by
                            // SelectedFalconLineObstacle.
                            MainControlService.MappingObstaclesModel.FalconLineObstacleList[MainControlService.CurrentStatus.SelectedFalconLineObstacle].Latitude.UserValue = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                            break;

                        case E_CoordinateDialogType.LineObstacleLon1:
                            MainControlService.MappingObstaclesModel.FalconLineObstacleList[MainControlService.CurrentStatus.SelectedFalconLineObstacle].Longitude.UserValue = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                            break;

                        case E_CoordinateDialogType.LineObstacleLat2:
                            // The second-end cases are the same as the first-end ones except for
                            // the property written.
                            MainControlService.MappingObstaclesModel.FalconLineObstacleList[MainControlService.CurrentStatus.SelectedFalconLineObstacle].Latitude2.UserValue = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                            break;

                        case E_CoordinateDialogType.LineObstacleLon2:
                            MainControlService.MappingObstaclesModel.FalconLineObstacleList[MainControlService.CurrentStatus.SelectedFalconLineObstacle].Longitude2.UserValue = instance.InputData;
                            MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                            break;
                    }
                }
                else
                {
                    // On Cancel, either new-waypoint step ends the whole entry by setting the
                    // state to Normal. Cancel on the other coordinate types changes nothing.
                    switch (inputType)
                    {
                        case E_CoordinateDialogType.MappingNewWaypointLatitude:
                        case E_CoordinateDialogType.MappingNewWaypointLongitude:
                            MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.Normal;
                            break;
                    }
                }
            });

            inputDialog.DataContext = viewModel;

            try
            {
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                string funcFiled = string.Format("{0} : Failed  : ShowCoordinateInputDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                LoggingService.SaveLogFile(funcFiled, string.Format("{0} : Exception : {1}.", funcFiled, ex.ToString()));
            }
        }

        #endregion Map

        #region Flow

        /// <summary>
        /// Shows the manual jam button dialog. The callback here only closes it and handles no
        /// result.
        /// </summary>
        protected void ShowManualJamButtonDialog()
        {
            ManualJamButtonDialog inputDialog = new ManualJamButtonDialog();
            // The view model gets no input data, only the close callback.
            ManualJamButtonsDialogogViewModel viewModel = new ManualJamButtonsDialogogViewModel(async (instance) =>
            {
                    try
                    {
                        await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                    }
                    catch { }
            });

            inputDialog.DataContext = viewModel;

            try
            {
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                string funcFiled = string.Format("{0} : Failed  : ShowManualJamButtonDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                LoggingService.SaveLogFile(funcFiled, string.Format("{0} : Exception : {1}.", funcFiled, ex.ToString()));
            }
        }

        /// <summary>
        /// Shows a single big-button prompt from the given data. As with the jam dialog, closing it
        /// is the only action taken here.
        /// </summary>
        protected void ShowOneBigButtonDialog(BigButtonDialogInputData BigButtonDialogInputData)
        {
            BigButtonInputDialog inputDialog = new BigButtonInputDialog();
            BigButtonInputDialogViewModel viewModel = new BigButtonInputDialogViewModel(BigButtonDialogInputData, async (instance) =>
            {
                try
                {
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch { }
            });

            inputDialog.DataContext = viewModel;

            try
            {
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                string funcFiled = string.Format("{0} : Failed  : ShowOneBigButtonDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                LoggingService.SaveLogFile(funcFiled, string.Format("{0} : Exception : {1}.", funcFiled, ex.ToString()));
            }
        }

        /// <summary>
        /// The three-button hopper prompts (dialog types Boom/CHM_Liquid, Dry/CHM_Dry,
        /// Metered/CHM_Metered): last load, default load or a custom load for the hopper the type
        /// names, as the Hopper page's buttons do.
        /// </summary>
        protected void ShowThreeBigButtonsDialog(ThreeBigButtonDialogInputData ThreeBigButtonDialogInputData)
        {
            BigButtonInputDialog inputDialog = new BigButtonInputDialog();
            // Here the view model goes straight into DataContext before the dialog is shown,
            // giving the same binding order as the other methods.
            inputDialog.DataContext = new BigButtonInputDialogViewModel(ThreeBigButtonDialogInputData, async (instance) =>
            {
                try
                {
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch { }

                // The hopper model is read when the user answers, not when the dialog opens, so
                // the last and default loads copied are those current at that moment.
                ApplicationHopperModel hopper = MainControlService.ApplicationHopperModel;
                SLDouble current, last, preset;
                E_NumericDialogType customDialog;
                // This switch only picks which current, last and default loads, and which custom
                // numeric dialog, belong to the prompt. The button handling below is shared by all
                // three hopper types.
                switch (ThreeBigButtonDialogInputData.BigButtonDialogType)
                {
                    case E_BigButtonDialogtype.Boom:
                    case E_BigButtonDialogtype.CHM_Liquid:
                        current = hopper.CurrentHopperLoadLiquid;
                        last = hopper.LastHopperLoadLiquid;
                        preset = hopper.DefaultHopperLoadLiquid;
                        customDialog = E_NumericDialogType.HopperLoadLiquid;
                        break;
                    case E_BigButtonDialogtype.Dry:
                    case E_BigButtonDialogtype.CHM_Dry:
                        current = hopper.CurrentHopperLoadDry;
                        last = hopper.LastHopperLoadDry;
                        preset = hopper.DefaultHopperLoadDry;
                        customDialog = E_NumericDialogType.HopperCustomLoadDry;
                        break;
                    case E_BigButtonDialogtype.Metered:
                    case E_BigButtonDialogtype.CHM_Metered:
                        current = hopper.CurrentHopperLoadMetered;
                        last = hopper.LastHopperLoadMetered;
                        preset = hopper.DefaultHopperLoadMetered;
                        customDialog = E_NumericDialogType.HopperCustomLoadMetered;
                        break;
                    // Any other dialog type returns after the dialog is hidden, without changing
                    // the hopper.
                    default:
                        return;
                }

                // Button 1 and 2 copy base-unit Values into the current load; 0 (Cancel) changes nothing.
                switch (instance.ButtonSelection)
                {
                    case 1:
                        current.Value = last.Value;
                        MainControlService.ApplicationHopperChange(hopper, true);
                        break;
                    case 2:
                        current.Value = preset.Value;
                        MainControlService.ApplicationHopperChange(hopper, true);
                        break;
                    case 3:
                        // Button 3 does not change the load here. It opens a numeric dialog on the
                        // same current-load object, and that dialog's own handler stores and saves
                        // the value.
                        ShowNumericInputDialog(customDialog, new NumericDialogInputData(current));
                        break;
                }
            });

            // Unlike the other methods, there is no separate assignment before this call, because
            // DataContext was set when the view model was created.
            try
            {
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                string funcFiled = string.Format("{0} : Failed  : ShowThreeBigButtonsDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                LoggingService.SaveLogFile(funcFiled, string.Format("{0} : Exception : {1}.", funcFiled, ex.ToString()));
            }
        }

        /// <summary>
        /// Handles two-button prompts. The dialog type chooses the action and ButtonSelection (1 or
        /// 2) chooses between its two options; any other value does nothing.
        /// </summary>
        protected void ShowTwoBigButtonsDialog(TwoBigButtonDialogInputData TwoBigButtonDialogInputData)
        {
            BigButtonInputDialog inputDialog = new BigButtonInputDialog();
            BigButtonInputDialogViewModel viewModel = new BigButtonInputDialogViewModel(TwoBigButtonDialogInputData, async (instance) =>
            {
                try
                {
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch { }

                // The type comes from the input data captured when the dialog was built, not from
                // the callback's instance.
                E_BigButtonDialogtype dialogType = TwoBigButtonDialogInputData.BigButtonDialogType;
                switch (dialogType)
                {
                    case E_BigButtonDialogtype.LoadClearAcceptCancelLiquid:
                        switch (instance.ButtonSelection)
                        {
                            // Accept counts one more load of this product in both the daily and
                            // the total counters and then saves the retention items. For example,
                            // daily 4 and total 120 become 5 and 121. Button 2 leaves both counts
                            // as they are.
                            case 1:
                                MainControlService.RetentionItemsModel.DailyLoadsLiquid.Value += 1;
                                MainControlService.RetentionItemsModel.TotalLoadsLiquid.Value += 1;
                                MainControlService.RetentionItemsChange(MainControlService.RetentionItemsModel, true);
                                break;

                            case 2:
                                break;
                        }
                        break;

                    case E_BigButtonDialogtype.LoadClearAcceptCancelFire:
                        switch (instance.ButtonSelection)
                        {
                            case 1:
                                MainControlService.RetentionItemsModel.DailyLoadsFire.Value += 1;
                                MainControlService.RetentionItemsModel.TotalLoadsFire.Value += 1;
                                MainControlService.RetentionItemsChange(MainControlService.RetentionItemsModel, true);
                                break;

                            case 2:
                                break;
                        }
                        break;

                    case E_BigButtonDialogtype.LoadClearAcceptCancelDryGate:
                        switch (instance.ButtonSelection)
                        {
                            case 1:
                                MainControlService.RetentionItemsModel.DailyLoadsDryGate.Value += 1;
                                MainControlService.RetentionItemsModel.TotalLoadsDryGate.Value += 1;
                                MainControlService.RetentionItemsChange(MainControlService.RetentionItemsModel, true);
                                break;

                            case 2:
                                break;
                        }
                        break;

                    case E_BigButtonDialogtype.LoadClearAcceptCancelDryMetered:
                        switch (instance.ButtonSelection)
                        {
                            case 1:
                                MainControlService.RetentionItemsModel.DailyLoadsDryMetered.Value += 1;
                                MainControlService.RetentionItemsModel.TotalLoadsDryMetered.Value += 1;
                                MainControlService.RetentionItemsChange(MainControlService.RetentionItemsModel, true);
                                break;

                            case 2:
                                break;
                        }
                        break;

                    case E_BigButtonDialogtype.NewJobCopyEditPattern:
                        switch (instance.ButtonSelection)
                        {
                            case 1:
                                List<string> nameList = MainControlService.JobList.ToList();
                                // The copy option suggests the current job name with "_copy"
                                // appended, for example Field7 becomes Field7_copy. The list of
                                // existing job names is passed along with the suggestion.
                                StringDialogInputData inputData = new StringDialogInputData(MainControlService.JobsAssignmentData.Name + "_copy", TranslationSource.Instance["Dialog_Title_NameJob"], false, nameList, false, "Preset"); 
                                ShowStringInputDialog(E_StringDialogType.GeneralJobJobNameUsed, true, inputData);
                                break;

                            case 2:
                                // The edit option offers eight pattern names in this order, and
                                // the current pattern type's name is passed as the description.
                                ObservableCollection<string> paternList = ConvertToObservableCollection(new List<string>() { E_PatternType.AB.ToName(), E_PatternType.Spot_Turf.ToName(), E_PatternType.Spray_Loop.ToName(),
                                    E_PatternType.ZigZag.ToName(), E_PatternType.Flex.ToName(), E_PatternType.Body_Gibs.ToName(), E_PatternType.Curve_Gibs.ToName(), E_PatternType.Center.ToName() });
                                string desc = MainControlService.PatternSwathPatternModel.PatternType.ToName();
                                ShowSelectionDialog(E_SelectionDialogType.MappingPattern, TranslationSource.Instance["Dialog_Title_Pattern"], desc, paternList, -1, 3, true, false);
                                break;
                        }
                        break;

                    case E_BigButtonDialogtype.NewPatternSelect:
                        switch (instance.ButtonSelection)
                        {
                            case 1:
                                // Button 1 builds a new pattern from the job loaded again by the
                                // current job name.
                                MainControlService.CreateNewJobPattern(FalconDataService.LoadJobByName(MainControlService.JobsAssignmentData.Name));
                                break;

                            case 2:
                                // Button 2 asks for a flex sub-pattern from three choices, with
                                // the current flex pattern's name as the description.
                                ObservableCollection<string> paternList = ConvertToObservableCollection(new List<string>() { E_PatternType.AB.ToName(), E_PatternType.Spot_Turf.ToName(),
                                    E_PatternType.ZigZag.ToName()});
                                string desc = MainControlService.CurrentStatus.Swathing.FlexPattern.ToName();
                                ShowSelectionDialog(E_SelectionDialogType.MappingFlexPattern, "Flex Sub-Pattern", desc, paternList, -1, 3, true, false);
                                break;
                        }
                        break;

                    case E_BigButtonDialogtype.ClearTrim:
                    // Both dialog types share one handler: button 1 does nothing and button 2
                    // resets the trim. The work done depends on the flow mode and the configured
                    // controller, and any other mode or controller does nothing.
                    case E_BigButtonDialogtype.ALFlowMangagementCalibrationLiquid:
                        switch (instance.ButtonSelection)
                        {
                            case 1:
                                break;

                            case 2:
                                // Liquid mode uses the liquid flow controller setting, and dry
                                // mode uses the dry-gate controller setting.
                                if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                                {
                                    switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                                    {
                                        case E_FlowController.IntelliFlowLiquid:
                                        case E_FlowController.IntelliFlow:
                                            // The firmware reported in IntelliFlowStatus is
                                            // compared with entry 8 of the IF2_3 version list. At
                                            // or above that entry, a single reset-trim CAN message
                                            // is sent. Below it, the trim is reset through the
                                            // older path.
                                            if (MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.Compare(MainControlService.VersionData.IF2_3Firmware.VersionInfoList[8]) >= 0)
                                            {
                                                CANMessageService.FlowControlResetTrim();
                                            }
                                            else
                                            {
                                                // The older path queues a trim percentage scaled by
                                                // 1000: (TrimUpDnValue /
                                                // TargetApplicationRateLiquid) × 100 × 1000, cut to
                                                // an int. For example, a trim of 2 against a target
                                                // rate of 20 gives 0.1 × 100 × 1000 = 10000.
                                                MainControlService.CurrentStatus.DoActions.CAN_GeneralTrimUpDnPercent.SetActionNeeded((int)((MainControlService.DevicesLiquidAdvancedModel.TrimUpDnValue.Value / MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value) * 100.0 * 1000.0));
                                                // After queuing the percentage, the primary
                                                // trim-percent command is sent and the last advanced
                                                // liquid model is marked as Percent trim.
                                                CANMessageService.GeneralSetTrimPercentPrimary(1);
                                                MainControlService.LastDevicesLiquidAdvancedModel.TrimUpDownType = E_TrimUpDownType.Percent;
                                            }
                                            break;
                                        // The liquid encoder keeps its trim locally as a step
                                        // count, so setting ManualTrimSteps to 0 is the whole
                                        // reset.
                                        case E_FlowController.LiquidEncoder:
                                            MainControlService.CurrentStatus.FalconLiquidStatus.ManualTrimSteps = 0;
                                            break;
                                    }
                                }
                                else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Dry)
                                {
                                    // The dry branch uses the same firmware test as the liquid
                                    // branch, against the same IntelliFlowStatus.
                                    switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
                                    {
                                        case E_FlowController.IntelliFlow:
                                        case E_FlowController.DryGate:
                                            if (MainControlService.CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.Compare(MainControlService.VersionData.IF2_3Firmware.VersionInfoList[8]) >= 0)
                                            {
                                                CANMessageService.FlowControlResetTrim();
                                            }
                                            else
                                            {
                                                // The queued action gets the prepared base speed,
                                                // every-speed, steps per GPS and max GPS steps, with
                                                // the last two cast to E_FractionalsThirtySeconds
                                                // and the max level left unchanged.
                                                List<object> parameterList = new List<object>();
                                                parameterList.Add(MainControlService.CurrentStatus.LastDryGatePreparation.BaseSpeed.Value);
                                                parameterList.Add(MainControlService.CurrentStatus.LastDryGatePreparation.EverySpeed.Value);
                                                parameterList.Add((E_FractionalsThirtySeconds)MainControlService.CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds);
                                                parameterList.Add((E_FractionalsThirtySeconds)MainControlService.CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds);
                                                MainControlService.CurrentStatus.DoActions.CAN_FlowControlSetDryGPSSpeedsMaxGateLevels.SetActionNeeded(parameterList);

                                                // A second list is built from the same values,
                                                // except that the max level is raised by two steps.
                                                parameterList = new List<object>();
                                                parameterList.Add(MainControlService.CurrentStatus.LastDryGatePreparation.BaseSpeed.Value);
                                                parameterList.Add(MainControlService.CurrentStatus.LastDryGatePreparation.EverySpeed.Value);
                                                parameterList.Add((E_FractionalsThirtySeconds)MainControlService.CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds);
                                                // Example: a prepared MaxGPSStepsThirtySeconds of 10
                                                // is queued as 10 above but sent here as 12.
                                                parameterList.Add((E_FractionalsThirtySeconds)(MainControlService.CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds + 2));
                                                // Each speed is multiplied by 1000, divided by 60
                                                // and again by 60, multiplied by 100, and cut to
                                                // uint. For example, 36.0 gives 36 × 1000 / 3600 ×
                                                // 100 = 1000. The list items are unboxed as double,
                                                // so BaseSpeed.Value and EverySpeed.Value must be
                                                // doubles.
                                                CANMessageService.FlowControlSetDryGPSSpeedsMaxGateLevels((uint)((double)parameterList[0] * 1000.0 / 60 / 60.0 * 100), (uint)((double)parameterList[1] * 1000.0 / 60 / 60.0 * 100),
                                                    (E_FractionalsThirtySeconds)parameterList[2], (E_FractionalsThirtySeconds)parameterList[3]);
                                                // The raised max level is also stored in the last
                                                // dry flow-control model, so it matches the value
                                                // just sent.
                                                MainControlService.LastFlowControlDryModel.MaxLevel = (E_FractionalsThirtySeconds)(MainControlService.CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds + 2);
                                            }
                                            break;
                                        case E_FlowController.DryEncoder:
                                            // The dry encoder's manual trim is reset by its own
                                            // service method instead of by a CAN message built
                                            // here.
                                            MainControlService.ResetTLEGManualTrim();
                                            break;
                                    }
                                }
                                break;
                        }
                        break;
                }
            });

            inputDialog.DataContext = viewModel;

            try
            {
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                string funcFiled = string.Format("{0} : Failed  : ShowTwoBigButtonsDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);

                LoggingService.SaveLogFile(funcFiled, string.Format("{0} : Exception : {1}.", funcFiled, ex.ToString()));
            }
        }

        #endregion Flow
    }
}
