/*
 * Holds the calibration data for a gate as public, mutable fields with defaults, and has no
 * methods of its own. The fields fall into three groups: order and state flags, a twenty-entry
 * encoder table with a matching position array, and open-coil and close-coil parameters. Each coil
 * parameter is wrapped in an SLInt or SLDouble that carries a display label, an initial value of
 * -1 and a maximum, and some also carry a format specifier or step interval. Any code that fills,
 * reads or sends these values does so by touching the fields directly, so no call order is
 * enforced here.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Model
{
    /// <summary>
    /// Marked Serializable so the whole object graph can go through serializers that honour this
    /// attribute, which means SLInt, SLDouble and the enum type must be serializable too.
    /// </summary>
    [Serializable]
    public class GateCalibrationInfo
    {
        /// <summary>
        /// Starts false on every new instance; nothing in this class sets it.
        /// </summary>
        public bool GateCalOrdered { get; set; } = false;

        /// <summary>
        /// default(E_IFCalibrationState) is the enum member whose underlying value is zero,
        /// whatever name it has.
        /// </summary>
        public E_IFCalibrationState CalState = default(E_IFCalibrationState);
        /// <summary>
        /// Has no initializer, so it stays null until something assigns a list; readers must check
        /// for null before indexing or counting.
        /// </summary>
        public List<Int32> CalTableSixteenthsMin;

        /// <summary>
        /// Twenty encoder entries, each a separate SLInt instance labelled "Encoder", so changing
        /// one element never affects another. Its length matches Position, so an index valid for
        /// one is valid for the other. The values are taken as given.
        /// </summary>
        public SLInt[] EncoderAtPosition = new[]
        {
               new SLInt("Encoder", 3025),
               new SLInt("Encoder", 3475),
               new SLInt("Encoder", 3800),
               new SLInt("Encoder", 4138),
               new SLInt("Encoder", 4513),
               new SLInt("Encoder", 4875),
               new SLInt("Encoder", 4663),
               new SLInt("Encoder", 6013),
               new SLInt("Encoder", 6400),
               new SLInt("Encoder", 6763),
               new SLInt("Encoder", 7138),
               new SLInt("Encoder", 7638),
               new SLInt("Encoder", 8050),
               new SLInt("Encoder", 8463),
               new SLInt("Encoder", 8613),
               new SLInt("Encoder", 5188),
               new SLInt("Encoder", 5413),
               new SLInt("Encoder", 5938),
               new SLInt("Encoder", 6413),
               new SLInt("Encoder", 7038)
            };

        /// <summary>
        /// All twenty slots start at zero, and the length stays in step with EncoderAtPosition only
        /// if both arrays are replaced together.
        /// </summary>
        public int[] Position = new int[20];

        /// <summary>
        /// Starts at 0, which is also the first valid index of EncoderAtPosition and Position;
        /// nothing here keeps it within 0..19.
        /// </summary>
        public int CalibrationEncoderInEdit = 0;

        // open coil parameters

        public SLDouble OpenCoilInductance = new SLDouble("Open Coil Inductance (mH)", -1.0, E_ValueUnitTypes.None,
            pIntevalMetric: 0.01,
            pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_2,
            pMaxValueMetric: 6500.0
        );

        /// <summary>
        /// Same settings as OpenCoilInductance: a step of 0.01, two decimals and a maximum of 6500.
        /// The unit type is None, so "mH" appears only in the label text.
        /// </summary>
        public SLDouble CloseCoilInductance = new SLDouble("Close Coil Inductance (mH)", -1.0, E_ValueUnitTypes.None,
            pIntevalMetric: 0.01,
            pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_2,
            pMaxValueMetric: 6500.0
        );

        /// <summary>
        /// Unlike the inductances it passes no interval, so SLDouble's own default step applies,
        /// and it is capped at 100 rather than 6500.
        /// </summary>
        public SLDouble OpenCoilResistance = new SLDouble("Open Coil Resistance (Ohm)", -1.0, E_ValueUnitTypes.None,
            pFormatSpecifierMetric: E_FormatSpecifiers.Zero,
            pMaxValueMetric: 100.0
        );

        /// <summary>
        /// Mirrors OpenCoilResistance for the close coil, with the same format and the same 100
        /// maximum.
        /// </summary>
        public SLDouble CloseCoilResistance = new SLDouble("Close Coil Resistance (Ohm)", -1.0, E_ValueUnitTypes.None,
            pFormatSpecifierMetric: E_FormatSpecifiers.Zero,
            pMaxValueMetric: 100.0
        );

        /// <summary>
        /// The maximum and minimum current fields for both coils share one setup: format Zero, a
        /// cap of 6500 and a start of -1.0.
        /// </summary>
        public SLDouble OpenCoilMaximumCurrent = new SLDouble("Open Coil Maximum Current (mA)", -1.0, E_ValueUnitTypes.None,
            pFormatSpecifierMetric: E_FormatSpecifiers.Zero,
            pMaxValueMetric: 6500.0
        );

        /// <summary>
        /// Close-coil counterpart of OpenCoilMaximumCurrent, set up the same way.
        /// </summary>
        public SLDouble CloseCoilMaximumCurrent = new SLDouble("Close Coil Maximum Current (mA)", -1.0, E_ValueUnitTypes.None,
            pFormatSpecifierMetric: E_FormatSpecifiers.Zero,
            pMaxValueMetric: 6500.0
        );

        /// <summary>
        /// Nothing here checks that the minimum stays below OpenCoilMaximumCurrent; each field is
        /// limited only by its own 6500 maximum.
        /// </summary>
        public SLDouble OpenCoilMinimumCurrent = new SLDouble("Open Coil Minimum Current (mA)", -1.0, E_ValueUnitTypes.None,
            pFormatSpecifierMetric: E_FormatSpecifiers.Zero,
            pMaxValueMetric: 6500.0
        );

        /// <summary>
        /// Close-coil counterpart of OpenCoilMinimumCurrent, set up the same way.
        /// </summary>
        public SLDouble CloseCoilMinimumCurrent = new SLDouble("Close Coil Minimum Current (mA)", -1.0, E_ValueUnitTypes.None,
            pFormatSpecifierMetric: E_FormatSpecifiers.Zero,
            pMaxValueMetric: 6500.0
        );

        /// <summary>
        /// An integer parameter that starts at -1 with a maximum of 20, the smallest cap among the
        /// coil fields.
        /// </summary>
        public SLInt OpenCoilDelayCounter = new SLInt("Open Coil Delay Counter", -1,
            pMaxValue: 20
        );

        /// <summary>
        /// Close-coil twin of OpenCoilDelayCounter, with the same -1 start and 20 maximum.
        /// </summary>
        public SLInt CloseCoilDelayCounter = new SLInt("Close Coil Delay Counter", -1,
            pMaxValue: 20
        );

        /// <summary>
        /// Capped at 65000, so values up to that limit are allowed; the label gives the unit as
        /// counts per second.
        /// </summary>
        public SLInt OpenCoilRateLimit = new SLInt("Open Coil Rate Limit (counts/sec)", -1,
            pMaxValue: 65000
        );

        /// <summary>
        /// Close-coil twin of OpenCoilRateLimit, with the same 65000 cap.
        /// </summary>
        public SLInt CloseCoilRateLimit = new SLInt("Close Coil Rate Limit (counts/sec)", -1,
            pMaxValue: 65000
        );

        /// <summary>
        /// Six independent SLDouble elements that share one label, so the label alone cannot tell
        /// them apart, only the index (0..5). Each has a maximum of 650 and the Three format.
        /// </summary>
        public SLDouble[] OpenCoilRateGain = new[]
        {
            new SLDouble("Open Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ), new SLDouble("Open Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ), new SLDouble("Open Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ), new SLDouble("Open Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ), new SLDouble("Open Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ), new SLDouble("Open Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            )
        };

        /// <summary>
        /// Same shape as OpenCoilRateGain: six elements, a maximum of 650 and the Three format.
        /// Code that walks the open and close arrays together relies on both having six elements.
        /// </summary>
        public SLDouble[] CloseCoilRateGain = new[]
        {
            new SLDouble("Close Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Rate Gain (counts/sec/mA)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 650.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            )
        };

        /// <summary>
        /// Six elements, like the rate gain arrays, but with a maximum of 100 instead of 650, and
        /// the label gives radians per second.
        /// </summary>
        public SLDouble[] OpenCoilBandwidth = new[]
        {
            new SLDouble("Open Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Open Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Open Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Open Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Open Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Open Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            )
        };

        /// <summary>
        /// Close-coil counterpart of OpenCoilBandwidth, with six elements capped at 100.
        /// </summary>
        public SLDouble[] CloseCoilBandwidth = new[]
        {
            new SLDouble("Close Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            ),
            new SLDouble("Close Coil Bandwidth (radians/sec)", -1.0, E_ValueUnitTypes.None,
                pMaxValueMetric: 100.0,
                pFormatSpecifierMetric: E_FormatSpecifiers.Three
            )
        };

        /// <summary>
        /// Starts false on every new instance and is never set inside this class.
        /// </summary>
        public bool Received = false;
    }
}
