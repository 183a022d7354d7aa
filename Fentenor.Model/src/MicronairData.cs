/*
 * Decodes atomizer speed packets into ten SLDouble readings. Each packet carries five atomizers.
 * The byte-array constructor fills atomizers 1–5 for set 0, or 6–10 for any other set number,
 * records which set was used in PacketSet and stores the packet's sequence byte in the matching
 * set field. The other set's atomizers stay at their initial 0, so one instance never holds
 * readings from both packets. LastRX holds the creation time, shifted by CurrentStatus.UTCOffset.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class MicronairData : BaseObjectNonActive
    {
        /// <summary>
        /// Ten readings, indexes 0 to 9 for atomizers 1 to 10, each in AtomizerRPM units with no
        /// limits and an integer display format; each starts at 0.
        /// </summary>
        public SLDouble[] AtomizerData { get; set; } = new SLDouble[] {
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer1"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer2"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer3"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer4"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer5"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer6"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer7"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer8"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer9"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None),
            new SLDouble(TranslationSource.Instance["Enum_Info_Atomizer10"], 0.0, E_ValueUnitTypes.AtomizerRPM, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, 0.0, 0.0, 0.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None)
        };
        public bool HeartBeating { get; set; } = false;
        public byte Set1RxSequence { get; set; } = 0;
        public byte Set2RxSequence { get; set; } = 0;
        public DateTime LastRX { get; set; } = (DateTime.UtcNow + CurrentStatus.UTCOffset);
        public int PacketSet { get; set; } = 0;

        /// <summary>
        /// Leaves every atomizer reading and both sequence bytes at 0.
        /// </summary>
        public MicronairData()
        {
        }

        /// <summary>
        /// Reads DataArray[0] through DataArray[9], so the array needs at least ten bytes; a
        /// shorter one throws IndexOutOfRangeException.
        /// </summary>
        public MicronairData(byte[] DataArray, int SetNumber, byte Sequence)
        {
            // Zero selects the first set; any other value, including a negative one, selects the
            // second.
            if (SetNumber == 0)
            {
                this.PacketSet = 0;
                // Each reading is 12 bits: the low nibble of the first byte is the high part and
                // the next byte is the low part, and the result is multiplied by 10. For bytes
                // 0x12 and 0x34: 2 × 256 + 52 = 564, giving 5640. The largest possible value is
                // 4095 × 10 = 40950.
                this.AtomizerData[0].Value = ((DataArray[0] & 0xF) * 256 + DataArray[1]) * 10;// Atomizer 1 RPM
                this.AtomizerData[1].Value = ((DataArray[2] & 0xF) * 256 + DataArray[3]) * 10;// Atomizer 2 RPM
                this.AtomizerData[2].Value = ((DataArray[4] & 0xF) * 256 + DataArray[5]) * 10;// Atomizer 3 RPM
                this.AtomizerData[3].Value = ((DataArray[6] & 0xF) * 256 + DataArray[7]) * 10;// Atomizer 4 RPM
                this.AtomizerData[4].Value = ((DataArray[8] & 0xF) * 256 + DataArray[9]) * 10;// Atomizer 5 RPM
                // Only the sequence of the set just decoded is stored; the other sequence field
                // stays 0.
                this.Set1RxSequence = Sequence;
            }
            else
            {
                this.PacketSet = 1;
                // The same byte positions as set 0 are reused, so the second packet lays out
                // atomizers 6 to 10 exactly as the first lays out 1 to 5.
                this.AtomizerData[5].Value = ((DataArray[0] & 0xF) * 256 + DataArray[1]) * 10;// Atomizer 6 RPM
                this.AtomizerData[6].Value = ((DataArray[2] & 0xF) * 256 + DataArray[3]) * 10;// Atomizer 7 RPM
                this.AtomizerData[7].Value = ((DataArray[4] & 0xF) * 256 + DataArray[5]) * 10;// Atomizer 8 RPM
                this.AtomizerData[8].Value = ((DataArray[6] & 0xF) * 256 + DataArray[7]) * 10;// Atomizer 9 RPM
                this.AtomizerData[9].Value = ((DataArray[8] & 0xF) * 256 + DataArray[9]) * 10;// Atomizer 10 RPM
                this.Set2RxSequence = Sequence;
            }
        }
    }
}
