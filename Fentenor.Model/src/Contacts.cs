/*
 * Holds serializable model objects for an ADS-B traffic receiver and for a sensor unit's status.
 * ADSBContact's byte-array constructor decodes a 28-byte report starting with 0x14 into position,
 * altitude, speeds, heading, category, call sign and emergency code. It stamps the contact with
 * UtcNow plus CurrentStatus.UTCOffset, the same clock TimeDistance samples use, so
 * GetAverageCollisionSpeed can derive a closing speed from a contact's sample list. ADSBStatus
 * holds only heartbeat data and counters. AIMMSCPSStatus keeps heartbeat, identity, calibration
 * and configuration values read through two memory sections, copies the configuration subset, and
 * checks a 16-bit sum over section B.
 */
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;
using Newtonsoft.Json;
using System.Data.Entity.Validation;
using Fentenor.Units;
using Fentenor.Languages;

namespace Fentenor.Model
{
    /// <summary>
    /// A traffic contact decoded from a received report; every instance field carries [NotMapped],
    /// so Entity Framework stores nothing of it beyond what the base class maps.
    /// </summary>
    [Serializable]
    public class ADSBContact : BaseObjectNonActive, IWarningContact
    {
        /// <summary>
        /// Set only when the byte-array constructor accepts the message; otherwise it stays null.
        /// </summary>
        [NotMapped]
        public Byte[] RawBytes;
        /// <summary>
        /// Scale of the 23 magnitude bits of latitude and longitude: a raw value divided by it and
        /// multiplied by 180 gives degrees.
        /// </summary>
        private const Int32 Hex800000 = 0x800000; //=8388608

        /// <summary>
        /// Hashes by Id alone, so contacts with the same Id land in the same bucket of hash-based
        /// collections.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// Averages the speeds of consecutive sample pairs. Each pair gives the drop in distance
        /// divided by the elapsed hours and by 1000. Example: 10000 then 9000 one minute later
        /// gives 1000 / (1/60) / 1000 = 60. With fewer than two samples it returns 0.
        /// </summary>
        public double GetAverageCollisionSpeed()
        {
            if (this.TimeDistanceList.Count <= 1) return 0;
            double Speed = 0;
            for(int i=0;i< this.TimeDistanceList.Count-1; i++)
            {
                TimeDistance t1 = this.TimeDistanceList[i];
                TimeDistance t2 = this.TimeDistanceList[i + 1];
                double DistanceStep = t1.Distance - t2.Distance;
                double TimeStep = (t2.DateTime - t1.DateTime).TotalHours;
                Speed += DistanceStep / TimeStep / 1000;
            }
            // Each pair counts equally, whatever its time gap.
            return Speed / (this.TimeDistanceList.Count - 1);
        }

        /// <summary>
        /// Read in list order as oldest first, so a shrinking distance yields a positive speed.
        /// </summary>
        [NotMapped]
        public List<TimeDistance> TimeDistanceList = new List<TimeDistance>();

        [NotMapped]
        public double WarningState { get; set; } = 0;
        [NotMapped]
        public double WarningAngle { get; set; } = 0;

        [NotMapped]
        public byte InternalWarningId { get; set; } = 0;

        [NotMapped]
        public bool Alert = false;

        [NotMapped]
        public int TargetIdentity = 0;

        [NotMapped]
        public int ParticipantAddress = 0;

        [NotMapped]
        public bool LatLonValid = false;

        [NotMapped]
        public SLDouble Latitude = new SLDouble(TranslationSource.Instance["Global_Text_Latitude"], 0, E_ValueUnitTypes.None);
        [NotMapped]
        public SLDouble Longitude = new SLDouble(TranslationSource.Instance["Global_Text_Longitude"], 0, E_ValueUnitTypes.None);

        [NotMapped]
        public bool AltitudeValid = false;

        [NotMapped]
        public SLDouble Altitude = new SLDouble(TranslationSource.Instance["Global_Text_Altitude"], 0, E_ValueUnitTypes.vu_Meters);

