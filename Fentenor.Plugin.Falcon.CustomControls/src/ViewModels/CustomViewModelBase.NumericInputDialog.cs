/*
 * Lets the user type a number in a dialog and, on confirm, applies it to the setting or device
 * command chosen by the dialog type. ShowNumericInputDialog creates a new dialog and view model,
 * gives the view model a callback, and starts the dialog through DialogCoordinator without waiting
 * for the answer. When the callback runs, it hides the dialog, stops on cancel, and switches on
 * the captured dialog type. Most branches write one property of a model held by MainControlService
 * and pass that model to its matching Change method. Calibration, gate and primary-flow branches
 * instead hand a payload to a CAN action in CurrentStatus.DoActions, and a few branches only
 * update CurrentStatus and flag a view for refresh.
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

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
	public partial class CustomViewModelBase : ViewModelBase
	{
		/// <summary>
		/// inputType picks the target of the entered value and, for four coordinate types, the
		/// keyboard layout. numericDialogInputData goes unchanged to the dialog view model.
		/// optionalIndex defaults to -1 and only some branches read it. MeteredRPMArray, the single
		/// lightbar entries and the boom sensing offsets use it as a list position. The custom
		/// hopper load cases treat a value of 0 as a request to offer the load counter. Callers of
		/// the indexed types must pass a position that exists in the target list, because -1 is not
		/// one.
		/// </summary>
		protected void ShowNumericInputDialog(E_NumericDialogType inputType, NumericDialogInputData numericDialogInputData, int optionalIndex = -1)
		{
			// A new view is created on every call. The callback captures this instance, so
			// HideMetroDialogAsync removes the same dialog that ShowMetroDialogAsync put up, even
			// if other numeric dialogs were opened meanwhile.
			NumericInputDialog numericInputDialog = new NumericInputDialog();
			// The delegate receives the dialog's own view model as instance and reads three things
			// from it: Cancel, the double InputData and the integer IntOutputData. Each branch
			// uses whichever of the two numbers matches the type of its target. inputType and
			// optionalIndex are captured from this call, so every open dialog applies its value to
			// the target chosen when that dialog was opened, not to whatever was requested later.
			NumericInputDialogViewModel dataContext = new NumericInputDialogViewModel(numericDialogInputData, async delegate (NumericInputDialogViewModel instance)
			{
				// The dialog is hidden before anything is applied. A branch that opens a follow-up
				// dialog, such as the track-time message or the flex direction selection,
				// therefore does so after this dialog has been removed.
				try
				{
					// The empty catch drops any failure from hiding, so the entered value is still
					// applied even when the dialog could not be removed.
					await DialogCoordinator.HideMetroDialogAsync(this, numericInputDialog);
				}
				catch
				{
				}
				// On cancel nothing is written and no action is raised. The dialog has still been
				// hidden by the step above.
				if (!instance.Cancel)
				{
					// Dialog types without a case fall to the default branch and are ignored. A
					// new E_NumericDialogType value that should store something needs its own case
					// here, or confirming the dialog has no effect.
					switch (inputType)
					{
						// The laser cases follow the shape used by most branches. Each writes the
						// entry to UserValue of one property, then passes the same model instance
						// to its Change method. The write has to come first, because the Change
						// call is given the already updated model object.
						case E_NumericDialogType.AgLaserMaxHeight:
							MainControlService.DevicesAgLaserModel.AgLaserMaxHeight.UserValue = instance.InputData;
							MainControlService.DevicesAgLaserChange(MainControlService.DevicesAgLaserModel);
							break;
						// Minimum height uses the same model and Change call as maximum height.
						// The two limits are stored independently, and no check here keeps the
						// minimum below the maximum.
						case E_NumericDialogType.AgLaserMinHeight:
							MainControlService.DevicesAgLaserModel.AgLaserMinHeight.UserValue = instance.InputData;
							MainControlService.DevicesAgLaserChange(MainControlService.DevicesAgLaserModel);
							break;
						// The laser offset is the third property stored on DevicesAgLaserModel.
						// Like the two heights, it is written unchanged from InputData.
						case E_NumericDialogType.AgLaserOffset:
							MainControlService.DevicesAgLaserModel.AgLaserOffset.UserValue = instance.InputData;
							MainControlService.DevicesAgLaserChange(MainControlService.DevicesAgLaserModel);
							break;
						// Each of the three ratio entries updates one property of
						// DevicesMeterateSetupModel and then re-submits the whole model.
						// CurrentArmatureToRotorRatio, which the rotor-RPM cases further down
						// multiply by, is a method of this same model.
						case E_NumericDialogType.DevicesMotorArmatureToShaftGearRatio:
							MainControlService.DevicesMeterateSetupModel.MotorArmatureToShaftGearRatio.UserValue = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						// Chain-to-sprocket ratio follows the same write-then-submit pattern on
						// the meter-rate setup model.
						case E_NumericDialogType.DevicesChainMotorToRotorSprocketRatio:
							MainControlService.DevicesMeterateSetupModel.ChainMotorToRotorSprocketRatio.UserValue = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						// The armature-to-rotor ratio is stored here through UserValue. The
						// rotor-based RPM entries below get their conversion factor from this
						// model through CurrentArmatureToRotorRatio.
						case E_NumericDialogType.DevicesArmatureToRotorRatio:
							MainControlService.DevicesMeterateSetupModel.ArmatureToRotorRatio.UserValue = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						// Writes the entry straight into position optionalIndex of
						// MotorCalRPMArray, without UserValue, and then submits the meter-rate
						// model. The caller has to supply a valid position, because the default of
						// -1 does not index the array.
						case E_NumericDialogType.MeteredRPMArray:
							MainControlService.DevicesMeterateSetupModel.MotorCalRPMArray[optionalIndex] = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						// Boom edge on and off lead times, together with the liquid swath and AOI
						// deviation tolerances, all sit on ApplicationBoomDispersalModel. Each of
						// these edits re-submits that one model.
						case E_NumericDialogType.BoomEdgeOnLeadTime:
							MainControlService.ApplicationBoomDispersalModel.BoomEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						// Off lead time is stored separately from on lead time, and nothing here
						// relates the two values.
						case E_NumericDialogType.BoomEdgeOffLeadTime:
							MainControlService.ApplicationBoomDispersalModel.BoomEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						// The liquid swath deviation tolerance goes to the boom dispersal model.
						// The dry-gate version of the same entry is stored on a different model
						// further down.
						case E_NumericDialogType.SwathDeviationToleranceLiquid:
							MainControlService.ApplicationBoomDispersalModel.SwathDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						// The liquid AOI deviation tolerance also goes to the boom dispersal model
						// and follows the same single write and Change.
						case E_NumericDialogType.AOIDeviationToleranceLiquid:
							MainControlService.ApplicationBoomDispersalModel.AOIDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						// The two DryGate tolerance cases mirror the liquid ones above. They write
						// properties with the same names, but on ApplicationGateDispersalModel,
						// and they call its own Change method.
						case E_NumericDialogType.SwathDeviationToleranceDryGate:
							MainControlService.ApplicationGateDispersalModel.SwathDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						// The dry-gate AOI tolerance uses the gate dispersal model, as the swath
						// tolerance just above does.
						case E_NumericDialogType.AOIDeviationToleranceDryGate:
							MainControlService.ApplicationGateDispersalModel.AOIDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						// Both sensing-port offsets fall through to a single call that receives
						// the booms model, the dialog type, the value and optionalIndex. Telling
						// the two ports apart and storing the value are left to
						// UserValueParameterChangeUpdateAndCorrection, not done in this switch.
						case E_NumericDialogType.DevicesBoomsSensingPort1Offset:
						case E_NumericDialogType.DevicesBoomsSensingPort2Offset:
							MainControlService.UserValueParameterChangeUpdateAndCorrection(MainControlService.DevicesBoomsModel, inputType, instance.InputData, optionalIndex);
							break;
						// The flight speed threshold is stored on AdvancedSettingsModel, in the
						// property named FlyingSpeedThreshold, and that model is then submitted.
						case E_NumericDialogType.FlightSpeedThreshold:
							MainControlService.AdvancedSettingsModel.FlyingSpeedThreshold.UserValue = instance.InputData;
							MainControlService.AdvancedSettingsChange(MainControlService.AdvancedSettingsModel);
							break;
						// This entry and the filter tolerance holdoff below assign Value instead
						// of UserValue on DevicesLiquidAdvancedModel. The number is stored exactly
						// as the dialog produced it.
						case E_NumericDialogType.FlowLiquidMoveOnTurnPercent:
							MainControlService.DevicesLiquidAdvancedModel.MoveIntelliFlowValveOnTurnsPercent.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						// The filter tolerance holdoff is written through Value on the liquid
						// advanced model, like the move-on-turn percent above.
						case E_NumericDialogType.FilterToleranceHoldoff:
							MainControlService.DevicesLiquidAdvancedModel.FilterToleranceHoldoff.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						// There are four swath-width properties on PatternSwathSwathModel, one for
						// each application type. Applications_Flex_SwathsPerPass further down
						// divides by the liquid and dry-gate widths stored here.
						case E_NumericDialogType.FlowLiquidSwathWidth:
							MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						// The dry-gate swath width is the divisor that
						// Applications_Flex_SwathsPerPass uses in DryGate flow mode.
						case E_NumericDialogType.FlowDryGateSwathWidth:
							MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						// The dry metered swath width is stored on the same pattern model as the
						// other widths.
						case E_NumericDialogType.FlowDryMeteredSwathWidth:
							MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						// The fire swath width completes the four per-type widths. No case in this
						// switch divides by it.
						case E_NumericDialogType.FlowFireSwathWidth:
							MainControlService.PatternSwathSwathModel.FireSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						// The liquid target application rate and the liquid estimated flow rate
						// each write one property and re-submit ApplicationFlowControlLiquidModel.
						case E_NumericDialogType.FlowLiquidTargetApplicationRate:
							MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlLiquidChange(MainControlService.ApplicationFlowControlLiquidModel);
							break;
						// The estimated liquid flow rate is stored through UserValue, like the
						// target rate above.
						case E_NumericDialogType.FlowLiquidEstimatedFlowRate:
							MainControlService.ApplicationFlowControlLiquidModel.EstimatedFlowRateLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlLiquidChange(MainControlService.ApplicationFlowControlLiquidModel);
							break;
						// The dry-gate target rate goes to ApplicationFlowControlDryGateModel. The
						// other dry-gate flow entries further down update the same model.
						case E_NumericDialogType.FlowDryGateTargetApplicationRate:
							MainControlService.ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						// Base tach RPM is stored directly. The rotor-RPM case just below writes
						// into this same UserBaseTachRPM property after converting its entry.
						case E_NumericDialogType.FlowDryMeteredUserBaseTachRPM:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseTachRPM.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						// Rotor RPM has no property of its own. The entry is multiplied by the
						// current armature-to-rotor ratio and kept as tach RPM. For example, a
						// rotor entry of 20 with a ratio of 30 stores 600 in UserBaseTachRPM, and
						// that value then shows as tach RPM.
						case E_NumericDialogType.FlowDryMeteredUserBaseRotorRPM:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseTachRPM.UserValue = instance.InputData * MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						// Base speed and every-speed are stored as entered on the dry metered
						// model. Only the two rotor cases apply a conversion.
						case E_NumericDialogType.FlowDryMeteredUserBaseSpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.FlowDryMeteredUserEverySpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserEverySpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						// Tach RPM per every-speed is stored directly. The rotor variant just
						// below converts its entry into this same property.
						case E_NumericDialogType.FlowDryMeteredUserTachRPMperESpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						// This is the same conversion as the base rotor RPM case. The per-speed
						// rotor figure is multiplied by the armature-to-rotor ratio and written
						// into UserTachRPMperESpeed, so an entry of 2 with a ratio of 30 stores
						// 60.
						case E_NumericDialogType.FlowDryMeteredUserRotorRPMPerESpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed.UserValue = instance.InputData * MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						// The dry metered estimated, calculated and user entries each set one
						// property and re-submit ApplicationFlowControlDryMeteredModel. None of
						// them derives another value in this method.
						case E_NumericDialogType.FlowDryMeteredEstimatedApplicationRate:
							MainControlService.ApplicationFlowControlDryMeteredModel.EstimatedApplicationRateMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.FlowDryMeteredEstimatedBaseSpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.EstimatedBaseSpeedMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.FlowDryMeteredCalculatedApplicationRate:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						// Product density and correction factor are stored like the other
						// calculated entries. Any recalculation they trigger would happen inside
						// the Change method, not here.
						case E_NumericDialogType.FlowDryMeteredCalculatedProductDensity:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedProductDensity.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.FlowDryMeteredCalculatedBaseSpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.FlowDryMeteredCalculatedCorrectionFactor:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedCorrectionFactor.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.FlowDryMeteredUserApplicationRate:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						// The dry-gate estimated application rate and estimated base speed mirror
						// the dry metered estimated entries, but write to
						// ApplicationFlowControlDryGateModel.
						case E_NumericDialogType.FlowDryGateEstimatedApplicationRate:
							MainControlService.ApplicationFlowControlDryGateModel.EstimatedApplicationRateDry.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.FlowDryGateEstimatedBaseSpeed:
							MainControlService.ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						// Valve move time is written through Value into TestValveOpenCloseTime on
						// the liquid advanced model.
						case E_NumericDialogType.FlowLiquidValveMoveTime:
							MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						// Dry-gate base speed, TLEG base speed, estimated flow rate and
						// every-speed each update one property of
						// ApplicationFlowControlDryGateModel and then submit it.
						case E_NumericDialogType.FlowDryGateLevelsBaseSpeed:
							MainControlService.ApplicationFlowControlDryGateModel.BaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.FlowDryGateLevelsTLEGBaseSpeed:
							MainControlService.ApplicationFlowControlDryGateModel.TLEGBaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.EstimatedFlowRateDryGate:
							MainControlService.ApplicationFlowControlDryGateModel.EstimatedFlowRateDry.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.EverySpeedDryGate:
							MainControlService.ApplicationFlowControlDryGateModel.EverySpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						// Marks the calibration line currently under edit as changed, using the
						// flow-controller status CalibrationEncoderInEdit as the index into
						// DryGateCalibrationEditedLine. It then hands the integer entry to the
						// send-calibration action. No model is saved, because the value travels
						// only in the action payload.
						case E_NumericDialogType.GateEncoderInEdit:
							MainControlService.CurrentStatus.DryGateCalibrationEditedLine[MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalibrationEncoderInEdit] = true;
							MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewCalibrationValue.SetActionNeeded(instance.IntOutputData);
							break;
						// Each coil calibration case builds a GateCalibrationUpdateInfo. Its val1
						// and val2 come from the entered number and from a value read from the
						// current GateCalibrationInfo, and the result goes through one shared
						// action. Decimals become integers by scaling, adding 0.5, then casting.
						// For example, 0.00127 × 10000 = 12.7, plus 0.5 is 13.2, and the cast
						// gives 13.
						case E_NumericDialogType.GateOpenResistance:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo2 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenCoilIR,
									val1 = (int)(instance.InputData * 10000.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilResistance.Value * 100.0 + 0.5)
								};
								// Every coil calibration case below uses this same
								// CAN_FlowControlSendNewGateCalCoefficient action. Only Index and
								// the two values change from case to case.
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo2);
								break;
							}
						// This case uses the OpenCoilIR index, like open resistance. Here the
						// entered number goes into val2 with a scale of 100, and val1 carries the
						// stored OpenCoilInductance with a scale of 10000. An entry of 1.234 gives
						// 123.4, plus 0.5 is 123.9, which casts to 123.
						case E_NumericDialogType.GateOpenInductance:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo3 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenCoilIR,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilInductance.Value * 10000.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo3);
								break;
							}
						// Close coil resistance copies the open resistance layout, with the
						// CloseCoilIR index and CloseCoilResistance as the stored value.
						case E_NumericDialogType.GateCloseResistance:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo6 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseCoilIR,
									val1 = (int)(instance.InputData * 10000.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilResistance.Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo6);
								break;
							}
						// Close coil inductance uses the same scales as the open inductance case,
						// under the CloseCoilIR index.
						case E_NumericDialogType.GateCloseInductance:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo10 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseCoilIR,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilInductance.Value * 10000.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo10);
								break;
							}
						// Current values use a scale of 10, which keeps one decimal: 2.46 becomes
						// 24.6, plus 0.5 is 25.1, which casts to 25. The int cast truncates toward
						// zero, so adding 0.5 rounds to nearest only when the scaled value is not
						// negative. For example, -2.46 becomes -24.6, plus 0.5 is -24.1, which
						// casts to -24.
						case E_NumericDialogType.GateOpenMinCurrent:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo5 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenCoilCurrent,
									val1 = (int)(instance.InputData * 10.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilMinimumCurrent.Value * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo5);
								break;
							}
						// Open maximum current goes under the same OpenCoilCurrent index as open
						// minimum, with the entered number in val2.
						case E_NumericDialogType.GateOpenMaxCurrent:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo8 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenCoilCurrent,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilMaximumCurrent.Value * 10.0 + 0.5),
									val2 = (int)(instance.InputData * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo8);
								break;
							}
						// Close coil minimum and maximum currents mirror the open coil cases,
						// using the CloseCoilCurrent index and the close coil stored values.
						case E_NumericDialogType.GateCloseMinCurrent:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo9 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseCoilCurrent,
									val1 = (int)(instance.InputData * 10.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilMinimumCurrent.Value * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo9);
								break;
							}
						case E_NumericDialogType.GateCloseMaxCurrent:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo7 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseCoilCurrent,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilMaximumCurrent.Value * 10.0 + 0.5),
									val2 = (int)(instance.InputData * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo7);
								break;
							}
						// Rate limit and delay counter are integer settings. IntOutputData and the
						// stored Value go into val1 and val2 without scaling or rounding, under
						// the open or close DelayLimit index.
						case E_NumericDialogType.GateOpenRateLimit:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo12 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenCoilDelayLimit,
									val1 = instance.IntOutputData,
									val2 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateLimit.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo12);
								break;
							}
						// The open delay counter puts the entered integer in val2 and the stored
						// OpenCoilDelayCounter in val1.
						case E_NumericDialogType.GateOpenDelayCounter:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo14 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenCoilDelayLimit,
									val1 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilDelayCounter.Value,
									val2 = instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo14);
								break;
							}
						// The close rate limit and close delay counter follow the two open cases,
						// with the CloseCoilDelayLimit index.
						case E_NumericDialogType.GateCloseRateLimit:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo13 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseCoilDelayLimit,
									val1 = instance.IntOutputData,
									val2 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateLimit.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo13);
								break;
							}
						case E_NumericDialogType.GateCloseDelayCounter:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo11 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseCoilDelayLimit,
									val1 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilDelayCounter.Value,
									val2 = instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo11);
								break;
							}
						// Bandwidth and rate gain each have six slots, 0 to 5, for both the open
						// and the close valve. The dialog type fixes the slot, so optionalIndex is
						// not read. Both numbers are scaled by 100 and rounded with 0.5, so 0.875
						// gives 87.5, plus 0.5 is 88.0, which casts to 88.
						case E_NumericDialogType.GateOpenBandwidth0:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo19 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain0,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[0].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo19);
								break;
							}
						// Rate gain 0 shares the OpenValveBandwidthGain0 index with bandwidth 0.
						// In this case the entered value fills val1 and a stored gain from
						// OpenCoilRateGain[0] fills val2.
						case E_NumericDialogType.GateOpenRateGain0:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo18 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain0,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[0].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo18);
								break;
							}
						// Slot 1. The index enum member and the array position [1] have to agree,
						// and that must hold when any of these blocks is copied for another slot.
						case E_NumericDialogType.GateOpenBandwidth1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo16 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain1,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[1].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo16);
								break;
							}
						// Rate gain slot 1 uses OpenValveBandwidthGain1 and OpenCoilRateGain[1],
						// in the same layout as slot 0.
						case E_NumericDialogType.GateOpenRateGain1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo15 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain1,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[1].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo15);
								break;
							}
						// Slot 2 of the open valve uses OpenValveBandwidthGain2 and position [2]
						// of OpenCoilBandwidth.
						case E_NumericDialogType.GateOpenBandwidth2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo25 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain2,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[2].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo25);
								break;
							}
						case E_NumericDialogType.GateOpenRateGain2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo24 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain2,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[2].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo24);
								break;
							}
						// Slot 3 repeats the layout with OpenValveBandwidthGain3 and position [3].
						case E_NumericDialogType.GateOpenBandwidth3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo22 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain3,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[3].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo22);
								break;
							}
						case E_NumericDialogType.GateOpenRateGain3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo21 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain3,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[3].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo21);
								break;
							}
						// Slot 4 uses OpenValveBandwidthGain4 and position [4] of the open coil
						// arrays.
						case E_NumericDialogType.GateOpenBandwidth4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo31 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain4,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[4].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo31);
								break;
							}
						case E_NumericDialogType.GateOpenRateGain4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo30 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain4,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[4].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo30);
								break;
							}
						// Slot 5 is the last open valve slot. The stored arrays are read at
						// position [5], so they must hold six entries.
						case E_NumericDialogType.GateOpenBandwidth5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo28 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain5,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[5].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo28);
								break;
							}
						case E_NumericDialogType.GateOpenRateGain5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo27 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.OpenValveBandwidthGain5,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[5].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo27);
								break;
							}
						// The close valve cases repeat the open valve layout. They use the
						// CloseValveBandwidthGain indices and the CloseCoilBandwidth and
						// CloseCoilRateGain arrays at the same positions 0 to 5.
						case E_NumericDialogType.GateCloseBandwidth0:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo34 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain0,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[0].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo34);
								break;
							}
						case E_NumericDialogType.GateCloseRateGain0:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo33 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain0,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[0].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo33);
								break;
							}
						// Close slot 1 uses CloseValveBandwidthGain1 with array position [1].
						case E_NumericDialogType.GateCloseBandwidth1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo37 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain1,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[1].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo37);
								break;
							}
						case E_NumericDialogType.GateCloseRateGain1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo36 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain1,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[1].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo36);
								break;
							}
						// Close slot 2 uses CloseValveBandwidthGain2 with array position [2].
						case E_NumericDialogType.GateCloseBandwidth2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo40 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain2,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[2].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo40);
								break;
							}
						case E_NumericDialogType.GateCloseRateGain2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo39 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain2,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[2].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo39);
								break;
							}
						// Close slot 3 uses CloseValveBandwidthGain3 with array position [3].
						case E_NumericDialogType.GateCloseBandwidth3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo43 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain3,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[3].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo43);
								break;
							}
						case E_NumericDialogType.GateCloseRateGain3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo42 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain3,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[3].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo42);
								break;
							}
						// Close slot 4 uses CloseValveBandwidthGain4 with array position [4].
						case E_NumericDialogType.GateCloseBandwidth4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo46 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain4,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[4].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo46);
								break;
							}
						case E_NumericDialogType.GateCloseRateGain4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo45 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain4,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[4].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo45);
								break;
							}
						// Close slot 5 reads position [5] of CloseCoilBandwidth and
						// CloseCoilRateGain, so those arrays must hold six entries.
						case E_NumericDialogType.GateCloseBandwidth5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo49 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain5,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[5].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo49);
								break;
							}
						case E_NumericDialogType.GateCloseRateGain5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo48 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.CloseValveBandwidthGain5,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[5].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo48);
								break;
							}
						// The soft and latched gate positions share one action that takes a
						// two-entry integer list. Each case fills one entry from the dialog and
						// the other from the current GateSettings, so a stored setting is re-sent
						// alongside every edit.
						case E_NumericDialogType.GateSoftClosed:
							{
								List<int> intLatchedEncoders = new List<int>
								{
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value,
									instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateSoftLatched.SetActionNeeded(intLatchedEncoders);
								break;
							}
						// Here the entered value is the first entry and the stored LatchedEncoder
						// value is the second.
						case E_NumericDialogType.GateLatchedClosed:
							{
								List<int> intLatchedEncoders2 = new List<int>
								{
									instance.IntOutputData,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateSoftLatched.SetActionNeeded(intLatchedEncoders2);
								break;
							}
						// Gate timeouts go out as one list of five doubles, in this order: open,
						// close, over-close, a fixed 0.0, and open-time duration. Each of the four
						// cases replaces only its own slot and copies the rest from GateSettings.
						// Entering 3.5 as the close timeout, with stored open 2.0, over-close 1.0
						// and duration 4.0, sends [2.0, 3.5, 1.0, 0.0, 4.0].
						case E_NumericDialogType.GateOpenTimeout:
							{
								List<double> dblGateTimeouts11 = new List<double>
								{
									instance.InputData,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutClose.Value,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOverClose.Value,
									0.0,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateOpenTimeDuration.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateTimeouts.SetActionNeeded(dblGateTimeouts11);
								break;
							}
						// The close timeout fills the second slot. The fourth slot stays 0.0 in
						// all four timeout cases.
						case E_NumericDialogType.GateCloseTimeout:
							{
								List<double> dblGateTimeouts8 = new List<double>
								{
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOpen.Value,
									instance.InputData,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOverClose.Value,
									0.0,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateOpenTimeDuration.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateTimeouts.SetActionNeeded(dblGateTimeouts8);
								break;
							}
						// The over-close timeout fills the third slot, and the other slots are
						// copied from GateSettings.
						case E_NumericDialogType.GateOverCloseTimeout:
							{
								List<double> dblGateTimeouts7 = new List<double>
								{
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOpen.Value,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutClose.Value,
									instance.InputData,
									0.0,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateOpenTimeDuration.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateTimeouts.SetActionNeeded(dblGateTimeouts7);
								break;
							}
						// The open-time duration takes the fifth slot, after the fixed 0.0.
						case E_NumericDialogType.GateOpenTimeDuration:
							{
								List<double> dblGateTimeouts = new List<double>
								{
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOpen.Value,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutClose.Value,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateTimeoutOverClose.Value,
									0.0,
									instance.InputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateTimeouts.SetActionNeeded(dblGateTimeouts);
								break;
							}
						// The gate actuation pulse time belongs to the initial gate setup model.
						// It is saved through a model Change, not through a CAN action.
						case E_NumericDialogType.GateActuationTime:
							MainControlService.DevicesInitialGateSetupModel.GateActuatePulseTime.UserValue = instance.InputData;
							MainControlService.DevicesInitialGateSetupChange(MainControlService.DevicesInitialGateSetupModel);
							break;
						// The liquid load-area reset is flagged before the new load is written.
						// The entered volume becomes both the current and the last liquid load,
						// and this case applies no capacity cap.
						case E_NumericDialogType.HopperLoadLiquid:
							MainControlService.CurrentStatus.StatusChanges.ResetLoadLiquidArea.SetStatusChange();
							MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
							break;
						// The custom dry load is capped at TotalHopperWeightDry, so with a
						// capacity of 1000 an entry of 1200 stores 1000. The capped value sets
						// both the current and the last dry load, after the dry-gate area reset
						// has been flagged.
						case E_NumericDialogType.HopperCustomLoadDry:
							{
								double dblValue8 = instance.InputData;
								if (dblValue8 > MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue)
								{
									dblValue8 = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue;
								}
								MainControlService.CurrentStatus.StatusChanges.ResetLoadDryGateArea.SetStatusChange();
								MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.UserValue = dblValue8;
								MainControlService.ApplicationHopperModel.LastHopperLoadDry.UserValue = dblValue8;
								MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
								// An optionalIndex of 0 asks for the load-counter offer once the
								// hopper model has been submitted. Any other value, including the
								// default of -1, skips the offer.
								if (optionalIndex == 0)
								{
									OfferToIncrementLoadCounter();
								}
								break;
							}
						// The metered custom load uses the same dry-weight cap as the gate case,
						// but it flags the metered area reset and writes the metered properties.
						case E_NumericDialogType.HopperCustomLoadMetered:
							{
								double dblValue7 = instance.InputData;
								if (dblValue7 > MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue)
								{
									dblValue7 = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue;
								}
								MainControlService.CurrentStatus.StatusChanges.ResetLoadDryMeteredArea.SetStatusChange();
								MainControlService.ApplicationHopperModel.CurrentHopperLoadMetered.UserValue = dblValue7;
								MainControlService.ApplicationHopperModel.LastHopperLoadMetered.UserValue = dblValue7;
								MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
								if (optionalIndex == 0)
								{
									OfferToIncrementLoadCounter();
								}
								break;
							}
						// The liquid custom load is capped by TotalHopperVolumeLiquid, so a 600
						// entry against a 500 volume stores 500.
						case E_NumericDialogType.HopperCustomLoadLiquid:
							{
								double dblValue5 = instance.InputData;
								if (dblValue5 > MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue)
								{
									dblValue5 = MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue;
								}
								MainControlService.CurrentStatus.StatusChanges.ResetLoadLiquidArea.SetStatusChange();
								MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue = dblValue5;
								MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.UserValue = dblValue5;
								MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
								if (optionalIndex == 0)
								{
									OfferToIncrementLoadCounter();
								}
								break;
							}
						// The default load cases apply the same caps as the custom ones. They
						// write DefaultHopperLoad instead of LastHopperLoad, along with the
						// current load, and they never offer the load counter.
						case E_NumericDialogType.HopperDefaultLoadDry:
							{
								double dblValue4 = instance.InputData;
								if (dblValue4 > MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue)
								{
									dblValue4 = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue;
								}
								MainControlService.CurrentStatus.StatusChanges.ResetLoadDryGateArea.SetStatusChange();
								MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.UserValue = dblValue4;
								MainControlService.ApplicationHopperModel.DefaultHopperLoadDry.UserValue = dblValue4;
								MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
								break;
							}
						// The metered default load is capped by the dry hopper weight and resets
						// the metered area, as its custom counterpart does.
						case E_NumericDialogType.HopperDefaultLoadMetered:
							{
								double dblValue3 = instance.InputData;
								if (dblValue3 > MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue)
								{
									dblValue3 = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue;
								}
								MainControlService.CurrentStatus.StatusChanges.ResetLoadDryMeteredArea.SetStatusChange();
								MainControlService.ApplicationHopperModel.CurrentHopperLoadMetered.UserValue = dblValue3;
								MainControlService.ApplicationHopperModel.DefaultHopperLoadMetered.UserValue = dblValue3;
								MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
								break;
							}
						// The liquid default load is capped by liquid volume and resets the liquid
						// area.
						case E_NumericDialogType.HopperDefaultLoadLiquid:
							{
								double dblValue2 = instance.InputData;
								if (dblValue2 > MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue)
								{
									dblValue2 = MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue;
								}
								MainControlService.CurrentStatus.StatusChanges.ResetLoadLiquidArea.SetStatusChange();
								MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue = dblValue2;
								MainControlService.ApplicationHopperModel.DefaultHopperLoadLiquid.UserValue = dblValue2;
								MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
								break;
							}
						// Lightbar display settings are written to whichever display ActiveDisplay
						// returns, and then the whole displays model is submitted.
						case E_NumericDialogType.LightbarWaitCXtrackAngle:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().WaitC_AngleErrorLimitForXtrackLEDS.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						// Application height goes to the model of the current flow mode. A flow
						// mode that is not listed changes nothing, because the inner switch has no
						// default.
						case E_NumericDialogType.ApplicationHeight:
							switch (MainControlService.ApplicationFlowControlModel.FlowMode)
							{
								case E_FlowMode.Liquid:
									MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeight.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlLiquidChange(MainControlService.ApplicationFlowControlLiquidModel);
									break;
								case E_FlowMode.LiquidDual:
									MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeight.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlLiquidDualChange(MainControlService.ApplicationFlowControlLiquidDualModel);
									break;
								case E_FlowMode.DryGate:
									MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeight.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
									break;
								case E_FlowMode.DryMetered:
									MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeight.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
									break;
								case E_FlowMode.Fire:
									MainControlService.ApplicationFlowControlFireModel.ApplicationHeight.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlFireChange(MainControlService.ApplicationFlowControlFireModel);
									break;
							}
							break;
						// The tolerance is routed by flow mode in the same way as the height, with
						// the same five modes.
						case E_NumericDialogType.ApplicationHeightTolerance:
							switch (MainControlService.ApplicationFlowControlModel.FlowMode)
							{
								case E_FlowMode.Liquid:
									MainControlService.ApplicationFlowControlLiquidModel.ApplicationHeightTolerance.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlLiquidChange(MainControlService.ApplicationFlowControlLiquidModel);
									break;
								case E_FlowMode.LiquidDual:
									MainControlService.ApplicationFlowControlLiquidDualModel.ApplicationHeightTolerance.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlLiquidDualChange(MainControlService.ApplicationFlowControlLiquidDualModel);
									break;
								case E_FlowMode.DryGate:
									MainControlService.ApplicationFlowControlDryGateModel.ApplicationHeightTolerance.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
									break;
								case E_FlowMode.DryMetered:
									MainControlService.ApplicationFlowControlDryMeteredModel.ApplicationHeightTolerance.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
									break;
								case E_FlowMode.Fire:
									MainControlService.ApplicationFlowControlFireModel.ApplicationHeightTolerance.UserValue = instance.InputData;
									MainControlService.ApplicationFlowControlFireChange(MainControlService.ApplicationFlowControlFireModel);
									break;
							}
							break;
						// The edge trigger start and stop distances and times, and the reaction
						// offset, all target the active display, like WaitCXtrackAngle above.
						case E_NumericDialogType.LightbarEdgeStartDistance:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStartDistance.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.LightbarEdgeStopDistance:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStopDistance.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.LightbarEdgeStartTime:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStartTime.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.LightbarEdgeStopTime:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStopTime.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.LightbarReactionOffsetTime:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().ReactionOffsetTime.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						// Both brightness entries pass false as the second argument of
						// LightbarSetupChange. The other lightbar setup cases call the
						// one-argument form.
						case E_NumericDialogType.LightbarGuidanceBrightness:
							MainControlService.LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel, false);
							break;
						case E_NumericDialogType.LightbarMatrixBrightness:
							MainControlService.LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel, false);
							break;
						case E_NumericDialogType.LightbarSmileHoldTime:
							MainControlService.LightbarSetupModel.SmileHoldtime.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						case E_NumericDialogType.LightbarWarningZoopTime:
							MainControlService.LightbarSetupModel.ZoopTime.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						// Zoop width is an integer setting, so it takes IntOutputData through
						// Value.
						case E_NumericDialogType.LightbarWarningZoopWidth:
							MainControlService.LightbarSetupModel.ZoopWidth.Value = instance.IntOutputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						case E_NumericDialogType.LightbarWarningBlinkTicks:
							MainControlService.LightbarSetupModel.BlinkTicks.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						// Fills all 18 AOI thresholds from one step value: entry i gets (i + 1) ×
						// input, so a step of 5 gives 5, 10, and so on up to 90. The loop bound is
						// fixed, so AOIList must hold at least 18 entries.
						case E_NumericDialogType.LightbarAOIAll:
							{
								for (int indx14 = 0; indx14 < 18; indx14++)
								{
									MainControlService.LightbarDisplaysModel.ActiveDisplay().AOIList[indx14].UserValue = (indx14 + 1) * instance.InputData;
								}
								MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
								break;
							}
						// This is the same ramp over 22 cross-track entries. A step of 0.5 gives
						// 0.5, 1.0, and so on up to 11.0.
						case E_NumericDialogType.LightbarXTrackAll:
							{
								for (int indx12 = 0; indx12 < 22; indx12++)
								{
									MainControlService.LightbarDisplaysModel.ActiveDisplay().XTrackList[indx12].UserValue = (indx12 + 1) * instance.InputData;
								}
								MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
								break;
							}
						// The heading list gets the ramp over 18 entries, as the AOI list does.
						case E_NumericDialogType.LightbarHeadingAll:
							{
								for (int indx10 = 0; indx10 < 18; indx10++)
								{
									MainControlService.LightbarDisplaysModel.ActiveDisplay().HeadingList[indx10].UserValue = (indx10 + 1) * instance.InputData;
								}
								MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
								break;
							}
						// Single-entry edits write only the position given by optionalIndex, which
						// must exist in the chosen list.
						case E_NumericDialogType.LightbarAOISingle:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().AOIList[optionalIndex].UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.LightbarXTrackSingle:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().XTrackList[optionalIndex].UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.LightbarHeadingSingle:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().HeadingList[optionalIndex].UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						// Primary flow P and G are sent together as [P, G]. Each of these two
						// cases takes one value from the dialog and the other from the current
						// PGTSetting.
						case E_NumericDialogType.Advanced_Flow_Primary_FlowLitersMin:
							{
								List<int> primaryFlowData = new List<int>
								{
									instance.IntOutputData,
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowG.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowPG.SetActionNeeded(primaryFlowData);
								break;
							}
						case E_NumericDialogType.Advanced_Flow_Primary_FlowPGGall:
							{
								List<int> primaryFlowData2 = new List<int>
								{
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.FlowP.Value,
									instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowPG.SetActionNeeded(primaryFlowData2);
								break;
							}
						// The tank pressure entry is scaled to an integer before sending. It is
						// multiplied by 10000 when ShowTx1000 is off and by 10 when it is on. When
						// the liquid application rate unit system is metric, it is also divided by
						// a fixed constant. For example, with non-metric units and ShowTx1000 off,
						// 0.25 becomes 2500. The int cast truncates, with no 0.5 rounding.
						case E_NumericDialogType.Advanced_Flow_Primary_TankPressure:
							{
								double dblTankPressureInPSI;
								if (!MainControlService.DevicesLiquidControllerModel.ShowTx1000)
								{
									dblTankPressureInPSI = instance.InputData * 10000.0;
									if (SLDouble.UnitSystem.UnitSystemLiquidApplicationRate == E_UnitSystem.Metric)
									{
										dblTankPressureInPSI = instance.InputData * 10000.0 / 0.10690663667123705;
									}
								}
								else
								{
									dblTankPressureInPSI = instance.InputData * 10.0;
									if (SLDouble.UnitSystem.UnitSystemLiquidApplicationRate == E_UnitSystem.Metric)
									{
										dblTankPressureInPSI = instance.InputData * 10.0 / 0.10690663667123705;
									}
								}
								// The second entry sends the current pressure-transducer flag as 1
								// or 0, so that setting goes out unchanged together with the new
								// pressure.
								List<int> primaryFlowData3 = new List<int>
								{
									(int)dblTankPressureInPSI,
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.UseIntelliFlowPressureTransducer ? 1 : 0
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowTAndPressTrans.SetActionNeeded(primaryFlowData3);
								break;
							}
						// Position P and G travel as [P, G]. The entered double is truncated to an
						// int, so 12.9 sends 12.
						case E_NumericDialogType.Advanced_Flow_Primary_TankPGPress:
							{
								List<int> primaryPGData10 = new List<int>
								{
									(int)instance.InputData,
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionG.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionPG.SetActionNeeded(primaryPGData10);
								break;
							}
						case E_NumericDialogType.Advanced_Flow_Primary_FlowPGPLTotal:
							{
								List<int> primaryPGData9 = new List<int>
								{
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.PGTSetting.PositionP.Value,
									(int)instance.InputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionPG.SetActionNeeded(primaryPGData9);
								break;
							}
						// The entry is treated as a value over a range of 90, mapped onto 3000
						// counts. An entry of 45 gives 45 / 90 × 3000 = 1500, and the cast drops
						// any fraction.
						case E_NumericDialogType.Advanced_Flow_Primary_FlowPPGRotation:
							{
								List<int> primaryPGData7 = new List<int>
								{
									(int)(instance.InputData / 90.0 * 3000.0)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionT.SetActionNeeded(primaryPGData7);
								break;
							}
						// The factor is scaled by 1000 and by
						// SLDouble.LiquidVolumeConversionToEnglish before truncation. It is sent
						// with the current TAD, so the two-entry payload stays complete.
						case E_NumericDialogType.Advanced_Flow_Primary_ZCalcFactor:
							{
								List<int> primaryPGData6 = new List<int>
								{
									(int)(instance.InputData * 1000.0 * SLDouble.LiquidVolumeConversionToEnglish),
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.TAD.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.SetActionNeeded(primaryPGData6);
								break;
							}
						// The legacy controller entries are stored on DevicesLiquidControllerModel
						// through Value. The K-factor dialog type writes
						// LegacyIF_FlowmeterZFactor.
						case E_NumericDialogType.DevicesLiquidControllerLegacyFlowmeterKFactor:
							MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerLegacyTAD:
							MainControlService.DevicesLiquidControllerModel.LegacyIF_TAD.Value = instance.IntOutputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						// A new TAD is sent together with the current flowmeter Z factor,
						// converted the same way as in the Z calc case, so neither entry of the
						// pair goes out empty.
						case E_NumericDialogType.DevicesLiquidControllerTAD:
							{
								List<int> primaryPGData5 = new List<int>
								{
									(int)(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.Value * 1000.0 * SLDouble.LiquidVolumeConversionToEnglish),
									instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.SetActionNeeded(primaryPGData5);
								break;
							}
						// The primary K factor builds the same payload as
						// Advanced_Flow_Primary_ZCalcFactor: the scaled entry plus the stored TAD.
						case E_NumericDialogType.DevicesLiquidControllerPrimaryFlowmeterKFactor:
							{
								List<int> primaryPGData4 = new List<int>
								{
									(int)(instance.InputData * 1000.0 * SLDouble.LiquidVolumeConversionToEnglish),
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.TAD.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.SetActionNeeded(primaryPGData4);
								break;
							}
						// The hopper capacities set here are the caps that the custom and default
						// hopper load cases apply.
						case E_NumericDialogType.DevicesAircraftSetupTotalHopperVolume:
							MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue = instance.InputData;
							MainControlService.DevicesAircraftSetupChange(MainControlService.DevicesAircraftSetupModel);
							break;
						case E_NumericDialogType.DevicesAircraftSetupTotalHopperWeight:
							MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue = instance.InputData;
							MainControlService.DevicesAircraftSetupChange(MainControlService.DevicesAircraftSetupModel);
							break;
						// The accessories Change call is passed true as its second argument.
						case E_NumericDialogType.DevicesLiquidAccessoriesFalconHopperMeterKFactor:
							MainControlService.DevicesLiquidAccessoriesModel.FalconHopperMeterKFactor.UserValue = instance.InputData;
							MainControlService.DevicesLiquidAccessoriesChange(MainControlService.DevicesLiquidAccessoriesModel, true);
							break;
						// The QuickTrackX swath count is set directly from the integer entry.
						// Unlike Applications_Flex_SwathsPerPass, this case applies no MinValue or
						// MaxValue clamp.
						case E_NumericDialogType.PatternQuickTrackXTotalSwaths:
							MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value = instance.IntOutputData;
							MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
							break;
						case E_NumericDialogType.BackToBackMulti:
							MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.Value = instance.IntOutputData;
							MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
							break;
						// Turns a distance per pass into a swath count by rounding to the nearest
						// swath width. With a width of 20, an entry of 50 gives trunc((50 + 10) /
						// 20) = 3, and 49 gives trunc(59 / 20) = 2. Only Liquid and DryGate modes
						// compute a count; in any other mode the value stays 0.
						case E_NumericDialogType.Applications_Flex_SwathsPerPass:
							{
								int value = 0;
								if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
								{
									value = (int)Math.Truncate((instance.InputData + MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue / 2.0) / MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue);
								}
								else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
								{
									value = (int)Math.Truncate((instance.InputData + MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue / 2.0) / MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue);
								}
								// The clamp keeps QuickTrackXSwaths inside its own MinValue to
								// MaxValue range. A 0 from an unlisted flow mode is therefore
								// raised to MinValue.
								if (value < MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue)
								{
									value = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue;
								}
								if (value > MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue)
								{
									value = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue;
								}
								MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value = value;
								MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
								break;
							}
						// The trim percent is written through Value, and the trim value through
						// UserValue.
						case E_NumericDialogType.DevicesLiquidAdvancedTrimChangePercent:
							MainControlService.DevicesLiquidAdvancedModel.TrimUpDnPercent.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						case E_NumericDialogType.DevicesLiquidAdvancedTrimChangeValue:
							MainControlService.DevicesLiquidAdvancedModel.TrimUpDnValue.UserValue = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						// After the ADS-B altitude changes, DisplayAltitude is raised to match if
						// it is now lower, so the display altitude stays at or above the ADS-B
						// altitude. The comparison reads Value on both properties after UserValue
						// has been written.
						case E_NumericDialogType.MappingADSBAltitude:
							MainControlService.MappingADSBControlModel.ADSBAltitude.UserValue = instance.InputData;
							if (MainControlService.MappingADSBControlModel.DisplayAltitude.Value < MainControlService.MappingADSBControlModel.ADSBAltitude.Value)
							{
								MainControlService.MappingADSBControlModel.DisplayAltitude.Value = MainControlService.MappingADSBControlModel.ADSBAltitude.Value;
							}
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						case E_NumericDialogType.MappingADSBRadius:
							MainControlService.MappingADSBControlModel.ADSBRadius.UserValue = instance.InputData;
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						// A new FTDIFilterXY caps ADSBRadius. If the radius now exceeds the filter
						// value, it is lowered to equal it.
						case E_NumericDialogType.MappingFTDIFilterXY:
							MainControlService.MappingADSBControlModel.FTDIFilterXY.UserValue = instance.InputData;
							if (MainControlService.MappingADSBControlModel.ADSBRadius.Value > MainControlService.MappingADSBControlModel.FTDIFilterXY.Value)
							{
								MainControlService.MappingADSBControlModel.ADSBRadius.Value = MainControlService.MappingADSBControlModel.FTDIFilterXY.Value;
							}
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						// The display altitude cannot be set below the ADS-B altitude. A lower
						// entry is replaced by the ADSBAltitude value before the model is
						// submitted.
						case E_NumericDialogType.MappingDisplayAltitude:
							MainControlService.MappingADSBControlModel.DisplayAltitude.UserValue = instance.InputData;
							if (MainControlService.MappingADSBControlModel.DisplayAltitude.Value < MainControlService.MappingADSBControlModel.ADSBAltitude.Value)
							{
								MainControlService.MappingADSBControlModel.DisplayAltitude.Value = MainControlService.MappingADSBControlModel.ADSBAltitude.Value;
							}
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						// The mapping setup distances, overlap, prediction and logging speed each
						// update one property of MappingSetupModel and submit it.
						case E_NumericDialogType.MappingSwathExtension:
							MainControlService.MappingSetupModel.SwathLineExtension.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingVisualOverlap:
							MainControlService.MappingSetupModel.VisualOverlap.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingForwardPrediction:
							MainControlService.MappingSetupModel.ForwardPrediction.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingSmoothingFactor:
							// The smoothing factor is an integer setting, written from
							// IntOutputData through Value.
							MainControlService.MappingSetupModel.SmoothingFactor.Value = instance.IntOutputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingLoggingSpeed:
							MainControlService.MappingSetupModel.LoggingSpeed.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingToPolySwitchDistance:
							MainControlService.MappingSetupModel.ToPolySwitchDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingHomeSwitchDistance:
							MainControlService.MappingSetupModel.HomeSwitchDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingPinEnterDistance:
							MainControlService.MappingSetupModel.PinEnterDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.MappingPinExitDistance:
							MainControlService.MappingSetupModel.PinExitDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						// GoToSwath only raises a status change that carries the swath number. No
						// model is saved.
						case E_NumericDialogType.GoToSwath:
							MainControlService.CurrentStatus.StatusChanges.GoToSwathNumber.SetStatusChange(instance.IntOutputData);
							break;
						// The previous dimming is saved into ReversionDisplayDimmming, and the
						// reversion start time is stamped, before the new level overwrites
						// DisplayDimming. In the reverse order, the new level would be saved as
						// the one to return to. The time is UTC plus CurrentStatus.UTCOffset.
						case E_NumericDialogType.DisplayLCDBrightness:
							MainControlService.CurrentStatus.ReversionDisplayDimmming = MainControlService.CurrentStatus.DisplayDimming.Value;
							MainControlService.CurrentStatus.InDisplayDimmingReversion = true;
							MainControlService.CurrentStatus.DisplayDimmingReversionStartTime = (DateTime.UtcNow + CurrentStatus.UTCOffset);
							MainControlService.CurrentStatus.DisplayDimming.UserValue = instance.InputData;
							MainControlService.CurrentStatus.StatusChanges.SetDisplayDimming.SetStatusChange();
							break;
						// After the track clear time is saved, a message dialog tells the user
						// that the change applies from the next log. The numeric dialog has
						// already been hidden by this point.
						case E_NumericDialogType.DisplayPlaneTrackTime:
							MainControlService.DisplayControlModel.ClearTracksTime.UserValue = instance.InputData;
							MainControlService.DisplayControlChange(MainControlService.DisplayControlModel);
							ShowMessageDialog(E_MessageDialogType.TrackTimeChangedNextLogWarning, new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_TrackTimeChangesNextLog"], E_MessageDialogButtons.OK), E_FlightMode.Undefined);
							break;
						// The integer encoder target goes to the valve goto action.
						case E_NumericDialogType.GoToEncoderLiquidValue:
							MainControlService.CurrentStatus.DoActions.CAN_IntelliFlowGotoValveEncoder.SetActionNeeded(instance.IntOutputData);
							break;
						// The percent entry is passed to the valve test action as entered.
						case E_NumericDialogType.GoToEncoderFalconLiquidValuePercent:
							MainControlService.CurrentStatus.DoActions.CAN_FalconLiquidValveTestStartSet.SetActionNeeded(instance.InputData);
							break;
						// Degrees are converted to a percent of a 90-degree range before the same
						// action is used, so 45 gives 50 and 90 gives 100.
						case E_NumericDialogType.GoToEncoderFalconLiquidValueDegrees:
							MainControlService.CurrentStatus.DoActions.CAN_FalconLiquidValveTestStartSet.SetActionNeeded(instance.InputData / 90.0 * 100.0);
							break;
						// The legacy controller receives the encoder value as a decimal string
						// produced by int.ToString.
						case E_NumericDialogType.LegacyGoToEncoderLiquidValue:
							MainControlService.CurrentStatus.DoActions.CAN_LegacySendGotoAD.SetActionNeeded(instance.IntOutputData.ToString());
							break;
						// Pin coordinates are written to whichever pin ActivePin returns, and the
						// pins model is then submitted.
						case E_NumericDialogType.MappingPinLatitude:
							MainControlService.MappingGeneralPinsModel.ActivePin().Latitude.UserValue = instance.InputData;
							MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
							break;
						case E_NumericDialogType.MappingPinLongitude:
							MainControlService.MappingGeneralPinsModel.ActivePin().Longitude.UserValue = instance.InputData;
							MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
							break;
						// The simulator goto cases hand the coordinate to MainControlService
						// methods and store nothing themselves.
						case E_NumericDialogType.MappingGotoSimLatitude:
							MainControlService.InternalSimGotoLat(instance.InputData);
							break;
						case E_NumericDialogType.MappingGotoSimLongitude:
							MainControlService.InternalSimGotoLon(instance.InputData);
							break;
						// Opacity is entered as a percent and stored as a fraction from 0 to 1, so
						// 75 becomes 0.75.
						case E_NumericDialogType.MapOpacity:
							MainControlService.DisplayControlModel.MapOpacity = instance.InputData / 100.0;
							MainControlService.DisplayControlChange(MainControlService.DisplayControlModel);
							break;
						case E_NumericDialogType.ButtonOpacity:
							MainControlService.DisplayControlModel.ButtonOpacity = instance.InputData / 100.0;
							MainControlService.DisplayControlChange(MainControlService.DisplayControlModel);
							break;
						// Each edit to the active dry-gate product marks it LocalModified and
						// stamps the active profile's last-edited date before the profiles model
						// is saved. All six of these product cases repeat the same three follow-up
						// steps.
						case E_NumericDialogType.GateSingleApplicationRate:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().ApplicationRate.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.GateSingleSwathWidth:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.GateSingleBaseSpeed:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().BaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						// Speed2 writes the active product's EverySpeed.
						case E_NumericDialogType.Speed2:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().EverySpeed.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.GateSingleGateOnTime:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.GateSingleGateOffTime:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						// The gate and metered dispersal edge lead times each go to their own
						// dispersal model and Change method.
						case E_NumericDialogType.GateEdgeOnLeadTime:
							MainControlService.ApplicationGateDispersalModel.GateEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						case E_NumericDialogType.GateEdgeOffLeadTime:
							MainControlService.ApplicationGateDispersalModel.GateEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						case E_NumericDialogType.MeteredEdgeOnLeadTime:
							MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationMeteredDispersalChange(MainControlService.ApplicationMeteredDispersalModel);
							break;
						case E_NumericDialogType.MeteredEdgeOffLeadTime:
							MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationMeteredDispersalChange(MainControlService.ApplicationMeteredDispersalModel);
							break;
						// The three antenna offsets are stored as the X, Y and Z of GPS1 relative
						// to the CPU on GPSIMUSetupModel.
						case E_NumericDialogType.GPS1_X_Offset:
							MainControlService.GPSIMUSetupModel.X_GPS1_Antenna_Relative_to_CPU.UserValue = instance.InputData;
							MainControlService.GPSIMUSetupChange(MainControlService.GPSIMUSetupModel);
							break;
						case E_NumericDialogType.GPS1_Y_Offset:
							MainControlService.GPSIMUSetupModel.Y_GPS1_Antenna_Relative_to_CPU.UserValue = instance.InputData;
							MainControlService.GPSIMUSetupChange(MainControlService.GPSIMUSetupModel);
							break;
						case E_NumericDialogType.GPS1_Z_Offset:
							MainControlService.GPSIMUSetupModel.Z_GPS1_Antenna_Relative_to_CPU.UserValue = instance.InputData;
							MainControlService.GPSIMUSetupChange(MainControlService.GPSIMUSetupModel);
							break;
						// Polygon pattern inputs live on CurrentStatus, not on a saved model.
						// After each edit the pattern view is flagged for refresh and the earlier
						// polygon analysis results are reset.
						case E_NumericDialogType.JobsPolygonPatternCustomSwathWidth:
							MainControlService.CurrentStatus.PolygonPatternSwathWidth.UserValue = instance.InputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.SetViewNeedsUpdate();
							MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
							break;
						// The QuickTrackX pass count for the polygon pattern is an integer on
						// CurrentStatus and follows the same refresh and reset steps.
						case E_NumericDialogType.JobsPolygonPatternQuickTrackXPasses:
							MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.SetViewNeedsUpdate();
							MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
							break;
						// Writes the entry into the electric gate encoder slot currently in edit,
						// marks that line edited, and refreshes the setup view. Both indexes use
						// TLElectricGateStatus.CalibrationEncoderInEdit, whereas GateEncoderInEdit
						// above indexes by the flow-controller status.
						case E_NumericDialogType.DevicesElectricGateGateEncoderInEdit:
							MainControlService.CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[MainControlService.CurrentStatus.TLElectricGateStatus.CalibrationEncoderInEdit].UserValue = instance.InputData;
							MainControlService.CurrentStatus.DryGateCalibrationEditedLine[MainControlService.CurrentStatus.TLElectricGateStatus.CalibrationEncoderInEdit] = true;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
							break;
						// The soft and latched encoder positions also set
						// StartSoftLatchedPositionsProfile before the setup model is saved.
						case E_NumericDialogType.DevicesElectricGateGateSoftClosed:
							MainControlService.DevicesElectricGateSetupModel.SoftEncoder.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.StartSoftLatchedPositionsProfile = true;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateLatchedClosed:
							MainControlService.DevicesElectricGateSetupModel.LatchedEncoder.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.StartSoftLatchedPositionsProfile = true;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// The holdoff times are saved with no extra status flag.
						case E_NumericDialogType.DevicesElectricGateManualOverrideHoldoffTime:
							MainControlService.DevicesElectricGateSetupModel.ManualOverrideHoldoffTime.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateCleanoutHoldoffTime:
							MainControlService.DevicesElectricGateSetupModel.CleanoutHoldoffTime.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// Torque, speed and timeout edits clear SetManualJammedTorqueGateSpeedAckd
						// before the setup model is submitted.
						case E_NumericDialogType.DevicesElectricGateManualDumpTorque:
							MainControlService.DevicesElectricGateSetupModel.ManualDumpTorque.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateJammedGateTorque:
							MainControlService.DevicesElectricGateSetupModel.JammedGateTorque.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// GateSpeed holds an unsigned value, so the integer entry is cast to uint.
						case E_NumericDialogType.DevicesElectricGateGateSpeed:
							MainControlService.DevicesElectricGateSetupModel.GateSpeed.Value = (uint)instance.IntOutputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateOpenTimeout:
							MainControlService.DevicesElectricGateSetupModel.GateTimeoutOpen.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateCloseTimeout:
							MainControlService.DevicesElectricGateSetupModel.GateTimeoutClose.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// Jam open time clears a different flag, SetUnJamGateSettingsAckd.
						case E_NumericDialogType.DevicesElectricGateJamOpenTime:
							MainControlService.DevicesElectricGateSetupModel.JamOpenTime.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// The calibration minimum and maximum for each gate size are stored with
						// no extra action.
						case E_NumericDialogType.DevicesElectricGateGateMin_Cal_5Inch:
							MainControlService.DevicesElectricGateSetupModel.Min_Cal_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateMax_Cal_5Inch:
							MainControlService.DevicesElectricGateSetupModel.Max_Cal_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateMin_Cal_7_5Inch:
							MainControlService.DevicesElectricGateSetupModel.Min_Cal_7_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateMax_Cal_7_5Inch:
							MainControlService.DevicesElectricGateSetupModel.Max_Cal_7_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// Changing a maximum latch variance also requests
						// TLElectricGateCalRenewTable before the model is saved. The deadband
						// cases below do not request it.
						case E_NumericDialogType.DevicesElectricGateGateMaxLatchVariance_5Inch:
							MainControlService.DevicesElectricGateSetupModel.MaxLatchVariance_5Inch.UserValue = instance.InputData;
							MainControlService.CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateMaxLatchVariance_7_5Inch_2_to_1_Ratio:
							MainControlService.DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_2_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateMaxLatchVariance_7_5Inch_1_5_to_1_Ratio:
							MainControlService.DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_1_5_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// The latch deadbands for each gate size and gearing are saved with no
						// table renewal.
						case E_NumericDialogType.DevicesElectricGateGateLatchDeadband_5Inch:
							MainControlService.DevicesElectricGateSetupModel.LatchDeadband_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateLatchDeadband_7_5Inch_2_to_1_Ratio:
							MainControlService.DevicesElectricGateSetupModel.LatchDeadband_7_5Inch_2_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.DevicesElectricGateGateLatchDeadband_7_5Inch_1_5_to_1_Ratio:
							MainControlService.DevicesElectricGateSetupModel.LatchDeadband_7_5Inch_1_5_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						// Each health-monitor threshold sets one property on the advanced device
						// model and re-submits that model. There are over-voltage, under-voltage
						// and over-current limits for the 12 V, 5 V, 3.3 V, GPS, SBC, display,
						// Ext1, Ext2 and COMM groups.
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor12V_OverVoltage:
							MainControlService.DevicesFalconAdvancedModel._12VOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor12V_UnderVoltage:
							MainControlService.DevicesFalconAdvancedModel._12VUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor12V_OverCurrent:
							MainControlService.DevicesFalconAdvancedModel._12VOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor5V_OverVoltage:
							MainControlService.DevicesFalconAdvancedModel._5VOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor5V_UnderVoltage:
							MainControlService.DevicesFalconAdvancedModel._5VUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor5V_OverCurrent:
							MainControlService.DevicesFalconAdvancedModel._5VOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor3_3V_OverVoltage:
							MainControlService.DevicesFalconAdvancedModel._3_3VOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor3_3V_UnderVoltage:
							MainControlService.DevicesFalconAdvancedModel._3_3VUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitor3_3V_OverCurrent:
							MainControlService.DevicesFalconAdvancedModel._3_3VOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorGPSOverVoltage:
							MainControlService.DevicesFalconAdvancedModel.GPSOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorGPSUnderVoltage:
							MainControlService.DevicesFalconAdvancedModel.GPSUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorGPSOverCurrent:
							MainControlService.DevicesFalconAdvancedModel.GPSOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorSBCOverVoltage:
							MainControlService.DevicesFalconAdvancedModel.SBCOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorSBCUnderVoltage:
							MainControlService.DevicesFalconAdvancedModel.SBCUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorSBCOverCurrent:
							MainControlService.DevicesFalconAdvancedModel.SBCOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorDisplayOverVoltage:
							MainControlService.DevicesFalconAdvancedModel.DisplayOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorDisplayUnderVoltage:
							MainControlService.DevicesFalconAdvancedModel.DisplayUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorDisplayOverCurrent:
							MainControlService.DevicesFalconAdvancedModel.DisplayOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorExt1OverVoltage:
							MainControlService.DevicesFalconAdvancedModel.Ext1OverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorExt1UnderVoltage:
							MainControlService.DevicesFalconAdvancedModel.Ext1UnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorExt1OverCurrent:
							MainControlService.DevicesFalconAdvancedModel.Ext1OverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorExt2OverVoltage:
							MainControlService.DevicesFalconAdvancedModel.Ext2OverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorExt2UnderVoltage:
							MainControlService.DevicesFalconAdvancedModel.Ext2UnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorExt2OverCurrent:
							MainControlService.DevicesFalconAdvancedModel.Ext2OverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorCOMMOverVoltage:
							MainControlService.DevicesFalconAdvancedModel.COMMOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorCOMMUnderVoltage:
							MainControlService.DevicesFalconAdvancedModel.COMMUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.DevicesFalconAdvancedHealthMonitorCOMMOverCurrent:
							MainControlService.DevicesFalconAdvancedModel.COMMOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						// The wind and height sim inputs only update CurrentStatus and refresh the
						// application offset view.
						case E_NumericDialogType.ApplicationOffsetWindSpeedSimInput:
							MainControlService.CurrentStatus.ApplicationOffsetTestWind.UserValue = instance.InputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.ApplicationOffsetHeightSimInput:
							MainControlService.CurrentStatus.ApplicationOffsetTestHeight.UserValue = instance.InputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
							break;
						// Manual wind speed and direction are saved on ApplicationOffsetModel.
						case E_NumericDialogType.WindSpeedManual:
							MainControlService.ApplicationOffsetModel.ManualWindSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationOffsetChange(MainControlService.ApplicationOffsetModel);
							break;
						case E_NumericDialogType.WindDirectionManual:
							MainControlService.ApplicationOffsetModel.ManualWindDirection.UserValue = instance.InputData;
							MainControlService.ApplicationOffsetChange(MainControlService.ApplicationOffsetModel);
							break;
						// Leg duration and the heading and altitude variances use UserValue on
						// DevicesAIMMSModel.
						case E_NumericDialogType.AIMMSLegDuration:
							MainControlService.DevicesAIMMSModel.LegDuration.UserValue = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.AIMMSHeadingMaxVariance:
							MainControlService.DevicesAIMMSModel.MaxHeadingVariance.UserValue = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.AIMMSAltitudeMaxVariance:
							MainControlService.DevicesAIMMSModel.MaxAltitudeVariance.UserValue = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						// The AOA and side-slip differentials are written through Value, not
						// UserValue.
						case E_NumericDialogType.AIMMSMaxAOAPressureDifferential:
							MainControlService.DevicesAIMMSModel.MaxAOAPressureDifferential.Value = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.AIMMSMaxSideSlipDifferential:
							MainControlService.DevicesAIMMSModel.MaxSideSlipDifferential.Value = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						// The CPS and IRS edits write integers into the Updating status objects
						// and refresh MappingGPSSetup. Nothing is saved or sent from here.
						case E_NumericDialogType.EditCPSSN:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.SN = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSSN2:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Serial_2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSHardwareVer1:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.HW_Ver1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSHwVer2:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.HW_Ver2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSMfgMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Mfg_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSMfgDay:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Mfg_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSMfgYear:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Mfg_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSCalMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Cal_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSCalDay:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Cal_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditCPSCalYear:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Cal_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						// The IRS fields mirror the CPS ones, using UpdatingAIMMSIRSStatus.
						case E_NumericDialogType.EditIRSSN:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.SN = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSSN2:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Serial_2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_IRSHardwareVer1:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.HW_Ver1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSHwVer2:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.HW_Ver2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSMfgMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Mfg_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSMfgDay:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Mfg_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSMfgYear:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Mfg_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSCalMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Cal_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSCalDay:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Cal_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.EditIRSCalYear:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Cal_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						// The IRS filter frequency is an integer field on the same status object.
						case E_NumericDialogType.EditIRSLowpassFilterFreq:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.FILTER_FREQ = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						// The CPS antenna coordinates for both GPS units are written as integers
						// from IntOutputData.
						case E_NumericDialogType.CPSAntCoordGPS1X:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.X_GPS1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.CPSAntCoordGPS1Y:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Y_GPS1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.CPSAntCoordGPS1Z:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Z_GPS1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.CPSAntCoordGPS2X:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.X_GPS2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.CPSAntCoordGPS2Y:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Y_GPS2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.CPSAntCoordGPS2Z:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Z_GPS2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						// Roll, pitch and yaw are stored as integers in the CPS status.
						case E_NumericDialogType.CPSIMUOrientationRoll:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Encl_Roll = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.CPSIMUOrientationPitch:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Encl_Pitch = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.CPSIMUOrientationYaw:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Encl_Yaw = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						// Minimum every-speed goes to the dry-gate flow model.
						case E_NumericDialogType.MinEverySpeed:
							MainControlService.ApplicationFlowControlDryGateModel.MinEverySpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.MappingObstacleMinHeightAGL:
							MainControlService.MappingObstaclesModel.MinHeightAGL.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.MappingObstacleAltitudeBufferAMSL:
							MainControlService.MappingObstaclesModel.AltitudeBufferAMSL.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						// Point obstacle heights are written to the obstacle chosen by
						// CurrentStatus.SelectedFalconPointObstacle, which must index an existing
						// list entry.
						case E_NumericDialogType.PointObstacleAMSLHeight:
							MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].AMSLHeight.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.PointObstacleAGLHeight:
							MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].AGLHeight.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.ObstacleWarningRadius:
							MainControlService.MappingObstaclesModel.WarningRadius.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.ObstacleDisplayRadius:
							MainControlService.MappingObstaclesModel.DisplayRadius.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.ObstacleWarningTime:
							MainControlService.MappingObstaclesModel.WarningTime.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						// Each of these liquid controller settings also resets one
						// ConfigSentStatus to NotSent before saving. Initial valve and startup
						// holdoff reset ConfigGeneral, tolerance resets ConfigTolerance, and each
						// PID term has its own flag. The K factor and trim entries leave these
						// flags unchanged.
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowInitialValvePercent:
							MainControlService.DevicesLiquidControllerModel.FalconFlowInitialValve.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						// The degree entry is converted to a percent of 90 before storing, so 30
						// gives about 33.3.
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowInitialValveDegrees:
							MainControlService.DevicesLiquidControllerModel.FalconFlowInitialValve.Value = instance.InputData / 90.0 * 100.0;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowStartupHoldoff:
							MainControlService.DevicesLiquidControllerModel.FalconFlowStartupHoldoff.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowTolerance:
							MainControlService.DevicesLiquidControllerModel.FalconFlowTolerance.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigTolerance = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowP:
							MainControlService.DevicesLiquidControllerModel.FalconFlowP.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigPIDkp = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowI:
							MainControlService.DevicesLiquidControllerModel.FalconFlowI.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigPIDki = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowD:
							MainControlService.DevicesLiquidControllerModel.FalconFlowD.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigPIDkd = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowFlowmeterKFactor:
							MainControlService.DevicesLiquidControllerModel.FalconFlowFlowmeterKFactor.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowTrimChangePercent:
							MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnPercent.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.DevicesLiquidControllerFalconFlowTrimChangeValue:
							MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnValue.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						// The maximum swath count is an integer setting on AdvancedSettingsModel.
						case E_NumericDialogType.MaxSwathCount:
							MainControlService.AdvancedSettingsModel.MaxSwathCount.Value = instance.IntOutputData;
							MainControlService.AdvancedSettingsChange(MainControlService.AdvancedSettingsModel);
							break;
						// Builds the text "ELEVATIONCUTOFF" followed by the name of the
						// constellation being updated and the entered angle. The command buffer is
						// cleared and refilled one character at a time. Then CommandWrite, the
						// SendCommand state and the GIU action are set, in that order.
						case E_NumericDialogType.GPSUpdateElevationAngle:
							{
								string strCommand2 = string.Format("ELEVATIONCUTOFF {0} {1}", MainControlService.CurrentStatus.GIUStatus.UpdatingElevationConstellation.ToName(false, true), instance.IntOutputData);
								MainControlService.CurrentStatus.GIUStatus.CommandString.Clear();
								char[] array2 = strCommand2.ToCharArray();
								foreach (char c2 in array2)
								{
									MainControlService.CurrentStatus.GIUStatus.CommandString.Add(c2);
								}
								MainControlService.CurrentStatus.GIUStatus.CommandWrite = true;
								MainControlService.CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.SendCommand;
								MainControlService.CurrentStatus.DoActions.GIU_NovatelAction.SetActionNeeded();
								break;
							}
						// Sets the flex QuickTrackX swath count and saves the pattern model. It
						// then opens a selection dialog for the sub-pattern direction, offering
						// Left and Right, with the current direction of the first field
						// preselected.
						case E_NumericDialogType.FlexPatternQuickTrackXTotalSwaths:
							{
								MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value = instance.IntOutputData;
								MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
								List<string> shiftDirectionItems = new List<string>
								{
									E_PatternDirection.Left.ToName(false, true),
									E_PatternDirection.Right.ToName(false, true)
								};
								// The two direction names are copied into an observable collection
								// for the selection dialog.
								ObservableCollection<string> shiftDirectionItems2 = ConvertToObservableCollection(shiftDirectionItems, false);
								string selectedShiftDirection = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0].ToName(false, true);
								ShowSelectionDialog(E_SelectionDialogType.FlexQuickTrack_SubPatternDirection, "New Flex Sub-Pattern Direction", selectedShiftDirection, shiftDirectionItems2, -1, 3, true);
								break;
							}
						default:
							break;
					}
				}
			});
			// Only the four coordinate types switch to the custom numeric keyboard. Every other
			// type keeps the keyboard the view model starts with.
			switch (inputType)
			{
				case E_NumericDialogType.MappingPinLatitude:
				case E_NumericDialogType.MappingPinLongitude:
				case E_NumericDialogType.MappingGotoSimLatitude:
				case E_NumericDialogType.MappingGotoSimLongitude:
					dataContext.UseCustomNumericKeyboard();
					break;
			}
			// DataContext is assigned after the keyboard choice and before the dialog is shown, so
			// the view binds to a fully set-up view model.
			numericInputDialog.DataContext = dataContext;
			try
			{
				// The show call is not awaited, so this method returns while the dialog is still
				// open, and all further work happens in the callback. The catch logs a failure
				// thrown by the call itself.
				DialogCoordinator.ShowMetroDialogAsync(this, numericInputDialog);
			}
			catch (Exception exception)
			{
				// The log line is stamped with UTC plus CurrentStatus.UTCOffset and names
				// CODE_FILE. The full exception text goes into the second argument.
				string strLogError = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ShowNumericDialog {CODE_FILE}.";
				LoggingService.SaveLogFile(strLogError, $"{strLogError} : Exception : {exception.ToString()}.");
			}
		}
	}
}
