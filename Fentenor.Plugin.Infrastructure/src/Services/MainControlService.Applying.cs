/*
 * Decides whether product is currently being applied by branching on the configured flow mode and
 * flow controller and reading live controller status from CurrentStatus; simulator tracking can
 * then switch the result on, and log replay replaces it. When liquid paint is allowed before the
 * application offset is applied, Applying also sets PaintBeforeApply and requests a save.
 * LiquidApplicationRate derives the liquid target rate, with controller-specific trims, and
 * GetDisplayTargetApplicationRate formats that rate for the screen. CalculateMeterateVoltage turns
 * ground speed into tach and rotor RPM targets, then into a voltage interpolated from the motor
 * calibration table. The remaining methods disable CAN message profiles, and check that
 * IntelliFlow gate calibration encoders rise in order.
 */
using System.Linq;
using System.Windows;

using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Plugin.Infrastructure.Services
{
	public partial class MainControlService : Interfaces.IMainControlService
	{
		/// <summary>
		/// Any flow mode or controller the switches do not list, including E_FlowMode.None, leaves
		/// the result false. When a controller is not heartbeating, most branches fall back to
		/// FalconGateBoomFlowing.
		/// </summary>
		public bool Applying()
		{
			bool retVal = false;
			// need to have flow control setup AND that device status is flowing

			// do we have a flow mode configured
			switch (ApplicationFlowControlModel.FlowMode)
			{
				case E_FlowMode.None:
					break;
				case E_FlowMode.DryGate:
					switch (ApplicationFlowControlDryGateModel.FlowControllerDryGate)
					{
						case E_FlowController.NoControllerFalcon:
							retVal = CurrentStatus.FalconGateBoomFlowing;
							break;
						case E_FlowController.IntelliFlow:
						case E_FlowController.IntelliFlowDry:
							// The IntelliFlow status is used only when a CANIF3 hopper or boom
							// unit is attached. Any other attachment type falls back to
							// FalconGateBoomFlowing.
							if ((CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.CANIF3Hopper) ||
								(CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.CANIF3Boom))
							{
								if (CurrentStatus.IntelliFlowStatus.HeartBeating && (CurrentStatus.IntelliFlowStatus.MachineState == E_IF_Machine_State.Running_Eclipse))
								{
									// Both conditions are needed: a target level of 0 means not
									// applying even while the trigger switch is On.
									retVal = (CurrentStatus.IntelliFlowStatus.DryGateStatus.CurrentTargetLevel > 0) && (CurrentStatus.IntelliFlowStatus.DryGateStatus.TriggerSwitchState == E_OnOff.On);
								}
								else
								{
									retVal = CurrentStatus.FalconGateBoomFlowing;
								}
							}
							else
							{
								retVal = CurrentStatus.FalconGateBoomFlowing;
							}
							break;
						case E_FlowController.Magnetic:
							retVal = CurrentStatus.FalconGateBoomFlowing;
							break;
						case E_FlowController.TLElectric:
							// Without a heartbeat, the boom flowing flag decides. With a heartbeat
							// but a machine state that is neither Running nor ManualOpMode, retVal
							// stays false.
							if (CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
							{
								if (CurrentStatus.TLElectricGateStatus.MachineState == E_TLElectricGateMachineState.Running)
								{
									if (DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.Required) 
									{ 
										// The first half reduces to Arm or
										// ManualCleanoutPastDelay. The second half passes when the
										// security switch is on and armed and is not being
										// ignored. Either one is enough, and the received op mode
										// must still be AdvEcoFlow.
										if (!(!CurrentStatus.TLElectricGateStatus.Arm && !CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay) || 
											(!CurrentStatus.TLElectricGateStatus.IgnoreSecurity && CurrentStatus.TLElectricGateStatus.Security && CurrentStatus.TLElectricGateStatus.SecurityArm))
										{
											if (CurrentStatus.TLElectricGateStatus.ReceivedOpMode == E_TLElectricGateOpMode.AdvEcoFlow)
											{
												retVal = true;
											}
										}
									}
									else if (DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.NotUsed)
									{
										// With the security switch unused, Arm or a manual
										// cleanout past its delay is enough, again only in
										// AdvEcoFlow. Any RequireSecuritySwitch value other than
										// Required or NotUsed leaves retVal false.
										if (CurrentStatus.TLElectricGateStatus.Arm || CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay)
										{
											if (CurrentStatus.TLElectricGateStatus.ReceivedOpMode == E_TLElectricGateOpMode.AdvEcoFlow)
											{
												retVal = true;
											}
										}
									}
								}
								else if (CurrentStatus.TLElectricGateStatus.MachineState == E_TLElectricGateMachineState.ManualOpMode)
								{
									// In manual op mode an open gate alone counts as applying,
									// whatever the arm and security inputs are.
									if (CurrentStatus.TLElectricGateStatus.GateOpen)
									{
										retVal = true;
									}
								}
							}
							else
							{
								retVal = CurrentStatus.FalconGateBoomFlowing;
							}
							break;
					}
					break;
				case E_FlowMode.DryMetered:
					switch (ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered)
					{
						case E_FlowController.NoControllerFalcon:
							retVal = CurrentStatus.FalconGateBoomFlowing;
							break;
						case E_FlowController.TachometerBased:
							// The polygon is checked only when the meterate is Active and auto
							// dispersal is both unlocked and switched on. For example, the boom
							// can be flowing while the vehicle is outside the polygon, and the
							// result is still false.
							if (ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Active)
							{
								if (AdvancedUnlocksModel.AutoDispersalUnlocked() && ApplicationMeteredDispersalModel.AutoDispersal)
								{
									retVal = CurrentStatus.FalconGateBoomFlowing && CurrentStatus.Polygons.InsidePoly;
								}
								else
								{
									retVal = CurrentStatus.FalconGateBoomFlowing;
								}
							}
							else
							{
								retVal = CurrentStatus.FalconGateBoomFlowing;
							}
							break;
					}
					break;
				case E_FlowMode.LiquidFlow:
					switch (ApplicationFlowControlLiquidModel.FlowControllerLiquid)
					{
						case E_FlowController.NoControllerFalcon:
							retVal = CurrentStatus.FalconGateBoomFlowing;
							break;
						case E_FlowController.IntelliFlow:
						case E_FlowController.IntelliFlow3:
							if ((CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.CANIF3Hopper) ||
								(CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.CANIF3Boom))
							{
								// UseFlowSwitch needs a positive applied rate and does not check
								// the heartbeat. The other setups check for a Running heartbeat
								// and also need the boom pressure switch. Disabled is always
								// false.
								switch (DevicesLiquidAccessoriesModel.FlowSwitchInput)
								{
									case E_FlowSwitchRequirements.POWERAPP_SETUP_UseFlowSwitch:
										retVal = CurrentStatus.FalconGateBoomFlowing && (CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value > 0);
										break;
									case E_FlowSwitchRequirements.NotSetup:
									case E_FlowSwitchRequirements.NotRequired:
									case E_FlowSwitchRequirements.POWERAPP_SETUP_BoomOnly:
										// Liquid requires MachineState Running, while the dry gate
										// branch above requires Running_Eclipse.
										if (CurrentStatus.IntelliFlowStatus.HeartBeating && (CurrentStatus.IntelliFlowStatus.MachineState == E_IF_Machine_State.Running))
										{
											retVal = CurrentStatus.FalconGateBoomFlowing && CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch && (CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value > 0);
										}
										else
										{
											retVal = CurrentStatus.FalconGateBoomFlowing;
										}
										break;
									case E_FlowSwitchRequirements.POWERAPP_SETUP_Disabled:
										retVal = false;
										break;
								}
							}
							else
							{
								retVal = CurrentStatus.FalconGateBoomFlowing;
							}
							break;
						case E_FlowController.Legacy:
							// A heartbeating legacy controller must also report the hopper open
							// and a positive applied rate.
							if (CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
							{
								retVal = CurrentStatus.FalconGateBoomFlowing && CurrentStatus.LegacyIntelliFlowStatus.Status_Hopper_Open && (CurrentStatus.LegacyIntelliFlowStatus.AppliedRate.Value > 0);
							}
							else
							{
								retVal = CurrentStatus.FalconGateBoomFlowing;
							}
							break;
						case E_FlowController.Falcon:
							// Unlike the other controllers, a Falcon controller with no heartbeat
							// gives false instead of falling back to the boom flowing flag.
							if (CurrentStatus.FalconLiquidStatus.HeartBeating)
							{
								retVal = CurrentStatus.FalconGateBoomFlowing && (CurrentStatus.FalconLiquidStatus.ApplicationRate.Value > 0);
							}
							else
							{
								retVal = false; //don't let it paint without being in control
							}
							break;
					}
					// This runs after the liquid controller switch and only ever sets retVal to
					// true, never clears it. So an open TL electric gate in a qualifying state
					// counts as applying even when the liquid result was false.
					if (ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TLElectric)
					{
						if (CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
						{
							if (CurrentStatus.TLElectricGateStatus.MachineState == E_TLElectricGateMachineState.Running)
							{
								// If the switch is Required but security is off or ignored,
								// neither branch matches and retVal is left as the liquid result.
								// Unlike the dry gate path, both branches here also need GateOpen.
								if (DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.Required && CurrentStatus.TLElectricGateStatus.Security && !CurrentStatus.TLElectricGateStatus.IgnoreSecurity)//boom switch is armed
								{
									//if manual cleanout is armed, or security is armed 
									if (CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay || (CurrentStatus.TLElectricGateStatus.Security && CurrentStatus.TLElectricGateStatus.SecurityArm))
									{	//open the gate
										if (CurrentStatus.TLElectricGateStatus.GateOpen) //open gate might take a while so check if gate is actually opened
										{
											retVal = true;
										}
									}
								}
								else if (DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.NotUsed)
								{
									// With no security switch, only a manual cleanout past its
									// delay qualifies here; Arm alone is not enough, unlike the
									// dry gate path.
									if (CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay)
									{
										if (CurrentStatus.TLElectricGateStatus.GateOpen)
										{
											retVal = true;
										}
									}
								}
							}
							else if (CurrentStatus.TLElectricGateStatus.MachineState == E_TLElectricGateMachineState.ManualOpMode)
							{
								if (CurrentStatus.TLElectricGateStatus.GateOpen)
								{
									retVal = true;
								}
							}
						}
					}
					break;
				case E_FlowMode.Fire:
					switch (ApplicationFlowControlFireModel.FlowControllerFire)
					{
						case E_FlowController.NoControllerFalcon:
							retVal = CurrentStatus.FalconGateBoomFlowing;
							break;
						case E_FlowController.TranslandFireII:
							// A heartbeating Fire II reports through its own gate state, and the
							// boom flowing flag is ignored.
							if (CurrentStatus.TranslandFireIIData.HeartBeating)
							{
								retVal = CurrentStatus.TranslandFireIIData.GateOpen;
							}
							else
							{
								retVal = CurrentStatus.FalconGateBoomFlowing;
							}
							break;
					}
					break;
			}

			// override if sim paint is enabled
			if (_configManagerService.TrackingInput == E_TrackingInputSelection.Simulator ||
				_configManagerService.TrackingInput == E_TrackingInputSelection.SimulatorRampUp)
			{
				// The OR can only turn painting on, so a simulated run paints when either the real
				// conditions or the internal sim paint say so.
				retVal |= GetInternalSimPaint();
			}

			// This runs after the simulator step and assigns instead of ORing, so during log
			// replay the replayed value replaces everything computed above.
			if (_configManagerService.TrackingInput == E_TrackingInputSelection.LogReplay)
				retVal = GetLogReplayPaint();  // replay go does not relate to flow control or anything else


			//allow liquid paint before actually applying if the conditions are right
			if (retVal && ApplicationFlowControlModel.IsLiquidFlowMode() && ApplicationOffsetModel.Enabled && !CurrentStatus.ApplicationOffsetData.Applied)
			{
				// This is evaluated after the overrides, so simulated or replayed paint can also
				// trigger it. The flag is set and a save is requested on every call where the
				// conditions hold, until the offset data reports Applied.
				CurrentStatus.ApplicationOffsetStatus.PaintBeforeApply = true;
				CurrentStatus.DoActions.SaveApplicationOffset.SetActionNeeded();
			}
				

			return retVal;
		}

		/// <summary>
		/// Builds a new value starting at 0 on each call, so any liquid controller other than
		/// IntelliFlow, IntelliFlow3, Legacy or Falcon returns 0. The configured target is replaced
		/// by the prescription map rate only when the flow mode is LiquidFlow and the flow type is
		/// Prescription.
		/// </summary>
		public Fentenor.Units.SLDouble LiquidApplicationRate(bool Trimmed)
		{
			SLDouble sLDouble = new SLDouble("Target Application Rate", 0, E_ValueUnitTypes.LiquidApplicationRate, E_ValueLimitType.POWERAPP_ValueLimit_Min, E_ValueLimitType.POWERAPP_ValueLimit_Max, 0, 10000, 1, E_FormatSpecifiers.Decimal_0, 0, 1000, 0.1, E_FormatSpecifiers.Decimal_3, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

			switch (ApplicationFlowControlLiquidModel.FlowControllerLiquid)
			{
				case E_FlowController.IntelliFlow:
				case E_FlowController.IntelliFlow3:
					double target = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
					//grab the appropriate target
					if (ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidFlow)
					{
						if (ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Prescription)
						{
							target = CurrentStatus.Polygons.PMapLiquidTargetRate.Value;
						}
					}

					if (Trimmed)
					{
						// The trim is a signed percentage. For example, a target of 100 with a
						// trim of 5 gives 100 * 1.05 = 105, and a trim of -10 gives 90.
						sLDouble.Value = target * (1 + CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.Value / 100.0);
					}
					else
					{
						sLDouble.Value = target;
					}

					break;
				case E_FlowController.Legacy:
					//once again works with the app rate from the gauge which is the current calculated value
					double targetLegacy = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
					//grab the appropriate target
					if (ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidFlow)
					{
						if (ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Prescription)
						{
							targetLegacy = CurrentStatus.Polygons.PMapLiquidTargetRate.Value;
						}
					}

					// Legacy ignores Trimmed and always returns the untrimmed target.
					sLDouble.Value = targetLegacy;

					break;
				case E_FlowController.Falcon:
					//this can take whatever target you want, and apply manual trimming
					double targetFalcon = ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value;
					//grab the appropriate target
					if (ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidFlow)
					{
						if (ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Prescription)
						{
							targetFalcon = CurrentStatus.Polygons.PMapLiquidTargetRate.Value;
						}
					}

					// TrueApplicationRate adds a fixed amount per step: target 100, 2 steps and a
					// value of 5 give 110. The percent branch uses FalconFlowTrimUpDnPercent as a
					// fraction with no division by 100, so 2 steps at 0.05 give 100 + 2 * 0.05 *
					// 100 = 110. Negative steps lower the rate the same way.
					if (Trimmed)
					{
						//need to take into account the manual trim step
						//need to know if we are usingtrue physical amount or percentage

						if (DevicesLiquidControllerModel.FalconFlowTrimUpDownType == E_TrimUpDownType.TrueApplicationRate)
						{
							//bump based upon physical measurement by the flow meter.
							sLDouble.Value = targetFalcon + (CurrentStatus.FalconLiquidStatus.ManualTrimSteps * DevicesLiquidControllerModel.FalconFlowTrimUpDnValue.Value);

						}
						else
						{
							//we bump based upon the percentage by which we want the flow bumped up or down
							sLDouble.Value = targetFalcon + (CurrentStatus.FalconLiquidStatus.ManualTrimSteps * DevicesLiquidControllerModel.FalconFlowTrimUpDnPercent.Value * targetFalcon);
						}
					}
					else
					{
						sLDouble.Value = targetFalcon;
					}

					break;
			}
			return sLDouble;
		}

		// this is for screen display only!  DO NOT USE FOR ANY CALCULATIONS!
		public string GetDisplayTargetApplicationRate(bool extras = true)
		{
			// With extras, the text gets "(+)" or "(-)" from the sign of the IntelliFlow trim
			// percent or the Falcon manual trim steps. Legacy never shows a sign. Without extras,
			// every controller gets value-only text, including those whose rate is 0.
			if (extras)
			{
				switch (ApplicationFlowControlLiquidModel.FlowControllerLiquid)
				{
					case E_FlowController.IntelliFlow:
					case E_FlowController.IntelliFlow3:
						if (CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.Value == 0)
						{
							return LiquidApplicationRate(true).FormattedValueText();
						}
						else if(CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.Primary_Liquid_Trim_Percent.Value > 0)
						{
							return LiquidApplicationRate(true).FormattedValueText() + "(+)";
						}
						else
						{
							return LiquidApplicationRate(true).FormattedValueText() + "(-)";
						}
					case E_FlowController.Legacy:
						return LiquidApplicationRate(true).FormattedValueText();
					case E_FlowController.Falcon:
						if (CurrentStatus.FalconLiquidStatus.ManualTrimSteps == 0)
						{
							return LiquidApplicationRate(true).FormattedValueText();
						}
						else if (CurrentStatus.FalconLiquidStatus.ManualTrimSteps > 0)
						{
							return LiquidApplicationRate(true).FormattedValueText() + "(+)";
						}
						else
						{
							return LiquidApplicationRate(true).FormattedValueText() + "(-)";
						}
				}
			}
			else
			{
				return LiquidApplicationRate(true).FormattedValueOnlyText();
			}
			// Reached only when extras is true and the liquid controller is not one of the cases
			// above.
			return "--";
		}

		public void CalculateMeterateVoltage()
		{
			// The RPM target is linear in speed. For example, base speed 5, every speed 1, 100 RPM
			// per every speed and base RPM 1000 at a ground speed of 7 give a difference of 2, a
			// change of 200 and a target of 1200. The User and calculated branches differ only in
			// which parameter set they read.
			if (ApplicationFlowControlDryMeteredModel.MeterateControl == E_MeterateControl.User)
			{
				double TempGSdiff = CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value - ApplicationFlowControlDryMeteredModel.UserBaseSpeed.Value; //get speed diff            	
				double TempRPMChange = (TempGSdiff / ApplicationFlowControlDryMeteredModel.UserEverySpeed.Value) * ApplicationFlowControlDryMeteredModel.UserTachRPMperESpeed.Value; //compute rpm change
				CurrentStatus.CurrentMeterateTachRPMTarget.Value = ApplicationFlowControlDryMeteredModel.UserBaseTachRPM.Value + TempRPMChange; //calculate the new rpm target
			}
			else
			{
				double TempGSdiff = CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value - ApplicationFlowControlDryMeteredModel.CalculatedBaseSpeed.Value; //get speed diff
				double TempRPMChange = (TempGSdiff / ApplicationFlowControlDryMeteredModel.CalculatedEverySpeed.Value) * ApplicationFlowControlDryMeteredModel.CalculatedTachRPMperESpeed.Value; //compute rpm change
				CurrentStatus.CurrentMeterateTachRPMTarget.Value = ApplicationFlowControlDryMeteredModel.CalculatedBaseTachRPM.Value + TempRPMChange; //calculate the new rpm target
			}
			// The rotor target is computed here from the unclamped tach target. The clamp branches
			// below recompute it after limiting the tach target.
			CurrentStatus.CurrentMeterateRotorRPMTarget.Value = CurrentStatus.CurrentMeterateTachRPMTarget.Value / DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();

			//at this point we have a valid tach rpm and rotor rpm target - need to convert to voltage (percent duty cycle)

			if (CurrentStatus.CurrentMeterateTachRPMTarget.Value < DevicesMeterateSetupModel.MotorCalRPMArray[0])
			{
				//limit it to the first value!
				CurrentStatus.CurrentMeterateVoltage.Value = DevicesMeterateSetupModel.MotorCalVoltageArray[0];
				// The tach target itself is overwritten with the table's first RPM, so later
				// readers see the limited value together with the TooLow error.
				CurrentStatus.CurrentMeterateTachRPMTarget.Value = DevicesMeterateSetupModel.MotorCalRPMArray[0];
				CurrentStatus.CurrentMeterateRotorRPMTarget.Value = CurrentStatus.CurrentMeterateTachRPMTarget.Value / DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
				CurrentStatus.MeterateRPM_Error = E_MeterateRPM_Error.TooLow;
			}
			else if (CurrentStatus.CurrentMeterateTachRPMTarget.Value >= DevicesMeterateSetupModel.MotorCalRPMArray[DevicesMeterateSetupModel.MotorCalRPMArray.Length - 1])
			{
				//limit it to the last value
				CurrentStatus.CurrentMeterateVoltage.Value = DevicesMeterateSetupModel.MotorCalVoltageArray[DevicesMeterateSetupModel.MotorCalRPMArray.Length - 1];
				// The voltage array is indexed with the RPM array's last index, so the voltage
				// array needs at least as many entries as the RPM array. A target equal to the
				// last RPM also lands here and is reported as TooHigh.
				CurrentStatus.CurrentMeterateTachRPMTarget.Value = DevicesMeterateSetupModel.MotorCalRPMArray[DevicesMeterateSetupModel.MotorCalRPMArray.Length - 1];
				CurrentStatus.CurrentMeterateRotorRPMTarget.Value = CurrentStatus.CurrentMeterateTachRPMTarget.Value / DevicesMeterateSetupModel.CurrentArmatureToRotorRatio();
				CurrentStatus.MeterateRPM_Error = E_MeterateRPM_Error.TooHigh;
			}
			else
			{
				// Here the target lies between the first RPM (inclusive) and the last RPM
				// (exclusive), and the RPM entries are expected to ascend.
				CurrentStatus.MeterateRPM_Error = E_MeterateRPM_Error.None; //we are within range -- no error -- don't display

				//walk the array to find the two points the rpm target lies between, then do the math
				for (int i = 0; i < DevicesMeterateSetupModel.MotorCalVoltageArray.Length - 1; i++)
				{
					// if it is less than this point but more than last point, then we are between
					if (CurrentStatus.CurrentMeterateTachRPMTarget.Value < DevicesMeterateSetupModel.MotorCalRPMArray[i + 1])
					{
						// Linear interpolation between the first calibration point whose next RPM
						// exceeds the target. For example, RPMs 1000 and 2000 with voltages 20 and
						// 40 and a target of 1500 give 20 + 500 * 20 / 1000 = 30. The method
						// returns after the first match.
						CurrentStatus.CurrentMeterateVoltage.Value = DevicesMeterateSetupModel.MotorCalVoltageArray[i] + (CurrentStatus.CurrentMeterateTachRPMTarget.Value - DevicesMeterateSetupModel.MotorCalRPMArray[i]) * (DevicesMeterateSetupModel.MotorCalVoltageArray[i + 1] - DevicesMeterateSetupModel.MotorCalVoltageArray[i]) / (DevicesMeterateSetupModel.MotorCalRPMArray[i + 1] - DevicesMeterateSetupModel.MotorCalRPMArray[i]);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Each Receive...Ack method below takes no input and only disables one matching profile on
		/// _canMessageService, passing E_UpdatingStatus.None.
		/// </summary>
		void ReceiveOpModeAck()
		{
			_canMessageService.FlowControlSetOpModeProfile.Disable(E_UpdatingStatus.None);
		}

		void ReceivePrimaryTrimToggleAck()
		{
			_canMessageService.GeneralSetTrimPercentPrimaryProfile.Disable(E_UpdatingStatus.None);
		}

		void ReceiveSwathAck()
		{
			_canMessageService.FlowControlSetSwathWidthProfile.Disable(E_UpdatingStatus.None);
		}

		void ReceiveDryTrimAck()
		{
			_canMessageService.FlowControlSetDryGateTrimProfile.Disable(E_UpdatingStatus.None);
		}

		void ReceiveOpTaskModesAck()
		{
			_canMessageService.FlowControlSetDryGateOperationalAndTaskModesProfile.Disable(E_UpdatingStatus.None);
		}

		void ReceiveDirectLiquidCommandsPrimaryAck()
		{
			_canMessageService.FlowControlSetPrimaryDirectLiquidCommandsProfile.Disable(E_UpdatingStatus.None);
		}

		void ReceiveGPSSpeedsAndMaxGateLevelsAck()
		{
			_canMessageService.FlowControlSetDryGPSSpeedsMaxGateLevelsProfile.Disable(E_UpdatingStatus.None);
		}


		/// <summary>
		/// Returns false at the first failed check, after writing the offending values to the
		/// status log under "IF3"/"Cal Error". Plus style only needs the latched encoder not past
		/// the first opening. Any other closed position needs latched &lt; soft &lt;= first
		/// opening.
		/// </summary>
		bool CheckCalOpenings()
		{
			//checch the forst one
			if (CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition == E_GateClosedPosition.Plus)//plus style
			{
				if (CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value > CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[0].Value)
				{
					_loggingService.SaveStatusLog("IF3", "Cal Error", string.Format("latched is bigger than the first opening encoder {0} {1}", CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value, CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[0].Value));
					return false;
				}
			}
			else //cannon style
			{
				if (CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value >= CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value)
				{
					_loggingService.SaveStatusLog("IF3", "Cal Error", string.Format("latch is more open than soft {0} {1}", CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value, CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value));
					return false;
				}
				if(CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value > CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[0].Value)
				{
					_loggingService.SaveStatusLog("IF3", "Cal Error", string.Format("soft is bigger than the first opening encoder {0} {1}", CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value, CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[0].Value));
					return false;
				}
			}

			// The loop reads index i + 1, so Position and EncoderAtPosition need at least
			// GateMaxEncoderSettings + 1 entries. For example, positions 10 and 15 give a gap of
			// 4, so with a first encoder of 100 the next must be at least 105, because 104 fails
			// the strict comparison.
			for (int i = 0; i < CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxEncoderSettings; i++) 
			{
				int GapInclusive = CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[i + 1] - CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[i] - 1;
				//adding number of steps per interval - see if still less than next one
				if (!(CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i].Value + GapInclusive < CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i + 1].Value))
				{
					_loggingService.SaveStatusLog("IF3", "Cal Error", string.Format("not in increasing order {0} {1} {2} {3}", i, GapInclusive, (CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i].Value + GapInclusive), CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i + 1].Value));
					return false;
				}
			}

			// Only reached when the closed-position checks and every adjacent calibration pair
			// have passed.
			return true;
		}
	}
}