        [NotMapped]
        public E_ADSBTrackValidity TrackValiditiy = E_ADSBTrackValidity.NotValid;

        [NotMapped]
        public E_ADSBReportUpdated ReportUpdated = E_ADSBReportUpdated.Extrapolated;

        [NotMapped]
        public E_ADSBAirborneGround AirborneGround = E_ADSBAirborneGround.Airborne;

        [NotMapped]
        public E_ADSB_NIC Integrity = default(E_ADSB_NIC);

        [NotMapped]
        public E_ADSB_NACp Accuracy = default(E_ADSB_NACp);

        [NotMapped]
        public bool GroundSpeedValid = false;

        [NotMapped]
        public SLDouble GroundSpeed = new SLDouble(TranslationSource.Instance["Global_Text_GroundSpeed"], 0, E_ValueUnitTypes.vu_MetersPerSecond);

        [NotMapped]
        public E_ADSBVerticalSpeedState VerticalSpeedState = E_ADSBVerticalSpeedState.Valid;

        [NotMapped]
        public SLDouble VerticalSpeed = new SLDouble(TranslationSource.Instance["Tracking_Name_VerticalSpeed"], 0, E_ValueUnitTypes.vu_metersPerMinute);

        [NotMapped]
        public SLDouble Heading = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_Heading"], 0, E_ValueUnitTypes.Angle);

        [NotMapped]
        public E_ADSBEmitterCategory EmitterCategory = E_ADSBEmitterCategory.NoInfo;

        [NotMapped]
        public string CallSign = "";

        [NotMapped]
        public E_ADSBEmergencyPriorityCode EmergencyPriorityCode = E_ADSBEmergencyPriorityCode.NoEmergency;

        [NotMapped]
        public DateTime ReceptionTime = new DateTime();

        [NotMapped]
        public bool TestContact = false;

        public ADSBContact()
        {

        }

