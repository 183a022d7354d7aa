/*
 * Encodes display, gate, GPS and rate values into CANDataPacket objects and hands each one, with
 * the caller's ForceSendNow flag, to the profile object for that message through SetNewData;
 * nothing here sends to the bus directly. Each call builds a fresh packet, writes a subtype (one
 * byte via SetSubType, or a pair via SetSubTypes), then places fields at fixed payload indices.
 * Multi-byte integers go high byte first, floating values go through SetFloatInPayload, signed LED
 * positions are biased by 128, and flag sets are packed into one byte. Only TLEGSetOpMode keeps
 * state between calls: it compares its arguments with the Last fields and logs and saves them when
 * any differ.
 */
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class CANMessageService : ICANMessageService
    {
        /// <summary>
        /// Compares every argument except ForceSendNow with the values saved by the previous call.
        /// A difference in any of them logs one status line and saves the new set. The packet
        /// itself is built and handed to TLEGSetOpModeProfile on every call, whether or not
        /// anything changed.
        /// </summary>
        public void TLEGSetOpMode(E_TLElectricGateOpMode OpMode, byte TargetGateLevel, int Override, bool Arm, bool Security, bool Trigger, bool Soft, bool ForceSendNow)
        {
            // The Last fields are the only state in this file that is carried between calls, so
            // the result of the first call depends on their initial values.
            if (LastOpMode != OpMode || LastTargetGateLevel != TargetGateLevel || LastOverride != Override || LastArm != Arm || LastSecurity != Security || LastTrigger != Trigger || LastSoft != Soft)
            {
                // The log line records only OpMode, TargetGateLevel, Arm and Soft. A call where
                // just Override, Security or Trigger changed still logs, and the line shows those
                // four values the same as before.
                _loggingService.SaveStatusLog("TLEG", "Set Op", OpMode.ToString(), TargetGateLevel.ToString(), Arm.ToString(), Soft.ToString());
                // Saving happens only inside the change branch, so repeated identical calls log
                // once and then stay quiet until some tracked value differs.
                LastOpMode = OpMode;
                LastTargetGateLevel = TargetGateLevel;
                LastOverride = Override;
                LastArm = Arm;
                LastSecurity = Security;
                LastTrigger = Trigger;
                LastSoft = Soft;
            }
            // In every method here the third constructor argument equals one past the highest
            // payload index written: six for indices 0 to 5 in this case. A layout change needs
            // the matching change to that argument to keep this pattern.
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 7, 6);
            // With a single subtype the fields start at index 1. Methods that call SetSubTypes
            // start their fields at index 2.
            pack.SetSubType((byte)E_TLElectricGateSubMsg.eSetOpMode);
            pack.SetPayloadByte((byte)OpMode, 1);
            pack.SetPayloadByte(TargetGateLevel, 2);
            // Override goes out as 16 bits, high byte first: 0x1234 gives 0x12 at index 3 and 0x34
            // at index 4. Bits above 16 are masked off, so 70000 (0x11170) arrives as 0x1170, and
            // -1 arrives as 0xFF 0xFF.
            pack.SetPayloadByte((byte)((Override & 0xFF00) >> 8), 3);
            pack.SetPayloadByte((byte)((Override & 0x00FF) >> 0), 4);
            // Each flag is paired with its bit weight: Arm 1, Security 2, Trigger 4 and Soft 32.
            // The weights 8, 16, 64 and 128 are passed with false.
            pack.SetPayloadByte(getBoolByte(Arm, 1, Security, 2, Trigger, 4, false, 8, false, 16, Soft, 32, false, 64, false, 128), 5);
            // ForceSendNow is passed straight through; it plays no part in the change check above.
            TLEGSetOpModeProfile.SetNewData(pack, ForceSendNow);
        }
        /// <summary>
        /// Sends two encoder positions, each cut to 16 bits and written high byte first:
        /// SoftCloseEncoder at indices 1 and 2, and LatchedCloseEncoder at 3 and 4. For example,
        /// 500 (0x01F4) becomes 0x01 then 0xF4. Unlike TLEGSetOpMode, this method compares and logs
        /// nothing.
        /// </summary>
        public void TLEGSetSoftLatchedPositions(int SoftCloseEncoder, int LatchedCloseEncoder, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 7, 5);
            pack.SetSubType((byte)E_TLElectricGateSubMsg.eSetSoftLatchedPositions);
            pack.SetPayloadByte((byte)((SoftCloseEncoder & 0xFF00) >> 8), 1);
            pack.SetPayloadByte((byte)((SoftCloseEncoder & 0x00FF) >> 0), 2);
            pack.SetPayloadByte((byte)((LatchedCloseEncoder & 0xFF00) >> 8), 3);
            pack.SetPayloadByte((byte)((LatchedCloseEncoder & 0x00FF) >> 0), 4);

            TLEGSetSoftLatchedPositionsProfile.SetNewData(pack, ForceSendNow);

        }
        /// <summary>
        /// The rate is split into four bytes, most significant first, at indices 1 to 4, so all 32
        /// bits are kept. A rate of 1000 (0x000003E8) is sent as 00 00 03 E8.
        /// </summary>
        public void GeneralSetPrimaryTargetApplicationRate(uint rate, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 5);
            pack.SetSubType((byte)E_GeneralSubMsg.eSetPrimaryTargetApplicationRate);
            pack.SetPayloadByte((byte)((rate & 0xFF000000) >> 24), 1);
            pack.SetPayloadByte((byte)((rate & 0x00FF0000) >> 16), 2);
            pack.SetPayloadByte((byte)((rate & 0x0000FF00) >> 8), 3);
            pack.SetPayloadByte((byte)((rate & 0x000000FF) >> 0), 4);
            GeneralSetPrimaryTargetApplicationRateProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Matrix and RGB are copied as raw bytes to indices 2 and 3 after the subtype pair, with
        /// no scaling or range check.
        /// </summary>
        public void LightbarSetDimming(byte Matrix, byte RGB, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 2, 4);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDimming);
            pack.SetPayloadByte(Matrix, 2);
            pack.SetPayloadByte(RGB, 3);
            LightbarSetDimmingProfile.SetNewData(pack, ForceSendNow);
        }



        /// <summary>
        /// SetFloatInPayload writes Xtrack starting at index 1 and the LED value goes at index 5,
        /// so the float field spans indices 1 to 4.
        /// </summary>
        public void LightbarSetXTrack(double Xtrack, int XtrackLED, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubType((byte)E_DisplaySubMsg.eSetXTrackData);
            SetFloatInPayload(pack.PayloadBytes, 1, Xtrack);
            // The LED position is offset by 128 so that a signed value fits an unsigned byte: -3
            // becomes 125, 0 becomes 128 and 5 becomes 133. Only -128 to 127 map one to one;
            // outside that range the cast keeps the low eight bits, so 130 arrives as 2.
            pack.SetPayloadByte((byte)(XtrackLED + 128), 5);
            LightbarSetXTrackProfile.SetNewData(pack, ForceSendNow);
        }
        /// <summary>
        /// Uses the same layout and LED offset as LightbarSetXTrack, with its own subtype and
        /// profile: a float from index 1, then AOI_LED plus 128 at index 5.
        /// </summary>
        public void LightbarSetAOI(double AOI, int AOI_LED, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubType((byte)E_DisplaySubMsg.eSetAOIData);
            SetFloatInPayload(pack.PayloadBytes, 1, AOI);
            pack.SetPayloadByte((byte)(AOI_LED + 128), 5);
            LightbarSetAOIProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// This is a single-subtype message, so the float starts at index 1 rather than at index 2
        /// as in the wide messages below.
        /// </summary>
        public void LightbarSetTargetDryGate(double TargetDryGate, bool ForceSendNow)
        {//dry only
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 5);
            pack.SetSubType((byte)E_DisplaySubMsg.eSetTargetDryGateData);
            SetFloatInPayload(pack.PayloadBytes, 1, TargetDryGate);
            LightbarSetTargetDryGateProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Both levels are raw bytes placed after the wide subtype pair:
        /// TargetDryGateLevelWithManualTrim at index 2 and CurrentDryGateLevel at index 3.
        /// </summary>
        public void LightbarSetDryGateLevels(byte TargetDryGateLevelWithManualTrim, byte CurrentDryGateLevel, bool ForceSendNow)
        {//dry only
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 4);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryGateLevels);
            pack.SetPayloadByte(TargetDryGateLevelWithManualTrim, 2);
            pack.SetPayloadByte(CurrentDryGateLevel, 3);
            LightbarSetDryGateLevelsProfile.SetNewData(pack, ForceSendNow);
        }
        public void LightbarSetGeneralStatus(bool Painting, bool DoubleSpray, bool WaitB, bool WaitC, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 2);
            pack.SetSubType((byte)E_DisplaySubMsg.eSetGeneralStatusDataBits);
            // The four flags take the low four bits: Painting 1, DoubleSpray 2, WaitB 4 and WaitC
            // 8. Painting with WaitB gives 5, and all four give 15; the upper four bits are always
            // zero.
            pack.SetPayloadByte((byte)(((Painting ? 1 : 0)) | ((DoubleSpray ? 2 : 0)) | ((WaitB ? 4 : 0)) | ((WaitC ? 8 : 0))), 1);
            LightbarSetGeneralStatusProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// This method and the similar area and time methods below share one layout: the subtype
        /// pair, then the value written by SetFloatInPayload from index 2. They differ only in the
        /// wide subtype and in the profile that receives the packet.
        /// </summary>
        public void LightbarSetTotalArea(double TotalArea, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetTotalAreardData);
            SetFloatInPayload(pack.PayloadBytes, 2, TotalArea);
            LightbarSetTotalAreaProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDailyArea(double DailyArea, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDailyAreardData);
            SetFloatInPayload(pack.PayloadBytes, 2, DailyArea);
            LightbarSetDailyAreaProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetLoadArea(double LoadArea, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetLoadAreardData);
            SetFloatInPayload(pack.PayloadBytes, 2, LoadArea);
            LightbarSetLoadAreaProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetPatternArea(double PatternArea, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetPatternAreardData);
            SetFloatInPayload(pack.PayloadBytes, 2, PatternArea);
            LightbarSetPatternAreaProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetJobArea(double JobArea, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetJobAreardData);
            SetFloatInPayload(pack.PayloadBytes, 2, JobArea);
            LightbarSetJobAreaProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Times use the same float-at-index-2 layout as the areas. This method applies no unit
        /// conversion or scaling, so the caller passes the value in the form it is to be sent.
        /// </summary>
        public void LightbarSetTotalTime(double TotalTime, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetTotalTimeData);
            SetFloatInPayload(pack.PayloadBytes, 2, TotalTime);
            LightbarSetTotalTimeProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDailyTime(double DailyTime, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDailyTimeData);
            SetFloatInPayload(pack.PayloadBytes, 2, DailyTime);
            LightbarSetDailyTimeProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetPatternTime(double PatternTime, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetPatternTimeData);
            SetFloatInPayload(pack.PayloadBytes, 2, PatternTime);
            LightbarSetPatternTimeProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetJobTime(double JobTime, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetJobTimeData);
            SetFloatInPayload(pack.PayloadBytes, 2, JobTime);
            LightbarSetJobTimeProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Guidance time and distance share the common float layout; only the wide subtype and the
        /// profile tell them apart.
        /// </summary>
        public void LightbarSetGuidanceTime(double Time, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetGuidanceTimeData);
            SetFloatInPayload(pack.PayloadBytes, 2, Time);
            LightbarSetGuidanceTimeProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetGuidanceDistance(double Distance, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetGuidanceDistanceData);
            SetFloatInPayload(pack.PayloadBytes, 2, Distance);
            LightbarSetGuidanceDistanceProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The heading float starts at index 2 after the subtype pair, which moves the LED offset
        /// to index 6, one later than in LightbarSetXTrack. Heading_LED is biased by 128 in the
        /// same way, so -10 goes out as 118.
        /// </summary>
        public void LightbarSetGuidanceBearing(double Heading, int Heading_LED, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 7);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetGuidanceHeadingData);
            SetFloatInPayload(pack.PayloadBytes, 2, Heading);
            pack.SetPayloadByte((byte)(Heading_LED + 128), 6);
            LightbarSetGuidanceBearingProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The load count is written through pack.SetPayloadTwoByteInt at index 2, and nothing is
        /// written past index 3, so only 65536 distinct counts can be represented.
        /// </summary>
        public void LightbarSetDailyLoads(int DailyLoads, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 4);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDailyLoadsData);
            pack.SetPayloadTwoByteInt(DailyLoads, 2);
            LightbarSetDailyLoadsProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Uses the same two-byte count layout as LightbarSetDailyLoads, with its own wide subtype
        /// and profile.
        /// </summary>
        public void LightbarSetTotalLoads(int TotalLoads, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 4);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetTotalLoadsData);
            pack.SetPayloadTwoByteInt(TotalLoads, 2);
            LightbarSetTotalLoadsProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The GPS bearing is a plain float from index 2 with no LED byte, unlike
        /// LightbarSetGuidanceBearing.
        /// </summary>
        public void LightbarSetGPSBearing(double Bearing, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetGPSBearingData);
            SetFloatInPayload(pack.PayloadBytes, 2, Bearing);
            LightbarSetGPSBearingProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The dry gate base speed and every speed use the common float layout and differ only in
        /// subtype and profile.
        /// </summary>
        public void LightbarSetDryGateBaseSpeed(double BaseSpeed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryGateBaseSpeedData);
            SetFloatInPayload(pack.PayloadBytes, 2, BaseSpeed);
            LightbarSetDryGateBaseSpeedProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDryGateEverySpeed(double EverySpeed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryGateEverySpeedData);
            SetFloatInPayload(pack.PayloadBytes, 2, EverySpeed);
            LightbarSetDryGateEverySpeedProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// In this method and the next four the parameter is named BaseSpeed, but the wide subtype
        /// decides what the value is sent as: tach RPM here, then rotor RPM, base speed, every
        /// speed and motor voltage.
        /// </summary>
        public void LightbarSetDryMeteredTachRPM(double BaseSpeed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryMeteredTachRPM);
            SetFloatInPayload(pack.PayloadBytes, 2, BaseSpeed);
            LightbarSetDryMeteredTachRPMProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDryMeteredRotorRPM(double BaseSpeed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryMeteredRotorRPM);
            SetFloatInPayload(pack.PayloadBytes, 2, BaseSpeed);
            LightbarSetDryMeteredRotorRPMProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDryMeteredBaseSpeed(double BaseSpeed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryMeteredBaseSpeedData);
            SetFloatInPayload(pack.PayloadBytes, 2, BaseSpeed);
            LightbarSetDryMeteredBaseSpeedProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDryMeteredEverySpeed(double BaseSpeed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryMeteredEverySpeedData);
            SetFloatInPayload(pack.PayloadBytes, 2, BaseSpeed);
            LightbarSetDryMeteredEverySpeedProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDryMeteredMotorVoltage(double BaseSpeed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryMeteredMotorVoltage);
            SetFloatInPayload(pack.PayloadBytes, 2, BaseSpeed);
            LightbarSetDryMeteredMotorVoltageProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The enum is cast to a single byte at index 2, so only the low eight bits of its
        /// underlying value reach the packet.
        /// </summary>
        public void LightbarSetDryMeteredActiveState(E_MeterateActiveState ActiveState, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 3);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDryMeteredActiveState);
            pack.SetPayloadByte((byte)ActiveState, 2);
            LightbarSetDryMeteredActiveStateProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Swath width uses the common float layout from index 2.
        /// </summary>
        public void LightbarSetSwathWidth(double SwathWidth, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetSwathWidthData);
            SetFloatInPayload(pack.PayloadBytes, 2, SwathWidth);
            LightbarSetSwathWidthProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The liquid and dry hopper methods both send the remaining quantity as a float from index
        /// 2, each under its own subtype and profile.
        /// </summary>
        public void LightbarSetLiquidHopperRemaining(double HopperLiquidRemaining, bool ForceSendNow)
        {//liquid only
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetHopperLiquidRemaining);
            SetFloatInPayload(pack.PayloadBytes, 2, HopperLiquidRemaining);
            LightbarSetLiquidHopperRemainingProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDryHopperRemaining(double HopperDryRemaining, bool ForceSendNow)
        {//dry only
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetHopperDryRemaining);
            SetFloatInPayload(pack.PayloadBytes, 2, HopperDryRemaining);
            LightbarSetDryHopperRemainingProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The volume and weight methods below pair a liquid method with a dry one for each of
        /// daily, swath, total, pattern and job. Every method has its own wide subtype and profile
        /// but the same float-from-index-2 layout.
        /// </summary>
        public void LightbarSetDailyVolumeLiquid(double DailyVolumeLiquid , bool ForceSendNow )
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDailyVolumeLiquid);
            SetFloatInPayload(pack.PayloadBytes, 2, DailyVolumeLiquid);
            LightbarSetDailyVolumeLiquidProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetDailyWeightDry(double DailyWeightDry, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetDailyWeightDry);
            SetFloatInPayload(pack.PayloadBytes, 2, DailyWeightDry);
            LightbarSetDailyWeightDryProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetSwathVolumeLiquid(double SwathVolumeLiquid, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetSwathVolumeLiquid);
            SetFloatInPayload(pack.PayloadBytes, 2, SwathVolumeLiquid);
            LightbarSetSwathVolumeLiquidProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetSwathWeightDry(double SwathWeightDry, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetSwathWeightDry);
            SetFloatInPayload(pack.PayloadBytes, 2, SwathWeightDry);
            LightbarSetSwathWeightDryProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetTotalVolumeLiquid(double TotalVolumeLiquid, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetTotalVolumeLiquid);
            SetFloatInPayload(pack.PayloadBytes, 2, TotalVolumeLiquid);
            LightbarSetTotalVolumeLiquidProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetTotalWeightDry(double TotalWeightDry, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetTotalWeightDry);
            SetFloatInPayload(pack.PayloadBytes, 2, TotalWeightDry);
            LightbarSetTotalWeightDryProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetPatternVolumeLiquid(double PatternVolumeLiquid, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetPatternVolumeLiquid);
            SetFloatInPayload(pack.PayloadBytes, 2, PatternVolumeLiquid);
            LightbarSetPatternVolumeLiquidProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetPatternWeightDry(double PatternWeightDry, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetPatternWeightDry);
            SetFloatInPayload(pack.PayloadBytes, 2, PatternWeightDry);
            LightbarSetPatternWeightDryProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetJobVolumeLiquid(double JobVolumeLiquid , bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetJobVolumeLiquid);
            SetFloatInPayload(pack.PayloadBytes, 2, JobVolumeLiquid);
            LightbarSetJobVolumeLiquidProfile.SetNewData(pack, ForceSendNow);
        }

        public void LightbarSetJobWeightDry(double JobWeightDry , bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetJobWeightDry);
            SetFloatInPayload(pack.PayloadBytes, 2, JobWeightDry);
            LightbarSetJobWeightDryProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Swath heading is a bare float from index 2 with no LED offset byte.
        /// </summary>
        public void LightbarSetSwathHeading(double Heading,bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 6);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetSwathHeading);
            SetFloatInPayload(pack.PayloadBytes, 2, Heading);
            LightbarSetSwathHeadingProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// SwathNumber is cut to 16 bits and written high byte first: 300 (0x012C) gives 0x01 and
        /// 0x2C, and -1 gives 0xFF 0xFF.
        /// </summary>
        public void LightbarSetCurrentSwathNumberAbsolute(int SwathNumber, E_LightBarSwathNumberHeader header, bool LastSwath, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetCurrentSwathNumberAbsolute);
            pack.SetPayloadByte((byte)((SwathNumber & 0xff00) >> 8), 2);//0 index
            pack.SetPayloadByte((byte)((SwathNumber & 0x00ff) >> 0), 3);//1 index
            // The header enum shares index 4 with the last-swath flag in bit 7, so header 3 with
            // LastSwath true gives 0x83. A header value that had bit 7 set could not be told apart
            // from the flag.
            pack.SetPayloadByte((byte)((byte)header | (LastSwath?0x80:0x00) ), 4);
            LightbarSetCurrentSwathNumberAbsoluteProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The layout is identical to LightbarSetCurrentSwathNumberAbsolute; only the wide subtype
        /// and profile differ, so a layout change made to one method leaves the two out of step
        /// unless it is made to both.
        /// </summary>
        public void LightbarSetCurrentSwathNumberRelative(int SwathNumber, E_LightBarSwathNumberHeader header, bool LastSwath, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 4, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetWideSingleSubType, (byte)E_DisplayWideSubMsg.eSetCurrentSwathNumberRelative);
            pack.SetPayloadByte((byte)((SwathNumber & 0xff00) >> 8), 2);//0 index
            pack.SetPayloadByte((byte)((SwathNumber & 0x00ff) >> 0), 3);//1 index
            pack.SetPayloadByte((byte)((byte)header | (LastSwath ? 0x80 : 0x00)), 4);
            LightbarSetCurrentSwathNumberRelativeProfile.SetNewData(pack, ForceSendNow);
        }
        /// <summary>
        /// Two raw brightness bytes follow the subtype pair, LCD at index 2 and LED at index 3,
        /// with no range check.
        /// </summary>
        public void DisplayBrightness(byte DisplayLCDBrightness, byte DisplayLEDBrightness, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 4);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetBrightness, (byte)E_DisplayBrightnessSubMsg.eSetBrightness);
            pack.SetPayloadByte(DisplayLCDBrightness, 2);
            pack.SetPayloadByte(DisplayLEDBrightness, 3);
            DisplayBrightnessProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Unlike every other method here, this one targets GPSInterfaceUnitGIU and writes no
        /// subtype, so the speed float starts at index 0.
        /// </summary>
        public void GPSSpeed(float Speed, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.GPSInterfaceUnitGIU, 2, 4);
            SetFloatInPayload(pack.PayloadBytes, 0, Speed);
            GPSSpeedProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Fills payload indices 1 to 7: TargetRate as a float from index 1, GateOpening through
        /// the local SetTwoByteIntInPayload at indices 5 and 6 (not the packet method used for load
        /// counts), and SprayOff as a raw byte at index 7.
        /// </summary>
        public void ARGateData(float TargetRate, int GateOpening, byte SprayOff, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 6, 8);
            pack.SetSubType((byte)E_AnalogRegulationGateSubMsg.eSetGateData);
            SetFloatInPayload(pack.PayloadBytes, 1, TargetRate);
            SetTwoByteIntInPayload(pack.PayloadBytes, 5, GateOpening);
            pack.SetPayloadByte(SprayOff, 7);
            ARGateDataProfile.SetNewData(pack, ForceSendNow);
        }

        public void FlowControlSetSetDryGateContingencyTimeouts(uint OpenTimeout, uint CloseTimeout, uint OvercloseTimeout,uint MaxAutoRuntime,bool ForceSendNow)
        {
            
        }
       
        public void FlowControlSetSetDryGateOpenTimeDurationForBackups(uint DurationforBackup, bool ForceSendNow)
        {
           
        }
        public void FlowControlSetSetDryGateSoftPositionAndEncoder(uint SoftState, uint SoftCloseEncoder, uint FullyLatchedEncoder, bool ForceSendNow)
        {
           
        }
        public void FlowControlSetSetDryGateReverseEncoder(uint Reverse, bool ForceSendNow)
        {
            
        }

        public void FlowControlSetSetDryCalState(uint CalState, bool ForceSendNow)
        {
            
        }

        public void FlowControlSetLevel0Encoder(int Encoder0, int Encoder1, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel2Encoder(int Encoder2, int Encoder3, int msSendDelay)
        {
          
        }
        public void FlowControlSetLevel4Encoder(int Encoder4, int Encoder5, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel6Encoder(int Encoder6, int Encoder7, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel8Encoder(int Encoder8, int Encoder9, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel10Encoder(int Encoder10, int Encoder11, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel12Encoder(int Encoder12, int Encoder13, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel14Encoder(int Encoder14, int Encoder15, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel16Encoder(int Encoder16, int Encoder17, int msSendDelay)
        {
            
        }
        public void FlowControlSetLevel18Encoder(int Encoder18, int Encoder19, int msSendDelay)
        {
           
        }

        public void FlowControlSetDryCalOpenCoil(uint OpenMaxCurrent, uint OpenResistance, uint OpenInductance, int msSendDelay)
        {
            
        }

        /// <summary>
        /// The seven FalconuPSet LED methods share one layout: the LED data subtype pair, a literal
        /// at index 2, then the pattern and colour bytes at indices 3 and 4. The literal is the
        /// only payload byte that differs between them; each method uses a different value from 0
        /// to 6.
        /// </summary>
        public void FalconuPSetADSBLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetLEDData, (byte)E_LEDSubMsg.eSetLedState);
            pack.SetPayloadByte(4, 2);
            pack.SetPayloadByte((byte)pattern, 3);
            pack.SetPayloadByte((byte)color, 4);
            FalconuPSetADSBLEDProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// Uses the same layout as FalconuPSetADSBLED, with its own literal at index 2 and its own
        /// profile.
        /// </summary>
        public void FalconuPSetGPSLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetLEDData, (byte)E_LEDSubMsg.eSetLedState);
            pack.SetPayloadByte(3, 2);
            pack.SetPayloadByte((byte)pattern, 3);
            pack.SetPayloadByte((byte)color, 4);
            FalconuPSetGPSLEDProfile.SetNewData(pack, ForceSendNow);
        }

        public void FalconuPSetCPULED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetLEDData, (byte)E_LEDSubMsg.eSetLedState);
            pack.SetPayloadByte(2, 2);
            pack.SetPayloadByte((byte)pattern, 3);
            pack.SetPayloadByte((byte)color, 4);
            FalconuPSetCPULEDProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// The pattern and colour enums are cast to byte, so only the low eight bits of each
        /// underlying value are sent.
        /// </summary>
        public void FalconuPSetCloudLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetLEDData, (byte)E_LEDSubMsg.eSetLedState);
            pack.SetPayloadByte(6, 2);
            pack.SetPayloadByte((byte)pattern, 3);
            pack.SetPayloadByte((byte)color, 4);
            FalconuPSetCloudLEDProfile.SetNewData(pack, ForceSendNow);
        }

        public void FalconuPSetCommLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetLEDData, (byte)E_LEDSubMsg.eSetLedState);
            pack.SetPayloadByte(5, 2);
            pack.SetPayloadByte((byte)pattern, 3);
            pack.SetPayloadByte((byte)color, 4);
            FalconuPSetCommLEDProfile.SetNewData(pack, ForceSendNow);
        }

        public void FalconuPSetSoftwareLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetLEDData, (byte)E_LEDSubMsg.eSetLedState);
            pack.SetPayloadByte(0, 2);
            pack.SetPayloadByte((byte)pattern, 3);
            pack.SetPayloadByte((byte)color, 4);
            FalconuPSetSoftwareLEDProfile.SetNewData(pack, ForceSendNow);
        }

        /// <summary>
        /// As with the rest of the LED group, nothing is compared with a previous call, so each
        /// repeated identical call hands a new packet to the profile.
        /// </summary>
        public void FalconuPSetPowerLED(E_DisplayLEDPattern pattern, E_DisplayLEDColor color, bool ForceSendNow)
        {
            CANDataPacket pack = new CANDataPacket(E_CANModuleID.eDisplay, 1, 5);
            pack.SetSubTypes((byte)E_DisplaySubMsg.eSetLEDData, (byte)E_LEDSubMsg.eSetLedState);
            pack.SetPayloadByte(1, 2);
            pack.SetPayloadByte((byte)pattern, 3);
            pack.SetPayloadByte((byte)color, 4);
            FalconuPSetPowerLEDProfile.SetNewData(pack, ForceSendNow);
        }
    }

}
