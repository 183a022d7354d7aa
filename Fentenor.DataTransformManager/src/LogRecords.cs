/*
 * Gives the fixed byte layout of each body that follows a record header in the binary log. Each
 * class is marshalled field by field in declared order, and Pack = 1 puts every field directly
 * after the previous one, so a float after a byte sits at an odd offset rather than on a four-byte
 * boundary. The Size on each layout fixes the body length that the header's RecordLength has to
 * match. String fields are fixed-width ANSI buffers that hold one character less than their
 * SizeConst, because the last byte is the terminator.
 */
using System;
using System.Runtime.InteropServices;

namespace Fentenor.DataTransformManager
{
    // The record bodies of the binary .log format. Each follows its 4-byte RecordFormatHeader; the
    // header's RecordLength counts the header, so Size = RecordLength - 4 (less 5 more where a
    // packed date comes first). Bytes that no field fills are written as zero.

    /// <summary>
    /// Type 1, length 78: header 4, date 5, then these 69 bytes. The log decoder reads latitude at
    /// record offset 9, longitude 17, altitude 25, speed 29, track 33 and the spray flags at 42.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 69, Pack = 1)]
    public class PositionRecord78
    {
        /// <summary>
        /// Record offset 9 is the 4-byte header plus the 5-byte date; within the body this field is
        /// at offset 0.
        /// </summary>
        public double Latitude;                            // 8  (record offset 9)
        public double Longitude;                           // 8  (17)
        public float Altitude;                             // 4  (25)
        public float Speed;                                // 4  (29)
        public float Track;                                // 4  (33)
        public float XTrackDeviation;                      // 4  (37)
        public byte BoomControlStatus;                     // 1  (41)
        public byte Flags;                                 // 1  (42) - 0x02 spraying
        /// <summary>
        /// Record offset 43; the four flow floats follow at 44, 48, 52 and 56.
        /// </summary>
        public byte Status;                                // 1
        public float FlowRate;                             // 4
        public float FlowRatePerMin;                       // 4
        public float TargetFlowRate;                       // 4
        public float TargetFlowRatePerMinute;              // 4
        /// <summary>
        /// Record offset 60, so RecordType lands at 62 and the 54 field bytes end at 63; offsets 63
        /// to 77 are the 15 bytes that the Size adds past the fields.
        /// </summary>
        public short ValvePosition;                        // 2
        /// <summary>
        /// A type code kept inside the body itself, separate from the RecordType byte of the 4-byte
        /// header.
        /// </summary>
        public byte RecordType;                            // 1
    }

    /// <summary>
    /// Type 100, length 43: header 4, date 5, then these 34 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 34, Pack = 1)]
    public class SystemSetup
    {
        /// <summary>
        /// A value of 5 means one entry every 0.5 s; one byte caps this at 255, or 25.5 s.
        /// </summary>
        public byte LoggingInterval;                       // 1 - tenths of a second
        public float LoggingMinSpeed;                      // 4
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string AircraftId;                          // 12
        /// <summary>
        /// Record offset 26, ending at 43; holds up to 16 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string PilotName;                           // 17
    }

    /// <summary>
    /// Type 120, length 52: 48 bytes. The first 17 are the older 21-byte swath record (the 8.3 job
    /// id), the long name follows.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 48, Pack = 1)]
    public class SwathingSetup
    {
        /// <summary>
        /// Marshalled as one ANSI byte, since the layout's character set defaults to ANSI.
        /// </summary>
        public char LeftRight;                             // 1 - 'L' or 'R'
        public byte PatternType;                           // 1
        /// <summary>
        /// No date precedes this record, so body offset 2 is record offset 6.
        /// </summary>
        public float SwathWidth;                           // 4
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
        public string JobId;                               // 11
        /// <summary>
        /// Body offsets 17 to 47, which fills the 48 bytes exactly; holds up to 30 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string JobLongName;                         // 31
    }

    /// <summary>
    /// Type 140, length 23: 19 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 19, Pack = 1)]
    public class FlowSetup
    {
        /// <summary>
        /// No date, so body offset 0 is record offset 4.
        /// </summary>
        public byte FlowControlStatus;                     // 1
        public float ApplicationPerArea;                   // 4
        public float MeterCalibration;                     // 4
        /// <summary>
        /// Ends at body offset 11; the remaining 8 of the 19 bytes lie past the fields.
        /// </summary>
        public short ValveCalibration;                     // 2
    }

    /// <summary>
    /// Type 142, length 28: 24 bytes, taken from the saved boom-section log profile as they are.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 24, Pack = 1)]
    public class BoomSections
    {
    }

    /// <summary>
    /// Type 39, length 44: 40 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 40, Pack = 1)]
    public class TLEG
    {
        /// <summary>
        /// No date, so this float is at record offset 4; the fields total 32 of the 40 bytes, which
        /// leaves 8 at the end.
        /// </summary>
        public float AppliedSpreadRate;                    // 4
        public float TargetSpreadRate;                     // 4
        /// <summary>
        /// A reading of 12.5 is stored as 125; a short limits the range to ±3276.7.
        /// </summary>
        public short EncoderPosition;                      // 2 - tenths
        public byte GateState;                             // 1
        public short PreGateLevelSteps;                    // 2
        public short GateLevelSteps;                       // 2
        public byte SwitchState;                           // 1
        public short GPSTrim;                              // 2
        public short ManualTrim;                           // 2
        public byte GateClosedState;                       // 1
        /// <summary>
        /// Same tenths scale: 45.0 is stored as 450.
        /// </summary>
        public short LatchedTargetDegree;                  // 2 - tenths
        public short SoftTargetDegree;                     // 2 - tenths
        public byte ApplicationMode;                       // 1
        public byte TaskMode;                              // 1
        public byte MachineState;                          // 1
        public byte AppliedResolution;                     // 1
        public short CumulativeUptimeCPU;                  // 2
        public byte InternalTemperature;                   // 1
    }