        /// <summary>
        /// Any other length or first byte returns at once, leaving every field at its default and
        /// RawBytes null; a null array throws on the length check.
        /// </summary>
        public ADSBContact(Byte[] b)
        {
            //creates contact based on a received warning message
            if (b.Length != 28 || b[0] != 0x14) return;
            this.RawBytes = b;
            // Byte 1 holds the alert flag in bit 4 and the target identity in its low nibble.
            this.Alert = (b[1] & 0x10) > 0;
            this.TargetIdentity = (b[1] & 0x0F);
            // Bytes 2 to 4 form a big-endian 24-bit address, e.g. 0x12 0x34 0x56 gives 0x123456.
            this.ParticipantAddress = b[2] * 0x10000 + b[3] * 0x100 + b[4];
            // The high nibble of byte 13 is the integrity code; 12 to 15 become Unknown and 0 to
            // 11 are cast directly.
            if((b[13] & 0xF0)>> 4 > 11)
            {
                this.Integrity = E_ADSB_NIC.Unknown;
            }
            else
            {
                this.Integrity = (E_ADSB_NIC)((b[13] & 0xF0) >> 4);
            }
            // Latitude and longitude are 24-bit values whose top bit is taken from bytes 5 and 8
            // as a sign flag; i2 and j2 hold the low 23 bits.
            Int32 i2 = (b[5] & 0x7F) * 0x10000 + b[6] * 0x100 + b[7];
            bool LatSign = (b[5] & 0x80) > 0;
            Int32 j2 = (b[8] & 0x7F) * 0x10000 + b[9] * 0x100 + b[10];
            bool LonSign = (b[8] & 0x80) > 0;
            // An all-zero position with integrity 0 counts as no position, and Latitude and
            // Longitude keep their previous values.
            LatLonValid = (i2>0 | LatSign || j2>0 || LonSign || this.Integrity>0);
            if (this.LatLonValid)
            {
                if (!LatSign)
                {
                    // Example: i2 = 0x200000 gives 0.25 * 180 = 45.
                    this.Latitude.UserValue = (i2 / (double)Hex800000) * 180;
                }
                else
                {
                    // Two's complement: with the sign bit set, i2 = 0x400000 gives (-8388608 +
                    // 4194304) / 8388608 * 180 = -90.
                    this.Latitude.UserValue = ((-Hex800000 + i2) / (double)Hex800000) * 180;
                }
                if (!LonSign)
                {
                    this.Longitude.UserValue = (j2 / (double)Hex800000) * 180;
                }
                else
                {
                    this.Longitude.UserValue = ((-Hex800000 + j2) / (double)Hex800000) * 180;
                }
            }
            // Twelve bits from byte 11 and the high nibble of byte 12; 4095 marks no altitude, and
            // the stored value is left untouched then.
            Int32 h = b[11] * 16 + ((b[12] & 0xF0) >> 4);
            this.AltitudeValid = (h < 4095);
            if (this.AltitudeValid)
            {
                // Steps of 25 from -1000, so h = 40 gives 0 and h = 44 gives 100, divided by the
                // SLDouble conversion factor before storing.
                this.Altitude.Value = (h * 25d - 1000) / SLDouble.LengthMediumConversionToEnglish;
            }
            // The low nibble of byte 12 holds track validity in bits 0 and 1, the updated or
            // extrapolated flag in bit 2 and airborne or ground in bit 3.
            this.TrackValiditiy = (E_ADSBTrackValidity)(b[12] & 0x03);
            this.ReportUpdated = (E_ADSBReportUpdated)((b[12] & 0x04) >> 2);
            this.AirborneGround = (E_ADSBAirborneGround)((b[12] & 0x08) >> 3);
            // The low nibble of byte 13 is the accuracy code, with 12 to 15 mapped to Unknown.
            if((b[13] & 0x0F) > 11)
            {
                this.Accuracy = E_ADSB_NACp.Unknown;
            }
            else
            {
                this.Accuracy = (E_ADSB_NACp)(b[13] & 0x0F);
            }
            // Twelve bits from byte 14 and the high nibble of byte 15, e.g. 0x01 and 0x00 give 16;
            // 4095 marks no speed.
            this.GroundSpeedValid = (b[14] << 4) + ((b[15] & 0xF0) >> 4) < 4095;
            if (this.GroundSpeedValid)
            {
                this.GroundSpeed.Value = (((b[14]) << 4) + ((b[15] & (0xF0)) >> 4) ) / SLDouble.SpeedFastConversionToNautical;
            }
            // Twelve bits from the low nibble of byte 15 and byte 16, counting in units of 64 and
            // read as signed.
            Int32 h2 = (b[15] & 0x0F) * 0x100 + b[16];
            // 510 and 3586 are out-of-range markers. 0x800 counts as Valid but leaves
            // VerticalSpeed unchanged, as does every non-Valid state.
            if (h2 == 2 * 255) this.VerticalSpeedState = E_ADSBVerticalSpeedState.Above32576FPSAscend;
            else if (h2 == 3586) this.VerticalSpeedState = E_ADSBVerticalSpeedState.Above32576FPSDescend;
            else if (h2 == 0x800) this.VerticalSpeedState = E_ADSBVerticalSpeedState.Valid;
            else if (h2 < 2 * 255)
            {
                this.VerticalSpeedState = E_ADSBVerticalSpeedState.Valid;
                // Example: h2 = 10 gives 640 before the conversion factor.
                this.VerticalSpeed.Value = h2 * 64f /SLDouble.SpeedMediumConversionToEnglish;
            }
            else if (h2 > 3586)
            {
                this.VerticalSpeedState = E_ADSBVerticalSpeedState.Valid;
                // Values above 3586 are negative: h2 = 4095 gives (-4096 + 4095) * 64 = -64.
                this.VerticalSpeed.Value = (-4096+h2) * 64f / SLDouble.SpeedMediumConversionToEnglish;
            }
            else this.VerticalSpeedState = E_ADSBVerticalSpeedState.Error;
            // One byte spans the full circle, so 64 gives 90 and 128 gives 180.
            this.Heading.UserValue = (b[17]) * 360f / (256f);

            // Codes 8, 13 and 16 become Unassigned, 22 and above become Reserved, and the rest are
            // cast directly.
            if (b[18] == 8 || b[18] == 13 || (b[18] == 16))
            {
                this.EmitterCategory = E_ADSBEmitterCategory.Unassigned;
            }
            else if (b[18] >= 22)
            {
                this.EmitterCategory = E_ADSBEmitterCategory.Reserved;
            }
            else
            {
                this.EmitterCategory = (E_ADSBEmitterCategory)b[18];
            }

            // Bytes 19 to 26 give exactly eight characters, with any padding kept.
            this.CallSign = Encoding.ASCII.GetString(b, 19, 8);

            // The high nibble of byte 27 is the emergency code; 7 and above become Reserved.
            if ((b[27] & 0xF0) >> 4 >= 7)
            {
                this.EmergencyPriorityCode = E_ADSBEmergencyPriorityCode.Reserved;
            }
            else
            {
                this.EmergencyPriorityCode = (E_ADSBEmergencyPriorityCode)((b[27] & 0xF0) >> 4);
            }
            // Uses the same offset clock as TimeDistance, so reception times and samples compare
            // directly.
            this.ReceptionTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
        }
    }

