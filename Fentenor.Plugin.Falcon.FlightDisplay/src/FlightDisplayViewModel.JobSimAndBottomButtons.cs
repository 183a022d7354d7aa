/*
 * Handles the flight display's button actions: offering to clear a leftover trim, creating or
 * opening jobs, choosing an application offset product, driving the internal simulator, and the
 * three bottom buttons. Most actions read the shared MainControlService state and then either
 * change it directly or publish a dialog request through the Prism EventAggregator; the answer to
 * a dialog is not handled here. Creating a job with a default name saves it, loads it back and
 * then calls OfferToClearTrim, so the trim prompt comes after the new job is in place. Simulator
 * speed and altitude steps convert the stored value into display units, step it, round it and
 * convert it back. The bottom buttons do not perform swath work themselves; they raise
 * status-change flags chosen from the flight mode, swath state and pattern.
 */
#region Using Directives

using System;
using System.Windows;
using Prism.Events;
using Prism.Mvvm;
using MahApps.Metro.Controls.Dialogs;

using Fentenor.Model;
using Fentenor.Units;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;

#endregion

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Private Methods

        /// <summary>
        /// Shows a two-button Retain/Clear prompt only when the active flow controller reports a
        /// non-zero trim, with the trim amount written into the Retain label. Only VolumeDry and
        /// VolumeLiquid flow modes are checked, and every other mode or controller returns without
        /// showing anything.
        /// </summary>
        private void OfferToClearTrim()
        {
            // The controller is read from the dry gate model or the liquid model depending on the
            // flow mode, so the same controller value can lead to different status sources.
            switch (MainControlService.ApplicationFlowControlModel.FlowMode)
            {
                case E_FlowMode.VolumeDry:
                    switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
                    {
                        case E_FlowController.IntelliFlow:
                        case E_FlowController.IntelliFlowDry: // IntelliFlowDryGate:
                            // Dry IntelliFlow reads the dry gate status and, unlike the liquid
                            // branches, does not require a heartbeat before offering the prompt.
                            if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps != 0)
                            {
                                var SDryTrimAmountAsPrcnt = "";

                                // A positive value gets an explicit plus sign. A negative value
                                // keeps the minus sign that ToString produces, so the label always
                                // shows a sign.
                                if (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps > 0)
                                {
                                    // The IntelliFlow dry gate shows half of the manual trim
                                    // steps. For example, 6 steps gives the label "Retain Current
                                    // Trim: +3".
                                    SDryTrimAmountAsPrcnt = "+" + (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString();
                                }
                                else
                                {
                                    SDryTrimAmountAsPrcnt = (MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps / 2).ToString();
                                }

                                var TwoBigButtonData = new TwoBigButtonDialogInputData(
                                    "Retain Current Trim: " + SDryTrimAmountAsPrcnt,
                                    "Clear Trim",
                                    GlobalBrushes.Orange,
                                    GlobalBrushes.Orange,
                                    E_BigButtonDialogtype.ClearTrim);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(TwoBigButtonData);
                            }
                            break;
                        case E_FlowController.ElectricGate:
                            // The electric gate shows the raw step count without halving. For
                            // example, -4 steps gives "Retain Current Trim: -4".
                            if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps != 0)
                            {
                                var SDryTrimAmountAsPrcnt = "";

                                if (MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps > 0)
                                {
                                    SDryTrimAmountAsPrcnt = "+" + MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps.ToString();
                                }
                                else
                                {
                                    SDryTrimAmountAsPrcnt = MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps.ToString();
                                }

                                var TwoBigButtonData = new TwoBigButtonDialogInputData(
                                    "Retain Current Trim: " + SDryTrimAmountAsPrcnt,
                                    "Clear Trim",
                                    GlobalBrushes.Orange,
                                    GlobalBrushes.Orange,
                                    E_BigButtonDialogtype.ClearTrim);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(TwoBigButtonData);
                            }
                            break;

                        default:
                            break;
                    }
                    break;
                case E_FlowMode.VolumeLiquid:
                    switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
                    {
                        case E_FlowController.IntelliFlow:
                        case E_FlowController.IntelliFlowLiquid: // IntelliFlowLiquid:
                            // The prompt appears only while the IntelliFlow unit is heartbeating
                            // and its primary liquid trim percent is non-zero.
                            if (MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating &&
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.Value != 0)
                            {
                                var SLiquidTrim = "";

                                // In Percent mode the label shows the trim percent itself. In the
                                // other mode it shows the trim converted into a rate amount.
                                if (MainControlService.DevicesLiquidAdvancedModel.TrimUpDownType == E_TrimUpDownType.Percent)
                                {
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.Value > 0)
                                    {
                                        SLiquidTrim = "+" + MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.FormattedValueText("");
                                    }
                                    else
                                    {
                                        SLiquidTrim = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.FormattedValueText("");
                                    }

                                }
                                else
                                {
                                    // The rate amount starts from Copy() of the cumulative target
                                    // rate, so it is formatted like that rate, and then its Value
                                    // is overwritten with the trim share.
                                    var SPrimaryTrimAmount = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Copy();
                                    // Trim amount = trim percent / 100 × cumulative target rate.
                                    // For example, a 10 percent trim on a target of 20 gives 2,
                                    // shown as "+2" with the rate's formatting.
                                    SPrimaryTrimAmount.Value = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.Value / 100 * MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value;
                                    if (SPrimaryTrimAmount.Value > 0)
                                    {
                                        SLiquidTrim = "+" + SPrimaryTrimAmount.FormattedValueText("");
                                    }
                                    else
                                    {
                                        SLiquidTrim = SPrimaryTrimAmount.FormattedValueText("");
                                    }
                                }

                                var TwoBigButtonData = new TwoBigButtonDialogInputData(
                                    "Retain Current Trim: " + SLiquidTrim,
                                    "Clear Trim",
                                    GlobalBrushes.Orange,
                                    GlobalBrushes.Orange,
                                    E_BigButtonDialogtype.ClearTrim);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(TwoBigButtonData);
                            }
                            break;
                        case E_FlowController.FalconLiquid: // FalconLiquidFlow:
                            // The Falcon liquid controller also needs a heartbeat, but it checks
                            // manual trim steps rather than a percent value.
                            if (MainControlService.CurrentStatus.FalconLiquidStatus.HeartBeating &&
                                MainControlService.CurrentStatus.FalconLiquidStatus.ManualTrimSteps != 0)
                            {
                                var SfalconTrim = "";

                                if (MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDownType == E_TrimUpDownType.Percent)
                                {
                                    // Both Falcon branches compute a magnitude from Math.Abs of
                                    // the steps and then add the sign by hand. That is why the
                                    // negative case prefixes "-" explicitly here, unlike the dry
                                    // branches.
                                    SLDouble SFalconTrimAmount;
                                    SFalconTrimAmount = MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnValue.Copy();
                                    // Amount = current liquid application rate × |steps| × percent
                                    // per step / 100. For example, a rate of 50, -2 steps and 5
                                    // percent per step gives 50 × 2 × 5 / 100 = 5, shown as "-5".
                                    SFalconTrimAmount.Value = MainControlService.LiquidApplicationRate(false).Value  *
                                        Math.Abs(MainControlService.CurrentStatus.FalconLiquidStatus.ManualTrimSteps) * MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnPercent.Value / 100;

                                    if (MainControlService.CurrentStatus.FalconLiquidStatus.ManualTrimSteps > 0)
                                    {
                                        SfalconTrim = "+" + SFalconTrimAmount.FormattedValueText("");
                                    }
                                    else
                                    {
                                        SfalconTrim = "-" + SFalconTrimAmount.FormattedValueText("");
                                    }

                                }
                                else
                                {
                                    SLDouble SFalconTrimAmount;
                                    SFalconTrimAmount = MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnValue.Copy();
                                    // In value mode each step is a fixed amount: |steps| ×
                                    // FalconFlowTrimUpDnValue. For example, 3 steps of 0.5 gives
                                    // "+1.5" in that value's units and format.
                                    SFalconTrimAmount.Value = Math.Abs(MainControlService.CurrentStatus.FalconLiquidStatus.ManualTrimSteps) * MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnValue.Value;
                                    if (MainControlService.CurrentStatus.FalconLiquidStatus.ManualTrimSteps > 0)
                                    {
                                        SfalconTrim = "+" + SFalconTrimAmount.FormattedValueText("");
                                    }
                                    else
                                    {
                                        SfalconTrim = "-" + SFalconTrimAmount.FormattedValueText("");
                                    }
                                }

                                // Every branch publishes the same dialog shape with the ClearTrim
                                // type, so only the amount text differs between controllers.
                                var TwoBigButtonData = new TwoBigButtonDialogInputData(
                                    "Retain Current Trim: " + SfalconTrim,
                                    "Clear Trim",
                                    GlobalBrushes.Orange,
                                    GlobalBrushes.Orange,
                                    E_BigButtonDialogtype.ClearTrim);
                                EventAggregator.GetEvent<ShowBigButtonDialog>().Publish(TwoBigButtonData);
                            }
                            break;

                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Starts a new job. When UseDefaultName is false it only opens a naming dialog. When it is
        /// true it builds, saves and loads a job under the generated default name, then offers to
        /// clear the trim. Any exception is logged instead of being passed on.
        /// </summary>
        private void NewJob(bool UseDefaultName)
        {
            try
            {
                // The flow type is taken from the model that matches the current flow mode.
                // UnMetered and any mode not listed leave it Unknown.
                var _FlowType = E_FlowType.Unknown;
                switch (MainControlService.ApplicationFlowControlModel.FlowMode)
                {
                    case E_FlowMode.VolumeLiquid:
                        _FlowType = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid;
                        break;
                    case E_FlowMode.VolumeDry:
                        _FlowType = MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate;
                        break;
                    case E_FlowMode.DryMetered:
                        _FlowType = MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered;
                        break;
                    case E_FlowMode.UnMetered:
                        _FlowType = E_FlowType.Unknown;
                        break;
                }

                // The job list is refreshed and filtered by flow mode and type before it is
                // counted or handed to the dialog, so both see the current set.
                MainControlService.JobListChange(FalconDataService.GetJobList(MainControlService.ApplicationFlowControlModel.FlowMode, _FlowType));

                // The count of the refreshed job list is passed to the dialog as lastIndex.
                var LastDefaultJobNumber = MainControlService.JobList.Count;
                var DefaultJobName = FalconDataService.GetNewJobName();

                if (UseDefaultName == false)
                {
                    // The dialog is pre-filled with the generated default name and receives a copy
                    // of the current job list. Adding and the JobName type mark it as a new-job
                    // naming request.
                    var StringDialogData = new StringDialogInputData(DefaultJobName, TranslationSource.Instance["Dialog_Title_NameJob"],
                        false, MainControlService.JobList.ToList(), true, "Preset");
                    StringDialogData.Adding = true;
                    StringDialogData.lastIndex = LastDefaultJobNumber;
                    StringDialogData.StringDialogType = E_StringDialogType.JobName;
                    EventAggregator.GetEvent<ShowStringInputDialog>().Publish(StringDialogData);
                }
                else
                {
                    // A minimal job is one assignment holding one task holding one application,
                    // all three named with the default name.
                    var TaskList = new List<TaskData>();
                    var TaskData = new Model.TaskData
                    {
                        Name = DefaultJobName,
                        ApplicationList = new List<Model.ApplicationData>()
                            {
                                new  Model.ApplicationData
                                {
                                    Name = DefaultJobName
                                }
                            }
                    };
                    TaskList.Add(TaskData);

                    var _AssignmentData = new Model.AssignmentData
                    {
                        Name = DefaultJobName,
                        TaskList = TaskList
                    };

                    // On a successful save the job is read back by name rather than using the
                    // object just built. A flight mode switch is then requested and the status
                    // becomes JobLoaded. A failed save sets the status to None and leaves the
                    // current job data unchanged.
                    if (FalconDataService.SaveJobData(_AssignmentData))
                    {
                        MainControlService.JobsAssignmentDataChange(FalconDataService.LoadJobByName(DefaultJobName), false);
                        MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo());
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.JobLoaded;
                    }
                    else
                    {
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.None;
                    }

                    //  Ask whether to remove the old trim
                    OfferToClearTrim();

                }

            }
            catch (Exception ex)
            {
                // The log timestamp is UTC shifted by CurrentStatus.UTCOffset, and CODE_FILE
                // identifies the source in the entry.
                var logMessage = string.Format("{0} : Failed  : NewJob [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));

            }
        }

        /// <summary>
        /// Refreshes the filtered job list the same way NewJob does and publishes a drop-down
        /// selection dialog for choosing a job to load. Unlike NewJob it has no exception handling.
        /// </summary>
        private void OpenJob()
        {
            var _FlowType = E_FlowType.Unknown;
            switch (MainControlService.ApplicationFlowControlModel.FlowMode)
            {
                case E_FlowMode.VolumeLiquid:
                    _FlowType = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid;
                    break;
                case E_FlowMode.VolumeDry:
                    _FlowType = MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate;
                    break;
                case E_FlowMode.DryMetered:
                    _FlowType = MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered;
                    break;
                case E_FlowMode.UnMetered:
                    _FlowType = E_FlowType.Unknown;
                    break;
            }

            MainControlService.JobListChange(FalconDataService.GetJobList(MainControlService.ApplicationFlowControlModel.FlowMode, _FlowType));

            // The name falls back to an empty string when no job is loaded or the loaded job has
            // no name. It fills the translated title template and is passed as the current
            // selection.
            var jobName = MainControlService.JobsAssignmentData == null || string.IsNullOrEmpty(MainControlService.JobsAssignmentData.Name) ? string.Empty : MainControlService.JobsAssignmentData.Name;
            var DropDownData = new DropDownSelectionDialogInputData(E_SelectionDialogType.JobLogSelection,
                            string.Format(Fentenor.Languages.TranslationSource.Instance["Dialog_Title_LoadJob"], jobName),
                            jobName, MainControlService.JobList, -1, 1);
            EventAggregator.GetEvent<ShowSelectionDialog>().Publish(DropDownData);
        }

        /// <summary>
        /// Offers a list of application offset products, but only in VolumeLiquid or MeteredLiquid
        /// mode with the offset enabled and a lookup table present. Otherwise nothing happens.
        /// </summary>
        private void PickOffsetProduct()
        {
            var _FlowMode = MainControlService.ApplicationFlowControlModel.FlowMode;
            if ((_FlowMode == E_FlowMode.VolumeLiquid || _FlowMode == E_FlowMode.MeteredLiquid) &&
                                MainControlService.ApplicationOffsetModel.Enabled &&
                                MainControlService.ApplicationOffsetModel.HasLookupTable())
            {
                var ListOfProductNames = new ObservableCollection<string>();
                var ProductNames = new List<string>();

                // Names are collected from every lookup table record and sorted before they are
                // copied into the observable collection, so the dialog lists them alphabetically.
                // Duplicate names are kept.
                foreach (var SingleRecord in MainControlService.ApplicationOffsetModel.OffetLookupTableList)
                {
                    ProductNames.Add(SingleRecord.ProductName);
                }
                ProductNames.Sort();
                foreach (var SingleProduct in ProductNames)
                {
                    ListOfProductNames.Add(SingleProduct);
                }
                var _CurrentProductName = string.Empty;
                // A negative CurrentIndex means no table is active, so the current selection stays
                // empty and ActiveLookupTable is not called.
                if (MainControlService.ApplicationOffsetModel.CurrentIndex >= 0)
                {
                    _CurrentProductName = MainControlService.ApplicationOffsetModel.ActiveLookupTable().ProductName;
                }

                var ListDialogData = new ListDialogInputData(E_SelectionListDialogType.ApplicationOffsetLookupTable,
                    "Application Offset Lookup Table", _CurrentProductName, ListOfProductNames);
                EventAggregator.GetEvent<ShowListDialog>().Publish(ListDialogData);
            }

        }


        #region SimControls Section

        /// <summary>
        /// Each heading button first sets HeadingChangeRateValue to zero so an ongoing simulated
        /// turn stops, and then moves the heading. Left shifts by -DegToRad relative to the current
        /// heading.
        /// </summary>
        private void LeftMethod()
        {
            HeadingChangeRateValue = 0;
            MainControlService.InternalSimShiftHeading(-DegToRad);
        }

        /// <summary>
        /// Absolute headings are set in radians: north 0, east π/2, south π and west 3π/2.
        /// </summary>
        private void NorthMethod()
        {
            HeadingChangeRateValue = 0;
            MainControlService.InternalSimNewHeading(0);
        }

        private void RightMethod()
        {
            HeadingChangeRateValue = 0;
            MainControlService.InternalSimShiftHeading(DegToRad);
        }

        private void WestMethod()
        {
            HeadingChangeRateValue = 0;
            MainControlService.InternalSimNewHeading(4.71238898038469);
        }

        private void SouthMethod()
        {
            HeadingChangeRateValue = 0;
            MainControlService.InternalSimNewHeading(Math.PI);
        }

        private void EastMethod()
        {
            HeadingChangeRateValue = 0;
            MainControlService.InternalSimNewHeading(1.5707963267948966);
        }

        /// <summary>
        /// Each press lowers the simulated heading change rate by DegToRad. The rate is clamped to
        /// ±π/4 (±45°) and then snapped to a whole number of degrees.
        /// </summary>
        private void TurnLeftMethod()
        {
            var NewHCR = HeadingChangeRateValue - DegToRad;

            // Clamping keeps repeated presses from exceeding 45° either way. For example, at -45°
            // one more left press gives -46° before the clamp and -45° after it.
            if (NewHCR > Math.PI / 4) { NewHCR = Math.PI / 4; }
            else if (NewHCR < -Math.PI / 4) { NewHCR = -Math.PI / 4; }

            // Converting to degrees, rounding to an integer and converting back removes drift from
            // repeated radian arithmetic. Math.Round uses banker's rounding by default, so an
            // exact .5 rounds to the even degree.
            HeadingChangeRateValue = Math.Round(NewHCR / Math.PI * 180, 0) * Math.PI / 180;
        }

        private void NoTurnMethod()
        {
            HeadingChangeRateValue = 0;
        }

        /// <summary>
        /// Mirror of TurnLeftMethod: the rate rises by DegToRad, is clamped to +π/4 and is snapped
        /// to whole degrees.
        /// </summary>
        private void TurnRightMethod()
        {
            var NewHCR = HeadingChangeRateValue + DegToRad;

            if (NewHCR > Math.PI / 4) { NewHCR = Math.PI / 4; }
            else if (NewHCR < -Math.PI / 4) { NewHCR = -Math.PI / 4; }

            HeadingChangeRateValue = Math.Round(NewHCR / Math.PI * 180, 0) * Math.PI / 180;
        }

        /// <summary>
        /// Shifts the simulated position sideways by a fixed step: negative for left, positive for
        /// right.
        /// </summary>
        private void ShiftLeftMethod()
        {
            // Under English medium-length units the step is 1 / lengthConversion, so one display
            // unit is converted back. Otherwise the step is 0.5.
            if (SLDouble.UnitSystem.UnitSystemLengthMedium == E_UnitSystem.English)
            {
                MainControlService.InternalSimShift(-1 / lengthConversion);
            }
            else
            {
                MainControlService.InternalSimShift(-0.5);
            }
        }

        /// <summary>
        /// Reverse stops any turn and adds π to the current heading, turning the simulator around.
        /// </summary>
        private void ReverseMethod()
        {
            HeadingChangeRateValue = 0;
            MainControlService.InternalSimShiftHeading(Math.PI);
        }

        private void ShiftRightMethod()
        {
            if (SLDouble.UnitSystem.UnitSystemLengthMedium == E_UnitSystem.English)
            {
                MainControlService.InternalSimShift(1 / lengthConversion);
            }
            else
            {
                MainControlService.InternalSimShift(0.5);
            }
        }

        /// <summary>
        /// Lowers the simulated ground speed by one display unit. The speed is converted with
        /// speedConversion, stepped, floored at zero, rounded and converted back.
        /// </summary>
        private void SpeedDownMethod()
        {
            var newGS = GroundSpeedValue * speedConversion;

            // When the step would go below zero the speed becomes exactly 0. For example, 0.6
            // gives 0, while 3.4 gives 2.4 and rounds to 2 before dividing by speedConversion.
            if (newGS + -1 < 0)
            {
                newGS = 0;
            }
            else
            {
                newGS += -1;
                newGS = Math.Round(newGS, 0);
            }

            // This leaves the stopped flag and the Stop/Go text untouched even when the speed
            // reaches zero.
            GroundSpeedValue = newGS / speedConversion;
        }

        /// <summary>
        /// Toggles simulated painting, updates the button text and color to match, and passes the
        /// new state to the simulator. Failures are logged and the toggle is not reverted.
        /// </summary>
        private void PaintMethod()
        {
            try
            {
                _isPainting = !_isPainting;

                PaintText = _isPainting ? TranslationSource.Instance["FlightDisplay_SimCtrl_PaintOn"] : TranslationSource.Instance["FlightDisplay_SimCtrl_PaintOff"];
                PaintSimButtonBackcolor = _isPainting ? GlobalBrushes.Blue : GlobalBrushes.Gray;
                MainControlService.InternalSimPaintUpdate(_isPainting);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : PaintMethod [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        private void SimAgLaserMethod()
        {
        }

        /// <summary>
        /// Raises the simulated ground speed by one display unit, using the same convert, step,
        /// round and convert-back pattern as SpeedDownMethod.
        /// </summary>
        private void SpeedUpMethod()
        {
            var newGS = GroundSpeedValue * speedConversion;

            // The zero floor only applies when the converted speed is below -1. A non-negative
            // speed always steps up and is rounded, for example 4.6 to 5.6 to 6.
            if (newGS + 1 < 0)
            {
                newGS = 0;
            }
            else
            {
                newGS = newGS + 1;
                newGS = Math.Round(newGS, 0);
            }

            GroundSpeedValue = newGS / speedConversion;

            // Speeding up from the stopped state clears the flag and sets the button back to
            // "Stop", so StopMethod's next press stops rather than resumes.
            if (stopped)
            {
                stopped = false;
                StopStartButtonText = "Stop";
            }
        }

        /// <summary>
        /// Raises the simulated altitude by 5 in display units (via heightConversion), floored at
        /// zero and rounded to a whole unit before converting back.
        /// </summary>
        private void AltUpMethod()
        {
            var newAlt = AltitudeValue * heightConversion;
            if ((newAlt + 5) < 0)
            {
                newAlt = 0;
            }
            else
            {
                newAlt = newAlt + 5;
                newAlt = Math.Round(newAlt, 0);
            }
            AltitudeValue = newAlt / heightConversion;
        }

        /// <summary>
        /// Lowers the simulated altitude by 5 display units. Anything that would go below zero
        /// becomes 0, for example 3 gives 0 and 12.4 gives 7.
        /// </summary>
        private void AltDownMethod()
        {
            var newAlt = AltitudeValue * heightConversion;

            if (newAlt + -5 < 0)
            {
                newAlt = 0;
            }
            else
            {
                newAlt = newAlt + -5;
                newAlt = Math.Round(newAlt, 0);
            }

            AltitudeValue = newAlt / heightConversion;
        }

        /// <summary>
        /// Acts as a Stop/Go toggle. When moving, the speed is saved and set to zero. When not
        /// moving, the last saved speed is restored, or 120 when none was saved.
        /// </summary>
        private void StopMethod()
        {
            // Any positive speed counts as moving, whatever the stopped flag says, and that speed
            // is remembered in lastGroundSpeed for the next press.
            if (GroundSpeedValue > 0)
            {
                lastGroundSpeed = GroundSpeedValue;
                GroundSpeedValue = 0;
                StopStartButtonText = "Go";
                stopped = true;
            }
            else
            {
                stopped = false;
                if (lastGroundSpeed > 0)
                {
                    GroundSpeedValue = lastGroundSpeed;
                    StopStartButtonText = "Stop";
                }
                else
                {
                    // 120 is assigned straight to GroundSpeedValue without speedConversion, so it
                    // is in the stored units rather than display units.
                    GroundSpeedValue = 120;
                    StopStartButtonText = "Stop";
                }
            }
        }

        /// <summary>
        /// Opens a numeric dialog seeded with the current simulated latitude. The
        /// MappingGotoSimLatitude type tells the dialog what the entered value is for.
        /// </summary>
        private void GotoLatMethod()
        {
            var _NumericDialogInputData = new NumericDialogInputData(
            MainControlService.GetInternalSimLat());
            _NumericDialogInputData.NumericDialogType = E_NumericDialogType.MappingGotoSimLatitude;
            EventAggregator.GetEvent<ShowNumericDialog>().Publish(_NumericDialogInputData);
        }

        /// <summary>
        /// Same as GotoLatMethod but for longitude, seeded with the current simulated longitude.
        /// </summary>
        private void GotoLonMethod()
        {
            var _NumericDialogInputData = new NumericDialogInputData(
            MainControlService.GetInternalSimLon());
            _NumericDialogInputData.NumericDialogType = E_NumericDialogType.MappingGotoSimLongitude;
            EventAggregator.GetEvent<ShowNumericDialog>().Publish(_NumericDialogInputData);
        }

        #endregion

        #region FlightDisplay BottomButton Section

        /// <summary>
        /// While an obstacle line is being dropped, this button records the start point on the
        /// first press and creates the line on the next. Otherwise it undoes or decrements swath
        /// marks, or requests a flight mode switch when ferrying.
        /// </summary>
        private void BottomButton0Method()
        {
            if (MainControlService.CurrentStatus.DroppingObstacleLine != E_DroppingObstacleLine.None)
            {
                // Both start coordinates at zero mean no start point has been recorded yet, so
                // this press stores the current tracked position as the start.
                if (MainControlService.CurrentStatus.DroppedLineStartLatitude.Value == 0 &&
                    MainControlService.CurrentStatus.DroppedLineStartLongitude.Value == 0)
                {
                    MainControlService.CurrentStatus.DroppedLineStartLatitude.Value = MainControlService.CurrentStatus.TrackingData.Latitude.Value;
                    MainControlService.CurrentStatus.DroppedLineStartLongitude.Value = MainControlService.CurrentStatus.TrackingData.Longitude.Value;
                }
                else
                {
                    // Looks for the first free name of the form CurrentJobName_N starting from N =
                    // 0. For example, with Job_0 and Job_1 already present, the result is Job_2.
                    var incrementer = -1;
                    bool _NameInUse = false;
                    string _NewFullLineName = "";


                    // _NameInUse is set true at the start of each pass and false when a line's
                    // Description matches. The loop ends on the first candidate that matches no
                    // existing line.
                    while (!_NameInUse)
                    {
                        incrementer += 1;
                        _NameInUse = true;
                        _NewFullLineName = MainControlService.CurrentJobName+"_"+ incrementer.ToString();
                        foreach (var SingleLineInMemory in MainControlService.MappingObstaclesModel.FalconLineObstacleList)
                        {
                            if (_NewFullLineName.CompareTo(SingleLineInMemory.Description) == 0)
                            {
                                _NameInUse = false;
                                break;
                            }
                        }
                    }

                    // The line runs from the recorded start point to the current tracked position
                    // and is tagged as a Falcon-sourced obstacle.
                    var _ObstacleAdd = new Obstacle(
                        _NewFullLineName,
                        MainControlService.CurrentStatus.DroppedLineStartLatitude.Value,
                        MainControlService.CurrentStatus.DroppedLineStartLongitude.Value,
                        MainControlService.CurrentStatus.TrackingData.Latitude.Value,
                        MainControlService.CurrentStatus.TrackingData.Longitude.Value,
                        E_ObstacleSource.Falcon);
                    // After adding the line, the whole obstacle model is passed to
                    // MappingObstaclesChange and RedoObstacleCheck is set, so obstacle checks are
                    // run again with the new line.
                    MainControlService.MappingObstaclesModel.FalconLineObstacleList.Add(_ObstacleAdd);
                    MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
                    MainControlService.CurrentStatus.RedoObstacleCheck = true;

                    // Resetting the start to zero makes the next press begin a new line instead of
                    // extending this one.
                    MainControlService.CurrentStatus.DroppedLineStartLatitude.Value = 0;
                    MainControlService.CurrentStatus.DroppedLineStartLongitude.Value = 0;

                    // Single mode stops dropping after one line. Any other non-None mode stays
                    // active, so further pairs of presses keep adding lines.
                    if (MainControlService.CurrentStatus.DroppingObstacleLine == E_DroppingObstacleLine.Single)
                    {
                        MainControlService.CurrentStatus.DroppingObstacleLine = E_DroppingObstacleLine.None;
                    }
                }

            }

            else
            {
                // This branch reads MappingSetupModel.CurrentFlightMode, while BottomButton1Method
                // reads CurrentStatus.CurrentFlightMode.
                switch (MainControlService.MappingSetupModel.CurrentFlightMode)
                {
                    case E_FlightMode.Spray:
                    case E_FlightMode.SwathMark:
                    case E_FlightMode.SwathMarkSelectable:
                    case E_FlightMode.SwathMarkSelectableManual:
                    case E_FlightMode.FalconMarker:
                        // In swath-marking modes the swath state of the current field decides the
                        // action. OneMark undoes the mark, TakingPic and TakingMark decrement, and
                        // any other state does nothing.
                        switch (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber])
                        {
                            case E_SwathState.OneMark:
                                MainControlService.CurrentStatus.StatusChanges.UndoSwathMark.SetStatusChange();
                                break;

                            case E_SwathState.TakingPic:
                            case E_SwathState.TakingMark:
                                MainControlService.CurrentStatus.StatusChanges.FalconDecrement.SetStatusChange();
                                break;
                        }
                        break;

                    // When ferrying, the button only requests a flight mode switch with an empty
                    // info object.
                    case E_FlightMode.Ferrying:

                        MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo());
                        break;

                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Sets a swath mark or increments, depending on the current field's swath state. Flight
        /// modes other than the five swath-marking ones return at once.
        /// </summary>
        private void BottomButton1Method()
        {
            var CurrentFlightMode = MainControlService.CurrentStatus.CurrentFlightMode;
            if (CurrentFlightMode != E_FlightMode.Spray &&
                CurrentFlightMode != E_FlightMode.SwathMark &&
                CurrentFlightMode != E_FlightMode.SwathMarkSelectable &&
                CurrentFlightMode != E_FlightMode.SwathMarkSelectableManual &&
                CurrentFlightMode != E_FlightMode.FalconMarker)
            { return; }

            // OneMark sets a swath mark, TakingPic and TakingMark request an increment, and
            // CountingSwaths sets a mark only on racetrack-family patterns. Other states do
            // nothing.
            switch (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber])
            {
                case E_SwathState.OneMark:
                    MainControlService.CurrentStatus.StatusChanges.SetSwathMark.SetStatusChange();
                    break;

                case E_SwathState.TakingPic:
                case E_SwathState.TakingMark:
                    MainControlService.CurrentStatus.StatusChanges.FalconIncrement.SetStatusChange();
                    break;
                // While counting swaths, only ReverseRacetrack, Squeeze, Racetrack and
                // QuickRacetrack accept a new mark from this button.
                case E_SwathState.CountingSwaths:
                    var CurrentPattern = MainControlService.CurrentStatus.Swathing.CurrentPattern;
                    switch (CurrentPattern)
                    {
                        case E_PatternType.ReverseRacetrack:
                        case E_PatternType.Squeeze:
                        case E_PatternType.Racetrack:
                        case E_PatternType.QuickRacetrack:
                            MainControlService.CurrentStatus.StatusChanges.SetSwathMark.SetStatusChange();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Raises the right/left switch or opens a pattern-specific dialog, chosen by the current
        /// swath pattern and the current field's swath state. Patterns not listed do nothing.
        /// </summary>
        private void BottomButton2Method()
        {
            var CurrentPattern = MainControlService.CurrentStatus.Swathing.CurrentPattern;
            switch (CurrentPattern)
            {
                case E_PatternType.Flex:
                    // For Flex with a single mark, the configured sub-pattern decides. Otherwise
                    // the active flex pattern does. Only back-to-back sub-patterns allow switching
                    // right/left.
                    if (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.OneMark)
                    {
                        var _patternType = MainControlService.PatternSwathPatternModel.FlexSubPatternType;
                        if (_patternType == E_PatternType.BackToBack || _patternType == E_PatternType.BackToBackSkip)
                        {
                            MainControlService.CurrentStatus.StatusChanges.RightLeft.SetStatusChange();
                        }
                    }
                    else
                    {
                        var _subType = MainControlService.CurrentStatus.Swathing.FlexPattern;
                        if (_subType == E_PatternType.BackToBack || _subType == E_PatternType.BackToBackSkip)
                        {
                            MainControlService.CurrentStatus.StatusChanges.RightLeft.SetStatusChange();
                        }
                    }
                    break;
                // These patterns switch right/left unconditionally, whatever the swath state.
                case E_PatternType.BackToBack:
                case E_PatternType.ReverseRacetrack:
                case E_PatternType.Expand:
                case E_PatternType.BackToBackSkip:
                case E_PatternType.QuickTrackX:
                    MainControlService.CurrentStatus.StatusChanges.RightLeft.SetStatusChange();
                    break;
                // BackToBackMulti switches right/left while the field has one mark. After that,
                // the button offers to start skipping the current field instead.
                case E_PatternType.BackToBackMulti:
                    if (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.OneMark)
                    {
                        MainControlService.CurrentStatus.StatusChanges.RightLeft.SetStatusChange();
                    }
                    else
                    {
                        // CurrentFieldNumber is zero-based and the message shows it one-based, so
                        // field index 0 appears as "Field 1".
                        var dialogData = new MessageDialogInputData(
                            string.Format("Start skipping Field {0}?\r\nReloading job will clear skips.", MainControlService.CurrentStatus.Swathing.CurrentFieldNumber + 1),
                                E_MessageDialogButtons.OkCancel, "", false, false, E_MessageDialogType.DialogSimple);
                        // The dialog is sent through ShowMessageDialog with the DialogSkipField1
                        // type, not published directly as in the racetrack branch.
                        ShowMessageDialog(E_MessageDialogType.DialogSkipField1, dialogData, E_FlightMode.None, null);
                    }
                    break;
                case E_PatternType.Racetrack:
                case E_PatternType.QuickRacetrack:
                    // On racetrack or quick racetrack patterns, taking marks offers to end the repeat and
                    // taking a picture switches right/left.
                    if (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.TakingMark)
                    {
                        // Only a Yes button is offered, and the type is switched to
                        // ConfirmStopFlyForFinalNav before publishing, so the reply is routed as a
                        // request to end the repeat.
                        var dialogData = new MessageDialogInputData(
                            TranslationSource.Instance["FlightDisplay_Message_EndRepeat"],
                                E_MessageDialogButtons.Yes, "", false, false, E_MessageDialogType.DialogSimple);
                        dialogData.MessageDialogType = E_MessageDialogType.ConfirmStopFlyForFinalNav;
                        EventAggregator.GetEvent<ShowDialog>().Publish(dialogData);
                    }
                    else if (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.TakingPic)
                    {
                        MainControlService.CurrentStatus.StatusChanges.RightLeft.SetStatusChange();
                    }
                    break;
            }
        }

        #endregion

        #endregion
    }
}