    /// <summary>
    /// Type 38, length 47: 43 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 43, Pack = 1)]
    public class IF2DryGate
    {
        /// <summary>
        /// The fields total 28 of the 43 bytes; body offsets 28 to 42 lie past them.
        /// </summary>
        public float AppliedSpreadRate;                    // 4
        public float TargetSpreadRate;                     // 4
        /// <summary>
        /// Sits between the two floats and EncoderPosition, which puts EncoderPosition at the odd
        /// body offset 9; only Pack = 1 allows that.
        /// </summary>
        public byte MiscStates;                            // 1
        public short EncoderPosition;                      // 2
        public byte GateStatus;                            // 1
        public short GateLevelSteps;                       // 2
        public byte SwitchState;                           // 1
        public short GPSTrim;                              // 2
        public short ManualTrim;                           // 2
        public byte GateSoftState;                         // 1
        public short SoftLevelTarget;                      // 2
        public byte ApplicationMode;                       // 1
        public byte TaskMode;                              // 1
        public byte MachineState;                          // 1
        public byte AppliedResolution;                     // 1
        public short CumulativeUptimeCPU;                  // 2
    }

    /// <summary>
    /// Type 37, length 30: 26 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 26, Pack = 1)]
    public class FireDryGate
    {
        /// <summary>
        /// The only field: 1 of the 26 bytes, so the other 25 lie past it.
        /// </summary>
        public byte ActiveLevel;                           // 1
    }

    /// <summary>
    /// Type 10, length 14: 10 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 10, Pack = 1)]
    public class GPSStatus
    {
        /// <summary>
        /// The six fields fill the 10 bytes with nothing left over; GDOP sits at body offset 2.
        /// </summary>
        public short DGPS;                                 // 2
        public float GDOP;                                 // 4
        public byte Satellites;                            // 1
        public byte AIMMSGps;                              // 1 - 255 none
        public byte AIMMSNav;                              // 1
        public byte AIMMSSv;                               // 1
    }

    /// <summary>
    /// Type 110, length 13: 9 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 9, Pack = 1)]
    public class Environmental
    {
        /// <summary>
        /// RelativeHumidity at body offset 4 pushes Temperature to offset 5.
        /// </summary>
        public float BarometricPressure;                   // 4
        public byte RelativeHumidity;                      // 1
        public float Temperature;                          // 4
    }

    /// <summary>
    /// Type 50, length 10: 6 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 6, Pack = 1)]
    public class Wind
    {
        public short WindDirection;                        // 2
        /// <summary>
        /// Body offset 2, directly after the short rather than at 4.
        /// </summary>
        public float WindVelocity;                         // 4 - m/s
    }

    /// <summary>
    /// Type 43, length 12: 8 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 8, Pack = 1)]
    public class AgDispData
    {
        /// <summary>
        /// The two floats sit at body offsets 0 and 4 and fill all 8 bytes.
        /// </summary>
        public float AppliedOffsetMeter;                   // 4
        public float WindOffSetDirection;                  // 4
    }

    /// <summary>
    /// Type 47, length 12: 8 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 8, Pack = 1)]
    public class LiquidBoomPressure
    {
        /// <summary>
        /// The two floats sit at body offsets 0 and 4 and fill all 8 bytes.
        /// </summary>
        public float PriBoomPressure;                      // 4
        public float DualBoomPressure;                     // 4
    }

    /// <summary>
    /// Type 42, length 8: 4 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 4, Pack = 1)]
    public class LaserAltimeter
    {
        public float HeightAGL;                            // 4
    }

    /// <summary>
    /// Type 52, length 25: 21 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 21, Pack = 1)]
    public class MicroRPM
    {
        /// <summary>
        /// Ten shorts, five left and then five right, fill body offsets 0 to 19; OPMode is byte 20.
        /// </summary>
        public short MicroAtomiserLeft1;                   // 2
        public short MicroAtomiserLeft2;                   // 2
        public short MicroAtomiserLeft3;                   // 2
        public short MicroAtomiserLeft4;                   // 2
        public short MicroAtomiserLeft5;                   // 2
        public short MicroAtomiserRight1;                  // 2
        public short MicroAtomiserRight2;                  // 2
        public short MicroAtomiserRight3;                  // 2
        public short MicroAtomiserRight4;                  // 2
        public short MicroAtomiserRight5;                  // 2
        public byte OPMode;                                // 1
    }

    /// <summary>
    /// Type 56, length 20: 16 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 16, Pack = 1)]
    public class CPUTemp
    {
        /// <summary>
        /// The four floats sit at body offsets 0, 4, 8 and 12 and fill the 16 bytes.
        /// </summary>
        public float CPUTempSensor1;                       // 4
        public float CPUTempSensor2;                       // 4
        public float CPUTempSensor3;                       // 4
        public float CPUTempSensor4;                       // 4
    }

    /// <summary>
    /// Type 20, length 6: 2 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 2, Pack = 1)]
    public class SwathNumberRecord
    {
        /// <summary>
        /// Fills the whole 2-byte body; being signed, it holds at most 32767.
        /// </summary>
        public short SwathNumber;                          // 2
    }

    /// <summary>
    /// Type 46, length 25: 21 bytes.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 21, Pack = 1)]
    public class ControllType
    {
        /// <summary>
        /// Holds up to 20 characters, the last of the 21 bytes being the terminator; a longer text
        /// is cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string ControlType;                         // 21
    }
}
