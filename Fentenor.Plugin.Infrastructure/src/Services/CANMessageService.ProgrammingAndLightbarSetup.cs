/*
 * Builds fixed-layout CAN packets for firmware programming, lightbar display setup and test
 * control, air-system flow control and an electric gate, and passes each one to SendCANMessage.
 * Each public method creates a CANDataPacket for a module ID and sets one or two subtype bytes. It
 * then writes numeric fields into the payload at fixed indexes and either returns or ignores the
 * send result. Several multi-packet setups send in a fixed order and stop at the first failed
 * send, because each later packet is guarded by the running result. Private helpers turn doubles
 * into four-byte floats and small integers into byte pairs. The circle transition method reads and
 * updates the lastSmileUpdate field across calls to throttle repeated sends.
 */
using System;
using System.Text;
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Model;
using Prism.Events;
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Windows;
using System.Windows.Threading;
using Fentenor.CloudAPIEngine;
using Prism.Commands;
using Fentenor.Repository;


namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// Service for managing connections between controllers and dispaly over Can signaling.
    /// </summary>
    public partial class CANMessageService : ICANMessageService
    {
        #region ELVONOR
        /// <summary>
        /// There is no processor choice here: the packet always targets the lightbar module with
        /// the single subtype 0x85 and a length of one, and the SendCANMessage result is returned
        /// unchanged.
        /// </summary>
        public bool ElvonorEraseProgramIRSFlashMemory()
        {
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_LIGHTBAR, 0, 1);
            d.SetSubType(0x85);

            return SendCANMessage(d, false, false);
        }

        /// <summary>
        /// Maps the processor choice to its CAN module and sends a two-byte packet with subtypes
        /// 0xFF and 0. Any E_uPToProgram value other than FALCON, LIGHTBAR or SEQUOIA returns false
        /// without sending. This method and the next three share the first subtype 0xFF and differ
        /// only in the second: 0 here, 1 for block erase, 2 for data and 3 for run.
        /// </summary>
        public bool ElvonorGotoBootloader(E_uPToProgram uPToProgram)
        {
            // This starting value is replaced on every path that reaches the send.
            E_CANModuleID modid = E_CANModuleID.ID_FALCON_DISPLAY;

            switch (uPToProgram)
            {
                case E_uPToProgram.FALCON:
                    modid = E_CANModuleID.ID_FALCON_DISPLAY;
                    break;
                case E_uPToProgram.LIGHTBAR:
                    modid = E_CANModuleID.ID_LIGHTBAR;
                    break;
                case E_uPToProgram.SEQUOIA:
                    modid = E_CANModuleID.ID_SEQUOIA;
                    break;
                default:
                    return false;
            }

            CANDataPacket d = new CANDataPacket(modid, 0, 2);
            d.SetSubTypes(0xFF, 0);

            return SendCANMessage(d, false, true);
        }

        /// <summary>
        /// Uses the same module mapping and the same rejection of unknown values as
        /// ElvonorGotoBootloader; only the second subtype byte, 1, differs.
        /// </summary>
        public bool ElvonorEraseProgramFlashBlock(E_uPToProgram uPToProgram)
        {
            E_CANModuleID modid = E_CANModuleID.ID_FALCON_DISPLAY;

            switch (uPToProgram)
            {
                case E_uPToProgram.FALCON:
                    modid = E_CANModuleID.ID_FALCON_DISPLAY;
                    break;
                case E_uPToProgram.LIGHTBAR:
                    modid = E_CANModuleID.ID_LIGHTBAR;
                    break;
                case E_uPToProgram.SEQUOIA:
                    modid = E_CANModuleID.ID_SEQUOIA;
                    break;
                default:
                    return false;
            }

            CANDataPacket d = new CANDataPacket(modid, 0, 2);
            d.SetSubTypes(0xFF, 1);

            return SendCANMessage(d, false, true);
        }

        /// <summary>
        /// Writes one two-byte data word at a 24-bit address, using second subtype 2, and returns
        /// false for an unmapped processor.
        /// </summary>
        public bool ElvonorSetProgramData(E_uPToProgram uPToProgram, int Address, byte HighByte, byte LowByte)
        {
            E_CANModuleID modid = E_CANModuleID.ID_FALCON_DISPLAY;

            switch (uPToProgram)
            {
                case E_uPToProgram.FALCON:
                    modid = E_CANModuleID.ID_FALCON_DISPLAY;
                    break;
                case E_uPToProgram.LIGHTBAR:
                    modid = E_CANModuleID.ID_LIGHTBAR;
                    break;
                case E_uPToProgram.SEQUOIA:
                    modid = E_CANModuleID.ID_SEQUOIA;
                    break;
                default:
                    return false;
            }

            // In every packet here that writes payload bytes, the last constructor argument is one
            // past the highest index written. The highest index here is 6, so the argument is 7.
            CANDataPacket d = new CANDataPacket(modid, 0, 7);
            d.SetSubTypes(255, 2);
            // The address goes out low byte first in indexes 2 to 4, so 0x012345 becomes 0x45,
            // 0x23, 0x01. Bits above bit 23 are masked away, so 0x1012345 is sent exactly like
            // 0x012345.
            d.SetPayloadByte((byte)(Address & 0xFF), 2);
            d.SetPayloadByte((byte)((Address >> 8) & 0xFF), 3);
            d.SetPayloadByte((byte)((Address >> 16) & 0xFF), 4);
            // HighByte comes before LowByte, so the data word is ordered high byte first while the
            // address is ordered low byte first.
            d.SetPayloadByte(HighByte, 5);
            d.SetPayloadByte(LowByte, 6);

            return SendCANMessage(d, false, true);
        }

        /// <summary>
        /// Sends the start address in the same low-first three-byte layout as
        /// ElvonorSetProgramData, under second subtype 3, in a five-byte packet.
        /// </summary>
        public bool ElvonorRunProgram(E_uPToProgram uPToProgram, int Address)
        {
            E_CANModuleID modid = E_CANModuleID.ID_FALCON_DISPLAY;

            switch (uPToProgram)
            {
                case E_uPToProgram.FALCON:
                    modid = E_CANModuleID.ID_FALCON_DISPLAY;
                    break;
                case E_uPToProgram.LIGHTBAR:
                    modid = E_CANModuleID.ID_LIGHTBAR;
                    break;
                case E_uPToProgram.SEQUOIA:
                    modid = E_CANModuleID.ID_SEQUOIA;
                    break;
                default:
                    return false;
            }

            CANDataPacket d = new CANDataPacket(modid, 0, 5);
            d.SetSubTypes(255, 3);
            d.SetPayloadByte((byte)(Address & 0xFF), 2);
            d.SetPayloadByte((byte)((Address >> 8) & 0xFF), 3);
            d.SetPayloadByte((byte)((Address >> 16) & 0xFF), 4);

            return SendCANMessage(d, false, true);
        }
        #endregion

        #region LIGHTBAR
        /// <summary>
        /// Sends a reset command to the light bar. Its required that before the controller sends any commands, that a reset has happened.
        /// </summary>
        public bool LightbarReset()
        {
            // The six fixed values at indexes 2 through 7 fill the eight-byte payload. The
            // lightbar commands in this region are built with ID_ELVONOR and first subtype 0x16:
            // the reset uses second subtype 0, and the test and version commands use 1 to 5.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 8);
            d.SetSubTypes(0x16, 0);

            //have to pass a special code for reset
            d.SetPayloadByte(0xAA, 2);
            d.SetPayloadByte(0x55, 3);
            d.SetPayloadByte(0x44, 4);
            d.SetPayloadByte(0x33, 5);
            d.SetPayloadByte(0x22, 6);
            d.SetPayloadByte(0x11, 7);

            return SendCANMessage(d, false, false);
        }

        /// <summary>
        /// Signals the lightbar to start testing mode. When testing mode is complete the lightbar will resume normal
        /// operation
        /// </summary>
        public bool LightbarTestStart()
        {
            // This two-byte packet holds only the subtype pair. Stop (2) and pause (3) differ from
            // it only in that second subtype.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 2);
            d.SetSubTypes(0x16, 1);

            return SendCANMessage(d, false, false);
        }

        /// <summary>
        /// Signals the lightbar to stop testing mode. When testing mode is complete the lightbar will resume normal
        /// operation
        /// </summary>
        public bool LightbarTestStop()
        {
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 2);
            d.SetSubTypes(0x16, 2);

            return SendCANMessage(d, false, false);
        }

        /// <summary>
        /// Signals the lightbar to pause testing mode. When testing mode is paused the lightbar will not resume normal
        /// operation
        /// </summary>
        public bool LightbarTestPause()
        {
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 2);
            d.SetSubTypes(0x16, 3);

            return SendCANMessage(d, false, false);
        }

        /// <summary>
        /// Signals the lightbar to send its firmware version back to the source.
        /// </summary>
        public bool LightbarRequestVersion()
        {
            // Has the same two-byte form as the test commands, with second subtype 4; the display
            // variant below uses 5.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 2);
            d.SetSubTypes(0x16, 4);

            return SendCANMessage(d, false, false);
        }

        /// <summary>
        /// Signals the lightbar to display the firmware version in the lightbar display.
        /// </summary>
        public bool LightbarDisplayVersion()
        {
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 2);
            d.SetSubTypes(0x16, 5);

            return SendCANMessage(d, false, false);
        }
        #region FALCON DISPLAY

        /// <summary>
        /// signals the falcoon display to send its firmware version back to the source
        /// </summary>
        public bool FalconDisplayRequestVersion()
        {
            // Uses first subtype 0x18 in place of the lightbar's 0x16, with second subtype 3.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 2);
            d.SetSubTypes(0x18, 3);

            return SendCANMessage(d, false, false);
        }

        /// <summary>
        /// signals the falcoon display to do a hardware reset
        /// </summary>
        public bool FalconDisplayReset()
        {
            // No subtype is set. The packet carries 0x1f as the constructor's second argument and
            // has a length of one.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 0x1f, 1);
            return SendCANMessage(d, false, false);
        }
        #endregion

        /// <summary>
        /// Narrows the double to a four-byte float and returns BitConverter's bytes. Their order
        /// follows the machine's endianness, low byte first on little-endian hardware. Precision
        /// beyond float is lost, so 0.1 is sent as the nearest float.
        /// </summary>
        public static byte[] SetFloatInByteArray(double value)
        {
            return BitConverter.GetBytes((float)value);
        }

        /// <summary>
        /// Copies the four float bytes into p starting at index. For an eight-byte payload and
        /// index 4, bytes 4 to 7 are written. If p.Length is less than index + 4, nothing is
        /// written and the method returns normally.
        /// </summary>
        private void SetFloatInPayload(byte[] p, int index, double value)
        {
            byte[] v = BitConverter.GetBytes((float)value);

            if (p.Length < index + 4)
            {
                return;
            }

            for (int i = 0; i < 4; ++i)
            {
                p[index + i] = v[i];
            }
        }

        /// <summary>
        /// Writes the first two bytes that BitConverter gives for value, which are the low-order
        /// pair on little-endian machines: 300 becomes 0x2C, 0x01. A value below 0 or above 65535,
        /// or an index with fewer than two bytes after it, returns without writing.
        /// </summary>
        private void SetTwoByteIntInPayload(byte[] p, int index, int value)
        {
            byte[] v = BitConverter.GetBytes(value);
            if (value < 0 || value > 65535)
                return;
            if (p.Length < index + 2)
                return;

            for (int i = 0; i < 2; ++i)
            {
                p[index + i] = v[i];
            }
        }

        /// <summary>
        /// Adds the weight that follows each flag when the flag is set (eight flag/weight pairs).
        /// </summary>
        private byte getBoolByte(bool b0, byte w0, bool b1, byte w1, bool b2, byte w2, bool b3, byte w3,
                                 bool b4, byte w4, bool b5, byte w5, bool b6, byte w6, bool b7, byte w7)
        {
            int value = 0;
            if (b0) value += w0;
            if (b1) value += w1;
            if (b2) value += w2;
            if (b3) value += w3;
            if (b4) value += w4;
            if (b5) value += w5;
            if (b6) value += w6;
            if (b7) value += w7;
            // In the default unchecked context the cast keeps only the low eight bits. Weights 200
            // and 100 both set give 300 and return 44. With weights 1, 2, 4 … 128, each flag
            // becomes its own bit.
            return (byte)value;
        }
        #region SETUP MESSAGES

        /*
         * Sets the area and rate fields in the lightbar matrix display
         * 
         * section - width of display in blocks
         * UnitSystem(“Area”) - 
         * Area.Format - Area Format enumeration (2dp is used as default if not set)
         * Area.  = “m2” or “ac”
         * UnitSystem(“Rate”) - 
         * Rate.Format - Rate Format
         * Rate.minWarning - e_LightbarWarningType
         * Rate.minWarningValue - value to trigger min warning
         * Rate.maxWarning - e_LightbarWarningType
         * Rate.maxWarningValue - value to trigger max warning
         * Rate.  = “l/m2”, “l/ha” or “g/m2”
         * LightbarDisplayType -  0=Matrix, 1=Legacy
         */
        public bool LightbarSetMatrixAreaAndRateField(byte section, E_FormatSpecifiers Areaformat, E_UnitSystem AreaunitSystem,
            E_FormatSpecifiers Rateformat, E_LightbarWarningType RateminWarning, E_LightbarWarningType RatemaxWarning,
            double RateminWarningValue, double RatemaxWarningValue, E_UnitSystem RateunitSystem, E_LightbarTextDisplay ControllerSystem)
        {
            // Sends up to four packets in this order: area field, rate field, min threshold and
            // max threshold. Each packet is sent only while every earlier send succeeded, and the
            // result is the AND of the sends made. Both field packets use second subtype 0 with
            // section and ControllerSystem at indexes 2 and 3; only the rate packet has the
            // warning mask.
            bool result = true;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
            d.SetSubTypes(0x16, 0);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte((byte)ControllerSystem, 3);

            // Format codes: F0 and F1 both map to 0, F2 to 1, F3 to 2, and F4 or any other value
            // to 3. The same table is used for the rate and numeric fields.
            switch (Areaformat)
            {
                case E_FormatSpecifiers.F0:
                case E_FormatSpecifiers.F1:
                    d.SetPayloadByte(0, 4);
                    break;
                case E_FormatSpecifiers.F2:
                    d.SetPayloadByte(1, 4);
                    break;
                case E_FormatSpecifiers.F3:
                    d.SetPayloadByte(2, 4);
                    break;
                case E_FormatSpecifiers.F4:
                default:
                    d.SetPayloadByte(3, 4);
                    break;
            }

            d.SetPayloadByte((byte)AreaunitSystem, 5);

            // A failed area send leaves result false, which skips every later packet.
            result &= SendCANMessage(d, true);

            if (result)
            {
                d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 7);
                d.SetSubTypes(0x16, 0);
                d.SetPayloadByte(section, 2);
                d.SetPayloadByte((byte)ControllerSystem, 3);

                switch (Rateformat)
                {
                    case E_FormatSpecifiers.F0:
                    case E_FormatSpecifiers.F1:
                        d.SetPayloadByte(0, 4);
                        break;
                    case E_FormatSpecifiers.F2:
                        d.SetPayloadByte(1, 4);
                        break;
                    case E_FormatSpecifiers.F3:
                        d.SetPayloadByte(2, 4);
                        break;
                    case E_FormatSpecifiers.F4:
                    default:
                        d.SetPayloadByte(3, 4);
                        break;
                }

                d.SetPayloadByte((byte)RateunitSystem, 5);

                // Bits 0 and 1 mark a limited or unlimited max flash, and bits 2 and 3 do the same
                // for min. Max FLASH_UNLIMITED with min FLASH_LIMITED gives 2 + 4 = 6. NO_FLASH,
                // or any other value, adds nothing.
                byte mask = 0;
                mask |= (byte)(RatemaxWarning == E_LightbarWarningType.FLASH_LIMITED ? (1 << 0) : 0);
                mask |= (byte)(RatemaxWarning == E_LightbarWarningType.FLASH_UNLIMITED ? (1 << 1) : 0);
                mask |= (byte)(RateminWarning == E_LightbarWarningType.FLASH_LIMITED ? (1 << 2) : 0);
                mask |= (byte)(RateminWarning == E_LightbarWarningType.FLASH_UNLIMITED ? (1 << 3) : 0);
                d.SetPayloadByte(mask, 6);

                result &= SendCANMessage(d, true);
            }

            // The min threshold goes out only when the min warning flashes. Its float occupies
            // indexes 4 to 7, which exactly fills the eight-byte payload.
            if (result && RateminWarning != E_LightbarWarningType.NO_FLASH)
            {
                d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
                d.SetSubTypes(0x16, 1);
                d.SetPayloadByte(section, 2);
                d.SetPayloadByte(0 /* 0=min, 1=max */, 3);
                SetFloatInPayload(d.PayloadBytes, 4, RateminWarningValue);

                result &= SendCANMessage(d, true);
            }

            // Has the same layout with selector 1 for the max threshold. It is skipped if any
            // earlier send in this method failed.
            if (result && RatemaxWarning != E_LightbarWarningType.NO_FLASH)
            {
                d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
                d.SetSubTypes(0x16, 1);
                d.SetPayloadByte(section, 2);
                d.SetPayloadByte(1 /* 0=min, 1=max */, 3);
                SetFloatInPayload(d.PayloadBytes, 4, RatemaxWarningValue);

                result &= SendCANMessage(d, true);
            }

            return result;
        }

        /*
         * Sets an integer field in the lightbar matrix display
         * 
         * section - width of display in blocks
         * minWarning - e_LightbarWarningType
         * maxWarning - e_LightbarWarningType
         */
        public bool LightbarSetMatrixIntegerField(byte section, E_LightbarTextDisplay DisplayType,
            E_LightbarWarningType minWarning, E_LightbarWarningType maxWarning)
        {
            // Sends one five-byte packet with section, display type and the warning mask at index
            // 4. No format, unit or threshold values are sent, so there is no follow-up packet.
            bool result = true;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 5);
            d.SetSubTypes(0x16, 0);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte((byte)DisplayType, 3);

            byte mask = 0;
            mask |= (byte)(maxWarning == E_LightbarWarningType.FLASH_LIMITED ? (1 << 0) : 0);
            mask |= (byte)(maxWarning == E_LightbarWarningType.FLASH_UNLIMITED ? (1 << 1) : 0);
            mask |= (byte)(minWarning == E_LightbarWarningType.FLASH_LIMITED ? (1 << 2) : 0);
            mask |= (byte)(minWarning == E_LightbarWarningType.FLASH_UNLIMITED ? (1 << 3) : 0);
            d.SetPayloadByte(mask, 4);

            result &= SendCANMessage(d, true);

            return result;
        }


        /*
         * Sets an number field in the lightbar matrix display
         * 
         * section                  - width of display in blocks
         * minWarning               - e_LightbarWarningType
         * maxWarning               - e_LightbarWarningType
         * unitSystem               - e_UnitSystem
         * minWarningValue          - value to trigger min warning
         * maxWarningValue          - value to trigger max warning
         */
        public bool LightbarSetMatrixNumericField(byte section, E_LightbarTextDisplay DisplayType, E_ValueUnitTypes ValueType,
            E_FormatSpecifiers format, E_LightbarWarningType minWarning, E_LightbarWarningType maxWarning,
            double minWarningValue, double maxWarningValue, E_UnitSystem unitSystem)
        {
            // Unlike the area and rate pair, a single eight-byte packet carries every field here.
            // Indexes 2 through 7 hold section, display type, format code, value type, unit system
            // and warning mask.
            bool result = true;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
            d.SetSubTypes(0x16, 0);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte((byte)DisplayType, 3);

            switch (format)
            {
                case E_FormatSpecifiers.F0:
                case E_FormatSpecifiers.F1:
                    d.SetPayloadByte(0, 4);
                    break;
                case E_FormatSpecifiers.F2:
                    d.SetPayloadByte(1, 4);
                    break;
                case E_FormatSpecifiers.F3:
                    d.SetPayloadByte(2, 4);
                    break;
                case E_FormatSpecifiers.F4:
                default:
                    d.SetPayloadByte(3, 4);
                    break;
            }

            d.SetPayloadByte((byte)ValueType, 5);
            d.SetPayloadByte((byte)unitSystem, 6);

            byte mask = 0;
            mask |= (byte)(maxWarning == E_LightbarWarningType.FLASH_LIMITED ? (1 << 0) : 0);
            mask |= (byte)(maxWarning == E_LightbarWarningType.FLASH_UNLIMITED ? (1 << 1) : 0);
            mask |= (byte)(minWarning == E_LightbarWarningType.FLASH_LIMITED ? (1 << 2) : 0);
            mask |= (byte)(minWarning == E_LightbarWarningType.FLASH_UNLIMITED ? (1 << 3) : 0);
            d.SetPayloadByte(mask, 7);

            result &= SendCANMessage(d, true);

            // Uses the same conditional threshold packets as the rate field: min before max, each
            // sent only if every earlier send succeeded.
            if (result && minWarning != E_LightbarWarningType.NO_FLASH)
            {
                d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
                d.SetSubTypes(0x16, 1);
                d.SetPayloadByte(section, 2);
                d.SetPayloadByte(0 /* 0=min, 1=max */, 3);
                SetFloatInPayload(d.PayloadBytes, 4, minWarningValue);

                result &= SendCANMessage(d, true);
            }

            if (result && maxWarning != E_LightbarWarningType.NO_FLASH)
            {
                d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
                d.SetSubTypes(0x16, 1);
                d.SetPayloadByte(section, 2);
                d.SetPayloadByte(1 /* 0=min, 1=max */, 3);
                SetFloatInPayload(d.PayloadBytes, 4, maxWarningValue);

                result &= SendCANMessage(d, true);
            }

            return result;
        }

        /*
         * Sets the offset for the ag laser based on gps coordinates verses controller coordinates
         *
         * agLaserOffset - the diferences between the ag laser and gps in the X direction measured in meters
         */
        public void LightbarSetAgLaserOffset(double agLaserOffset)
        {
            // The float offset at indexes 2 to 5 fills the six-byte payload. The method returns
            // nothing and discards the send result.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
            d.SetSubTypes(0x16, 4);
            SetFloatInPayload(d.PayloadBytes, 2, agLaserOffset);

            SendCANMessage(d, true, false);
        }

        /*
         * Sets gate level text. Because gate level is a "virtual" output field gate level is done using
         * a custom command
         * 
         * section - width of display in blocks
         * DisplayType - Matrix, Delta, Counter
         * ShowReducedFractions - boolean
         * Sixteenths - boolean
         */
        public bool LightbarSetGateLevelText(byte section, E_LightbarTextDisplay DisplayType,
            bool ShowReducedFractions, bool Sixteenths)
        {
            bool result = true;
            // Gate level uses second subtype 6. Each boolean is sent as 0 or 1, at indexes 4 and
            // 5.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
            d.SetSubTypes(0x16, 6);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte((byte)DisplayType, 3);
            d.SetPayloadByte((byte)(ShowReducedFractions ? 1 : 0), 4);
            d.SetPayloadByte((byte)(Sixteenths ? 1 : 0), 5);

            SendCANMessage(d, true, false);

            return result;
        }


        /* motionMode - E_LightbarRGBMode
         * ideal - value
         * tolerance - value
         * min - value
         * max - value */
        public void LightbarSetRGBMotion(byte section, E_LightbarRGBMode motionMode, E_LightbarSideDisplay DisplayType,
                    double ideal, double tolerance, double min, double max)
        {
            // Sends five packets without checking any send result. The first is the mode packet
            // under second subtype 2. Then four threshold packets follow under subtype 3, in the
            // order min, max, ideal and tolerance, each with a float at indexes 4 to 7.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 7);
            d.SetSubTypes(0x16, 2);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte((byte)motionMode, 3);
            // Indexes 4 and 5 hold 5 and 3 in every call; only section, mode and DisplayType vary.
            d.SetPayloadByte(5, 4);
            d.SetPayloadByte(3, 5);
            d.SetPayloadByte((byte)DisplayType, 6);

            SendCANMessage(d, true, false);

            // A new packet is built for each threshold; the selector at index 3 is what tells the
            // four values apart.
            d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
            d.SetSubTypes(0x16, 3);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte(0 /* min */, 3);
            SetFloatInPayload(d.PayloadBytes, 4, min);
            SendCANMessage(d, true, false);

            d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
            d.SetSubTypes(0x16, 3);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte(1 /* max */, 3);
            SetFloatInPayload(d.PayloadBytes, 4, max);
            SendCANMessage(d, true, false);

            d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
            d.SetSubTypes(0x16, 3);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte(2 /* ideal */, 3);
            SetFloatInPayload(d.PayloadBytes, 4, ideal);
            SendCANMessage(d, true, false);

            d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 8);
            d.SetSubTypes(0x16, 3);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte(3 /* tolerance */, 3);
            SetFloatInPayload(d.PayloadBytes, 4, tolerance);
            SendCANMessage(d, true, false);
        }

        /*
         * Clears RGB status for section
         *
         * section - width of display in blocks
         */
        public void LightbarSetRGBNone(byte section)
        {
            // Shares second subtype 2 with the RGB mode packet but ends at index 3, sending mode 0
            // in a four-byte packet.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 4);
            d.SetSubTypes(0x16, 2);
            d.SetPayloadByte(section, 2);
            d.SetPayloadByte(0 /* E_LightbarRGB_SetNoRGBMode */, 3);

            SendCANMessage(d, true, false);
        }

        /*
         * CONTROLS WHAT THE BOTTOM L8s SHOWS WHEN THE LIGHTBAR IS INACTIVE - DISABLES FLASH
         * FIXED RATE MATRIX FIELD FLASH IS ALWAYS ON
         */
        public bool LightbarSetBottomCornerMode(E_BlinkPattern BlinkPattern)
        {
            // Sends the same packet object twice. Index 2 is 7 the first time and 6 the second,
            // while index 3 stays 9 and index 4 holds the pattern both times. The second send
            // happens only if the first succeeded, and the method returns the last send's result.
            bool result;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 5);
            d.SetSubTypes(0x16, 2);
            d.SetPayloadByte(7, 2);
            d.SetPayloadByte(9, 3);
            d.SetPayloadByte((byte)BlinkPattern, 4);

            result = SendCANMessage(d, true);

            if (result)
            {
                // The subtypes and indexes 3 and 4 are rewritten with the values they already
                // hold; only index 2 changes.
                d.SetSubTypes(0x16, 2);
                d.SetPayloadByte(6, 2);
                d.SetPayloadByte(9, 3);
                d.SetPayloadByte((byte)BlinkPattern, 4);

                result = SendCANMessage(d, true);
            }

            return result;
        }

        /// <summary>
        /// Follows the same two-step sequence of 7 then 6 as LightbarSetBottomCornerMode, adding
        /// the color at index 5 in a six-byte packet.
        /// </summary>
        public bool LightbarSetBottomCornerModeAndColor(E_BlinkPattern BlinkPattern, E_LightbarL8RGBColor CornerColor)
        {
            bool result;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
            d.SetSubTypes(0x16, 2);
            d.SetPayloadByte(7, 2);
            d.SetPayloadByte(9, 3);
            d.SetPayloadByte((byte)BlinkPattern, 4);
            d.SetPayloadByte((byte)CornerColor, 5);


            result = SendCANMessage(d, true);

            if (result)
            {
                d.SetSubTypes(0x16, 2);
                d.SetPayloadByte(6, 2);
                d.SetPayloadByte(9, 3);
                d.SetPayloadByte((byte)BlinkPattern, 4);
                d.SetPayloadByte((byte)CornerColor, 5);


                result = SendCANMessage(d, true);
            }

            return result;
        }

        public bool LightbarSetTopRGBMode(E_LightbarTopBotttomDisplay Mode, bool Solid, E_LightbarRGBCenterCenterStyle CenterStyle,
            bool UseSchemes, E_LightbarL8RGBColor LeftSideColor, E_LightbarL8RGBColor CenterColor, E_LightbarL8RGBColor RightSideColor)
        {
            // Sends three packets, with 0, 1 and 5 at index 2, in that order, each only after the
            // previous one succeeded. The first two carry the mode code with the left or right
            // color. The third carries fixed code 8 with the center style and color.
            bool result = true;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
            d.SetSubTypes(0x16, 2);
            d.SetPayloadByte(0, 2);

            // TOPCENTER_SIDELR maps to 6, DIGIT_BLOCK_CENTER_100 to 10 and NONE to 0. Any other
            // Mode value leaves index 3 unwritten by this method.
            switch (Mode)
            {
                case E_LightbarTopBotttomDisplay.TOPCENTER_SIDELR:
                    d.SetPayloadByte(6, 3);
                    break;
                case E_LightbarTopBotttomDisplay.DIGIT_BLOCK_CENTER_100:
                    d.SetPayloadByte(10, 3);
                    break;
                case E_LightbarTopBotttomDisplay.NONE:
                    d.SetPayloadByte(0, 3);
                    break;
            }

            d.SetPayloadByte((byte)(Solid ? 1 : 0), 4);
            // Without schemes the left element is White, the right is Off and the center is
            // Yellow. With schemes the caller's colors are used.
            d.SetPayloadByte((byte)(UseSchemes ? LeftSideColor : E_LightbarL8RGBColor.White), 5);

            result = SendCANMessage(d, true);

            if (result)
            {
                d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
                d.SetSubTypes(0x16, 2);
                d.SetPayloadByte(1, 2);

                switch (Mode)
                {
                    case E_LightbarTopBotttomDisplay.TOPCENTER_SIDELR:
                        d.SetPayloadByte(6, 3);
                        break;
                    case E_LightbarTopBotttomDisplay.DIGIT_BLOCK_CENTER_100:
                        d.SetPayloadByte(10, 3);
                        break;
                    case E_LightbarTopBotttomDisplay.NONE:
                        d.SetPayloadByte(0, 3);
                        break;
                }

                d.SetPayloadByte((byte)(Solid ? 1 : 0), 4);
                d.SetPayloadByte((byte)(UseSchemes ? RightSideColor : E_LightbarL8RGBColor.Off), 5);

                result = SendCANMessage(d, true);

                if (result)
                {
                    d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
                    d.SetSubTypes(0x16, 2);
                    d.SetPayloadByte(5, 2);
                    d.SetPayloadByte(8, 3);
                    d.SetPayloadByte((byte)CenterStyle, 4);
                    d.SetPayloadByte((byte)(UseSchemes ? CenterColor : E_LightbarL8RGBColor.Yellow), 5);

                    result = SendCANMessage(d, true);
                }
            }

            return result;
        }

        /*
         * Controls the bottom three display elements of the lightbar
         * 
         * Mode - Bottom center placement
         */
        public bool LightbarSetBottomRGBMode(E_LightbarTopBotttomDisplay Mode, bool Solid, E_LightbarRGBCenterCenterStyle CenterStyle,
            bool UseSchemes, E_LightbarL8RGBColor LeftSideColor, E_LightbarL8RGBColor CenterColor, E_LightbarL8RGBColor RightSideColor)
        {
            // Mirrors the top setup, with 2, 3 and 5 at index 2. BOTTOMCENTER_SIDELR maps to 7 in
            // place of the top's 6. The third packet has the same layout in both methods.
            bool result = true;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
            d.SetSubTypes(0x16, 2);
            d.SetPayloadByte(2, 2);

            switch (Mode)
            {
                case E_LightbarTopBotttomDisplay.BOTTOMCENTER_SIDELR:
                    d.SetPayloadByte(7, 3);
                    break;
                case E_LightbarTopBotttomDisplay.DIGIT_BLOCK_CENTER_100:
                    d.SetPayloadByte(10, 3);
                    break;
                case E_LightbarTopBotttomDisplay.NONE:
                    d.SetPayloadByte(0, 3);
                    break;
            }

            d.SetPayloadByte((byte)(Solid ? 1 : 0), 4);
            d.SetPayloadByte((byte)(UseSchemes ? LeftSideColor : E_LightbarL8RGBColor.White), 5);

            result = SendCANMessage(d, true);

            if (result)
            {
                d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
                d.SetSubTypes(0x16, 2);
                d.SetPayloadByte(3, 2);

                switch (Mode)
                {
                    case E_LightbarTopBotttomDisplay.BOTTOMCENTER_SIDELR:
                        d.SetPayloadByte(7, 3);
                        break;
                    case E_LightbarTopBotttomDisplay.DIGIT_BLOCK_CENTER_100:
                        d.SetPayloadByte(10, 3);
                        break;
                    case E_LightbarTopBotttomDisplay.NONE:
                        d.SetPayloadByte(0, 3);
                        break;
                }

                d.SetPayloadByte((byte)(Solid ? 1 : 0), 4);
                d.SetPayloadByte((byte)(UseSchemes ? RightSideColor : E_LightbarL8RGBColor.Off), 5);

                result = SendCANMessage(d, true);

                if (result)
                {
                    d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 1, 6);
                    d.SetSubTypes(0x16, 2);
                    d.SetPayloadByte(5, 2);
                    d.SetPayloadByte(8, 3);
                    d.SetPayloadByte((byte)CenterStyle, 4);
                    d.SetPayloadByte((byte)(UseSchemes ? CenterColor : E_LightbarL8RGBColor.Yellow), 5);

                    result = SendCANMessage(d, true);
                }
            }

            return result;
        }

        public void LightbarSetCircleEnterExit(bool restart, E_LightbarSmileTransition transition, double seconds)
        {
            // Unless restart is true, a call within 250 ms of the last successful send returns
            // without sending. For example, a call 100 ms after that send is dropped and one at
            // 300 ms goes out. Both times add CurrentStatus.UTCOffset, so the offset cancels in
            // the difference.
            if (restart == false && (DateTime.UtcNow + CurrentStatus.UTCOffset - lastSmileUpdate).TotalMilliseconds < 250)
                return;

            // Converts seconds to milliseconds with truncation, so 1.5 s becomes 1500.
            int Time_MS = (int)(seconds * 1000);
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 3, 6);
            d.SetSubTypes(0x16, 7);
            // A restart is sent as 0 and a continuation as 1.
            d.SetPayloadByte((byte)(restart ? 0 : 1), 2);
            d.SetPayloadByte((byte)transition, 3);
            // The time goes high byte first: 1500 (0x05DC) puts 0x05 at index 4 and 0xDC at index
            // 5. Only the low 16 bits fit, so 70 s (70000 ms) is sent as 4464.
            d.SetPayloadByte((byte)((Time_MS & 0xFF00) >> 8), 4);
            d.SetPayloadByte((byte)((Time_MS & 0x00FF) >> 0), 5);

            // When spinner presses very fast, avoid spamming out to CAN
            bool sent = SendCANMessage(d, true);
            if (sent == true)
            {
                // Only a successful send starts a new throttle window, so a failed send does not
                // delay the next attempt.
                lastSmileUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
        }

        public void LightbarEdgeTimingCommand(double TriggerDistance, double TriggerTime)
        {
            // TriggerTime goes as a float at indexes 2 to 5. TriggerDistance is scaled by 10,
            // truncated and written as a two-byte value at index 6, so 12.34 becomes 123.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 3, 8);
            d.SetSubTypes(0x16, 9);
            SetFloatInPayload(d.PayloadBytes, 2, TriggerTime);
            d.SetPayloadTwoByteInt((int)(TriggerDistance * 10), 6);

            SendCANMessage(d, true, false);
        }

        #endregion
        #endregion

        #region AIR SYSTEMS
        public bool FlowControlReset()
        {
            // Sends the same six-byte sequence as LightbarReset, under first subtype 0x17 in place
            // of 0x16.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 2, 8);
            d.SetSubTypes(0x17, 0);

            //have to pass a special code for reset
            d.SetPayloadByte(0xAA, 2);
            d.SetPayloadByte(0x55, 3);
            d.SetPayloadByte(0x44, 4);
            d.SetPayloadByte(0x33, 5);
            d.SetPayloadByte(0x22, 6);
            d.SetPayloadByte(0x11, 7);

            return SendCANMessage(d, false, false);
        }

        public bool FlowControlPulseUp(double time)
        {
            // Decimal 23 equals 0x17, so the pulse and trim commands share the flow-control
            // subtype. Second subtype 6 carries direction 0 here and 1 in FlowControlPulseDown.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 3, 4);
            d.SetSubTypes(23, 0x06);

            d.SetPayloadByte(0, 2);        // Up
            // time is divided by 10 and truncated into one byte, so 250 and 259 both give 25. A
            // time whose tenth exceeds 255 does not fit in the byte.
            d.SetPayloadByte((byte)(time / 10.0), 3);

            return SendCANMessage(d, true);
        }


        public bool FlowControlPulseDown(double time)
        {
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 3, 4);
            d.SetSubTypes(23, 0x06);

            d.SetPayloadByte(1, 2);        // Down
            d.SetPayloadByte((byte)(time / 10.0), 3);

            return SendCANMessage(d, true);
        }


        public bool FlowControlResetTrim()
        {
            // The trim reset has no payload beyond the subtype pair, whose second value is 7.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 3, 2);
            d.SetSubTypes(23, 0x07);

            return SendCANMessage(d, true);
        }
        #endregion

        #region TL GATE
        public bool TLElectricGateRequestStaticInfo()
        {
            // Gate commands set a single subtype byte, so their payload fields start at index 1.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 7, 1);
            d.SetSubType(0);
            return SendCANMessage(d, true);
        }
        public bool TLElectricGateRequestCanStats()
        {
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 7, 1);
            d.SetSubType(1);
            return SendCANMessage(d, true);
        }

        public bool TLElectricGateRequestEncoderAtIndex(byte Index)
        {
            // Indexes 0 through 16 are accepted, which is 17 values; 17 and above return false
            // without sending.
            if (Index > 16)
                return false;
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 7, 2);
            d.SetSubType((byte)E_TLOpenSource.APPLICATION_ENC_INDEX);
            d.SetPayloadByte(Index, 1);
            return SendCANMessage(d, true);
        }

        public bool TLElectricGateReset()
        {
            // The reset subtype plus six fixed values at indexes 1 to 6 make seven bytes. This
            // sequence differs from the lightbar and flow-control reset sequence.
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 7, 7);
            d.SetSubType((byte)E_TLOpenSource.APPLICATION_TLEG_RESET);
            d.SetPayloadByte(0xA9, 1);
            d.SetPayloadByte(0x5A, 2);
            d.SetPayloadByte(0x44, 3);
            d.SetPayloadByte(0x31, 4);
            d.SetPayloadByte(0x26, 5);
            d.SetPayloadByte(0x1F, 6);
            return SendCANMessage(d, true);
        }

        public bool TLEGSetCalibration(double EncoderPosition, byte EncoderCalIndex)
        {
            // The requested index and position are logged before sending, so the log entry exists
            // even when the send fails.
            _loggingService.SaveStatusLog("TLEG", "Set Encoder", EncoderCalIndex.ToString(),
                    EncoderPosition.ToString());
            // 25 counts per 1/1000th of inch
            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 7, 4);
            d.SetSubType((byte)E_TLOpenSource.APPLICATION_TLEG_SETTINGS);
            // The scaled count is truncated and sent high byte first: 10.0 gives 250, sent as 0x00
            // then 0xFA. Counts above 65535 keep only their low 16 bits.
            d.SetPayloadByte((byte)((((int)(EncoderPosition * 25.0)) >> 8) & 0x0FF), 1);
            d.SetPayloadByte((byte)((((int)(EncoderPosition * 25.0)) >> 0) & 0x0FF), 2);
            d.SetPayloadByte(EncoderCalIndex, 3);
            return SendCANMessage(d, true);
        }

        public bool TLEGSetGPSSpeedsMaxGateLevels(double BaseSpeed_mpers, double EverySpeed_mpers, byte AdjustLevel, byte GPSMaxLevell)
        {
            _loggingService.SaveStatusLog("TLEG", "Set GPSSpeedsMaxGateLevels", BaseSpeed_mpers.ToString(),
                EverySpeed_mpers.ToString(), AdjustLevel.ToString(), GPSMaxLevell.ToString());
            // Both speeds are multiplied by 100 and truncated, so 2.5 becomes 250. Each is then
            // sent high byte first, in indexes 1 and 2 and in indexes 3 and 4, with the two levels
            // at indexes 5 and 6.
            int BaseSpeedDecimeters = (int)(BaseSpeed_mpers * 100.0);
            int EverySpeedBaseSpeedThreshold_mpers10ths = (int)(EverySpeed_mpers * 100.0);

            CANDataPacket d = new CANDataPacket(E_CANModuleID.ID_ELVONOR, 7, 7);
            d.SetSubType((byte)E_TLOpenSource.APPLICATION_TLEG_SPEEDS_MAXLEVEL);
            d.SetPayloadByte((byte)(BaseSpeedDecimeters >> 8 & 0xFF), 1);
            d.SetPayloadByte((byte)(BaseSpeedDecimeters >> 0 & 0xFF), 2);
            d.SetPayloadByte((byte)(EverySpeedBaseSpeedThreshold_mpers10ths >> 8 & 0xFF), 3);
            d.SetPayloadByte((byte)(EverySpeedBaseSpeedThreshold_mpers10ths >> 0 & 0xFF), 4);
            d.SetPayloadByte(AdjustLevel, 5);
            d.SetPayloadByte(GPSMaxLevell, 6);

            return SendCANMessage(d, true);
        }
        #endregion
    }
}
