/*
 * Connects CAN receive events on the Prism event aggregator to handler methods of
 * MainControlService and decodes the flow controller frames into status updates. Status-style
 * frames fill a fresh FalconLiquidStatus and pass it to a status-change slot on CurrentStatus. The
 * software and ECU header texts are rebuilt page by page in shared counters and strings on
 * CurrentStatus.FalconLiquidStatus. A header-info frame must arrive before its data frames,
 * because it sets the page and byte counts and resets the progress that the data handler checks.
 * Acknowledgement frames mark configuration items as confirmed, and status frames can re-send a
 * disable command.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Linq;
using System.Text;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Subscribes every handler in this class to its event. Prism adds a new subscription on
        /// each Subscribe call, so calling this more than once would deliver each event to its
        /// handler once per call.
        /// </summary>
        public void FlowControlSpecificConstructorMethod()
        {
            //Events from CAN buss:

            _eventAggregator.GetEvent<CAN_Rx_IF3AliveEvent>().Subscribe(ReceiveIF3Alive);
            _eventAggregator.GetEvent<CAN_Rx_IF3DecoderConfirmation>().Subscribe(ReceiveIF3DecoderConfirmation);

            _eventAggregator.GetEvent<CAN_Rx_IF3HardwareVersionEvent>().Subscribe(ReceiveIF3HardwareVersionMethod);
            _eventAggregator.GetEvent<CAN_Rx_IF3HardwareDateofMfgEvent>().Subscribe(ReceiveIF3HardwareDateofMfgMethod);
            _eventAggregator.GetEvent<CAN_Rx_IF3HardwareSNEvent>().Subscribe(ReceiveIF3HardwareSNMethod);
            // Both the old and the current firmware version events are subscribed, each with its
            // own handler, so either frame format is handled.
            _eventAggregator.GetEvent<CAN_Rx_IF3FirmwareVersionEventOld>().Subscribe(ReceiveIF3FirmwareVersionMethodOld);
            _eventAggregator.GetEvent<CAN_Rx_IF3FirmwareVersionEvent>().Subscribe(ReceiveIF3FirmwareVersionMethod);
            _eventAggregator.GetEvent<CAN_Rx_IF3UpTimeEvent>().Subscribe(ReceiveIF3UpTimeMethod);
            _eventAggregator.GetEvent<CAN_Rx_IF3HeartbeatEvent>().Subscribe(ReceiveIF3Heartbeat);
            _eventAggregator.GetEvent<CAN_Rx_IF3ConnectionStatusEvent>().Subscribe(ReceiveIF3ConnectionStatus);
            _eventAggregator.GetEvent<CAN_Rx_IF3DiagnosticsEvent>().Subscribe(ReceiveIF3Diagnostics);
            _eventAggregator.GetEvent<CAN_Rx_IF3CANStatsEvent>().Subscribe(ReceiveIF3CANStats);
            _eventAggregator.GetEvent<CAN_Rx_IF3WarningsEvent>().Subscribe(ReceiveIF3Warnings);

            _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryTrimUpdateEvent>().Subscribe(ReceiveIF3PrimaryTrimUpdate);
            _eventAggregator.GetEvent<CAN_Rx_IF3DualTrimUpdateEvent>().Subscribe(ReceiveIF3DualTrimUpdate);
            _eventAggregator.GetEvent<CAN_Rx_IF3DryTrimUpdateEvent>().Subscribe(ReceiveIF3DryTrimUpdate);
            _eventAggregator.GetEvent<CAN_Rx_IF3DryTrimAndGPSUpdateEvent>().Subscribe(ReceiveIF3DryTrimAndGPSUpdate);

            _eventAggregator.GetEvent<CAN_Rx_IF3DryEncoderEvent>().Subscribe(ReceiveIF3DryEncoder);
            _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryEncoderEvent>().Subscribe(ReceiveIF3PrimaryEncoder);
            _eventAggregator.GetEvent<CAN_Rx_IF3DualEncoderEvent>().Subscribe(ReceiveIF3DualEncoder);

            _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryRatesEvent>().Subscribe(ReceiveIF3PrimaryRates);
            _eventAggregator.GetEvent<CAN_Rx_IF3DualRatesEvent>().Subscribe(ReceiveIF3DualRates);

            _eventAggregator.GetEvent<CAN_Rx_IF3BoomStateEvent>().Subscribe(ReceiveIF3BoomState);

            _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryCumTurbinePulsesEvent>().Subscribe(ReceiveIF3PrimaryCumTurbinePulses);
            _eventAggregator.GetEvent<CAN_Rx_IF3DualCumTurbinePulsesEvent>().Subscribe(ReceiveIF3DualCumTurbinePulses);
            _eventAggregator.GetEvent<CAN_Rx_IF3HopperCumTurbinePulsesEvent>().Subscribe(ReceiveIF3HopperCumTurbinePulses);

            _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryPressureEvent>().Subscribe(ReceiveIF3PrimaryPressure);
            _eventAggregator.GetEvent<CAN_Rx_IF3DualPressureEvent>().Subscribe(ReceiveIF3DualPressure);

            _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryMaxStandardDeviationEvent>().Subscribe(ReceiveIF3PrimaryMaxStandardDeviation);
            _eventAggregator.GetEvent<CAN_Rx_IF3DualMaxStandardDeviationEvent>().Subscribe(ReceiveIF3DualMaxStandardDeviation);

            _eventAggregator.GetEvent<CAN_Rx_IF3OpModeConfirmation>().Subscribe(ReceiveOpModeAck);
            _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryTrimToggleConfirmation>().Subscribe(ReceivePrimaryTrimToggleAck);
            _eventAggregator.GetEvent<CAN_Rx_IF3SwathConfirmation>().Subscribe(ReceiveSwathAck);

            // The GPS trim confirmation is routed to the dry trim acknowledgement handler.
            _eventAggregator.GetEvent<CAN_Rx_IF3GPSTrimConfirmation>().Subscribe(ReceiveDryTrimAck);

            _eventAggregator.GetEvent<CAN_Rx_IF3DryOpTaskModesConfirmation>().Subscribe(ReceiveOpTaskModesAck);
            _eventAggregator.GetEvent<CAN_Rx_IF3DirectLiquidCommandsPrimaryConfirmation>().Subscribe(ReceiveDirectLiquidCommandsPrimaryAck);
            _eventAggregator.GetEvent<CAN_Rx_IF3GPSSpeedsAndMaxGateLevelsConfirmation>().Subscribe(ReceiveGPSSpeedsAndMaxGateLevelsAck);

            _eventAggregator.GetEvent<CAN_Rx_FalconuPInputState>().Subscribe(FalconuPInputStateMethod);

            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateSettings>().Subscribe(ReceiveIF3DryGateSettings);
            _eventAggregator.GetEvent<CAN_Rx_IF3LiquidPrimarySettings>().Subscribe(ReceiveIF3LiquidPrimarySettings);

            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateCalibrationHealth>().Subscribe(ReceiveIF3DryGateCalibrationHealth);
            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateCalibrationInfo>().Subscribe(ReceiveIF3DryGateCalibrationInfo);
            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateAutoTuneComplete>().Subscribe(ReceiveIF3DryGateAutoTuneComplete);
            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateAutoTuneProgress>().Subscribe(ReceiveIF3DryGateAutoTuneProgress);

            _eventAggregator.GetEvent<CAN_Rx_IF3DryStatusEvent>().Subscribe(ReceiveIF3DryStatus);

            _eventAggregator.GetEvent<CAN_Rx_TLElectGateG4VersionStatusAndWarningsEvent>().Subscribe(ReceiveTLElectGateG4VersionStatusAndWarningsMethod);

            _eventAggregator.GetEvent<CAN_Rx_TLElectGateG4VersionInfoEvent>().Subscribe(ReceiveTLElectGateG4VersioInfoMethod);

            // This event is not a CAN frame, unlike the others here. It comes from the manual jam
            // dialog and only sets an action flag.
            _eventAggregator.GetEvent<ManualJamDialogEvent>().Subscribe(TLEGManualJamModeStart);

            _eventAggregator.GetEvent<CAN_Rx_FalconFlowValveStatusEvent>().Subscribe(CAN_Rx_FalconFlowValveStatusMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconFlowStatusEvent>().Subscribe(CAN_Rx_FalconFlowStatusMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconFlowAckEvent>().Subscribe(CAN_Rx_FalconFlowAckMethod);

            _eventAggregator.GetEvent<CAN_Rx_FalconFlowECUHeaderInfoEvent>().Subscribe(CAN_Rx_FalconFlowECUHeaderInfoMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconFlowECUHeaderDataEvent>().Subscribe(CAN_Rx_FalconFlowECUHeaderDataMethod);

            _eventAggregator.GetEvent<CAN_Rx_FalconFlowSWHeaderInfoEvent>().Subscribe(CAN_Rx_FalconFlowSWHeaderInfoMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconFlowSWHeaderDataEvent>().Subscribe(CAN_Rx_FalconFlowSWHeaderDataMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconFlowActualRatesEvent>().Subscribe(CAN_Rx_FalconFlowActualRatesMethod);

            _eventAggregator.GetEvent<CAN_Rx_ExternalCANSimGeneralStatusEvent>().Subscribe(ExternalCANSimGeneralStatusMethod);
        }

        /// <summary>
        /// Only bit 0 of the status byte is read. For example, 0x03 sets the internal simulation
        /// flag to true and 0x02 sets it to false. The change is signalled even if the flag already
        /// had that value.
        /// </summary>
        private void ExternalCANSimGeneralStatusMethod(byte StatusByte)
        {
            _internalSimPaint = (StatusByte & 0x01) > 0;

            CurrentStatus.StatusChanges.SimDispersalChange.SetStatusChange();
        }

        /// <summary>
        /// Reads two 32-bit floats, application rate from bytes 0–3 and flow rate from bytes 4–7,
        /// in the machine's byte order as BitConverter uses it. A frame shorter than 8 bytes makes
        /// BitConverter throw.
        /// </summary>
        private void CAN_Rx_FalconFlowActualRatesMethod(byte[] data)
        {
            FalconLiquidStatus falconFlowStatus = new FalconLiquidStatus();

            falconFlowStatus.ApplicationRate.Value = BitConverter.ToSingle(data, 0);
            falconFlowStatus.FlowRate.Value = BitConverter.ToSingle(data, 4);

            CurrentStatus.StatusChanges.FalconFlowActualRatesStatus.SetStatusChange(falconFlowStatus);
        }

        /// <summary>
        /// Byte 0 is the total character count and byte 1 is the page count. Resetting the counters
        /// and the text makes the data handler expect page 0 next. A header that arrives mid-stream
        /// discards any partial text.
        /// </summary>
        private void CAN_Rx_FalconFlowSWHeaderInfoMethod(byte[] data)
        {
            CurrentStatus.FalconLiquidStatus.SWPages = data[1];
            CurrentStatus.FalconLiquidStatus.SWBytes = data[0];
            CurrentStatus.FalconLiquidStatus.SWCurrentPage = 0;
            CurrentStatus.FalconLiquidStatus.SWCurrentByte = 0;
            CurrentStatus.FalconLiquidStatus.SWString = "";
        }

        /// <summary>
        /// Byte 0 is the page index and bytes 1–7 carry up to seven ASCII characters. The guard
        /// accepts a frame only if it is the next expected page and the text length still matches
        /// the byte counter. A repeated or out-of-order page is therefore ignored, and if the
        /// expected page never comes, assembly stalls until a new header frame resets it.
        /// </summary>
        private void CAN_Rx_FalconFlowSWHeaderDataMethod(byte[] data)
        {
            if (CurrentStatus.FalconLiquidStatus.SWPages > 0 &&
                CurrentStatus.FalconLiquidStatus.SWBytes > 0 &&
                CurrentStatus.FalconLiquidStatus.SWCurrentPage == data[0] &&
                CurrentStatus.FalconLiquidStatus.SWString.Length == CurrentStatus.FalconLiquidStatus.SWCurrentByte)
            {
                // The page counter advances before the characters are appended, so the completion
                // check below compares pages received against SWPages.
                CurrentStatus.FalconLiquidStatus.SWCurrentPage += 1;

                // The loop stops at the end of the 8-byte frame or when the declared byte count is
                // reached. For example, with SWBytes = 10, page 0 adds 7 characters and page 1
                // adds only 3, so the last four data bytes of page 1 are ignored.
                for (int intIndex = 1; (intIndex < 8 && CurrentStatus.FalconLiquidStatus.SWCurrentByte < CurrentStatus.FalconLiquidStatus.SWBytes); intIndex++)
                {
                    CurrentStatus.FalconLiquidStatus.SWCurrentByte++;
                    CurrentStatus.FalconLiquidStatus.SWString = string.Format("{0}{1}", CurrentStatus.FalconLiquidStatus.SWString, Encoding.ASCII.GetString(new byte[] { data[intIndex] }));
                }

                // Completion needs all pages, all bytes, and the two-character "#*" terminator at
                // the end. If the terminator is missing, the text is left as assembled and no
                // completion call is made.
                if (CurrentStatus.FalconLiquidStatus.SWCurrentPage == CurrentStatus.FalconLiquidStatus.SWPages && CurrentStatus.FalconLiquidStatus.SWCurrentByte == CurrentStatus.FalconLiquidStatus.SWBytes && CurrentStatus.FalconLiquidStatus.SWString.EndsWith("#*"))
                {
                    CurrentStatus.FalconLiquidStatus.SWString = CurrentStatus.FalconLiquidStatus.SWString.Substring(0, (CurrentStatus.FalconLiquidStatus.SWString.Length - 2)); //remove characters at end

                    if (CurrentStatus.FalconLiquidStatus.SWString.StartsWith("SW_PN"))
                    {
                        // Drops the five-character "SW_PN" prefix when it is present. For example,
                        // "SW_PN123#*" ends up as "123".
                        CurrentStatus.FalconLiquidStatus.SWString = CurrentStatus.FalconLiquidStatus.SWString.Substring(5, (CurrentStatus.FalconLiquidStatus.SWString.Length - 5)); //remove characters at begining
                    }

                    // Reports the completed software text through _canMessageService, only after
                    // the trimming above.
                    _canMessageService.FalconFlowControlSWSet();
                }
            }
        }

        /// <summary>
        /// Uses the same header layout as the software header. It also clears the six split fields,
        /// so values from an earlier transfer do not survive a new one.
        /// </summary>
        private void CAN_Rx_FalconFlowECUHeaderInfoMethod(byte[] data)
        {
            CurrentStatus.FalconLiquidStatus.ECUPages = data[1];
            CurrentStatus.FalconLiquidStatus.ECUBytes = data[0];
            CurrentStatus.FalconLiquidStatus.ECUCurrentPage = 0;
            CurrentStatus.FalconLiquidStatus.ECUCurrentByte = 0;
            CurrentStatus.FalconLiquidStatus.ECUString = "";
            CurrentStatus.FalconLiquidStatus.ECUPartNumber = "";
            CurrentStatus.FalconLiquidStatus.ECUSerialNumber = "";
            CurrentStatus.FalconLiquidStatus.ECULocation = "";
            CurrentStatus.FalconLiquidStatus.ECUType = "";
            CurrentStatus.FalconLiquidStatus.ECUMfgName = "";
            CurrentStatus.FalconLiquidStatus.ECUDate = "";
        }

        /// <summary>
        /// Uses the same paging and guard rules as the software data handler. Unlike that handler,
        /// completion here does not require a terminator.
        /// </summary>
        private void CAN_Rx_FalconFlowECUHeaderDataMethod(byte[] data)
        {
            if (CurrentStatus.FalconLiquidStatus.ECUPages > 0 &&
               CurrentStatus.FalconLiquidStatus.ECUBytes > 0 &&
               CurrentStatus.FalconLiquidStatus.ECUCurrentPage == data[0] &&
               CurrentStatus.FalconLiquidStatus.ECUString.Length == CurrentStatus.FalconLiquidStatus.ECUCurrentByte)
            {
                CurrentStatus.FalconLiquidStatus.ECUCurrentPage += 1;

                for (int intIndex = 1; (intIndex < 8 && CurrentStatus.FalconLiquidStatus.ECUCurrentByte < CurrentStatus.FalconLiquidStatus.ECUBytes); intIndex++)
                {
                    CurrentStatus.FalconLiquidStatus.ECUCurrentByte++;
                    CurrentStatus.FalconLiquidStatus.ECUString = string.Format("{0}{1}", CurrentStatus.FalconLiquidStatus.ECUString, Encoding.ASCII.GetString(new byte[] { data[intIndex] }));
                }

                if (CurrentStatus.FalconLiquidStatus.ECUCurrentPage == CurrentStatus.FalconLiquidStatus.ECUPages && CurrentStatus.FalconLiquidStatus.ECUCurrentByte == CurrentStatus.FalconLiquidStatus.ECUBytes)
                {
                    //break up into separate properties

                    string[] ecuSplit = CurrentStatus.FalconLiquidStatus.ECUString.Split('*');

                    // The text must split into exactly six '*'-separated fields, for example
                    // "A*B*C*D*E*F". With any other count, the assembled ECUString is kept but the
                    // six fields stay empty and nothing is reported.
                    if (ecuSplit.Length == 6)
                    {
                        CurrentStatus.FalconLiquidStatus.ECUPartNumber = ecuSplit[0];
                        CurrentStatus.FalconLiquidStatus.ECUSerialNumber = ecuSplit[1];
                        CurrentStatus.FalconLiquidStatus.ECULocation = ecuSplit[2];
                        CurrentStatus.FalconLiquidStatus.ECUType = ecuSplit[3];
                        CurrentStatus.FalconLiquidStatus.ECUMfgName = ecuSplit[4];
                        CurrentStatus.FalconLiquidStatus.ECUDate = ecuSplit[5];

                        // The completion call to _canMessageService is made only when ECUSet
                        // returns true.
                        if (CurrentStatus.FalconLiquidStatus.ECUSet())
                        {
                            _canMessageService.FalconFlowControlECUSet();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Byte 0 selects the configuration item being acknowledged. A value that matches no case
        /// is ignored, and that item keeps its previous sent status.
        /// </summary>
        private void CAN_Rx_FalconFlowAckMethod(byte[] data)
        {
            switch ((E_FalconFlowConfig)(data[0]))
            {
                case E_FalconFlowConfig.MeterCal:
                    CurrentStatus.FalconLiquidStatus.ConfigMeterCal = E_ConfigSentStatus.Confirmed;
                    break;
                case E_FalconFlowConfig.SwathWidth:
                    CurrentStatus.FalconLiquidStatus.ConfigSwathWidth = E_ConfigSentStatus.Confirmed;
                    break;
                case E_FalconFlowConfig.PIDkp:
                    CurrentStatus.FalconLiquidStatus.ConfigPIDkp = E_ConfigSentStatus.Confirmed;
                    break;
                case E_FalconFlowConfig.PIDki:
                    CurrentStatus.FalconLiquidStatus.ConfigPIDki = E_ConfigSentStatus.Confirmed;
                    break;
                case E_FalconFlowConfig.PIDkd:
                    CurrentStatus.FalconLiquidStatus.ConfigPIDkd = E_ConfigSentStatus.Confirmed;
                    break;
                case E_FalconFlowConfig.Tolerance:
                    CurrentStatus.FalconLiquidStatus.ConfigTolerance = E_ConfigSentStatus.Confirmed;
                    break;
                case E_FalconFlowConfig.GeneralConfig:
                    CurrentStatus.FalconLiquidStatus.ConfigGeneral = E_ConfigSentStatus.Confirmed;

                    //force to config in the next heartbeat
                    CurrentStatus.FalconLiquidStatus._lastTargetRate = -1;
                    break;
            }
        }

        /// <summary>
        /// Bytes 0 and 1 are copied as raw values into the closed and opened positions. The object
        /// is new for each frame, so only these two fields carry data in this update.
        /// </summary>
        private void CAN_Rx_FalconFlowValveStatusMethod(byte[] data)
        {
            FalconLiquidStatus falconFlowStatus = new FalconLiquidStatus();

            falconFlowStatus.ClosedPosition.UserValue = data[0];
            falconFlowStatus.OpenedPosition.UserValue = data[1];

            CurrentStatus.StatusChanges.FalconValveStatus.SetStatusChange(falconFlowStatus);
        }

        private void CAN_Rx_FalconFlowStatusMethod(byte[] data)
        {
            FalconLiquidStatus falconFlowStatus = new FalconLiquidStatus();

            // The heartbeat time is stored as UTC shifted by CurrentStatus.UTCOffset, not as raw
            // UTC.
            falconFlowStatus.LastHeartBeat = DateTime.UtcNow + CurrentStatus.UTCOffset;
            falconFlowStatus.HeartBeating = true;

            // The low nibble of byte 0 is the state and the high nibble is the control state. For
            // example, 0x3A gives state 0x0A and, only if that state is Liquid, control state 3.
            falconFlowStatus.State = (E_FalconFlowState)(data[0] & 0x0F);

            if (falconFlowStatus.State == E_FalconFlowState.Liquid)
            {
                falconFlowStatus.ControlState = (E_FalconFlowControlState)(data[0] >> 4);
            }
            else
            {
                // Outside the Liquid state, the high nibble is ignored and the control state is
                // forced to Unknown.
                falconFlowStatus.ControlState = E_FalconFlowControlState.Unknown;
            }

            falconFlowStatus.ValvePositionCurrent.UserValue = data[1];
            // The standard deviation is taken directly from one byte, so it can only be a whole
            // number from 0 to 255.
            falconFlowStatus.StandardDeviation.Value = data[2];

            CurrentStatus.StatusChanges.FalconFlowStatus.SetStatusChange(falconFlowStatus);

            //shut off falcon if not running minimize control, by sending a disable rate in case we missed a disable

            if (!(ApplicationFlowControlModel.FlowMode == E_FlowMode.LiquidMinControl && ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.Falcon))
            {
                // The disable is sent on every status frame while the condition holds, so it
                // repeats at the controller's status rate rather than once.
                _canMessageService.FalconFlowControlEnable(false);
            }
        }

        /// <summary>
        /// Only raises the manual jam action flag on CurrentStatus. Nothing is sent on the bus from
        /// this method.
        /// </summary>
        private void TLEGManualJamModeStart()
        {
            CurrentStatus.DoActions.CAN_TLElectricGateSetManualJam.SetActionNeeded();
        }
    }
}
