/*
 * Holds one tracking fix (position, velocity, status and satellite data) together with static
 * geometry helpers that treat latitudes, longitudes and headings as radians. A fix is built either
 * from a binary packet, unpacked field by field, or from simulated north and east velocities.
 * Either way the constructor derives a heading and ground speed and pushes them into static
 * rolling windows, whose trimmed means become the fix's recent averages; successive fixes
 * therefore share state, and the order they are built in shapes the averages. The NavStatus setter
 * stamps two static timestamps, which CoastWithinLimit and RecentUTCTimeInvalid then test. The
 * geometry helpers move points, measure north, east, total and perpendicular distances with
 * spherical or iterative ellipsoidal formulas, and build parallel swath lines. The spherical ones
 * take their Earth radius from a latitude table whose result is cached in static fields.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Fentenor.Model
{
    /// <summary>
    /// Standard packet of tracking data for a Vehicle (aircraft, ground rig, hand held speed sensor, etc.) recieved by; Controller, Station, Display, Inspector, Instruments, Headset, etc.
    /// </summary>
    [Serializable]
    public class TrackingData : BaseObjectNonActive
    {
        /// <summary>
        /// Serves two roles. It is the number of seconds CoastWithinLimit allows since
        /// LastPerfectIMU was stamped, and it caps the correction loops in TrackingShiftVincenty
        /// and GenerateParallelLineHaversineVincenty. Those loop counters start at 1, so they allow
        /// at most nine corrective passes.
        /// </summary>
        public const int COASTING_LIMIT = 10;
        /// <summary>
        /// Static and shared by every instance; only the NavStatus setter stamps it. The initial
        /// value lies far in the past, so CoastWithinLimit returns false until some assigned status
        /// stamps it.
        /// </summary>
        public static DateTime LastPerfectIMU = new DateTime(2000, 1, 1);
        /// <summary>
        /// Shared like LastPerfectIMU and stamped by the same setter. Its far-past initial value
        /// keeps RecentUTCTimeInvalid false until a status with bit 0x800 arrives.
        /// </summary>
        public static DateTime LastUTCTimeInvalid = new DateTime(2000, 1, 1);

        /// <summary>
        /// Every assignment has side effects on the static timestamps, including the 0 written by
        /// the simulated-data constructor. A value of 0 passes none of the tests below, so it
        /// stamps neither timestamp.
        /// </summary>
        public int NavStatus
        {
            get => _navStatus;
            set
            {
                _navStatus = value;
                // Stamping LastPerfectIMU needs two conditions: bit 0x400 must be clear and the
                // bits under mask 0xBFF must equal exactly 0xC. Because 0xBFF includes 0x800, a
                // value that stamps LastUTCTimeInvalid below can never stamp LastPerfectIMU.
                // Example: 0x00C stamps it, while 0x40C and 0x80C do not.
                if ((_navStatus & 0x400) == 0)
                {
                    if ((_navStatus & 0xBFF) == 0xC)
                    {
                        // Uses UTC plus CurrentStatus.UTCOffset, the same clock CoastWithinLimit
                        // subtracts from, so both sides of the comparison carry the offset.
                        LastPerfectIMU = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }

                // This test is independent of the one above: any value with bit 0x800 set stamps
                // the time, whatever its other bits are.
                if ((_navStatus & 0x800) == 0x800)
                {
                    LastUTCTimeInvalid = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
            }
        }

        /// <summary>
        /// The test is &lt;=, so exactly 10.0 seconds since the last stamp still counts as within
        /// the limit.
        /// </summary>
        public static bool CoastWithinLimit() => (DateTime.UtcNow + CurrentStatus.UTCOffset - LastPerfectIMU).TotalSeconds <= COASTING_LIMIT;

        /// <summary>
        /// True for strictly less than 1.2 seconds after the last flagged status. A single flagged
        /// packet therefore keeps it true briefly, even after later clean ones arrive.
        /// </summary>
        public static bool RecentUTCTimeInvalid() => (DateTime.UtcNow + CurrentStatus.UTCOffset - LastUTCTimeInvalid).TotalSeconds < 1.2;


        public int DataIndex { get; set; }

        /// <summary>
        /// Chooses which rolling heading average to report. GPS, LogReplay and ExternalGPS get the
        /// GPS-fed value; every other selection gets the simulator-fed one. It returns the fix's
        /// own SLDouble object, so a caller that changes it changes this fix's stored average.
        /// </summary>
        public SLDouble RecentHeadingAverage(E_TrackingInputSelection Source)
        {
            switch (Source)
            {
                case E_TrackingInputSelection.GPS:
                case E_TrackingInputSelection.LogReplay:
                case E_TrackingInputSelection.ExternalGPS:
                    return RecentGPSHeadingAverage;
                default:
                    return RecentSIMHeadingAverage;
            }
        }

        /// <summary>
        /// Uses the same source mapping as RecentHeadingAverage, here returning the trimmed-mean
        /// ground speed.
        /// </summary>
        public SLDouble RecentGroundSpeedAverage(E_TrackingInputSelection Source)
        {
            switch (Source)
            {
                case E_TrackingInputSelection.GPS:
                case E_TrackingInputSelection.LogReplay:
                case E_TrackingInputSelection.ExternalGPS:
                    return RecentGPSGroundSpeedAverage;
                default:
                    return RecentSIMGroundSpeedAverage;
            }
        }

        public TrackingData()
        {
            new TrackingData(0, 0, 0, 0, 0, E_TrackingDataSource.InternalSimulator);
            TrackingSource = E_TrackingDataSource.Unknown;
        }

        /// <summary>
        /// Builds a fix from simulated values. It stamps the receive time with the offset clock,
        /// writes position and velocity straight through Value and zeroes the status fields. It
        /// then derives heading and speed and feeds the SIM rolling windows.
        /// </summary>
        public TrackingData(double pLatitude, double pLongitude, double pAltitude, double VNorth, double VEast, E_TrackingDataSource Source)
        {
            ReceivedDataTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            TrackingSource = Source;
            // Gives milliseconds since UTC midnight, built from the clock without
            // CurrentStatus.UTCOffset, unlike ReceivedDataTime. Example: 01:02:03.004 gives 4 +
            // 3000 + 120000 + 3600000 = 3723004.
            GPSTime = DateTime.UtcNow.Millisecond + DateTime.UtcNow.Second * 1000 + DateTime.UtcNow.Minute * 60 * 1000 + DateTime.UtcNow.Hour * 60 * 60 * 1000;
            NavStatus = 0;
            Latitude.Value = pLatitude;
            Longitude.Value = pLongitude;
            Height.Value = pAltitude;
            NorthSpeed.Value = VNorth;
            EastSpeed.Value = VEast;
            VerticalSpeed.Value = 0;
            Latency = 0;
            StdDev = 0;
            NumSats.Value = 0;
            // Must run before the averaging below, because that averaging reads
            // CalculatedGroundSpeedSim and CalculatedHeadingSim.
            CalculateTrackingSim(VNorth, VEast);

            // A basis of 1 makes each SIM window three samples long. Each average then drops the
            // highest and the lowest of the last three values and returns the one that remains.
            int Fpb = 1;
            RecentSIMGroundSpeedAverage.Value = CalculateSpeedAverage(Fpb, RecentSIMGroundSpeedList, CalculatedGroundSpeedSim.Value);
            RecentSIMHeadingAverage.Value = CalculateHeadingAverage(Fpb, RecentSIMHeadingList, CalculatedHeadingSim.Value);
        }

        /// <summary>
        /// Keeps a rolling window of FPB + 2 samples in the shared static list and returns its
        /// trimmed mean. A short list is first padded with copies of the new value, so the very
        /// first call returns that value. Example with FPB = 1 and a list of [5, 6, 7]: appending
        /// 100 and dropping the oldest gives [6, 7, 100], and (113 - 100 - 6) / 1 = 7.
        /// </summary>
        private static double CalculateSpeedAverage(int FPB, List<double> GroundSpeedList, double GroundSpeedValue)
        {
            try
            {
                while (GroundSpeedList.Count < FPB + 2) GroundSpeedList.Add(GroundSpeedValue);

                GroundSpeedList.Add(GroundSpeedValue);
                while (GroundSpeedList.Count > FPB + 2) GroundSpeedList.RemoveAt(0);

                double OUT;
                double GroundSpeedSUM = 0;
                // When FPB is 1 or more the window holds at least three entries, so this branch
                // drops one highest and one lowest value (just one of each, even if repeated) and
                // averages the rest. The plain mean below is reached only when FPB + 2 is 2 or
                // less.
                if (GroundSpeedList.Count > 2)
                {
                    double GroundSpeedMIN = Double.MaxValue;
                    double GroundSpeedMAX = Double.MinValue;
                    for (int G = 0; G < GroundSpeedList.Count; G++)
                    {
                        GroundSpeedSUM += GroundSpeedList[G];
                        if (GroundSpeedList[G] > GroundSpeedMAX) GroundSpeedMAX = GroundSpeedList[G];
                        if (GroundSpeedList[G] < GroundSpeedMIN) GroundSpeedMIN = GroundSpeedList[G];
                    }

                    OUT = (GroundSpeedSUM - GroundSpeedMAX - GroundSpeedMIN) / (GroundSpeedList.Count - 2);
                }
                else
                {
                    for (int G = 0; G < GroundSpeedList.Count; G++)
                    {
                        GroundSpeedSUM += GroundSpeedList[G];
                    }

                    OUT = GroundSpeedSUM / GroundSpeedList.Count;
                }

                return OUT;
            }
            catch (Exception ex)
            {
                // On any exception the method returns the incoming value without averaging.
                GroundSpeedList = new List<double>();
                while (GroundSpeedList.Count < FPB + 2) GroundSpeedList.Add(GroundSpeedValue);

                return GroundSpeedValue;
            }
        }

        /// <summary>
        /// Takes a list of radians and returns their average, normalized to [-π, π]
        /// Within epsilon of being TWOPI is considered the same direction as
        /// within epsilon of being 0
        /// </summary>
        /// <param name="HeadingList"></param>
        /// <returns></returns>
        public static double AverageHeadingRadiansFromList(List<double> HeadingList)
        {
            // Returns 0 for a null or empty list.
            double OUT = 0;
            if (HeadingList != null && HeadingList.Count > 0)
            {
                // Rewrites the caller's list in place: every entry is normalized to [-π, π) before
                // averaging, and the caller sees the changed values afterwards.
                for (int i = 0; i < HeadingList.Count; i++)
                    HeadingList[i] = NormalizeRadians(HeadingList[i]);

                switch (HeadingList.Count)
                {
                    case 1:
                    {
                        OUT = HeadingList[0];
                        break;
                    }

                    default:
                    {
                        // The first entry is the reference. When the reference is below π, any
                        // entry more than π above it has 2π subtracted, so it lands on the
                        // reference's side of the wrap before summing. Example: [-3.0, 3.0] sums
                        // to -3.0 + (3.0 - 2π) = -2π, and halving gives -π, a heading at the wrap
                        // instead of the 0 a plain mean would give.
                        OUT = HeadingList[0];
                        for (int i = 1; i < HeadingList.Count; i++)
                        {
                            if (HeadingList[0] < Math.PI)
                            {
                                if (HeadingList[i] > HeadingList[0] + Math.PI)
                                {
                                    OUT += HeadingList[i] - Math.PI * 2;
                                }
                                else
                                {
                                    OUT += HeadingList[i];
                                }
                            }
                            else if (HeadingList[0] > Math.PI)
                            {
                                if (HeadingList[i] < HeadingList[0] - Math.PI)
                                {
                                    OUT += HeadingList[i] + Math.PI * 2;
                                }
                                else
                                {
                                    OUT += HeadingList[i];
                                }
                            }
                            else
                            {
                                OUT += HeadingList[i];
                            }
                        }
                        // Divides by the full count, including the reference, then wraps the mean
                        // back into [-π, π).
                        OUT /= HeadingList.Count;
                        OUT = NormalizeRadians(OUT);
                        break;
                    }
                }
            }

            return OUT;
        }

        /// <summary>
        /// Heading counterpart of CalculateSpeedAverage. It pads and trims a shared static window
        /// to FPB + 2 samples in the same way, but also handles the wrap at north. It expects
        /// headings on the 0 to 2π scale that CalculateTrackingGPS and CalculateTrackingSim produce
        /// with Atan2.
        /// </summary>
        private static double CalculateHeadingAverage(int FPB, List<double> HeadingList, double HeadingValue)
        {
            while (HeadingList.Count < FPB + 2) HeadingList.Add(HeadingValue);

            HeadingList.Add(HeadingValue);


            try
            {
                // The lock is taken on the list object itself and covers only this trimming step;
                // the padding and the append above run before it.
                lock (HeadingList)
                {
                    while (HeadingList.Count > FPB + 2) HeadingList.RemoveAt(0);
                }
            }
            catch (Exception)
            {

            }

            double OUT;
            double HeadingSUM = 0;
            // Crossing0 marks a value in [0, π/2) and Crossing360 a value in (3π/2, 2π]. The
            // window is treated as straddling north only when both appear, and the loop stops
            // early once both are set.
            bool Crossing0 = false;
            bool Crossing360 = false;

            for (int H = 0; H < HeadingList.Count; H++)
            {
                if (HeadingList[H] >= 0 && HeadingList[H] < Math.PI / 2)
                {
                    Crossing0 = true;
                    if (Crossing360) break;
                }
                else if (HeadingList[H] > Math.PI * 3 / 2 && HeadingList[H] <= Math.PI * 2)
                {
                    Crossing360 = true;
                    if (Crossing0) break;
                }
            }

            // Straddling case: values below π are lifted by 2π for the sums, so readings just east
            // of north sort after those just west of it. Example window [0.2, 0.1, 6.2]: lifted to
            // [6.483, 6.383, 6.2], dropping 6.2 and 6.483 leaves 6.383. That is at least 2π, so it
            // wraps to about 0.1.
            if (Crossing360 && Crossing0)
            {
                if (HeadingList.Count > 2)
                {
                    double HeadingMIN = Double.MaxValue;
                    double HeadingMAX = Double.MinValue;
                    for (int H = 0; H < HeadingList.Count; H++)
                    {
                        double DITHER_VALUE = HeadingList[H];
                        if (DITHER_VALUE < Math.PI) DITHER_VALUE += Math.PI * 2; //Put readings in the same range to accumulate, but not change stored values

                        HeadingSUM += DITHER_VALUE;
                        if (DITHER_VALUE > HeadingMAX) HeadingMAX = DITHER_VALUE;
                        if (DITHER_VALUE < HeadingMIN) HeadingMIN = DITHER_VALUE;
                    }

                    OUT = (HeadingSUM - HeadingMIN - HeadingMAX) / (HeadingList.Count - 2);
                    if (OUT >= Math.PI * 2) OUT -= Math.PI * 2; //Bring back into 0 - 2pi
                }
                else
                {
                    for (int H = 0; H < HeadingList.Count; H++)
                    {
                        double DITHER_VALUE = HeadingList[H];
                        if (DITHER_VALUE < Math.PI) DITHER_VALUE += Math.PI * 2; //Put readings in the same range to accumulate, but not change stored values
                        HeadingSUM += DITHER_VALUE;
                    }

                    OUT = HeadingSUM / HeadingList.Count;
                    if (OUT >= Math.PI * 2) OUT -= Math.PI * 2; //Bring back into 0 - 2pi
                }
            }
            else
            {
                // No straddle: the ordinary trimmed mean, or a plain mean for windows of two or
                // fewer, computed exactly as in CalculateSpeedAverage.
                if (HeadingList.Count > 2)
                {
                    double HeadingMIN = Double.MaxValue;
                    double HeadingMAX = Double.MinValue;
                    for (int H = 0; H < HeadingList.Count; H++)
                    {
                        HeadingSUM += HeadingList[H];
                        if (HeadingList[H] > HeadingMAX) HeadingMAX = HeadingList[H];
                        if (HeadingList[H] < HeadingMIN) HeadingMIN = HeadingList[H];
                    }

                    OUT = (HeadingSUM - HeadingMIN - HeadingMAX) / (HeadingList.Count - 2);
                }
                else
                {
                    for (int H = 0; H < HeadingList.Count; H++)
                    {
                        HeadingSUM += HeadingList[H];
                    }

                    OUT = HeadingSUM / HeadingList.Count;
                }
            }

            return OUT;
        }

        public static double DegreeToRadian(double degree)
        {
            return degree / 180 * Math.PI;
        }

        public static double RadianToDegree(double radian)
        {
            return radian / Math.PI * 180;
        }

        /// <summary>
        /// Wraps degrees into [0, 360), negatives included; C# % keeps the dividend's sign, so
        /// adding 360 and taking % again brings a negative remainder into range. Example: -30 gives
        /// 330, and 725 gives 5.
        /// </summary>
        public static double NormalizeAngle(double initialAngle)
        {
            return (initialAngle % 360 + 360) % 360;
        }

        /// <summary>
        /// Both angles are first normalized to [-π, π), so their difference lies in [0, 2π). A
        /// difference close to 2π means the two are close across the wrap, and that also counts.
        /// Example: 3.1 and -3.1 with delta 0.1 differ by 6.2, which is at least 2π - 0.1 ≈ 6.183,
        /// so it returns true.
        /// </summary>
        public static bool IsAngleWithinDeltaRadian(double inputAngle, double idealAngle, double delta)
        {
            inputAngle = NormalizeRadians(inputAngle);
            idealAngle = NormalizeRadians(idealAngle);
            double difference = Math.Abs(inputAngle - idealAngle);
            if (difference <= delta || difference >= 2 * Math.PI - delta)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unpacks a packet of at least 30 bytes, with BitConverter reading each field in the
        /// machine's byte order. By offset: 0 GPSTime; 4 NavStatus (16 bits); 6 and 12 latitude and
        /// longitude, each a 32-bit mantissa plus a 16-bit exponent; 18 height as a float; 22, 24
        /// and 26 north, east and vertical speed as signed 16-bit values; 28 latency; 29 two packed
        /// 4-bit fields. NavStatus is assigned through its setter, so the static timestamps update.
        /// </summary>
        public TrackingData(byte[] bytes, DateTime GPSRxStart, E_TrackingDataSource Source)
        {
            // The basis is read from the static ForwardPredictionBasis once, so the GPS windows
            // hold that many samples plus two. At the default of 5 that is seven samples, and the
            // average is taken over the middle five.
            int Fpb = ForwardPredictionBasis;
            ReceivedDataTime = GPSRxStart;
            TrackingSource = Source;
            GPSTime = BitConverter.ToInt32(bytes, 0);
            NavStatus = BitConverter.ToInt16(bytes, 4);
            int mantissa = BitConverter.ToInt32(bytes, 6);
            short exponent = BitConverter.ToInt16(bytes, 10);
            Latitude.UserValue = Float2Double(mantissa, exponent);
            mantissa = BitConverter.ToInt32(bytes, 12);
            exponent = BitConverter.ToInt16(bytes, 16);
            Longitude.UserValue = Float2Double(mantissa, exponent);
            Height.Value = BitConverter.ToSingle(bytes, 18);
            // Raw values are divided by 100 and then scaled by 3600/1000; for example, raw 1000
            // gives 10.0 and then 36.0. Vertical speed below is divided by 100 and multiplied by
            // 60, so raw 1000 gives 600.
            NorthSpeed.Value = BitConverter.ToInt16(bytes, 22) / 100.0 * 60 * 60 / 1000;
            EastSpeed.Value = BitConverter.ToInt16(bytes, 24) / 100.0 * 60 * 60 / 1000;
            VerticalSpeed.Value = BitConverter.ToInt16(bytes, 26) / 100.0 * 60;
            // When bit 0x10 of the status is set, the latency byte is ignored and a fixed 20 is
            // stored instead.
            if ((NavStatus & 0x10) > 0)
            {
                Latency = 20;
            }
            else
            {
                Latency = bytes[28];
            }
            // The low nibble of byte 29 is the deviation code and the high nibble is the satellite
            // count, so 0x83 gives code 3 and 8 satellites.
            StdDev = (E_GPSStandardDeviation)(bytes[29] & 0x0F);
            NumSats.Value = (byte)((bytes[29] >> 4) & 0x0F);
            CalculateTrackingGPS(NorthSpeed.Value, EastSpeed.Value);

            // The sample enters the shared GPS windows before the low-speed check below, so a fix
            // whose averages are then zeroed still shapes later averages.
            RecentGPSGroundSpeedAverage.Value = CalculateSpeedAverage(Fpb, RecentGPSGroundSpeedList, CalculatedGroundSpeedGPS.Value);
            RecentGPSHeadingAverage.Value = CalculateHeadingAverage(Fpb, RecentGPSHeadingList, CalculatedHeadingGPS.Value);
            // Below an average speed of 1, both averages of this fix are forced to 0, so a slow
            // fix reports heading 0 whatever direction its velocity has.
            if (RecentGPSGroundSpeedAverage.Value < 1)
            {
                RecentGPSHeadingAverage.Value = 0;
                RecentGPSGroundSpeedAverage.Value = 0;
            }
        }

        /// <summary>
        /// Turns north and east velocity into heading and speed. The heading counts clockwise from
        /// north: Atan2(east, north) lies in (-π, π] and is wrapped into [0, 2π). Velocities along
        /// a single axis bypass Atan2 and are set through UserValue as 0, 90, 180 or 270. Example:
        /// north 1 and east -1 give Atan2 = -π/4, stored as 7π/4, with speed √2.
        /// </summary>
        private void CalculateTrackingSim(double VNorth, double VEast)
        {
            if (VNorth == 0)
            {
                if (VEast == 0)
                {
                    CalculatedHeadingSim.Value = 0;
                    CalculatedGroundSpeedSim.Value = 0;
                }
                else
                {
                    CalculatedHeadingSim.UserValue = VEast > 0 ? 90 : 270;
                    CalculatedGroundSpeedSim.Value = Math.Abs(VEast);
                }
            }
            else
            {
                if (VEast == 0)
                {
                    CalculatedHeadingSim.UserValue = VNorth > 0 ? 0 : 180;
                    CalculatedGroundSpeedSim.Value = Math.Abs(VNorth);
                }
                else
                {
                    CalculatedHeadingSim.Value = Math.Atan2(VEast, VNorth);
                    if (CalculatedHeadingSim.Value < 0) CalculatedHeadingSim.Value += Math.PI * 2;
                    CalculatedGroundSpeedSim.Value = Math.Pow(Math.Pow(VNorth, 2) + Math.Pow(VEast, 2), 0.5);
                }
            }
        }

        /// <summary>
        /// Uses the same derivation as CalculateTrackingSim but writes the GPS fields, which feed
        /// the GPS rolling windows.
        /// </summary>
        private void CalculateTrackingGPS(double VNorth, double VEast)
        {
            if (VNorth == 0)
            {
                if (VEast == 0)
                {
                    CalculatedHeadingGPS.Value = 0;
                    CalculatedGroundSpeedGPS.Value = 0;
                }
                else
                {
                    CalculatedHeadingGPS.UserValue = VEast > 0 ? 90 : 270;
                    CalculatedGroundSpeedGPS.Value = Math.Abs(VEast);
                }
            }
            else
            {
                if (VEast == 0)
                {
                    CalculatedHeadingGPS.UserValue = VNorth > 0 ? 0 : 180;
                    CalculatedGroundSpeedGPS.Value = Math.Abs(VNorth);
                }
                else
                {
                    CalculatedHeadingGPS.Value = Math.Atan2(VEast, VNorth);
                    if (CalculatedHeadingGPS.Value < 0) CalculatedHeadingGPS.Value += Math.PI * 2;
                    CalculatedGroundSpeedGPS.Value = Math.Pow(Math.Pow(VNorth, 2) + Math.Pow(VEast, 2), 0.5);
                }
            }
        }

        /// <summary>
        /// Rolling windows shared by every TrackingData in the process. Each GPS or simulated
        /// construction appends to its own pair, and averaging grows or trims them to the current
        /// basis plus two.
        /// </summary>
        [NotMapped]
        private static List<double> RecentGPSGroundSpeedList = new List<double>();
        [NotMapped]
        private static List<double> RecentGPSHeadingList = new List<double>();
        [NotMapped]
        private static List<double> RecentSIMGroundSpeedList = new List<double>();
        [NotMapped]
        private static List<double> RecentSIMHeadingList = new List<double>();

        public DateTime ReceivedDataTime { get; set; } = new DateTime(2000, 1, 1);        

        public E_TrackingDataSource TrackingSource = E_TrackingDataSource.Unknown;

        /// <summary>
        /// GPS time of tracking
        /// </summary>
        public int GPSTime { get; set; } = 0;
        /// <summary>
        /// Backing field for NavStatus; assign through the property so the timestamp tests run.
        /// </summary>
        private int _navStatus = 0;

        /// <summary>
        /// WGS84
        /// </summary>
        [NotMapped]
        public SLDouble Latitude { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_Latitude"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        /// <summary>
        /// WGS84
        /// </summary>
        [NotMapped]
        public SLDouble Longitude { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_Longitude"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        /// <summary>
        /// WGS84
        /// </summary>
        [NotMapped]
        public SLDouble PropagatedLatitude { get; set; } = new SLDouble(TranslationSource.Instance["Tracking_Name_PropagatedLatitude"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        /// <summary>
        /// WGS84
        /// </summary>
        [NotMapped]
        public SLDouble PropagatedLongitude { get; set; } = new SLDouble(TranslationSource.Instance["Tracking_Name_PropagatedLongitude"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        [NotMapped]
        public SLDouble Height { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_Altitude"], 0, E_ValueUnitTypes.Height_Meters, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.NegativeInfinity, double.PositiveInfinity, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        /// <summary>
        /// North and east speeds are stored as the constructors give them: the simulated
        /// constructor stores its arguments unscaled, and the packet constructor stores the raw
        /// hundredths scaled by 3600/1000.
        /// </summary>
        [NotMapped]
        public SLDouble NorthSpeed { get; set; } = new SLDouble(TranslationSource.Instance["Tracking_Name_NorthSpeed"], 0, E_ValueUnitTypes.ReservedValue14, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.NegativeInfinity, double.PositiveInfinity, 1, E_FormatSpecifiers.SingleDecimalPlace, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        [NotMapped]
        public SLDouble EastSpeed { get; set; } = new SLDouble(TranslationSource.Instance["Tracking_Name_EastSpeed"], 0, E_ValueUnitTypes.ReservedValue14, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.NegativeInfinity, double.PositiveInfinity, 1, E_FormatSpecifiers.SingleDecimalPlace, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        [NotMapped]
        public SLDouble VerticalSpeed { get; set; } = new SLDouble(TranslationSource.Instance["Tracking_Name_VerticalSpeed"], 0, E_ValueUnitTypes.SpeedMedium, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.SingleDecimalPlace, double.NegativeInfinity, double.PositiveInfinity, 1, E_FormatSpecifiers.SingleDecimalPlace, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        [NotMapped]
        public byte Latency { get; set; } = 0;

        [NotMapped]
        public E_GPSStandardDeviation StdDev { get; set; } = 0;

        [NotMapped]
        public SLInt NumSats { get; set; } = new SLInt(TranslationSource.Instance["Tracking_Name_SatelliteCount"], 0, E_ValueLimitType.None, E_ValueLimitType.None, int.MinValue, int.MaxValue, 1);

        [NotMapped]
        public SLDouble CalculatedGroundSpeedGPS { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_GroundSpeed"], 0, E_ValueUnitTypes.ReservedValue14, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.NegativeInfinity, double.PositiveInfinity, 1, E_FormatSpecifiers.SingleDecimalPlace, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        [NotMapped]
        public SLDouble CalculatedHeadingGPS { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_Heading"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        [NotMapped]
        public SLDouble CalculatedGroundSpeedSim { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_GroundSpeed"], 0, E_ValueUnitTypes.ReservedValue14, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.NegativeInfinity, double.PositiveInfinity, 1, E_FormatSpecifiers.SingleDecimalPlace, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        [NotMapped]
        public SLDouble CalculatedHeadingSim { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_Heading"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.NegativeInfinity, double.PositiveInfinity, 0.25, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        /// <summary>
        /// Per-fix copies of the trimmed means, written once by each data constructor; outside code
        /// reaches them only through RecentHeadingAverage and RecentGroundSpeedAverage.
        /// </summary>
        private SLDouble RecentGPSHeadingAverage = new SLDouble(TranslationSource.Instance["Tracking_Name_AverageHeading"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        private SLDouble RecentGPSGroundSpeedAverage = new SLDouble(TranslationSource.Instance["Tracking_Name_AverageGroundSpeed"], 0, E_ValueUnitTypes.ReservedValue14, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        private SLDouble RecentSIMHeadingAverage = new SLDouble(TranslationSource.Instance["Tracking_Name_AverageHeading"], 0, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        private SLDouble RecentSIMGroundSpeedAverage = new SLDouble(TranslationSource.Instance["Tracking_Name_AverageGroundSpeed"], 0, E_ValueUnitTypes.ReservedValue14, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

        public bool DoubleSpray = false;

        /// <summary>
        /// Read only by the packet constructor. Changing it resizes the GPS windows on the next
        /// packet, because the padding and trimming loops grow or shrink the lists to the new basis
        /// plus two.
        /// </summary>
        public static int ForwardPredictionBasis = 5;

        /// <summary>
        /// Cache used by WGS_84_EARTH_RADIUS, holding the last radius computed and the latitude it
        /// was computed for. Until a latitude-based call runs, the parameterless overload returns
        /// the initial 6378137.
        /// </summary>
        private static double LastEarthRadius = 6378137;
        private static double LastEarthRadiusLatitude = 0;

        /// <summary>
        /// Earth radius in meters against latitude in radians, in steps of π/36 from the equator up
        /// to π/2. WGS_84_EARTH_RADIUS interpolates linearly between neighbouring rows.
        /// </summary>
        private static double[,] EarthRadius = new double[,]
            {
                { 0,                    6378137 },
                { Math.PI / 36,         6377975.907 },
                { 2 * Math.PI / 36,     6377497.402 },
                { 3 * Math.PI / 36,     6376715.677 },
                { 4 * Math.PI / 36,     6375653.951 },
                { 5 * Math.PI / 36,     6374343.83 },
                { 6 * Math.PI / 36,     6372824.42 },
                { 7 * Math.PI / 36,     6371141.231 },
                { 8 * Math.PI / 36,     6369344.863 },
                { 9 * Math.PI / 36,     6367489.544 },
                { 10 * Math.PI / 36,    6365631.518 },
                { 11 * Math.PI / 36,    6363827.356 },
                { 12 * Math.PI / 36,    6362132.224 },
                { 13 * Math.PI / 36,    6360598.166 },
                { 14 * Math.PI / 36,    6359272.456 },
                { 15 * Math.PI / 36,    6358196.081 },
                { 16 * Math.PI / 36,    6357402.414 },
                { 17 * Math.PI / 36,    6356916.114 },
                { Math.PI / 2,          6356752.314 },
            };

        /// <summary>
        /// Starts at DateTime's default value, so the first latitude-based lookup always
        /// recomputes.
        /// </summary>
        private static DateTime LastEarthRadiusTime;

        /// <summary>
        /// Swaps the two 16-bit halves of the 32-bit mantissa, reads the result as a signed
        /// fraction scaled by 2^-31, then multiplies by 2^exponent. Example: if the swap yields
        /// 0x40000000 (2^30), the fraction is 0.5, and exponent 2 returns 2.0.
        /// </summary>
        private double Float2Double(int value, int exponent)
        {
            int t = value << 16;
            t |= value >> 16 & 65535;
            double outval = t;
            outval /= Math.Pow(2.0, 31.0);
            return outval * Math.Pow(2.0, exponent);
        }


        /// <summary>
        /// Returns the radius cached by the last latitude-based lookup without recomputing, so the
        /// value depends on which geometry call ran most recently.
        /// </summary>
        public static double WGS_84_EARTH_RADIUS()
        {
            return LastEarthRadius;
        }
        /// <summary>
        /// Reuses the cached radius while the last recompute is under a minute old and the latitude
        /// has moved less than π/36 from the one stored then; otherwise it recomputes and restamps
        /// both. Calls close together in time can therefore share a radius computed for a latitude
        /// almost a table step away.
        /// </summary>
        private static double WGS_84_EARTH_RADIUS(double currentLatitude)
        {
            if ((DateTime.UtcNow + CurrentStatus.UTCOffset - LastEarthRadiusTime).TotalMinutes < 1 &&
                Math.Abs((currentLatitude - LastEarthRadiusLatitude)) < (Math.PI / 36))
            {
                return LastEarthRadius;
            }
            LastEarthRadiusTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            LastEarthRadiusLatitude = currentLatitude;

            if (currentLatitude == 0)
            {
                LastEarthRadius = 6378137;
                return LastEarthRadius;
            }

            double absLatitude = Math.Abs(currentLatitude);
            // Works on the absolute latitude, so both hemispheres share the table. Example:
            // 1.5·π/36 falls between rows 1 and 2 with delta 0.5, giving 6377975.907 +
            // (6377497.402 - 6377975.907)·0.5 ≈ 6377736.65.
            for (int counter = 0; counter < 17; counter++)
            {
                double EarthLow = EarthRadius[counter, 0];
                double EarthHigh = EarthRadius[counter + 1, 0];
                if (absLatitude >= EarthLow && absLatitude <= EarthHigh)
                {
                    double LowRadius = EarthRadius[counter, 1];
                    double HighRadius = EarthRadius[counter + 1, 1];
                    double delta = (absLatitude - EarthLow) / (EarthHigh - EarthLow);
                    LastEarthRadius = LowRadius + (HighRadius - LowRadius) * delta;
                    return LastEarthRadius;
                }
            }
            // Reached when no pair of rows brackets the latitude; the equatorial value is then
            // stored and returned.
            LastEarthRadius = 6378137;
            return LastEarthRadius;
        }


        /// <summary>
        /// Lengthens segment AB by the same distance at both ends along its initial bearing: A
        /// moves backwards (bearing + π) and B moves forwards. Inputs and outputs are radians, and
        /// the returned longitudes are not wrapped.
        /// </summary>
        public static (double, double, double, double) ExtendLine2(double latA, double lonA, double latB, double lonB, double extension)
        {
            double distance = Haversine(latA, lonA, latB, lonB);
            double bearing = CalculateBearing(latA, lonA, latB, lonB);

            // Calculate new points
            (double newLatA, double newLonA) = MovePoint(latA, lonA, bearing + Math.PI, extension);
            (double newLatB, double newLonB) = MovePoint(latB, lonB, bearing, extension);

            return (newLatA, newLonA, newLatB, newLonB);
        }

        /// <summary>
        /// Spherical destination-point formula. It turns the distance into an angle using the
        /// radius looked up at the starting latitude, solves for the new latitude, then adds the
        /// longitude change; the longitude is returned without wrapping.
        /// </summary>
        private static (double, double) MovePoint(double lat, double lon, double bearingRad, double distance)
        {
            double R = WGS_84_EARTH_RADIUS(lat); // Earth radius in meters
            double angularDistance = distance / R; // Angular distance

            double latRad = Math.Asin(Math.Sin(lat) * Math.Cos(angularDistance) +
                                    Math.Cos(lat) * Math.Sin(angularDistance) * Math.Cos(bearingRad));
            double lonRad = lon + Math.Atan2(Math.Sin(bearingRad) * Math.Sin(angularDistance) * Math.Cos(lat),
                                    Math.Cos(angularDistance) - Math.Sin(lat) * Math.Sin(latRad));

            return (latRad, lonRad);
        }

        /// <summary>
        /// Initial great-circle bearing from point 1 to point 2, in radians within (-π, π], with 0
        /// toward north and values increasing toward east.
        /// </summary>
        private static double CalculateBearing(double lat1, double lon1, double lat2, double lon2)
        {
            double dLon = lon2 - lon1;

            double x = Math.Sin(dLon) * Math.Cos(lat2);
            double y = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);

            return Math.Atan2(x, y);
        }

        /// <summary>
        /// Great-circle distance by the haversine formula, using the table radius at the
        /// mid-latitude of the two points.
        /// </summary>
        private static double Haversine(double lat1, double lon1, double lat2, double lon2)
        {
            // Calculate differences in latitude and longitude
            double dlat = lat2 - lat1;
            double dlon = lon2 - lon1;

            double R = WGS_84_EARTH_RADIUS((lat1 + lat2) / 2);
            double distance = 2 * R * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(
                dlat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(
                    Math.Sin(dlon / 2), 2)));

            return distance;
        }

        /// <summary>
        /// Destination latitude after travelling distanceMeters along headingRadians, with the
        /// radius taken at the starting latitude.
        /// </summary>
        public static double CalculateNewLatitudeHaversine(double lat1, double distanceMeters, double headingRadians)
        {
            headingRadians = NormalizeRadians(headingRadians);

            // Angular distance covered in radians
            double angularDistance = distanceMeters / WGS_84_EARTH_RADIUS(lat1);

            // Calculate new latitude
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(angularDistance) +
                                    Math.Cos(lat1) * Math.Sin(angularDistance) * Math.Cos(headingRadians));

            return NormalizeRadians(lat2);
        }

        /// <summary>
        /// Computes the destination latitude again because the longitude formula needs its sine;
        /// the result equals the first half of CalculateNewPositionHaversine.
        /// </summary>
        public static double CalculateNewLongitudeHaversine(double lat1, double lon1, double distanceMeters, double headingRadians)
        {
            headingRadians = NormalizeRadians(headingRadians);

            // Angular distance covered in radians
            double angularDistance = distanceMeters / WGS_84_EARTH_RADIUS(lat1);

            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(angularDistance) +
                                    Math.Cos(lat1) * Math.Sin(angularDistance) * Math.Cos(headingRadians));

            // Calculate new longitude
            double lon2 = lon1 + Math.Atan2(Math.Sin(headingRadians) * Math.Sin(angularDistance) * Math.Cos(lat1),
                                            Math.Cos(angularDistance) - Math.Sin(lat1) * Math.Sin(lat2));

            // Wraps the longitude into [-π, π), so a move across the antimeridian comes back with
            // the opposite sign.
            return NormalizeRadians(lon2);
        }

        /// <summary>
        /// Computes both destination coordinates in one pass; the shift helpers below use this
        /// method.
        /// </summary>
        public static (double, double) CalculateNewPositionHaversine(double lat1, double lon1, double distanceMeters, double headingRadians)
        {
            // Angular distance covered in radians
            headingRadians = NormalizeRadians(headingRadians);

            double angularDistance = distanceMeters / WGS_84_EARTH_RADIUS(lat1);

            // Calculate new latitude
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(angularDistance) +
                                    Math.Cos(lat1) * Math.Sin(angularDistance) * Math.Cos(headingRadians));

            // Calculate new longitude
            double lon2 = lon1 + Math.Atan2(Math.Sin(headingRadians) * Math.Sin(angularDistance) * Math.Cos(lat1),
                                            Math.Cos(angularDistance) - Math.Sin(lat1) * Math.Sin(lat2));

            return (NormalizeRadians(lat2), NormalizeRadians(lon2));
        }

        /// <summary>
        /// Shifts by π, takes the remainder, adds 2π when the remainder is negative, then shifts
        /// back. Example: 4 gives (4 + π) % 2π ≈ 0.858, and subtracting π gives ≈ -2.283, which is
        /// 4 - 2π. Exactly π maps to -π.
        /// </summary>
        public static double NormalizeRadians(double radians)
        {
            // Normalize the result to be within the range [-π, π]
            double doublePi = 2 * Math.PI;

            double remainder = (radians + Math.PI) % doublePi;
            if (remainder < 0) remainder += doublePi;

            return remainder - Math.PI;
        }

        /// <summary>
        /// Maps any angle to [0, 2π). Example: -1 % 2π stays -1, because C# keeps the sign, and
        /// adding 2π gives ≈ 5.283.
        /// </summary>
        public static double NormalizeRadiansToPositive(double radians)
        {
            double circleSpan2 = 2 * Math.PI;
            // Normalize the input angle to ensure it's within the range [0, circleSpan2)
            double normalizedAngle = radians % circleSpan2;

            // Ensure the result is positive by adding circleSpan2 if necessary
            return (normalizedAngle < 0) ? normalizedAngle + circleSpan2 : normalizedAngle;
        }

        /// <summary>
        /// Moves a position along heading by the distance travelled in deltatime. Example: speed
        /// 0.02 and deltatime 0.5 give a shift of 0.02·1000·0.5 = 10 meters.
        /// </summary>
        public static (SLDouble, SLDouble) TrackingTimeCorrection(double LatRad, double LonRad, double speed, double deltatime, double heading)
        {
            double speedMeters = speed * 1000;//convert km/s to m/s
            double shift = speedMeters * deltatime;
            return TrackingShiftHaversine(LatRad, LonRad, shift, heading);
        }

        /// <summary>
        /// Wraps a shifted coordinate in an SLDouble. The name passed is the key string itself, not
        /// a TranslationSource lookup as in the property initializers.
        /// </summary>
        public static SLDouble TrackingShiftedLatitudeHaversine(double LatRad, double shift, double heading)
        {
            var shiftedLatitude = CalculateNewLatitudeHaversine(LatRad, shift, heading);
            return new SLDouble("Tracking_Name_ShiftedLatitude", shiftedLatitude, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);
        }

        /// <summary>
        /// Takes longitude first and latitude second, the reverse of
        /// CalculateNewLongitudeHaversine; it swaps them back when calling it.
        /// </summary>
        public static SLDouble TrackingShiftedLongitudeHaversine(double LonRad, double LatRad, double shift, double heading)
        {
            var shiftedLongitude = CalculateNewLongitudeHaversine(LatRad, LonRad, shift, heading);
            return new SLDouble("Tracking_Name_ShiftedLongitude", shiftedLongitude, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);
        }

        /// <summary>
        /// Shifts a point in one call and returns latitude and longitude as SLDoubles;
        /// GenerateParallelLineHaversineVincenty moves endpoints with this method.
        /// </summary>
        public static (SLDouble, SLDouble) TrackingShiftHaversine(double LatRad, double LonRad, double shift, double heading)
        {
            (var shiftedLatitude, var shiftedLongitude) = CalculateNewPositionHaversine(LatRad, LonRad, shift, heading);
            var shiftedLatitudeSL = new SLDouble("Tracking_Name_ShiftedLatitude", shiftedLatitude, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);
            var shiftedLongitudeSL = new SLDouble("Tracking_Name_ShiftedLongitude", shiftedLongitude, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);
            return (shiftedLatitudeSL, shiftedLongitudeSL);
        }

        /// <summary>
        /// Finds the point shift meters along heading, as measured by CalculateDistanceVincenty. A
        /// negative shift reverses the heading and uses the absolute length. Each pass adds the
        /// remaining error to the spherical guess: if a 100 m guess measures 99.8 m, the next guess
        /// is 100.2 m. After nine corrections it returns the last point even if the tolerance is
        /// not met.
        /// </summary>
        public static (SLDouble, SLDouble) TrackingShiftVincenty(double LatRad, double LonRad, double shift, double heading)
        {
            //For tracking shifts, this function iterates until within 1mm of provided shift
            if (shift < 0)
            {
                heading = NormalizeRadians(heading + Math.PI);
            }

            var shiftToUse = Math.Abs(shift);
            double newLat;
            double newLon;
            double shiftGuess = shiftToUse;

            (newLat, newLon) = CalculateNewPositionHaversine(LatRad, LonRad, shiftGuess, heading);
            double distanceActual = CalculateDistanceVincenty(LatRad, LonRad, newLat, newLon);

            double distanceDelta = shiftToUse - distanceActual;

            int counter = 1;

            while (Math.Abs(distanceDelta) > 1e-3 && counter < COASTING_LIMIT)
            {
                shiftGuess += distanceDelta;
                (newLat, newLon) = CalculateNewPositionHaversine(LatRad, LonRad, shiftGuess, heading); distanceActual = CalculateDistanceVincenty(LatRad, LonRad, newLat, newLon);
                distanceDelta = shiftToUse - distanceActual;
                counter++;
            }

            return (new SLDouble("Tracking_Name_ShiftedLatitude", newLat, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None), new SLDouble("Tracking_Name_ShiftedLongitude", newLon, E_ValueUnitTypes.None, E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.TwoDecimalPlaces, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None, double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None));
        }


        /// <summary>
        /// Returns groundspeed·cos(heading), with heading in radians clockwise from north. The axis
        /// headings 0, π/2, π and 3π/2 return exact values, avoiding the tiny nonzero cos(π/2).
        /// Other forms of those headings, such as -π/2, still go through cos.
        /// </summary>
        public static double CalculateVNorthFromVector(double heading, double groundspeed)
        {
            double vNorth = 0;
            if (heading == 0) vNorth = groundspeed;
            else if (heading == Math.PI) vNorth = -groundspeed;
            else if (heading == Math.PI / 2 || heading == 3 * Math.PI / 2) vNorth = 0;
            else
            {
                vNorth = groundspeed * Math.Cos(heading);
            }
            return vNorth;
        }

        /// <summary>
        /// North-south separation as the arc length R·dlat, using the radius at the mid-latitude.
        /// The result is negative when lat2 lies north of lat1. Example: lat1 0 and lat2 0.001 give
        /// about -6378 meters.
        /// </summary>
        public static double CalculateDistanceNorthFromLatsHaversine(double lat1, double lat2)
        {
            double dlat = lat2 - lat1;
            double distance = Math.Abs(WGS_84_EARTH_RADIUS((lat1 + lat2) / 2) * dlat);
            if (lat1 < lat2) return -distance;
            else return distance;
        }

        /// <summary>
        /// East counterpart of CalculateVNorthFromVector: groundspeed·sin(heading), with exact
        /// results at the four axis headings.
        /// </summary>
        public static double CalculateVEastFromVector(double heading, double groundspeed)
        {
            double vEast = 0;
            if (heading == Math.PI / 2) vEast = groundspeed;
            else if (heading == 3 * Math.PI / 2) vEast = -groundspeed;
            else if (heading == 0 || heading == Math.PI) vEast = 0;
            else
            {
                vEast = groundspeed * Math.Sin(heading);
            }
            return vEast;
        }

        /// <summary>
        /// East-west separation from the haversine formula with its latitude-difference term
        /// dropped, so it depends on both latitudes' cosines. The result is positive when lon2 is
        /// greater than lon1.
        /// </summary>
        public static double CalculateDistanceEastFromLongsHaversine(double lat1, double lon1, double lat2, double lon2)
        {
            double dlon = lon2 - lon1;

            double distance = Math.Abs(2 * WGS_84_EARTH_RADIUS((lat1 + lat2) / 2) * Math.Asin(Math.Sqrt(Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(
                    Math.Sin(dlon / 2), 2))));
            if (lon1 < lon2) return distance;
            else return -distance;
        }

        /// <summary>
        /// Feeds the LocationPoint coordinates straight into the trig functions, so they are
        /// treated as radians, but returns degrees in [0, 360). Example: a due-west bearing of -90°
        /// becomes 270.
        /// </summary>
        public static double CalculateHeadingAngleFromPoints(LocationPoint A, LocationPoint B)
        {
            double dLon = B.Longitude - A.Longitude;

            double y = Math.Sin(dLon) * Math.Cos(B.Latitude);
            double x = Math.Cos(A.Latitude) * Math.Sin(B.Latitude) - Math.Sin(A.Latitude) * Math.Cos(B.Latitude) * Math.Cos(dLon);

            double bearingRad = Math.Atan2(y, x);
            double bearingDeg = bearingRad * 180 / Math.PI;

            return (bearingDeg + 360) % 360;
        }

        /// <summary>
        /// Same initial-bearing formula as CalculateBearing, but public, returning radians in (-π,
        /// π].
        /// </summary>
        public static double CalculateHeadingRadFromLatLons(double Lat_A, double Lon_A, double Lat_B, double Lon_B)
        {
            double dLon = Lon_B - Lon_A;

            double y = Math.Sin(dLon) * Math.Cos(Lat_B);
            double x = Math.Cos(Lat_A) * Math.Sin(Lat_B) - Math.Sin(Lat_A) * Math.Cos(Lat_B) * Math.Cos(Lon_B - Lon_A);

            double bearingRad = Math.Atan2(y, x);

            return bearingRad;
        }

        /// <summary>
        /// Builds a line offset from Line by ShiftDistance along the A-to-B bearing plus π/2, which
        /// points to the right of the direction from A to B. The same heading, taken at A, is used
        /// for both endpoints. Without Vincenty, each endpoint is shifted once by the spherical
        /// distance. Only the four endpoint coordinates are assigned on the new SwathLine.
        /// </summary>
        public static SwathLine GenerateParallelLineHaversineVincenty(SwathLine Line, double ShiftDistance, bool UseVincenty = false)
        {
            SwathLine SLA = new SwathLine();
            double SLHeading = CalculateHeadingRadFromLatLons(Line.A_Latitude.Value, Line.A_Longitude.Value, Line.B_Latitude.Value, Line.B_Longitude.Value) + Math.PI / 2;

            if (UseVincenty)
            {
                double CorrectedShiftDistance = ShiftDistance;

                (SLA.A_Latitude, SLA.A_Longitude) = TrackingShiftHaversine(Line.A_Latitude.Value, Line.A_Longitude.Value, CorrectedShiftDistance, SLHeading);
                //calculate distance from shifted point to original line
                double CurrentShiftDistance = CalculateNormalDistanceToLineSegmentVincenty(Line.A_Latitude.Value, Line.A_Longitude.Value, Line.B_Latitude.Value, Line.B_Longitude.Value, SLA.A_Latitude.Value, SLA.A_Longitude.Value);
                double ShiftDistanceDelta = ShiftDistance - CurrentShiftDistance;
                int SLACounter = 1;
                // Adds the remaining error to the requested shift on each pass until A's normal
                // distance from the original line is within 1 mm. Example: asking 10 m and
                // measuring 9.99 m makes the next shift 10.01 m.
                while (Math.Abs(ShiftDistanceDelta) > 1e-3 && SLACounter < COASTING_LIMIT)
                {
                    CorrectedShiftDistance += ShiftDistanceDelta;
                    (SLA.A_Latitude, SLA.A_Longitude) = TrackingShiftHaversine(Line.A_Latitude.Value, Line.A_Longitude.Value, CorrectedShiftDistance, SLHeading);
                    CurrentShiftDistance = CalculateNormalDistanceToLineSegmentVincenty(Line.A_Latitude.Value, Line.A_Longitude.Value, Line.B_Latitude.Value, Line.B_Longitude.Value, SLA.A_Latitude.Value, SLA.A_Longitude.Value);
                    ShiftDistanceDelta = ShiftDistance - CurrentShiftDistance;
                    SLACounter++;
                }

                // Resets to the requested distance so that B's correction starts fresh rather than
                // from A's corrected value.
                CorrectedShiftDistance = ShiftDistance;
                (SLA.B_Latitude, SLA.B_Longitude) = TrackingShiftHaversine(Line.B_Latitude.Value, Line.B_Longitude.Value, CorrectedShiftDistance, SLHeading);
                //calculate distance from shifted point to original line
                CurrentShiftDistance = CalculateNormalDistanceToLineSegmentVincenty(Line.A_Latitude.Value, Line.A_Longitude.Value, Line.B_Latitude.Value, Line.B_Longitude.Value, SLA.B_Latitude.Value, SLA.B_Longitude.Value);
                ShiftDistanceDelta = CorrectedShiftDistance - CurrentShiftDistance;
                SLACounter = 1;
                while (Math.Abs(ShiftDistanceDelta) > 1e-3 && SLACounter < COASTING_LIMIT)
                {
                    CorrectedShiftDistance += ShiftDistanceDelta;
                    (SLA.B_Latitude, SLA.B_Longitude) = TrackingShiftHaversine(Line.B_Latitude.Value, Line.B_Longitude.Value, CorrectedShiftDistance, SLHeading);
                    CurrentShiftDistance = CalculateNormalDistanceToLineSegmentVincenty(Line.A_Latitude.Value, Line.A_Longitude.Value, Line.B_Latitude.Value, Line.B_Longitude.Value, SLA.B_Latitude.Value, SLA.B_Longitude.Value);
                    ShiftDistanceDelta = ShiftDistance - CurrentShiftDistance;
                    SLACounter++;
                }
            }
            else
            {
                double SLADist = ShiftDistance;
                (SLA.A_Latitude, SLA.A_Longitude) = TrackingShiftHaversine(Line.A_Latitude.Value, Line.A_Longitude.Value, SLADist, SLHeading);
                (SLA.B_Latitude, SLA.B_Longitude) = TrackingShiftHaversine(Line.B_Latitude.Value, Line.B_Longitude.Value, SLADist, SLHeading);
            }
            return SLA;
        }

        /// <summary>
        /// Overload that passes the SwathLine endpoints' Values to the coordinate form.
        /// </summary>
        public static double CalculateNormalDistanceToLineSegmentVincenty(SwathLine line, double CurrentLatitude, double CurrentLongitude)
        {
            return CalculateNormalDistanceToLineSegmentVincenty(line.A_Latitude.Value, line.A_Longitude.Value, line.B_Latitude.Value, line.B_Longitude.Value, CurrentLatitude, CurrentLongitude);
        }

        /// <summary>
        /// Overload that passes the SwathLine endpoints' Values to the coordinate form.
        /// </summary>
        public static double CalculateNormalDistanceToLineSegmentHaversine(SwathLine line, double CurrentLatitude, double CurrentLongitude)
        {
            return CalculateNormalDistanceToLineSegmentHaversine(line.A_Latitude.Value, line.A_Longitude.Value, line.B_Latitude.Value, line.B_Longitude.Value, CurrentLatitude, CurrentLongitude);
        }

        /// <summary>
        /// Combines the east and north components, each measured on the sphere, as a planar
        /// hypotenuse.
        /// </summary>
        public static double CalculateDistanceBetweenLatLonHaversine(LocationPoint P1, LocationPoint P2)
        {
            double xDist = CalculateDistanceEastFromLongsHaversine(P1.Latitude, P1.Longitude, P2.Latitude, P2.Longitude);
            double yDist = CalculateDistanceNorthFromLatsHaversine(P1.Latitude, P2.Latitude);
            double d3 = Math.Sqrt(Math.Pow(xDist, 2) + Math.Pow(yDist, 2));
            return d3;
        }
        /// <summary>
        /// Same calculation as the LocationPoint overload, taking the coordinates directly.
        /// </summary>
        public static double CalculateDistanceBetweenLatLonHaversine(double lat1, double lon1, double lat2, double lon2)
        {
            double xDist = CalculateDistanceEastFromLongsHaversine(lat1, lon1, lat2, lon2);
            double yDist = CalculateDistanceNorthFromLatsHaversine(lat1, lat2);
            double d3 = Math.Sqrt(Math.Pow(xDist, 2) + Math.Pow(yDist, 2));

            return d3;
        }

        /// <summary>
        /// Meridian distance from lat1 to lat2 by an iterative ellipsoidal series using the local
        /// constants a and f, returning 0 for equal latitudes. The loop runs until successive
        /// iterates differ by under 5e-11 or s reaches 100. In the second case the haversine north
        /// distance is returned instead.
        /// </summary>
        public static double CalculateDistanceNorthFromLatsVincenty(double lat1, double lat2)
        {
            double a = 3443.918466522678;
            double f = 0.0033528106647474805;
            int s = 1;
            if (lat1 == lat2)
            {
                return 0;
            }
            double wa, x, tm, c;
            double e = 0;
            double i = 0;
            double r = 0;
            double z = 0;
            double n = 0;
            double f1 = 0;
            double f2 = 0;
            double g = 1 - f;
            double h = g * Math.Tan(lat1);
            double j = g * Math.Tan(lat2);
            double o = 1 / Math.Sqrt(1 + h * h);
            double p = o * h;
            double q = 1 / Math.Sqrt(1 + j * j);
            double v = o * q;
            double w = v * j;
            double k = w * h;
            double l = 0;
            double qwe = l + 1;
            while (Math.Abs(qwe - l) > 5e-11 && s < 100) //l is lambda; only coords that would fall in here for our purposes are very close together lines
            {
                s++;
                tm = Math.Sin(l);
                x = Math.Cos(l);
                h = q * tm;
                j = w - p * q * x;
                n = Math.Sqrt(h * h + j * j);
                z = v * x + k;
                f2 = Math.Atan2(n, z);
                wa = v * tm / n;
                e = 1 - wa * wa;
                f1 = k + k;
                if (e > 0) f1 = z - f1 / e;
                r = f1 * f1 * 2 - 1;
                i = ((-3 * e + 4) * f + 4) * e * f / 16;
                qwe = l;
                l = ((r * z * i + f1) * n * i + f2) * wa;
                l = (1 - i) * l * f;
            }
            // The steps after the loop evaluate the closed-form series from the last iterate's
            // values.
            l = Math.Sqrt((1 / ((g * g)) - 1) * e + 1);
            l++;
            l = (l - 2) / l;
            i = 1 - l;
            i = (l * l / 4 + 1) / i;
            qwe = (0.375 * l * l - 1) * l;
            l = r * z;
            c = ((((n * n * 4 - 3) * (1 - r - r) * f1 * qwe / 6 - l) * qwe / 4 + f1) * n * qwe + f2) * i * a * g;
            if (s >= 100)
            {
                return CalculateDistanceNorthFromLatsHaversine(lat1, lat2);
            }
            else
            {
                // The series result is multiplied by 1852 and signed like
                // CalculateDistanceNorthFromLatsHaversine, negative when lat2 lies north of lat1.
                if (lat1 < lat2) return -Math.Abs(c) * 1852;
                else return Math.Abs(c) * 1852;
            }
        }

        /// <summary>
        /// Distance by the same iterative scheme as the north version, with both longitudes negated
        /// on entry. After 100 iterations it returns CalculateDistanceEastFromLongsHaversine
        /// instead.
        /// </summary>
        public static double CalculateDistanceEastFromLongsVincenty(double lat1, double plon1, double lat2, double plon2)
        {
            double lon1 = -plon1;
            double lon2 = -plon2;

            double a = 3443.918466522678;
            double f = 0.0033528106647474805;
            double d;
            int s = 1;

            // Points on opposite latitudes with longitudes exactly π apart are nudged by 0.00001
            // in lat1 before iterating.
            if (lat1 + lat2 == 0 && Math.Abs(lon1 - lon2) == Math.PI)
            {
                lat1 += 0.00001;
            }
            // Identical points, or equal latitudes with longitudes 2π apart within 5e-11, return 0
            // without iterating.
            if (lat1 == lat2 && (lon1 == lon2 || Math.Abs(Math.Abs(lon1 - lon2) - 2 * Math.PI) < 0.00000000005))
            {
                return 0;
            }
            double c = 0;
            double e = 0;
            double t = 0;
            double h = 0;
            double m = 0;
            double l = 0;
            double y = 0;

            double u = 1 - f;
            double i = u * Math.Tan(lat1);
            double j = u * Math.Tan(lat2);
            double ab = 1 / Math.Sqrt(1 + i * i);
            double p0 = ab * i;
            double v0 = 1 / Math.Sqrt(1 + j * j);
            double as0 = ab * v0;
            double ar = as0 * j;
            double ao = ar * i;
            double ad = lon2 - lon1;
            double ba = ad + 1;
            double a0 = 0;
            while (Math.Abs(ba - ad) > 0.00000000005 && s < 100) //l is lambda; only coords that would fall in here for our purposes are very close together lines
            {
                s++;
                double sinLam = Math.Sin(ad);
                double cosLam = Math.Cos(ad);
                i = v0 * sinLam;
                j = ar - p0 * v0 * cosLam;
                h = Math.Sqrt(i * i + j * j);
                m = as0 * cosLam + ao;
                y = Math.Atan2(h, m);
                a0 = as0 * sinLam / h;
                c = 1 - a0 * a0;
                l = ao + ao;
                if (c > 0) l = m - l / c;
                t = l * l * 2 - 1;
                e = ((-3 * c + 4) * f + 4) * c * f / 16;
                ba = ad;
                ad = ((t * m * e + l) * h * e + y) * a0;
                ad = (1 - e) * ad * f + lon2 - lon1;
            }
            ad = Math.Sqrt((1 / (u * u) - 1) * c + 1);
            ad++;
            ad = (ad - 2) / ad;
            e = 1 - ad;
            e = (ad * ad / 4 + 1) / e;
            ba = (0.375 * ad * ad - 1) * ad;
            ad = t * m;
            d = ((((h * h * 4 - 3) * (1 - t - t) * l * ba / 6 - ad) * ba / 4 + l) * h * ba + y) * e * a * u;
            if (s >= 100)
            {
                return CalculateDistanceEastFromLongsHaversine(lat1, lon1, lat2, lon2);
            }
            else
            {
                // Because of the negation on entry, lon1 < lon2 here means the first given
                // longitude was the larger one. The result is therefore positive when plon2 is at
                // least plon1, matching the haversine east sign.
                if (lon1 < lon2) return -Math.Abs(d) * 1852;
                else return Math.Abs(d) * 1852;
            }
        }

        /// <summary>
        /// Unsigned ellipsoidal distance, with the same scheme and guards as
        /// CalculateDistanceEastFromLongsVincenty. After 100 iterations it falls back to Haversine.
        /// TrackingShiftVincenty uses it as the measured length.
        /// </summary>
        public static double CalculateDistanceVincenty(double lat1, double plon1, double lat2, double plon2)
        {
            double lon1 = -plon1;
            double lon2 = -plon2;

            double a = 3443.918466522678;
            double f = 0.0033528106647474805;
            double d;
            int s = 1;
            if (lat1 + lat2 == 0 && Math.Abs(lon1 - lon2) == Math.PI)
            {
                lat1 += 0.00001;
            }
            if (lat1 == lat2 && (lon1 == lon2 || Math.Abs(Math.Abs(lon1 - lon2) - 2 * Math.PI) < 0.00000000005))
            {
                return 0;
            }
            double c = 0;
            double e = 0;
            double t = 0;
            double h = 0;
            double m = 0;
            double l = 0;
            double y = 0;

            double u = 1 - f;
            double i = u * Math.Tan(lat1);
            double j = u * Math.Tan(lat2);
            double ab = 1 / Math.Sqrt(1 + i * i);
            double p0 = ab * i;
            double v0 = 1 / Math.Sqrt(1 + j * j);
            double as0 = ab * v0;
            double ar = as0 * j;
            double ao = ar * i;
            double ad = lon2 - lon1;
            double ba = ad + 1;
            double a0 = 0;
            while (Math.Abs(ba - ad) > 0.00000000005 && s < 100) //l is lambda; only coords that would fall in here for our purposes are very close together lines
            {
                s++;
                double sinLam = Math.Sin(ad);
                double cosLam = Math.Cos(ad);
                i = v0 * sinLam;
                j = ar - p0 * v0 * cosLam;
                h = Math.Sqrt(i * i + j * j);
                m = as0 * cosLam + ao;
                y = Math.Atan2(h, m);
                a0 = as0 * sinLam / h;
                c = 1 - a0 * a0;
                l = ao + ao;
                if (c > 0) l = m - l / c;
                t = l * l * 2 - 1;
                e = ((-3 * c + 4) * f + 4) * c * f / 16;
                ba = ad;
                ad = ((t * m * e + l) * h * e + y) * a0;
                ad = (1 - e) * ad * f + lon2 - lon1;
            }
            ad = Math.Sqrt((1 / (u * u) - 1) * c + 1);
            ad++;
            ad = (ad - 2) / ad;
            e = 1 - ad;
            e = (ad * ad / 4 + 1) / e;
            ba = (0.375 * ad * ad - 1) * ad;
            ad = t * m;
            d = ((((h * h * 4 - 3) * (1 - t - t) * l * ba / 6 - ad) * ba / 4 + l) * h * ba + y) * e * a * u;
            if (s >= 100)
            {
                return Haversine(lat1, lon1, lat2, lon2);
            }
            else
            {
                return Math.Abs(d * 1852);
            }
        }

        /// <summary>
        /// Signed perpendicular distance from P to the line through A and B, built from P's offsets
        /// from each endpoint. D_a_p and D_n_p are P's east and north offsets measured from A;
        /// D_a_c and D_n_c are the same offsets measured from B. All four are computed before any
        /// special case is tested. P equal to either endpoint returns 0.
        /// </summary>
        public static double CalculateNormalDistanceToLineSegmentVincenty(double ALat, double ALon, double BLat, double BLon, double PLat, double PLon)
        {
            double D_a_p = CalculateDistanceEastFromLongsVincenty(ALat, ALon, ALat, PLon);
            double D_n_p = CalculateDistanceNorthFromLatsVincenty(ALat, PLat);

            double D_a_c = CalculateDistanceEastFromLongsVincenty(BLat, BLon, BLat, PLon);
            double D_n_c = CalculateDistanceNorthFromLatsVincenty(BLat, PLat);

            if ((ALat == PLat && ALon == PLon) || (BLat == PLat && BLon == PLon))
            {
                return 0;
            }
            else if (ALon == BLon)
            {
                if (PLon == ALon)
                {
                    return 0;
                }
                else
                {
                    if (ALat < BLat)
                    {
                        return D_a_p;
                    }
                    else
                    {
                        return -D_a_p;
                    }
                }
            }
            else if (ALat == BLat)
            {
                if (PLat == ALat)
                {
                    return 0;
                }
                else
                {
                    if (ALon < BLon)
                    {
                        return D_n_p;
                    }
                    else
                    {
                        return -D_n_p;
                    }
                }
            }
            else
            {
                // Treats the offsets as planar. The difference between P's offsets from B and from
                // A gives the line direction, and |AP| times the sine of the angle between that
                // direction and A's offset is the perpendicular distance; its sign shows P's side.
                // Example: an offset of east 3, north 4 at right angles to the line gives
                // 5·sin(90°) = 5.
                double Sgn_E = Math.Sqrt(D_n_p * D_n_p + D_a_p * D_a_p) * Math.Sin(Math.Atan2(D_n_c - D_n_p, D_a_c - D_a_p) - Math.Atan2(D_n_p, D_a_p));
                if (ALon < BLon)
                {
                    if (ALat < BLat)
                    {
                        return Sgn_E;
                    }
                    else
                    {
                        return Sgn_E;
                    }
                }
                else
                {
                    if (ALat < BLat)
                    {
                        return Sgn_E;
                    }
                    else
                    {
                        return Sgn_E;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same case analysis and formula as the Vincenty version, but takes each offset
        /// from the haversine north and east helpers, so it shares their sign conventions and the
        /// cached table radius.
        /// </summary>
        public static double CalculateNormalDistanceToLineSegmentHaversine(double ALat, double ALon, double BLat, double BLon, double PLat, double PLon)
        {
            double D_a_p = CalculateDistanceEastFromLongsHaversine(ALat, ALon, ALat, PLon);
            double D_n_p = CalculateDistanceNorthFromLatsHaversine(ALat, PLat);

            double D_a_c = CalculateDistanceEastFromLongsHaversine(BLat, BLon, BLat, PLon);
            double D_n_c = CalculateDistanceNorthFromLatsHaversine(BLat, PLat);

            if ((ALat == PLat && ALon == PLon) || (BLat == PLat && BLon == PLon))
            {
                return 0;
            }
            else if (ALon == BLon)
            {
                if (PLon == ALon)
                {
                    return 0;
                }
                else
                {
                    if (ALat < BLat)
                    {
                        return D_a_p;
                    }
                    else
                    {
                        return -D_a_p;
                    }
                }
            }
            else if (ALat == BLat)
            {
                if (PLat == ALat)
                {
                    return 0;
                }
                else
                {
                    if (ALon < BLon)
                    {
                        return D_n_p;
                    }
                    else
                    {
                        return -D_n_p;
                    }
                }
            }
            else
            {
                double Sgn_E = Math.Sqrt(D_n_p * D_n_p + D_a_p * D_a_p) * Math.Sin(Math.Atan2(D_n_c - D_n_p, D_a_c - D_a_p) - Math.Atan2(D_n_p, D_a_p));
                if (ALon < BLon)
                {
                    if (ALat < BLat)
                    {
                        return Sgn_E;
                    }
                    else
                    {
                        return Sgn_E;
                    }
                }
                else
                {
                    if (ALat < BLat)
                    {
                        return Sgn_E;
                    }
                    else
                    {
                        return Sgn_E;
                    }
                }
            }
        }
    }
}