    /// <summary>
    /// One distance sample for GetAverageCollisionSpeed, timestamped when it is created.
    /// </summary>
    [Serializable]
    public class TimeDistance : BaseObjectNonActive
    {
        public DateTime DateTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
        public double Distance = 0;
        public TimeDistance(double pdistance)
        {
            this.Distance = pdistance;
        }
    }


    /// <summary>
    /// Receiver heartbeat state and report counters; all its properties carry [NotMapped].
    /// </summary>
    [Serializable]
    public class ADSBStatus : BaseObjectNonActive
    {
        [NotMapped]
        public bool HeartBeating { get; set; } = false;

        [NotMapped]
        public DateTime LastHeartbeat { get; set; }

        [NotMapped]
        public int Status { get; set; }
        [NotMapped]
        public int UpLinksReceived { get; set; }
        [NotMapped]
        public int ReportsReceived { get; set; }
        [NotMapped]
        public int UpLinksReceivedCounter { get; set; }
        [NotMapped]
        public int ReportsReceivedCounter { get; set; }

        [NotMapped]
        public bool SavedAddress { get; set; } = false;


        public ADSBStatus()
        {

        }
    }

    /// <summary>
    /// Sensor unit state. Live readings and heartbeat fields carry [NotMapped], while identity,
    /// calibration, configuration and memory-section bookkeeping are mapped.
    /// </summary>
    [Serializable]
    public class AIMMSCPSStatus: BaseObjectNonActive
    {
        [NotMapped]
        public bool HeartBeating { get; set; } = false;
        [NotMapped]
        public bool HeartHasBeat { get; set; } = false;

