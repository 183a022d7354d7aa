using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text;

namespace Fentenor.Model
{
    /// <summary>
    /// Initial Gate setup.
    /// </summary>
    [Serializable]
    public class ApplicationInitialGateSetupModel : BaseSetupObject
    {
        #region Properties

        /// <summary>
        /// Option Menu item - Gate Type (FullOpening or FullPosition).
        /// </summary>
        [Required]
        public E_GateType GateType { get; set; }

        /// <summary>
        /// Option Menu item - Gate Min Level (Close or anything between 1/8 and full opening).
        /// </summary>
        [Required]
        public E_GateMinLevel GateMinLevel { get; set; }

        /// <summary>
        /// Option Menu item - Gate Max Level (full opening/up to 16/16).
        /// </summary>
        [Required]
        public E_GateMaxLevel GateMaxLevel { get; set; }

        /// <summary>
        /// Option Menu item - Gate Closed Position (GateClosedCompleteMenuItem, GateClosedMaximumMenuItem, GateClosedMinimumMenuItem).
        /// </summary>
        [Required]
        public E_GateClosedPosition GateClosedPosition { get; set; }

        /// <summary>
        /// Option Menu item - Gate Closed (to be used for turns between passes) position (Close or anything between 1/8 and full opening).
        /// </summary>
        [Required]
        public int ClosedPosition { get; set; }

        /// <summary>
        /// Option Menu item - Gate Latched (to be used for pass level when not dynamic) position (Close or anything between 1/8 and full opening).
        /// </summary>
        [Required]
        public int LatchedPosition { get; set; }

        /// <summary>
        /// Option Menu item - Gate Sensor Mode (Use each gate / Use left gate for all).
        /// </summary>
        [Required]
        public E_GateSensorMode GateSensorMode { get; set; }

