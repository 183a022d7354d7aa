/*
 * Holds one AIMMS record as plain properties, and turns it into one CSV row. The constructor
 * copies most raw values as they are. It decodes the packed time word into decimal hours and
 * stamps the record with the local time it was built, not with the AIMMS time. AIMMSRecString
 * prints the fields in a fixed order with the leg number first. AIMMSRecColumnHeader prints the
 * column names in that same order, so both methods must be changed together or the CSV columns
 * will shift.
 */
using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Serializable, so every property below is part of the serialized form, including the Falcon
    /// values and Sampletime.
    /// </summary>
    [Serializable]
    public class AIMMSRec
    {
        /// <summary>
        /// Hours, decoded from [23:16]Hour[15:8]Minutes[7:0]Seconds
        /// </summary>
        public double time { get; set; }
        /// <summary>
        /// Celsius
        /// </summary>
        public double temperature { get; set; }
        /// <summary>
        /// %
        /// </summary>
        public double RelativeHumidity { get; set; }
        /// <summary>
        /// hPa
        /// </summary>
        public double pStatic_BarometricPressure { get; set; }
        /// <summary>
        /// m/s
        /// </summary>
        public double uw_WindVectorNorth { get; set; }
        /// <summary>
        /// m/s
        /// </summary>
        public double vw_WindVectorEast { get; set; }
        /// <summary>
        /// True = Valid
        /// </summary>
        public bool WindSolutionStatus { get; set; }
        /// <summary>
        /// True = Valid
        /// </summary>
        public bool GPSSolutionStatus { get; set; }
        /// <summary>
        /// Radians
        /// </summary>
        public double phi_Roll { get; set; }
        /// <summary>
        /// Radians
        /// </summary>
        public double theta_Pitch { get; set; }
        /// <summary>
        /// Radians
        /// </summary>
        public double psi_Yaw_Heading { get; set; }
        /// <summary>
        /// m/s
        /// </summary>
        public double TrueAirSpeed { get; set; }
        /// <summary>
        /// m/s
        /// </summary>
        public double ww_WindVectorDown { get; set; }
        /// <summary>
        /// Radians
        /// </summary>
        public double beta_sideslipAngle { get; set; }
        /// <summary>
        /// hPa
        /// </summary>
        public double p_alpha_hat_AOAPressureDifferential { get; set; }
        /// <summary>
        /// Pa
        /// </summary>
        public double p_beta_hat_SideslipDifferential { get; set; }
        /// <summary>
        /// Timestamp when we recieved the data
        /// </summary>
        public DateTime Sampletime { get; set; }
        /// <summary>
        /// Falconaltitude and Falconspeed are stored and printed as passed in; nothing here
        /// converts them or gives their units.
        /// </summary>
        public double Falconaltitude { get; set; }
        public double Falconspeed { get; set; }
        /// <summary>
        /// Radians
        /// </summary>
        public double FalconHeadingRadian { get; set; }
        /// <summary>
        /// The parameters map one to one onto the properties in declaration order, except pTime,
        /// which is decoded rather than copied. The Falcon heading comes last and is in radians.
        /// </summary>
        public AIMMSRec(UInt32 pTime,
                        double pTemp,
                        double pRh,
                        double pStatic,
                        double pUw_WindVectorNorth,
                        double pVw_WindVectorEast,
                        bool pWindSolutionStatus,
                        bool pGPSSolutionStatus,
                        double pPhi_Roll,
                        double pTheta_Pitch,
                        double pPsi_YawHeading,
                        double pTas,
                        double pWw_WindVectorDown,
                        double pBeta_Sideslip,
                        double p_p_alpha_hat_AOAPressureDifferential,
                        double p_p_beta_hat_SideslipDifferential,
                        double paltitude,
                        double pspeed,
                        double pHeadingRad)
        {
            // Each byte is masked out and scaled into hours: hour byte / 65536 gives hours, minute
            // byte / 256 / 60 gives minutes as hours, and the second byte / 3600 gives seconds as
            // hours. For example 0x0E1E24 gives 14 + 30/60 + 36/3600 = 14.51. The bytes are read
            // as plain binary values, and the top byte is masked away.
            time = ((pTime & 0x00FF0000) / 65536.0) + ((pTime & 0x0000FF00) / 256.0 / 60.0) + ((pTime & 0x000000FF) / 3600.0);
            temperature = pTemp;
            RelativeHumidity = pRh;
            pStatic_BarometricPressure = pStatic;
            uw_WindVectorNorth = pUw_WindVectorNorth;
            vw_WindVectorEast = pVw_WindVectorEast;
            WindSolutionStatus = pWindSolutionStatus;
            GPSSolutionStatus = pGPSSolutionStatus;
            phi_Roll = pPhi_Roll;
            theta_Pitch = pTheta_Pitch;
            psi_Yaw_Heading = pPsi_YawHeading;
            TrueAirSpeed = pTas;
            ww_WindVectorDown = pWw_WindVectorDown;
            beta_sideslipAngle = pBeta_Sideslip;
            p_alpha_hat_AOAPressureDifferential = p_p_alpha_hat_AOAPressureDifferential;
            p_beta_hat_SideslipDifferential = p_p_beta_hat_SideslipDifferential;
            Falconaltitude = paltitude;
            Falconspeed = pspeed;
            FalconHeadingRadian = pHeadingRad;
            // This is the time the record was built, taken from UTC plus CurrentStatus.UTCOffset,
            // so it can differ from the decoded time field.
            Sampletime = DateTime.UtcNow + CurrentStatus.UTCOffset;

        }

        /// <summary>
        /// Every field gets a trailing comma except Sampletime, which ends the row, so a row has 21
        /// columns to match AIMMSRecColumnHeader.
        /// </summary>
        public string AIMMSRecString(int leg)
        {
            // The row is built by repeated string concatenation; each += makes a new string.
            String outString = "";

            outString += String.Format("{0},", leg);
            outString += String.Format("{0:F3},", time);
            outString += String.Format("{0:F3},", temperature);
            outString += String.Format("{0:F3},", RelativeHumidity);
            outString += String.Format("{0:F3},", pStatic_BarometricPressure);
            outString += String.Format("{0:F3},", uw_WindVectorNorth);
            outString += String.Format("{0:F3},", vw_WindVectorEast);
            // The bools print with default formatting, so the wind and GPS status columns read
            // True or False, not 1 or 0.
            outString += String.Format("{0},", WindSolutionStatus);
            outString += String.Format("{0},", GPSSolutionStatus);
            // Angles are stored in radians but written in degrees: deg = rad / π × 180, so 0.5 rad
            // prints as 28.648. The same conversion is used for pitch, yaw, sideslip and the
            // Falcon heading.
            outString += String.Format("{0:F3},", phi_Roll / Math.PI * 180.0);
            outString += String.Format("{0:F3},", theta_Pitch / Math.PI * 180.0);
            outString += String.Format("{0:F3},", psi_Yaw_Heading / Math.PI * 180.0);
            outString += String.Format("{0:F3},", TrueAirSpeed);
            outString += String.Format("{0:F3},", ww_WindVectorDown);
            outString += String.Format("{0:F3},", beta_sideslipAngle / Math.PI * 180.0);
            outString += String.Format("{0:F3},", p_alpha_hat_AOAPressureDifferential);
            outString += String.Format("{0:F3},", p_beta_hat_SideslipDifferential);
            outString += String.Format("{0:F3},", Falconaltitude);
            outString += String.Format("{0:F3},", Falconspeed);
            outString += String.Format("{0:F3},", FalconHeadingRadian / Math.PI * 180.0);
            // Sampletime uses the default DateTime format with no format specifier.
            outString += String.Format("{0}", Sampletime);


            return outString;
        }

        /// <summary>
        /// The names match AIMMSRecString column for column, but the angle columns keep their
        /// property names even though their values are in degrees.
        /// </summary>
        public string AIMMSRecColumnHeader()
        {
            string outString = "";
            outString += "Leg,";
            outString += "time,";
            outString += "temperature,";
            outString += "RelativeHumidity,";
            outString += "pStatic_BarometricPressure,";
            outString += "uw_WindVectorNorth,";
            outString += "vw_WindVectorEast,";
            outString += "WindSolutionStatus,";
            outString += "GPSSolutionStatus,";
            outString += "phi_Roll,";
            outString += "theta_Pitch,";
            outString += "psi_Yaw_Heading,";
            outString += "TrueAirSpeed,";
            outString += "ww_WindVectorDown,";
            outString += "beta_sideslipAngle,";
            outString += "p_alpha_hat_AOAPressureDifferential,";
            outString += "p_beta_hat_SideslipDifferential,";
            outString += "Falcon Altitude,";
            outString += "Falcon Speed,";
            outString += "Falcon Heading,";
            outString += "Sampletime";
            return outString;
        }
    }
}