        /// <summary>
        /// This timestamp and the request-start timestamps below default to the construction time
        /// on the offset clock.
        /// </summary>
        public DateTime LastBootLoader { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        [NotMapped]
        public DateTime LastHeartbeat { get; set; }

        [NotMapped]
        public bool HasKey { get; set; } = false;

        [NotMapped]
        public VersionInfo FirmwareVersionInfo { get; set; } = new VersionInfo();

        [NotMapped]
        public bool ReceivedStatus { get; set; } = false;

        public int SN { get; set; } = 0;
        public int Mfg_Date_Month { get; set; } = 0;
        public int Mfg_Date_Day { get; set; } = 0;
        public int Mfg_Date_Year { get; set; } = 0;
        public string ID_String { get; set; } = "";
        public int Serial_2 { get; set; } = 0;
        public int Cal_Date_Month { get; set; } = 0;
        public int Cal_Date_Day { get; set; } = 0;
        public int Cal_Date_Year { get; set; } = 0;
        public double HW_Version { get; set; } = 0;
        public int HW_Ver1 { get; set; } = 0;
        public int HW_Ver2 { get; set; } = 0;

        /// <summary>
        /// The memory-section pointers start at -1.
        /// </summary>
        [NotMapped]
        public int MemorySectionAWritePointer { get; set; } = -1;

        public bool MemorySectionAReceived { get; set; } = false;
        public int MemorySectionAReadPointer { get; set; } = -1;

        [NotMapped]
        public DateTime LastAngularRate { get; set; }

        public DateTime MemorySectionAReadRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        public DateTime MemorySectionAWriteRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// A fixed 15-byte buffer for section A writes.
        /// </summary>
        public byte[] MemorySectionAWriteBytes { get; set; } = new byte[15];

        [NotMapped]
        public double RollAgularRate { get; set; }
        [NotMapped]
        public double PitchAgularRate { get; set; }
        [NotMapped]
        public double YawAgularRate { get; set; }

        [NotMapped]
        public DateTime LastAcceleration { get; set; }
        [NotMapped]
        public double XAcceleration { get; set; }
        [NotMapped]
        public double YAcceleration { get; set; }
        [NotMapped]
        public double ZAcceleration { get; set; }
        [NotMapped]
        public int Status1 { get; set; }
        [NotMapped]
        public int Status2 { get; set; }

        public bool MemorySectionBReceived { get; set; } = false;
        
        public int MemorySectionBReadPointer { get; set; } = -1;
        /// <summary>
        /// A four-byte scratch buffer for section B.
        /// </summary>
        public byte[] FloatByteBTemp = new byte[4];

        /// <summary>
        /// Holds 56 section B values, but ComputeReceivedCheckSum sums only the first 52.
        /// </summary>
        public int[] FlashBIntArray = new int[56];

        public DateTime MemorySectionBReadRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        public DateTime MemorySectionBWriteRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        public int MemorySectionBWritePointer { get; set; } = -1;
        public bool MemorySectionBMatch { get; set; } = false;

        public bool CAN_Broadcast_On { get; set; } = true;
        public int BDCast_Period { get; set; } = 0;

        public bool DOLog { get; set; } = false;
        public int Log_Period { get; set; } = 0;

        public bool RS232Out_STDMET { get; set; } = false;
        public bool RS232OUT_ACState { get; set; } = false;

        public int RS232_Baud { get; set; } = 0;
       
        public E_AntennaOrientation Ant_Orient { get; set; } = E_AntennaOrientation.None;
        public E_ADPOrientation Probe_Orient { get; set; } = E_ADPOrientation.None;

        public int X_GPS1 { get; set; } = 0;
        public int Y_GPS1 { get; set; } = 0;
        public int Z_GPS1 { get; set; } = 0;
        public int X_GPS2 { get; set; } = 0;
        public int Y_GPS2 { get; set; } = 0;
        public int Z_GPS2 { get; set; } = 0;

        public int Encl_Roll { get; set; } = 0;
        public int Encl_Pitch { get; set; } = 0;
        public int Encl_Yaw { get; set; } = 0;

        public double ETA_Dyn { get; set; } = 0;

        public double CP0 { get; set; } = 0;
        public double CP_Alpha { get; set; } = 0;
        public double CP_Beta { get; set; } = 0;

        public double B0 { get; set; } = 0;
        public double B_Alpha { get; set; } = 0;
        public double B_Beta { get; set; } = 0;

        public double A0 { get; set; } = 0;
        public double A_Alpha { get; set; } = 0;
        public double A_Beta { get; set; } = 0;

        public double Phi_Offset { get; set; } = 0;
        public double Theta_Offset { get; set; } = 0;
        public double PSI_Offset { get; set; } = 0;

        public double Baseline { get; set; } = 0;
        public double ADP_OFF_X { get; set; } = 0;
        public double ADP_OFF_Y { get; set; } = 0;

        public int SectionBCumChkSum { get; set; } = 0;

        public int DF_Chksum { get; set; } = 0;

        /// <summary>
        /// Copies identity, calibration and configuration values into a fresh instance. Heartbeat
        /// flags, sensor readings, memory pointers, buffers, checksums, HW_Ver1 and HW_Ver2 keep
        /// their defaults, and the timestamps take the time of the call.
        /// </summary>
        public AIMMSCPSStatus Copy()
        {
            AIMMSCPSStatus newstatus = new AIMMSCPSStatus();
            newstatus.SN = this.SN;
            newstatus.Mfg_Date_Month = this.Mfg_Date_Month;
            newstatus.Mfg_Date_Day = this.Mfg_Date_Day;
            newstatus.Mfg_Date_Year = this.Mfg_Date_Year;
            newstatus.ID_String = this.ID_String;
            newstatus.Serial_2 = this.Serial_2;
            newstatus.Cal_Date_Month = this.Cal_Date_Month;
            newstatus.Cal_Date_Day = this.Cal_Date_Day;
            newstatus.Cal_Date_Year = this.Cal_Date_Year;
            newstatus.HW_Version = this.HW_Version;
            newstatus.RS232_Baud = this.RS232_Baud;

            newstatus.CAN_Broadcast_On = this.CAN_Broadcast_On;
            newstatus.RS232Out_STDMET = this.RS232Out_STDMET;
            newstatus.RS232OUT_ACState = this.RS232OUT_ACState;
            newstatus.BDCast_Period = this.BDCast_Period;
            newstatus.DOLog = this.DOLog;
            newstatus.Log_Period = this.Log_Period;

            newstatus.Ant_Orient = this.Ant_Orient;

            newstatus.Baseline = this.Baseline;
            newstatus.ADP_OFF_X = this.ADP_OFF_X;
            newstatus.ADP_OFF_Y = this.ADP_OFF_Y;

            newstatus.Probe_Orient = this.Probe_Orient;

            newstatus.CP0 = this.CP0;
            newstatus.CP_Alpha = this.CP_Alpha;
            newstatus.CP_Beta = this.CP_Beta;

            newstatus.A0 = this.A0;
            newstatus.A_Alpha = this.A_Alpha;
            newstatus.A_Beta = this.A_Beta;

            newstatus.B0 = this.B0;
            newstatus.B_Alpha = this.B_Alpha;
            newstatus.B_Beta = this.B_Beta;

            newstatus.ETA_Dyn = this.ETA_Dyn;
            newstatus.X_GPS1 = this.X_GPS1;
            newstatus.Y_GPS1 = this.Y_GPS1;
            newstatus.Z_GPS1 = this.Z_GPS1;
            newstatus.X_GPS2 = this.X_GPS2;
            newstatus.Y_GPS2 = this.Y_GPS2;
            newstatus.Z_GPS2 = this.Z_GPS2;

            newstatus.Encl_Roll = this.Encl_Roll;
            newstatus.Encl_Pitch = this.Encl_Pitch;
            newstatus.Encl_Yaw = this.Encl_Yaw;

            newstatus.Phi_Offset = this.Phi_Offset;
            newstatus.Theta_Offset = this.Theta_Offset;
            newstatus.PSI_Offset = this.PSI_Offset;

            return newstatus;
        }

        /// <summary>
        /// Sums FlashBIntArray[0] to [51] and keeps the low 16 bits, e.g. a total of 70000 becomes
        /// 70000 &amp; 65535 = 4464. Elements 52 to 55 are left out.
        /// </summary>
        public void ComputeReceivedCheckSum()
        {
            this.SectionBCumChkSum = 0;
            for (int i = 0; i <= 51; i++)
            {
                this.SectionBCumChkSum += this.FlashBIntArray[i];

            }
            this.SectionBCumChkSum = this.SectionBCumChkSum & 65535;
  
        }

        /// <summary>
        /// Compares the received checksum with the computed one, so ComputeReceivedCheckSum must
        /// run first; otherwise it compares against 0 or a stale sum. The mask keeps the comparison
        /// 16-bit even if SectionBCumChkSum was set directly.
        /// </summary>
        public bool SectionBChecksumGood()
        {
            return (this.DF_Chksum == (this.SectionBCumChkSum & 65535));
        }

        public AIMMSCPSStatus()
        {

        }
    }

}
