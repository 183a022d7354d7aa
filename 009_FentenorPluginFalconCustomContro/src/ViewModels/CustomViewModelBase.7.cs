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
		/// Shows the on-screen numeric keypad and, once it closes, writes the entered number to the
		/// setting chosen by inputType. Some values are stored in a model and handed to its Change
		/// method. Others are queued as device actions for the flow controller or the GPS receiver.
		/// optionalIndex is used only by the cases that read it, and the default of -1 is never a
		/// valid slot for them.
		/// </summary>
		protected void ShowNumericInputDialog(E_NumericDialogType inputType, NumericDialogInputData numericDialogInputData, int optionalIndex = -1)
		{
			NumericInputDialog numericInputDialog = new NumericInputDialog();
			// This callback runs when the keypad closes, both on accept and on cancel. It always
			// hides the dialog first and only then applies the value.
			NumericInputDialogViewModel dataContext = new NumericInputDialogViewModel(numericDialogInputData, async delegate (NumericInputDialogViewModel instance)
			{
				// A failure while hiding the dialog is swallowed, so an entered value is still
				// applied even if the hide goes wrong.
				try
				{
					await DialogCoordinator.HideMetroDialogAsync(this, numericInputDialog);
				}
				catch
				{
				}
				// On cancel nothing is written and no device action is queued.
				if (!instance.Cancel)
				{
					switch (inputType)
					{
						case E_NumericDialogType.AgLaserMaxHeight:
							MainControlService.DevicesAgLaserModel.AgLaserMaxHeight.UserValue = instance.InputData;
							MainControlService.DevicesAgLaserChange(MainControlService.DevicesAgLaserModel);
							break;
						case E_NumericDialogType.AgLaserMinHeight:
							MainControlService.DevicesAgLaserModel.AgLaserMinHeight.UserValue = instance.InputData;
							MainControlService.DevicesAgLaserChange(MainControlService.DevicesAgLaserModel);
							break;
						case E_NumericDialogType.AgLaserOffset:
							MainControlService.DevicesAgLaserModel.AgLaserOffset.UserValue = instance.InputData;
							MainControlService.DevicesAgLaserChange(MainControlService.DevicesAgLaserModel);
							break;
						case E_NumericDialogType.MotorArmatureToShaftGearRatio:
							MainControlService.DevicesMeterateSetupModel.MotorArmatureToShaftGearRatio.UserValue = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						case E_NumericDialogType.ChainMotorToRotorSprocketRatio:
							MainControlService.DevicesMeterateSetupModel.ChainMotorToRotorSprocketRatio.UserValue = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						case E_NumericDialogType.ArmatureToRotorRatio:
							MainControlService.DevicesMeterateSetupModel.ArmatureToRotorRatio.UserValue = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						case E_NumericDialogType.MotorCalRPM1RotorRPM:
							// optionalIndex picks the calibration slot here. The caller must pass
							// a valid index into MotorCalRPMArray, because the default of -1 would
							// throw.
							MainControlService.DevicesMeterateSetupModel.MotorCalRPMArray[optionalIndex] = instance.InputData;
							MainControlService.DevicesMeterateSetupChange(MainControlService.DevicesMeterateSetupModel);
							break;
						case E_NumericDialogType.BoomEdgeOnLeadTime:
							MainControlService.ApplicationBoomDispersalModel.BoomEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						case E_NumericDialogType.BoomEdgeOffLeadTime:
							MainControlService.ApplicationBoomDispersalModel.BoomEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						case E_NumericDialogType.BoomSwathWidthDeviationTolerance:
							MainControlService.ApplicationBoomDispersalModel.SwathDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						case E_NumericDialogType.BoomAOIDeviationTolerance:
							MainControlService.ApplicationBoomDispersalModel.AOIDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationBoomDispersalChange(MainControlService.ApplicationBoomDispersalModel);
							break;
						case E_NumericDialogType.GateSwathWidthDeviationTolerance:
							MainControlService.ApplicationGateDispersalModel.SwathDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						case E_NumericDialogType.GateAOIDeviationTolerance:
							MainControlService.ApplicationGateDispersalModel.AOIDeviationTolerance.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						case E_NumericDialogType.DevicesBoomsSensingPort1Offset:
						case E_NumericDialogType.DevicesBoomsSensingPort2Offset:
							// Both sensing ports go through one shared handler, which receives the
							// dialog type and optionalIndex so it can tell the ports apart.
							MainControlService.UserValueParameterChangeUpdateAndCorrection(MainControlService.DevicesBoomsModel, inputType, instance.InputData, optionalIndex);
							break;
						case E_NumericDialogType.SpeedThreshold:
							MainControlService.AdvancedSettingsModel.FlyingSpeedThreshold.UserValue = instance.InputData;
							MainControlService.AdvancedSettingsChange(MainControlService.AdvancedSettingsModel);
							break;
						case E_NumericDialogType.IntelliFlow_Monitor_ValveOpenCloseTime:
							MainControlService.DevicesLiquidAdvancedModel.MoveIntelliFlowValveOnTurnsPercent.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						case E_NumericDialogType.IntelliFlow_FilterTolPulseHoldoff:
							MainControlService.DevicesLiquidAdvancedModel.FilterToleranceHoldoff.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						case E_NumericDialogType.Applications_Boom_BoomFlowSwath:
							MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						case E_NumericDialogType.Applications_Boom_GateFlowSwath:
							MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_Swath:
							MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						case E_NumericDialogType.Applications_Fire_Swath:
							MainControlService.PatternSwathSwathModel.FireSwathWidth.UserValue = instance.InputData;
							MainControlService.PatternSwathSwathChange(MainControlService.PatternSwathSwathModel);
							break;
						case E_NumericDialogType.Applications_Boom_BoomTarget:
							MainControlService.ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlLiquidChange(MainControlService.ApplicationFlowControlLiquidModel);
							break;
						case E_NumericDialogType.Applications_Boom_BoomFlowMeterFlow:
							MainControlService.ApplicationFlowControlLiquidModel.EstimatedFlowRateLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlLiquidChange(MainControlService.ApplicationFlowControlLiquidModel);
							break;
						case E_NumericDialogType.Applications_DryGate_GateTarget:
							MainControlService.ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_InitialSwitch:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseTachRPM.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_InitialSwitchInDriveRPM:
							// The entry is in drive RPM and is stored as tach RPM by multiplying
							// by the current armature-to-rotor ratio. For example, 100 with a
							// ratio of 3 is stored as 300.
							MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseTachRPM.UserValue = instance.InputData * MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_BaseSpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserBaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_EverySpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserEverySpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_TRPMperESpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_RRPMperESpeed:
							// This is the same conversion as for the initial switch: rotor RPM per
							// speed times the current armature-to-rotor ratio gives the stored
							// tach value.
							MainControlService.ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed.UserValue = instance.InputData * MainControlService.DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_EstimatedApplicationRate:
							MainControlService.ApplicationFlowControlDryMeteredModel.EstimatedApplicationRateMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_EstimatedBaseSpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.EstimatedBaseSpeedMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_CalculatedApplicationRate:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_CalculatedProductDensity:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedProductDensity.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_CalculatedBaseSpeed:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_CalculatedBaseFactor:
							MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedCorrectionFactor.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryMetered_RateTarget:
							MainControlService.ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryMeteredChange(MainControlService.ApplicationFlowControlDryMeteredModel);
							break;
						case E_NumericDialogType.Applications_DryGate_GateRate:
							MainControlService.ApplicationFlowControlDryGateModel.EstimatedApplicationRateDry.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.Applications_DryGate_LogEveryGateRate:
							MainControlService.ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.IntelliFlow_Advanced_TestValveOpenCloseTime:
							MainControlService.DevicesLiquidAdvancedModel.TestValveOpenCloseTime.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						case E_NumericDialogType.Applications_DryGate_EstimatedApplicationRate:
							MainControlService.ApplicationFlowControlDryGateModel.BaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.Applications_DryGate_TLEGBaseSpeed:
							MainControlService.ApplicationFlowControlDryGateModel.TLEGBaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyEncoder:
							// Flags the calibration line that is currently in edit, then queues
							// the new value as an integer for the flow controller.
							MainControlService.CurrentStatus.DryGateCalibrationEditedLine[MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalibrationEncoderInEdit] = true;
							MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewCalibrationValue.SetActionNeeded(instance.IntOutputData);
							break;
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenCoilResistance:
							{
								// Each gate calibration message carries two values. val1 is scaled
								// by 10000 and val2 by 100, and adding 0.5 before the int cast
								// rounds non-negative values to the nearest step. For example,
								// 1.23456 becomes 12346. The slot not being edited is refilled
								// from the last status reported by the flow controller.
								GateCalibrationUpdateInfo gateCalUpdateInfo2 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModOpenCoilResistAndInductance,
									val1 = (int)(instance.InputData * 10000.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilResistance.Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo2);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenCoilInductance:
							{
								// Uses the same message index and scaling as the open coil
								// resistance case. Here the entered number goes in val2, scaled by
								// 100.
								GateCalibrationUpdateInfo gateCalUpdateInfo3 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModOpenCoilResistAndInductance,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilInductance.Value * 10000.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo3);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseCoilResistance:
							{
								// This is the close coil counterpart of the open coil resistance
								// message, using a different message index and the same scaling.
								GateCalibrationUpdateInfo gateCalUpdateInfo6 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModCloseCoilResistAndInductance,
									val1 = (int)(instance.InputData * 10000.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilResistance.Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo6);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseCoilInductance:
							{
								// This is the close coil counterpart of the open coil inductance
								// message. The entered number goes in val2, scaled by 100.
								GateCalibrationUpdateInfo gateCalUpdateInfo10 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModCloseCoilResistAndInductance,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilInductance.Value * 10000.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo10);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenFaultCurrent:
							{
								// Current values are sent in tenths, rounded half up. For example,
								// 1.26 becomes 13. The entry goes in val1 and the second slot
								// comes from status.
								GateCalibrationUpdateInfo gateCalUpdateInfo5 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModOpenMinAndMaxCurrentAndRateLimits,
									val1 = (int)(instance.InputData * 10.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilMinimumCurrent.Value * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo5);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenMaxCurrent:
							{
								// Uses the same message as the open fault current case, with the
								// entry in val2. The order of the slots decides which field the
								// flow controller updates.
								GateCalibrationUpdateInfo gateCalUpdateInfo8 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModOpenMinAndMaxCurrentAndRateLimits,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilMaximumCurrent.Value * 10.0 + 0.5),
									val2 = (int)(instance.InputData * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo8);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseFaultCurrent:
							{
								// This is the close coil counterpart of the open current limits,
								// sent in tenths.
								GateCalibrationUpdateInfo gateCalUpdateInfo9 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModCloseMinAndMaxCurrentAndRateLimits,
									val1 = (int)(instance.InputData * 10.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilMinimumCurrent.Value * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo9);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseMaxCurrent:
							{
								// The close max current entry goes in val2, and val1 is refilled
								// from status.
								GateCalibrationUpdateInfo gateCalUpdateInfo7 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModCloseMinAndMaxCurrentAndRateLimits,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilMaximumCurrent.Value * 10.0 + 0.5),
									val2 = (int)(instance.InputData * 10.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo7);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenRateLimits:
							{
								// Rate limits and delay counters are sent as raw integers with no
								// scaling. Each pair shares one message, so the value that is not
								// edited is resent from status.
								GateCalibrationUpdateInfo gateCalUpdateInfo12 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModOpenDelayCountersAndRateLimits,
									val1 = instance.IntOutputData,
									val2 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateLimit.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo12);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenDelayCounters:
							{
								// The entry goes in val2, and val1 is refilled from the last
								// reported delay counter.
								GateCalibrationUpdateInfo gateCalUpdateInfo14 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModOpenDelayCountersAndRateLimits,
									val1 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilDelayCounter.Value,
									val2 = instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo14);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseRateLimits:
							{
								// This is the close coil counterpart of the open rate limit
								// message.
								GateCalibrationUpdateInfo gateCalUpdateInfo13 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModCloseDelayCountersAndRateLimits,
									val1 = instance.IntOutputData,
									val2 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateLimit.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo13);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseDelayCounters:
							{
								// This is the close coil counterpart of the open delay counter
								// message.
								GateCalibrationUpdateInfo gateCalUpdateInfo11 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModCloseDelayCountersAndRateLimits,
									val1 = MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilDelayCounter.Value,
									val2 = instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo11);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidth0:
							{
								// Each bandwidth and rate gain pair has its own message. Open coil
								// entries 0 to 5 use Array1 to Array6, and close coil entries 0 to
								// 5 use Array7 to Array12. Both values are sent in hundredths,
								// rounded half up.
								GateCalibrationUpdateInfo gateCalUpdateInfo19 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray1,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[0].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo19);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidthGain0:
							{
								// The entry goes in val1 and the stored rate gain [0] is resent as
								// val2.
								GateCalibrationUpdateInfo gateCalUpdateInfo18 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray1,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[0].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo18);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidth1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo16 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray2,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[1].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo16);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidthGain1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo15 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray2,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[1].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo15);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidth2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo25 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray3,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[2].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo25);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidthGain2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo24 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray3,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[2].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo24);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidth3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo22 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray4,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[3].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo22);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidthGain3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo21 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray4,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[3].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo21);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidth4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo31 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray5,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[4].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo31);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidthGain4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo30 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray5,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[4].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo30);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidth5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo28 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray6,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilBandwidth[5].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo28);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyOpenBandwidthGain5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo27 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray6,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.OpenCoilRateGain[5].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo27);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidth0:
							{
								// The close coil pairs start at Array7, so close index n uses
								// Array(n+7).
								GateCalibrationUpdateInfo gateCalUpdateInfo34 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray7,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[0].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo34);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidthGain0:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo33 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray7,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[0].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo33);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidth1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo37 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray8,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[1].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo37);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidthGain1:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo36 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray8,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[1].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo36);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidth2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo40 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray9,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[2].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo40);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidthGain2:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo39 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray9,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[2].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo39);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidth3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo43 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray10,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[3].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo43);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidthGain3:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo42 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray10,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[3].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo42);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidth4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo46 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray11,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[4].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo46);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidthGain4:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo45 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray11,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[4].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo45);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidth5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo49 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray12,
									val1 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilBandwidth[5].Value * 100.0 + 0.5),
									val2 = (int)(instance.InputData * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo49);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyCloseBandwidthGain5:
							{
								GateCalibrationUpdateInfo gateCalUpdateInfo48 = new GateCalibrationUpdateInfo
								{
									Index = E_CANDryCalibrationInfoFromFlowController.GateProfileModBandwidthAndRateGainArray12,
									val1 = (int)(instance.InputData * 100.0 + 0.5),
									val2 = (int)(MainControlService.CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CloseCoilRateGain[5].Value * 100.0 + 0.5)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.SetActionNeeded(gateCalUpdateInfo48);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_LogEverySoftLatched:
							{
								// The flow controller reads this list by position, not by the case
								// name. The slot that is not entered is refilled from the last
								// reported gate settings.
								List<int> intLatchedEncoders = new List<int>
								{
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value,
									instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateSoftLatched.SetActionNeeded(intLatchedEncoders);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_LogEveryHardLatched:
							{
								// Same two-slot layout as the soft latched case, with the entry
								// placed first.
								List<int> intLatchedEncoders2 = new List<int>
								{
									instance.IntOutputData,
									MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateSoftLatched.SetActionNeeded(intLatchedEncoders2);
								break;
							}
						case E_NumericDialogType.Applications_DryGate_LogEveryGateTimeoutOpen:
							{
								// The timeout message always has five slots in the order open,
								// close, over-close, a fixed 0.0, and open duration. Only the
								// entered slot changes, and the rest are copied from status.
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
						case E_NumericDialogType.Applications_DryGate_LogEveryGateTimeoutClose:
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
						case E_NumericDialogType.Applications_DryGate_LogEveryGateTimeoutOverClose:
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
						case E_NumericDialogType.Applications_DryGate_LogEveryOpenDuration:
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
						case E_NumericDialogType.Applications_DryGate_CalibrationDataModifyGatePulseWidth:
							MainControlService.DevicesInitialGateSetupModel.GateActuatePulseTime.UserValue = instance.InputData;
							MainControlService.DevicesInitialGateSetupChange(MainControlService.DevicesInitialGateSetupModel);
							break;
						case E_NumericDialogType.Applications_Hopper_LoadLiquid:
							MainControlService.CurrentStatus.StatusChanges.ResetLoadLiquidArea.SetStatusChange();
							MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationHopperModel.LastHopperLoadLiquid.UserValue = instance.InputData;
							MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
							break;
						case E_NumericDialogType.Applications_Hopper_LoadGateDry:
							{
								double dblValue8 = instance.InputData;
								// The load is capped at the dry hopper capacity. There is no lower
								// bound, so a negative entry passes through unchanged.
								if (dblValue8 > MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue)
								{
									dblValue8 = MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue;
								}
								// The area tied to the previous dry gate load is reset before the
								// new load is stored.
								MainControlService.CurrentStatus.StatusChanges.ResetLoadDryGateArea.SetStatusChange();
								MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.UserValue = dblValue8;
								MainControlService.ApplicationHopperModel.LastHopperLoadDry.UserValue = dblValue8;
								MainControlService.ApplicationHopperChange(MainControlService.ApplicationHopperModel);
								// Only a caller passing optionalIndex 0 gets the prompt to
								// increment the load counter.
								if (optionalIndex == 0)
								{
									OfferToIncrementLoadCounter();
								}
								break;
							}
						case E_NumericDialogType.Applications_Hopper_LoadMetered:
							{
								// Metered loads are also capped by the dry weight capacity,
								// because no separate metered capacity is used.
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
						case E_NumericDialogType.Applications_Hopper_LoadVolume:
							{
								// Volume loads are capped by the liquid tank volume and reset the
								// liquid area, just like a typed liquid load.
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
						case E_NumericDialogType.Applications_Hopper_LoadDefaultWeightDry:
							{
								// The default load is capped like a current load. It replaces both
								// the current and the default value, but leaves the last load
								// untouched.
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
						case E_NumericDialogType.Applications_Hopper_LoadDefaultWeightMetered:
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
						case E_NumericDialogType.Applications_Hopper_LoadDefaultVolume:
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
						case E_NumericDialogType.Lightbars_WaitC_DotLEDs:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().WaitC_AngleErrorLimitForXtrackLEDS.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.ApplicationHeight:
							// Height is written only to the model of the active flow mode. Any
							// mode not listed drops the value silently.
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
						case E_NumericDialogType.ApplicationHeightTolerance:
							// Height tolerance follows the same rule: only the active flow mode's
							// model is updated.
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
						case E_NumericDialogType.Lightbars_DisplayConfig_EdgeTriggerStartDistance:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStartDistance.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.Lightbars_DisplayConfig_EdgeTriggerStopDistance:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStopDistance.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.Lightbars_DisplayConfig_EdgeTriggerStartTime:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStartTime.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.Lightbars_DisplayConfig_EdgeTriggerStopTime:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().EdgeTriggerStopTime.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.Lightbars_DisplayConfig_ReactionOffsetTime:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().ReactionOffsetTime.UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.Lightbars_SetupBlock_RGBBrightness:
							MainControlService.LightbarSetupModel.LightbarRGBBrightnessPercent.UserValue = instance.InputData;
							// The brightness cases pass false to LightbarSetupChange, unlike the
							// other lightbar setup cases.
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel, false);
							break;
						case E_NumericDialogType.Lightbars_SetupBlock_MatrixBrightness:
							MainControlService.LightbarSetupModel.LightbarMatrixBrightnessPercent.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel, false);
							break;
						case E_NumericDialogType.Lightbars_SetupBlock_SmileHoldtime:
							MainControlService.LightbarSetupModel.SmileHoldtime.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						case E_NumericDialogType.Lightbars_SetupBlock_ZoopTime:
							MainControlService.LightbarSetupModel.ZoopTime.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						case E_NumericDialogType.Lightbars_SetupBlock_ZoopDots:
							// Zoop dots is an integer setting, so it takes IntOutputData.
							MainControlService.LightbarSetupModel.ZoopWidth.Value = instance.IntOutputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						case E_NumericDialogType.Lightbars_SetupBlock_BlinkTime:
							MainControlService.LightbarSetupModel.BlinkTicks.UserValue = instance.InputData;
							MainControlService.LightbarSetupChange(MainControlService.LightbarSetupModel);
							break;
						case E_NumericDialogType.DisplayConfigure_AOIDotRate:
							{
								// Fills all 18 AOI thresholds with multiples of the entered step.
								// For example, 0.5 gives 0.5, 1.0, and so on up to 9.0. The list
								// must hold at least 18 entries.
								for (int indx14 = 0; indx14 < 18; indx14++)
								{
									MainControlService.LightbarDisplaysModel.ActiveDisplay().AOIList[indx14].UserValue = (double)(indx14 + 1) * instance.InputData;
								}
								MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
								break;
							}
						case E_NumericDialogType.DisplayConfigure_XTrkDotRate:
							{
								// Cross-track uses 22 entries. For example, a step of 0.3 gives
								// 0.3 up to 6.6.
								for (int indx12 = 0; indx12 < 22; indx12++)
								{
									MainControlService.LightbarDisplaysModel.ActiveDisplay().XTrackList[indx12].UserValue = (double)(indx12 + 1) * instance.InputData;
								}
								MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
								break;
							}
						case E_NumericDialogType.DisplayConfigure_HdngDotRate:
							{
								// The heading list uses 18 entries, filled the same way.
								for (int indx10 = 0; indx10 < 18; indx10++)
								{
									MainControlService.LightbarDisplaysModel.ActiveDisplay().HeadingList[indx10].UserValue = (double)(indx10 + 1) * instance.InputData;
								}
								MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
								break;
							}
						case E_NumericDialogType.DisplayConfigure_AOIDotRateSingle:
							// The single-dot variants write only the entry at optionalIndex. The
							// caller must supply a valid index.
							MainControlService.LightbarDisplaysModel.ActiveDisplay().AOIList[optionalIndex].UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.DisplayConfigure_XTrkDotRateSingle:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().XTrackList[optionalIndex].UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
						case E_NumericDialogType.DisplayConfigure_HdngDotRateSingle:
							MainControlService.LightbarDisplaysModel.ActiveDisplay().HeadingList[optionalIndex].UserValue = instance.InputData;
							MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel);
							break;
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
						case E_NumericDialogType.Advanced_Flow_Primary_TankPressure:
							{
								double dblTankPressureInPSI;
								if (!MainControlService.DevicesLiquidControllerModel.ShowTx1000)
								{
									// Pressure is sent as a scaled integer. The scale is 10000
									// without the Tx1000 setting and 10 with it, and metric
									// entries are also divided by the given constant. The (int)
									// cast truncates rather than rounds. For example, 2.57 at
									// scale 10 becomes 25.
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
								List<int> primaryFlowData3 = new List<int>
								{
									(int)dblTankPressureInPSI,
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.UseIntelliFlowPressureTransducer ? 1 : 0
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowTAndPressTrans.SetActionNeeded(primaryFlowData3);
								break;
							}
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
						case E_NumericDialogType.Advanced_Flow_Primary_FlowPPGRotation:
							{
								// The entry is mapped from a 0–90 range to 0–3000 counts and
								// truncated. For example, 45 becomes 1500.
								List<int> primaryPGData7 = new List<int>
								{
									(int)(instance.InputData / 90.0 * 3000.0)
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionT.SetActionNeeded(primaryPGData7);
								break;
							}
						case E_NumericDialogType.Advanced_Flow_Primary_ZCalcFactor:
							{
								// Multiplying by 0.26417205236 (litres to US gallons) and by 1000
								// gives the integer factor sent to the flow controller. For
								// example, 2.0 becomes 528. TAD is resent from status.
								List<int> primaryPGData6 = new List<int>
								{
									(int)(instance.InputData * 1000.0 * 0.26417205236),
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.TAD.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.SetActionNeeded(primaryPGData6);
								break;
							}
						case E_NumericDialogType.Advanced_Flow_Primary_ZCalcFactorAndTAD_Pulses_Legacy:
							MainControlService.DevicesLiquidControllerModel.LegacyIF_FlowmeterZFactor.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Primary_ZCalcFactorAndTAD_TAD_Legacy:
							MainControlService.DevicesLiquidControllerModel.LegacyIF_TAD.Value = instance.IntOutputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Primary_ZCalcFactorAndTAD_TAD:
							{
								List<int> primaryPGData5 = new List<int>
								{
									(int)(MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.FlowmeterZFactor.Value * 1000.0 * 0.26417205236),
									instance.IntOutputData
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.SetActionNeeded(primaryPGData5);
								break;
							}
						case E_NumericDialogType.Advanced_Flow_Primary_ZCalcFactorAndTAD_Pulses:
							{
								List<int> primaryPGData4 = new List<int>
								{
									(int)(instance.InputData * 1000.0 * 0.26417205236),
									MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidSettings.TAD.Value
								};
								MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.SetActionNeeded(primaryPGData4);
								break;
							}
						case E_NumericDialogType.Setting_Tanks_TotalVolume:
							MainControlService.DevicesAircraftSetupModel.TotalHopperVolumeLiquid.UserValue = instance.InputData;
							MainControlService.DevicesAircraftSetupChange(MainControlService.DevicesAircraftSetupModel);
							break;
						case E_NumericDialogType.Setting_Tanks_TotalWeight:
							MainControlService.DevicesAircraftSetupModel.TotalHopperWeightDry.UserValue = instance.InputData;
							MainControlService.DevicesAircraftSetupChange(MainControlService.DevicesAircraftSetupModel);
							break;
						case E_NumericDialogType.Application_FlexSelect:
							MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value = instance.IntOutputData;
							MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
							break;
						case E_NumericDialogType.Applications_Flex_SwathsPerPass:
							{
								int value = 0;
								if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
								{
									// Adding half a swath width before truncating rounds the
									// distance to the nearest whole number of swaths. For example,
									// 150 with a width of 60 gives (150+30)/60 = 3.
									value = (int)Math.Truncate((instance.InputData + MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue / 2.0) / MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue);
								}
								else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
								{
									value = (int)Math.Truncate((instance.InputData + MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue / 2.0) / MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue);
								}
								// In flow modes other than Liquid and DryGate the value stays 0
								// and is then raised to MinValue. Any result is clamped into the
								// setting's own range.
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
						case E_NumericDialogType.Advanced_Flow_TrimUpDnPercent:
							MainControlService.DevicesLiquidAdvancedModel.TrimUpDnPercent.Value = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						case E_NumericDialogType.Advanced_Flow_TrimUpDnValue:
							MainControlService.DevicesLiquidAdvancedModel.TrimUpDnValue.UserValue = instance.InputData;
							MainControlService.DevicesLiquidAdvancedChange(MainControlService.DevicesLiquidAdvancedModel);
							break;
						case E_NumericDialogType.Mapping_ADSB_ADSBAltitude:
							MainControlService.MappingADSBControlModel.ADSBAltitude.UserValue = instance.InputData;
							// Display altitude is kept at or above the ADS-B altitude. The
							// comparison reads Value after UserValue has been set.
							if (MainControlService.MappingADSBControlModel.DisplayAltitude.Value < MainControlService.MappingADSBControlModel.ADSBAltitude.Value)
							{
								MainControlService.MappingADSBControlModel.DisplayAltitude.Value = MainControlService.MappingADSBControlModel.ADSBAltitude.Value;
							}
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						case E_NumericDialogType.Mapping_ADSB_ADSBRadius:
							MainControlService.MappingADSBControlModel.ADSBRadius.UserValue = instance.InputData;
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						case E_NumericDialogType.Mapping_ADSB_FTDIFilterXY:
							MainControlService.MappingADSBControlModel.FTDIFilterXY.UserValue = instance.InputData;
							// The ADS-B radius is kept at or below the FTDI filter value, so
							// lowering the filter also pulls the radius down.
							if (MainControlService.MappingADSBControlModel.ADSBRadius.Value > MainControlService.MappingADSBControlModel.FTDIFilterXY.Value)
							{
								MainControlService.MappingADSBControlModel.ADSBRadius.Value = MainControlService.MappingADSBControlModel.FTDIFilterXY.Value;
							}
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						case E_NumericDialogType.Mapping_ADSB_DisplayAlt:
							MainControlService.MappingADSBControlModel.DisplayAltitude.UserValue = instance.InputData;
							// The same altitude floor applies when display altitude itself is
							// edited. A lower entry is raised back to the ADS-B altitude.
							if (MainControlService.MappingADSBControlModel.DisplayAltitude.Value < MainControlService.MappingADSBControlModel.ADSBAltitude.Value)
							{
								MainControlService.MappingADSBControlModel.DisplayAltitude.Value = MainControlService.MappingADSBControlModel.ADSBAltitude.Value;
							}
							MainControlService.MappingADSBControlChange(MainControlService.MappingADSBControlModel);
							break;
						case E_NumericDialogType.Mapping_Global_SwathLineExtension:
							MainControlService.MappingSetupModel.SwathLineExtension.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Log_VisualOverlap:
							MainControlService.MappingSetupModel.VisualOverlap.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Log_ForwardPrediction:
							MainControlService.MappingSetupModel.ForwardPrediction.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Log_SmoothingFactor:
							MainControlService.MappingSetupModel.SmoothingFactor.Value = instance.IntOutputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Log_LoggingSpeed:
							MainControlService.MappingSetupModel.LoggingSpeed.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Pins_ToPolySw:
							MainControlService.MappingSetupModel.ToPolySwitchDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Pins_Home:
							MainControlService.MappingSetupModel.HomeSwitchDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Pins_ProxEnter:
							MainControlService.MappingSetupModel.PinEnterDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.Mapping_Pins_ProxExit:
							MainControlService.MappingSetupModel.PinExitDistance.UserValue = instance.InputData;
							MainControlService.MappingSetupChange(MainControlService.MappingSetupModel);
							break;
						case E_NumericDialogType.TracksOffsets_QuickFlagsTrackOffsetValue:
							MainControlService.CurrentStatus.StatusChanges.GoToSwathNumber.SetStatusChange(instance.IntOutputData);
							break;
						case E_NumericDialogType.Service_DisplayDimming:
							// The current dimming and a start time are saved before the new level
							// is applied, so the display can revert to the saved level.
							MainControlService.CurrentStatus.ReversionDisplayDimmming = MainControlService.CurrentStatus.DisplayDimming.Value;
							MainControlService.CurrentStatus.InDisplayDimmingReversion = true;
							MainControlService.CurrentStatus.DisplayDimmingReversionStartTime = (DateTime.UtcNow + CurrentStatus.UTCOffset);
							MainControlService.CurrentStatus.DisplayDimming.UserValue = instance.InputData;
							MainControlService.CurrentStatus.StatusChanges.SetDisplayDimming.SetStatusChange();
							break;
						case E_NumericDialogType.SystemConfigure_AutoClearTrackTime:
							MainControlService.DisplayControlModel.ClearTracksTime.UserValue = instance.InputData;
							MainControlService.DisplayControlChange(MainControlService.DisplayControlModel);
							// A changed track clear time applies only from the next log, so the
							// operator is told so.
							ShowMessageDialog(E_MessageDialogType.TrackTimeChangedNextLogWarning, new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_TrackTimeChangesNextLog"], E_MessageDialogButtons.OK), E_FlightMode.Undefined);
							break;
						case E_NumericDialogType.Testing_OrificeTest_MTR:
							MainControlService.CurrentStatus.DoActions.CAN_IntelliFlowGotoValveEncoder.SetActionNeeded(instance.IntOutputData);
							break;
						case E_NumericDialogType.Testing_ValveOpenCloseTime:
							MainControlService.CurrentStatus.DoActions.CAN_FalconLiquidValveTestStartSet.SetActionNeeded(instance.InputData);
							break;
						case E_NumericDialogType.Testing_GateFlapTimeMoveSeconds:
							// The seconds entry is converted from a 0–90 range to a percent. For
							// example, 45 becomes 50.
							MainControlService.CurrentStatus.DoActions.CAN_FalconLiquidValveTestStartSet.SetActionNeeded(instance.InputData / 90.0 * 100.0);
							break;
						case E_NumericDialogType.Testing_LegacyAD_MotorSetPoint:
							// This command takes the set point as text.
							MainControlService.CurrentStatus.DoActions.CAN_LegacySendGotoAD.SetActionNeeded(instance.IntOutputData.ToString());
							break;
						case E_NumericDialogType.Mapping_NavPins_Latitude:
							MainControlService.MappingGeneralPinsModel.ActivePin().Latitude.UserValue = instance.InputData;
							MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
							break;
						case E_NumericDialogType.Mapping_NavPins_Longitude:
							MainControlService.MappingGeneralPinsModel.ActivePin().Longitude.UserValue = instance.InputData;
							MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel);
							break;
						case E_NumericDialogType.MapDlg_Sim_Lat:
							MainControlService.InternalSimGotoLat(instance.InputData);
							break;
						case E_NumericDialogType.MapDlg_Sim_Lon:
							MainControlService.InternalSimGotoLon(instance.InputData);
							break;
						case E_NumericDialogType.MapDlg_MapOpacity:
							// The entry is a percent and is stored as a fraction. For example, 75
							// becomes 0.75.
							MainControlService.DisplayControlModel.MapOpacity = instance.InputData / 100.0;
							MainControlService.DisplayControlChange(MainControlService.DisplayControlModel);
							break;
						case E_NumericDialogType.MapDlg_ButtonOpacity:
							MainControlService.DisplayControlModel.ButtonOpacity = instance.InputData / 100.0;
							MainControlService.DisplayControlChange(MainControlService.DisplayControlModel);
							break;
						case E_NumericDialogType.Applications_Profiles_DryGate_Rate:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().ApplicationRate.UserValue = instance.InputData;
							// Any edit marks the product as locally modified and stamps the
							// profile's last edited date before it is saved.
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.Applications_Profiles_DryGate_SwathWidth:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.Applications_Profiles_DryGate_EstBaseSpeed:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().BaseSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.Applications_Profiles_DryGate_EdgeOnDispersal:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.Applications_Profiles_DryGate_EdgeOffDispersal:
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.LocalModified;
							MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
							MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel);
							break;
						case E_NumericDialogType.Applications_Shutoffs_DryGate_EdgeOnDispersal:
							MainControlService.ApplicationGateDispersalModel.GateEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						case E_NumericDialogType.Applications_Shutoffs_DryGate_EdgeOffDispersal:
							MainControlService.ApplicationGateDispersalModel.GateEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationGateDispersalChange(MainControlService.ApplicationGateDispersalModel);
							break;
						case E_NumericDialogType.Applications_Shutoffs_DryMetered_EdgeOnDispersal:
							MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOnLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationMeteredDispersalChange(MainControlService.ApplicationMeteredDispersalModel);
							break;
						case E_NumericDialogType.Applications_Shutoffs_DryMetered_EdgeOffDispersal:
							MainControlService.ApplicationMeteredDispersalModel.MeteredEdgeOffLeadTime.UserValue = instance.InputData;
							MainControlService.ApplicationMeteredDispersalChange(MainControlService.ApplicationMeteredDispersalModel);
							break;
						case E_NumericDialogType.Setting_GPSIMU_X_GPS1_Antenna_Relative_to_CPU:
							MainControlService.GPSIMUSetupModel.X_GPS1_Antenna_Relative_to_CPU.UserValue = instance.InputData;
							MainControlService.GPSIMUSetupChange(MainControlService.GPSIMUSetupModel);
							break;
						case E_NumericDialogType.Setting_GPSIMU_Y_GPS1_Antenna_Relative_to_CPU:
							MainControlService.GPSIMUSetupModel.Y_GPS1_Antenna_Relative_to_CPU.UserValue = instance.InputData;
							MainControlService.GPSIMUSetupChange(MainControlService.GPSIMUSetupModel);
							break;
						case E_NumericDialogType.Setting_GPSIMU_Z_GPS1_Antenna_Relative_to_CPU:
							MainControlService.GPSIMUSetupModel.Z_GPS1_Antenna_Relative_to_CPU.UserValue = instance.InputData;
							MainControlService.GPSIMUSetupChange(MainControlService.GPSIMUSetupModel);
							break;
						case E_NumericDialogType.Mapping_CustomPattern_Spacing:
							MainControlService.CurrentStatus.PolygonPatternSwathWidth.UserValue = instance.InputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.SetViewNeedsUpdate();
							// Changing spacing invalidates the earlier pattern analysis, so the
							// view is refreshed and the results are reset.
							MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
							break;
						case E_NumericDialogType.Mapping_CustomPattern_QuickTrack:
							MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.SetViewNeedsUpdate();
							MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
							break;
						case E_NumericDialogType.Dry_Gate_Cal:
							// Writes the calibration position currently in edit and flags that
							// line as edited.
							MainControlService.CurrentStatus.TLElectricGateStatus.CalibrationEncoderAtPosition[MainControlService.CurrentStatus.TLElectricGateStatus.CalibrationEncoderInEdit].UserValue = instance.InputData;
							MainControlService.CurrentStatus.DryGateCalibrationEditedLine[MainControlService.CurrentStatus.TLElectricGateStatus.CalibrationEncoderInEdit] = true;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Dry_Gate_SoftEncoder:
							MainControlService.DevicesElectricGateSetupModel.SoftEncoder.UserValue = instance.InputData;
							// Changing a latched position restarts the soft and latched positions
							// profile.
							MainControlService.CurrentStatus.TLElectricGateStatus.StartSoftLatchedPositionsProfile = true;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_LatchedEncoder:
							MainControlService.DevicesElectricGateSetupModel.LatchedEncoder.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.StartSoftLatchedPositionsProfile = true;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_ManualDumpHoldoff:
							MainControlService.DevicesElectricGateSetupModel.ManualOverrideHoldoffTime.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_CleanoutHoldoff:
							MainControlService.DevicesElectricGateSetupModel.CleanoutHoldoffTime.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_TorqueManual:
							MainControlService.DevicesElectricGateSetupModel.ManualDumpTorque.UserValue = instance.InputData;
							// Clearing the acknowledgement flag marks the torque and speed
							// settings for sending again.
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_Torque:
							MainControlService.DevicesElectricGateSetupModel.JammedGateTorque.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_Speed:
							// The cast to uint turns a negative entry into a large unsigned value.
							MainControlService.DevicesElectricGateSetupModel.GateSpeed.Value = (uint)instance.IntOutputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_GateOpen_Time:
							MainControlService.DevicesElectricGateSetupModel.GateTimeoutOpen.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_GateClose_Time:
							MainControlService.DevicesElectricGateSetupModel.GateTimeoutClose.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_JamOpenTime:
							MainControlService.DevicesElectricGateSetupModel.JamOpenTime.UserValue = instance.InputData;
							MainControlService.CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsAckd = false;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_MinCal_5Inch:
							MainControlService.DevicesElectricGateSetupModel.Min_Cal_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_MaxCal_5Inch:
							MainControlService.DevicesElectricGateSetupModel.Max_Cal_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_MinCal_7Point5_Inch:
							MainControlService.DevicesElectricGateSetupModel.Min_Cal_7_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_MaxCal_7Point5_Inch:
							MainControlService.DevicesElectricGateSetupModel.Max_Cal_7_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_MaxLatchVariance_5Inch:
							MainControlService.DevicesElectricGateSetupModel.MaxLatchVariance_5Inch.UserValue = instance.InputData;
							// A change in latch variance requires the calibration table to be
							// rebuilt.
							MainControlService.CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_MaxLatchVariance_7Point5Inch_2To1gearing:
							MainControlService.DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_2_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Dry_Gate_MaxLatchVariance_7Point5Inch_1Point5To1Gearing:
							MainControlService.DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_1_5_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.CurrentStatus.DoActions.TLElectricGateCalRenewTable.SetActionNeeded();
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Electric_Gate_LatchDeadband_5Inch:
							MainControlService.DevicesElectricGateSetupModel.LatchDeadband_5Inch.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Electric_Gate_LatchDeadband_7Point5Inch_2To1gearing:
							MainControlService.DevicesElectricGateSetupModel.LatchDeadband_7_5Inch_2_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Electric_Gate_LatchDeadband_7Point5Inch_1Point5To1gearing:
							MainControlService.DevicesElectricGateSetupModel.LatchDeadband_7_5Inch_1_5_to_1_Gearing.UserValue = instance.InputData;
							MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel);
							break;
						case E_NumericDialogType.Setting_Power_12VOver:
							MainControlService.DevicesFalconAdvancedModel._12VOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_12VUnder:
							MainControlService.DevicesFalconAdvancedModel._12VUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_12VCurr:
							MainControlService.DevicesFalconAdvancedModel._12VOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_5VOver:
							MainControlService.DevicesFalconAdvancedModel._5VOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_5VUnder:
							MainControlService.DevicesFalconAdvancedModel._5VUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_5VCurr:
							MainControlService.DevicesFalconAdvancedModel._5VOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_3_3VOver:
							MainControlService.DevicesFalconAdvancedModel._3_3VOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_3_3VUnder:
							MainControlService.DevicesFalconAdvancedModel._3_3VUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_3_3VCurr:
							MainControlService.DevicesFalconAdvancedModel._3_3VOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_GPSOver:
							MainControlService.DevicesFalconAdvancedModel.GPSOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_GPSUnder:
							MainControlService.DevicesFalconAdvancedModel.GPSUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_GPSCurrent:
							MainControlService.DevicesFalconAdvancedModel.GPSOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_SBCOver:
							MainControlService.DevicesFalconAdvancedModel.SBCOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_SBCUnder:
							MainControlService.DevicesFalconAdvancedModel.SBCUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_SBCCurr:
							MainControlService.DevicesFalconAdvancedModel.SBCOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_DisplayOver:
							MainControlService.DevicesFalconAdvancedModel.DisplayOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_DisplayUnder:
							MainControlService.DevicesFalconAdvancedModel.DisplayUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_DisplayCurr:
							MainControlService.DevicesFalconAdvancedModel.DisplayOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_Eth1Over:
							MainControlService.DevicesFalconAdvancedModel.Ext1OverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_Eth1Under:
							MainControlService.DevicesFalconAdvancedModel.Ext1UnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_Eth1Curr:
							MainControlService.DevicesFalconAdvancedModel.Ext1OverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_Eth2Over:
							MainControlService.DevicesFalconAdvancedModel.Ext2OverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_Eth2Under:
							MainControlService.DevicesFalconAdvancedModel.Ext2UnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_Eth2Curr:
							MainControlService.DevicesFalconAdvancedModel.Ext2OverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_CommsOver:
							MainControlService.DevicesFalconAdvancedModel.COMMOverVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_CommsUnder:
							MainControlService.DevicesFalconAdvancedModel.COMMUnderVoltage.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Setting_Power_CommsCurr:
							MainControlService.DevicesFalconAdvancedModel.COMMOverCurrent.UserValue = instance.InputData;
							MainControlService.DevicesFalconAdvancedChange(MainControlService.DevicesFalconAdvancedModel);
							break;
						case E_NumericDialogType.Offset_Wind_TestWindSpeed:
							MainControlService.CurrentStatus.ApplicationOffsetTestWind.UserValue = instance.InputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Offset_Wind_TestWindHeight:
							MainControlService.CurrentStatus.ApplicationOffsetTestHeight.UserValue = instance.InputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Offsets_Wind_ManualWindSpeed:
							MainControlService.ApplicationOffsetModel.ManualWindSpeed.UserValue = instance.InputData;
							MainControlService.ApplicationOffsetChange(MainControlService.ApplicationOffsetModel);
							break;
						case E_NumericDialogType.Offsets_Wind_ManualWindDirection:
							MainControlService.ApplicationOffsetModel.ManualWindDirection.UserValue = instance.InputData;
							MainControlService.ApplicationOffsetChange(MainControlService.ApplicationOffsetModel);
							break;
						case E_NumericDialogType.Setting_AIMMS_LegDuration:
							MainControlService.DevicesAIMMSModel.LegDuration.UserValue = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.Setting_AIMMS_MaxHeadingVariance:
							MainControlService.DevicesAIMMSModel.MaxHeadingVariance.UserValue = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.Setting_AIMMS_MaxAltitudeVariance:
							MainControlService.DevicesAIMMSModel.MaxAltitudeVariance.UserValue = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.Setting_AIMMS_MaxAOADeviation:
							MainControlService.DevicesAIMMSModel.MaxAOAPressureDifferential.Value = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.Setting_AIMMS_MaxSlipDeviation:
							MainControlService.DevicesAIMMSModel.MaxSideSlipDifferential.Value = instance.InputData;
							MainControlService.DevicesAIMMSChange(MainControlService.DevicesAIMMSModel);
							break;
						case E_NumericDialogType.Service_AIMMS_CPSSerialNumber1:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.SN = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSSerialNumber2:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Serial_2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSHardwareVer1:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.HW_Ver1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSHardwareVer2:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.HW_Ver2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSManufactureMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Mfg_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSManufactureDay:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Mfg_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSManufactureYear:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Mfg_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSMountedMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Cal_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSMountedDay:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Cal_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPSMountedYear:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Cal_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_IRSSerialNumber1:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.SN = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_IRSSerialNumber2:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Serial_2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_IRSHardwareVer1:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.HW_Ver1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSHardwareVer2:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.HW_Ver2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSManufactureMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Mfg_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSManufactureDay:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Mfg_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSManufactureYear:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Mfg_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSMountedMonth:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Cal_Date_Month = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSMountedDay:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Cal_Date_Day = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSMountedYear:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.Cal_Date_Year = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.AIMMS_IRSFilterFrequency:
							MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.FILTER_FREQ = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_X_GPS1:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.X_GPS1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_Y_GPS1:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Y_GPS1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_Z_GPS1:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Z_GPS1 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_X_GPS2:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.X_GPS2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_Y_GPS2:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Y_GPS2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_Z_GPS2:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Z_GPS2 = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_Roll:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Encl_Roll = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_Pitch:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Encl_Pitch = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Service_AIMMS_CPS_Yaw:
							MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Encl_Yaw = instance.IntOutputData;
							MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
							break;
						case E_NumericDialogType.Applications_DryGate_EverySpeedLevel:
							MainControlService.ApplicationFlowControlDryGateModel.MinEverySpeed.UserValue = instance.InputData;
							MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel);
							break;
						case E_NumericDialogType.Mapping_Obstacles_MinHeightAGL:
							MainControlService.MappingObstaclesModel.MinHeightAGL.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.Mapping_Obstacles_AltitudeBufferAMSL:
							MainControlService.MappingObstaclesModel.AltitudeBufferAMSL.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.Obstacles_UpdatePointObstacleAMSL:
							// Edits the obstacle at the selected index, which must point into
							// FalconObstacleList.
							MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].AMSLHeight.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.Obstacles_UpdatePointObstacleAGL:
							MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].AGLHeight.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.Mapping_Obstacles_WarningRadius:
							MainControlService.MappingObstaclesModel.WarningRadius.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.Mapping_Obstacles_DisplayRadius:
							MainControlService.MappingObstaclesModel.DisplayRadius.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.Mapping_Obstacles_WarningTime:
							MainControlService.MappingObstaclesModel.WarningTime.UserValue = instance.InputData;
							MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel);
							break;
						case E_NumericDialogType.Setting_Advanced_FieldStartupHoldoffLiquid:
							MainControlService.DevicesLiquidControllerModel.FalconFlowInitialValve.Value = instance.InputData;
							// Setting the matching config flag to NotSent marks that block for
							// resending. General settings, tolerance and each PID term have
							// separate flags.
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.SettingConfigure_FieldStartupHoldoffGate:
							// The gate holdoff is entered on a 0–90 range and stored as a percent
							// of the same field used by the liquid case.
							MainControlService.DevicesLiquidControllerModel.FalconFlowInitialValve.Value = instance.InputData / 90.0 * 100.0;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.SettingConfigure_IntelliFlowOpenCloseTimeLimit:
							MainControlService.DevicesLiquidControllerModel.FalconFlowStartupHoldoff.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.SettingConfigure_IntelliFlowTolerance:
							MainControlService.DevicesLiquidControllerModel.FalconFlowTolerance.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigTolerance = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Config_P:
							MainControlService.DevicesLiquidControllerModel.FalconFlowP.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigPIDkp = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Config_I:
							MainControlService.DevicesLiquidControllerModel.FalconFlowI.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigPIDki = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Config_D:
							MainControlService.DevicesLiquidControllerModel.FalconFlowD.Value = instance.InputData;
							MainControlService.CurrentStatus.FalconLiquidStatus.ConfigPIDkd = E_ConfigSentStatus.NotSent;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Config_FlowKFactor:
							MainControlService.DevicesLiquidControllerModel.FalconFlowFlowmeterKFactor.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Config_TrimUpDnPercent:
							MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnPercent.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Advanced_Flow_Config_TrimUpDnValue:
							MainControlService.DevicesLiquidControllerModel.FalconFlowTrimUpDnValue.Value = instance.InputData;
							MainControlService.DevicesLiquidControllerChange(MainControlService.DevicesLiquidControllerModel);
							break;
						case E_NumericDialogType.Tracks_AutoDelete:
							MainControlService.AdvancedSettingsModel.MaxSwathCount.Value = instance.IntOutputData;
							MainControlService.AdvancedSettingsChange(MainControlService.AdvancedSettingsModel);
							break;
						case E_NumericDialogType.GIU_SetSVsAtElevation:
							{
								// Builds the receiver command text from the constellation being
								// edited and the entered elevation.
								string strCommand2 = string.Format("ELEVATIONCUTOFF {0} {1}", MainControlService.CurrentStatus.GIUStatus.UpdatingElevationConstellation.ToName(false, true), instance.IntOutputData);
								// The command buffer is cleared first so that leftover characters
								// from an earlier command are not sent.
								MainControlService.CurrentStatus.GIUStatus.CommandString.Clear();
								char[] array2 = strCommand2.ToCharArray();
								foreach (char c2 in array2)
								{
									MainControlService.CurrentStatus.GIUStatus.CommandString.Add(c2);
								}
								// The write flag and command state are set before the action is
								// queued, so the command is ready when the action runs.
								MainControlService.CurrentStatus.GIUStatus.CommandWrite = true;
								MainControlService.CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.SendCommand;
								MainControlService.CurrentStatus.DoActions.GIU_NovatelAction.SetActionNeeded();
								break;
							}
						case E_NumericDialogType.VBSetup_SwathsPerPassFlow:
							{
								MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value = instance.IntOutputData;
								MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
								List<string> shiftDirectionItems = new List<string>
								{
									E_PatternDirection.Left.ToName(false, true),
									E_PatternDirection.Right.ToName(false, true)
								};
								ObservableCollection<string> shiftDirectionItems2 = ConvertToObservableCollection(shiftDirectionItems, false);
								string selectedShiftDirection = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[0].ToName(false, true);
								// After setting swaths per pass, the operator is asked for the
								// sub-pattern direction, with the current direction preselected.
								ShowSelectionDialog(E_SelectionDialogType.FlexQuickTrack_SubPatternDirection, "New Flex Sub-Pattern Direction", selectedShiftDirection, shiftDirectionItems2, -1, 3, true);
								break;
							}
						default:
							break;
					}
				}
			});
			// Latitude and longitude entries use the custom keypad instead of the standard one.
			switch (inputType)
			{
				case E_NumericDialogType.Mapping_NavPins_Latitude:
				case E_NumericDialogType.Mapping_NavPins_Longitude:
				case E_NumericDialogType.MapDlg_Sim_Lat:
				case E_NumericDialogType.MapDlg_Sim_Lon:
					dataContext.UseCustomNumericKeyboard();
					break;
			}
			// The DataContext must be assigned before the dialog is shown.
			numericInputDialog.DataContext = dataContext;
			try
			{
				// The call is not awaited, so the catch sees only exceptions thrown synchronously
				// when the show starts.
				DialogCoordinator.ShowMetroDialogAsync(this, numericInputDialog);
			}
			catch (Exception exception)
			{
				// A failure to show the dialog is written to the log file with a local timestamp.
				string strLogError = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ShowNumericDialog {CODE_FILE}.";
				LoggingService.SaveLogFile(strLogError, $"{strLogError} : Exception : {exception.ToString()}.");
			}
		}
	}
}