        /// <summary>
        /// Option Menu item - Gate Encoder Offset.
        /// </summary>
        [Required]
        public int EncoderOffset { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Low Current  Gate Opening open timeout.
        /// </summary>
        [Required]
        public double OpenTimeout1 { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Medium Current Gate Opening open timeout.
        /// </summary>
        [Required]
        public double OpenTimeout2 { get; set; }

        /// <summary>
        /// Option Menu item - Gate - High Current  Gate Opening open timeout.
        /// </summary>
        [Required]
        public double OpenTimeout3 { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Reverse the encoder direction.
        /// </summary>

        [Required]
        public bool ReverseEncoder { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Gate Opening minimum current.
        /// </summary>
        [NotMapped]
        public double OpenMinCurrent { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Gate Closing minimum current.
        /// </summary>
        [NotMapped]
        public double CloseMinCurrent { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Gate Closing maximum current.
        /// </summary>
        [NotMapped]
        public double CloseMaxCurrent { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Gate Closing resistance.
        /// </summary>
        [NotMapped]
        public double CloseResistance { get; set; }

        /// <summary>
        /// Option Menu item - Gate - Gate Closing inductance.
        /// </summary>
        [NotMapped]
        public double CloseInductance { get; set; }




        /// <summary>
        /// Gate Opening rate gain 0.
        /// </summary>
        [NotMapped]
        public double OpenRateGain0 { get; set; }

        /// <summary>
        /// Gate Opening rate gain 1.
        /// </summary>
        [NotMapped]
        public double OpenRateGain1 { get; set; }

        /// <summary>
        /// Gate Opening rate gain 2.
        /// </summary>
        [NotMapped]
        public double OpenRateGain2 { get; set; }

        /// <summary>
        /// Gate Opening rate gain 3.
        /// </summary>
        [NotMapped]
        public double OpenRateGain3 { get; set; }

        /// <summary>
        /// Gate Opening rate gain 4.
        /// </summary>
        [NotMapped]
        public double OpenRateGain4 { get; set; }

        /// <summary>
        /// Gate Opening rate gain 5.
        /// </summary>
        [NotMapped]
        public double OpenRateGain5 { get; set; }


        // ------
        /// <summary>
        /// Gate Opening bandwidth 0.
        /// </summary>
        [NotMapped]
        public double OpenBandwidth0 { get; set; }

        /// <summary>
        /// Gate Opening bandwidth 1.
        /// </summary>
        [NotMapped]
        public double OpenBandwidth1 { get; set; }

        /// <summary>
        /// Gate Opening bandwidth 2.
        /// </summary>
        [NotMapped]
        public double OpenBandwidth2 { get; set; }

        /// <summary>
        /// Gate Opening bandwidth 3.
        /// </summary>
        [NotMapped]
        public double OpenBandwidth3 { get; set; }

        /// <summary>
        /// Gate Opening bandwidth 4.
        /// </summary>
        [NotMapped]
        public double OpenBandwidth4 { get; set; }

        /// <summary>
        /// Gate Opening bandwidth 5.
        /// </summary>
        [NotMapped]
        public double OpenBandwidth5 { get; set; }


        // ------
        /// <summary>
        /// Gate Closing rate gain 0.
        /// </summary>
        [NotMapped]
        public double CloseRateGain0 { get; set; }

        /// <summary>
        /// Gate Closing rate gain 1.
        /// </summary>
        [NotMapped]
        public double CloseRateGain1 { get; set; }

        /// <summary>
        /// Gate Closing rate gain 2.
        /// </summary>
        [NotMapped]
        public double CloseRateGain2 { get; set; }

        /// <summary>
        /// Gate Closing rate gain 3.
        /// </summary>
        [NotMapped]
        public double CloseRateGain3 { get; set; }

        /// <summary>
        /// Gate Closing rate gain 4.
        /// </summary>
        [NotMapped]
        public double CloseRateGain4 { get; set; }

        /// <summary>
        /// Gate Closing rate gain 5.
        /// </summary>
        [NotMapped]
        public double CloseRateGain5 { get; set; }


        // ------
        /// <summary>
        /// Gate Closing bandwidth 0.
        /// </summary>
        [NotMapped]
        public double CloseBandwidth0 { get; set; }

        /// <summary>
        /// Gate Closing bandwidth 1.
        /// </summary>
        [NotMapped]
        public double CloseBandwidth1 { get; set; }

        /// <summary>
        /// Gate Closing bandwidth 2.
        /// </summary>
        [NotMapped]
        public double CloseBandwidth2 { get; set; }

        /// <summary>
        /// Gate Closing bandwidth 3.
        /// </summary>
        [NotMapped]
        public double CloseBandwidth3 { get; set; }

        /// <summary>
        /// Gate Closing bandwidth 4.
        /// </summary>
        [NotMapped]
        public double CloseBandwidth4 { get; set; }

        /// <summary>
        /// Gate Closing bandwidth 5.
        /// </summary>
        [NotMapped]
        public double CloseBandwidth5 { get; set; }



        /// <summary>
        /// Limit on Opening rate.
        /// </summary>
        [NotMapped]
        public int OpenRateLimit { get; set; }

        /// <summary>
        /// Limit on Closing rate.
        /// </summary>
        [NotMapped]
        public int CloseRateLimit { get; set; }




        // ** Custom levels
        // Level 1 - Close gate
        [NotMapped]
        public SLInt Level0Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "1"), 3025,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        /// <summary>
        /// Each LevelNEncoder is an encoder count labelled with the one-based level N+1.
        /// Level0Encoder is 3025.
        /// </summary>
        [NotMapped]
        public SLInt Level1Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "2"), 3475,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level2Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "3"), 3800,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level3Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "4"), 4138,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level4Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "5"), 4513,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level5Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "6"), 4875,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level6Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "7"), 5663,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level7Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "8"), 6013,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level8Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "9"), 6400,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level9Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "10"), 6763,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level10Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "11"), 7138,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);


        [NotMapped]
        public SLInt Level11Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "12"), 7638,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level12Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "13"), 8050,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level13Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "14"), 8463,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level14Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "15"), 8613,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        /// <summary>
        /// Levels 15 through 19 drop back below Level14Encoder's 8613, so the Level0 to Level19
        /// values are not in ascending order.
        /// </summary>
        [NotMapped]
        public SLInt Level15Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "16"), 5188,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level16Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "17"), 5413,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level17Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "18"), 5938,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level18Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "19"), 6413,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLInt Level19Encoder { get; set; } = new SLInt(String.Format(TranslationSource.Instance["Dialog_Label_LevelEncoder"], "20"), 7038,
            E_ValueLimitType.None, E_ValueLimitType.None,
            int.MinValue, int.MaxValue, 1);


        // Crib sheet basesd on 3025 to 8613 encoder range of 5588 and amount to move of 4428.  Last level 9150 - 3025 = 6125 real encoder count
        // 4428 / 16 basic levels = 277.125 each step times 2 = 554.25.  As you can see 2/16 = 554, 8/16=2216, etc
        // These are the extra value to add for each gate level to land exactly on the next level.  Level 0 is 3025,16 is 8613 ...if you need any other levels add 554.25 per level each from 3025
        [NotMapped]
        public int LevelThirtySecond { get; set; } = 2;

        /// <summary>
        /// Each LevelNThirtySecond is an opening in 32nds of a full gate. 32 is a full opening and
        /// values run up to 272.
        /// </summary>
        [NotMapped]
        public int Level2ThirtySecond { get; set; } = 8;

        [NotMapped]
        public int Level3ThirtySecond { get; set; } = 16;

        [NotMapped]
        public int Level4ThirtySecond { get; set; } = 24;

        [NotMapped]
        public int Level5ThirtySecond { get; set; } = 32;

        [NotMapped]
        public int Level6ThirtySecond { get; set; } = 40;

        [NotMapped]
        public int Level7ThirtySecond { get; set; } = 48;

        [NotMapped]
        public int Level8ThirtySecond { get; set; } = 56;

        [NotMapped]
        public int Level9ThirtySecond { get; set; } = 64;

        [NotMapped]
        public int Level10ThirtySecond { get; set; } = 72;

        [NotMapped]
        public int Level11ThirtySecond { get; set; } = 80;

        [NotMapped]
        public int Level12ThirtySecond { get; set; } = 88;

        [NotMapped]
        public int Level13ThirtySecond { get; set; } = 96;

        [NotMapped]
        public int Level14ThirtySecond { get; set; } = 112;

        [NotMapped]
        public int Level15ThirtySecond { get; set; } = 128;

        /// <summary>
        /// At 554.25 counts per 32nds-pair step, 144/32 = 4.5 full openings. Use the crib sheet
        /// above to convert these values to encoder counts.
        /// </summary>
        [NotMapped]
        public int Level16ThirtySecond { get; set; } = 144;

        [NotMapped]
        public int Level17ThirtySecond { get; set; } = 160;

        [NotMapped]
        public int Level18ThirtySecond { get; set; } = 192;

        [NotMapped]
        public int Level19ThirtySecond { get; set; } = 224;

        [NotMapped]
        public int Level20ThirtySecond { get; set; } = 272;

        /// <summary>
        /// OpenMaxCurrent, OpenResistance and OpenInductance keep defaults, unlike the other
        /// [NotMapped] motor values, which start at 0.
        /// </summary>
        [NotMapped]
        public double OpenMaxCurrent { get; set; } = 0.5644;

        [NotMapped]
        public double OpenResistance { get; set; } = 42.23;

        [NotMapped]
        public double OpenInductance { get; set; } = 1.2598;


        #endregion Properties
    }
}
