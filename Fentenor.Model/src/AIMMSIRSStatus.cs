using Newtonsoft.Json;
using Fentenor.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Fentenor.Model
{
    /// <summary>
    /// Mutable status of one IRS unit. Status, heartbeat and firmware fields are NotMapped, so only
    /// identity, calibration and memory read/write progress are persisted.
    /// </summary>
    [Serializable]
    /// <summary>
    /// IRS a sperate device, but is connected directly to the AIMM
    /// IRS = Inertial Reference Station
    /// </summary>
    public class AIMMSIRSStatus : BaseObjectNonActive
    {
        #region Status

        /// <summary>
        /// When did we last hear from the IRS
        /// </summary>
        [NotMapped]
        public DateTime LastHeartbeat { get; set; }

        /// <summary>
        /// Current status of the IRS
        /// </summary>
        [NotMapped]
        public int Status { get; set; }

        /// <summary>
        /// Check to see if we have kept getting at least a status message form the IRS
        /// </summary>
        [NotMapped]
        public bool HeartBeating { get; set; } = false;

        /// <summary>
        /// When was the last BootLoader started
        /// </summary>
        public DateTime LastBootLoader { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// Create a new Item based in this one
        /// </summary>
        /// <returns></returns>
        public AIMMSIRSStatus Copy()
        {
            // The copy takes only the Section B identity and calibration fields. Status,
            // heartbeat, memory pointers, SensorType and HW_Ver1/HW_Ver2 keep their defaults on
            // the new item.
            AIMMSIRSStatus r = new AIMMSIRSStatus();
            r.SN = this.SN;
            r.Mfg_Date_Month = this.Mfg_Date_Month;
            r.Mfg_Date_Day = this.Mfg_Date_Day;
            r.Mfg_Date_Year = this.Mfg_Date_Year;
            r.ID_String = this.ID_String;
            r.Serial_2 = this.Serial_2;
            r.Cal_Date_Month = this.Cal_Date_Month;
            r.Cal_Date_Day = this.Cal_Date_Day;
            r.Cal_Date_Year = this.Cal_Date_Year;
            r.HW_Version = this.HW_Version;
            r.CAN_Broadcast_On = this.CAN_Broadcast_On;
            r.BDCast_Period = this.BDCast_Period;
            r.FILTER_FREQ = this.FILTER_FREQ;
            // CopyTo writes into the new item's arrays, which keep their fresh lengths of 10 or 3.
            // A source array longer than its target throws, so the lengths must stay in step.
            CAL_ORX_AX.CopyTo(r.CAL_ORX_AX, 0);
            CAL_ORX_AY.CopyTo(r.CAL_ORX_AY, 0);
            CAL_ORX_GYRO.CopyTo(r.CAL_ORX_GYRO, 0);
            CAL_ORY_AX.CopyTo(r.CAL_ORY_AX, 0);
            CAL_ORY_AY.CopyTo(r.CAL_ORY_AY, 0);
            CAL_ORY_GYRO.CopyTo(r.CAL_ORY_GYRO, 0);
            CAL_ORZ_AX.CopyTo(r.CAL_ORZ_AX, 0);
            CAL_ORZ_AY.CopyTo(r.CAL_ORZ_AY, 0);
            CAL_ORZ_GYRO.CopyTo(r.CAL_ORZ_GYRO, 0);
            // The MU and ETA arrays hold 3 values each, not 10.
            CAL_MU_1.CopyTo(r.CAL_MU_1, 0);
            CAL_MU_2.CopyTo(r.CAL_MU_2, 0);
            CAL_MU_3.CopyTo(r.CAL_MU_3, 0);
            CAL_ETA_1.CopyTo(r.CAL_ETA_1, 0);
            CAL_ETA_2.CopyTo(r.CAL_ETA_2, 0);
            CAL_ETA_3.CopyTo(r.CAL_ETA_3, 0);
            CAL_A_X.CopyTo(r.CAL_A_X, 0);
            CAL_A_Y.CopyTo(r.CAL_A_Y, 0);
            CAL_A_Z.CopyTo(r.CAL_A_Z, 0);
            CAL_GYRO_P.CopyTo(r.CAL_GYRO_P, 0);
            CAL_GYRO_Q.CopyTo(r.CAL_GYRO_Q, 0);
            CAL_GYRO_R.CopyTo(r.CAL_GYRO_R, 0);

            // The returned item shares no arrays with this one, so changing its calibration values
            // leaves this instance untouched.
            return r;
        }

        //
        //Response buffer for Section A
        //
        /// <summary>
        /// With the info we get from section A, build the firmware version info.
        /// </summary>
        [NotMapped]
        public VersionInfo FirmwareVersionInfo { get; set; } = new VersionInfo();

        /// <summary>
        /// Received the complete status info that there is an IRS and it's doing fine
        /// </summary>
        [NotMapped]
        public bool ReceivedStatus { get; set; } = false;

        #endregion
        #region Memory Section A Read and Write Functions

        /// <summary>
        /// Did we everget Section A Memory
        /// </summary>
        public bool MemorySectionAReceived { get; set; } = false;

        /// <summary>
        /// The last one we read
        /// </summary>
        public int MemorySectionAReadPointer { get; set; } = -1;

        /// <summary>
        /// When did we last request a section A read,so we know how long it's been and know if we need to re-request
        /// </summary>
        public DateTime MemorySectionAReadRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        //
        // Write Section A Memory
        //

        /// <summary>
        /// When did we last request a write section A
        /// </summary>
        public DateTime MemorySectionAWriteRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// The last set of bytes we wrote
        /// </summary>
        public byte[] MemorySectionAWriteBytes { get; set; } = new byte[15];

        /// <summary>
        /// IRS is doing a confusing movie around this. 0 means just received
        /// on the next one it's hunting for was SHOULD have been the last one.
        /// </summary>
        public int MemorySectionAWritePointer { get; set; } = -1;

        #endregion
        #region Memory Section B Read and Write Functions. 

        /// <summary>
        /// Did we everget Section B Memory
        /// </summary>
        public bool MemorySectionBReceived { get; set; } = false;

        /// <summary>
        /// The last one we read
        /// </summary>
        public int MemorySectionBReadPointer { get; set; } = -1;

        /// <summary>
        /// When did we last request a section B read,so we know how long it's been and know if we need to re-request
        /// </summary>
        public DateTime MemorySectionBReadRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        //
        // Write Section B Memory
        //

        /// <summary>
        /// When did we last request a write section B
        /// </summary>
        public DateTime MemorySectionBWriteRequestStart { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// IRS is doing a confusing movie around this. 0 means just received
        /// on the next one it's hunting for was SHOULD have been the last one.
        /// </summary>
        public int MemorySectionBWritePointer { get; set; } = -1;

        #endregion
        #region Section B: Instructions - Checksum functions, converting byte to float. Placed in here as these are not functions called from event

        /// <summary>
        /// A temporary holder for the 4 bytes of a float when we convert them
        /// </summary>
        public byte[] FloatByteTemp = new byte[4];

        /// <summary>
        /// An array of ints that is fully  loaded during Section B Processing
        /// </summary>
        public int[] FlashBIntArray = new int[230];

        /// <summary>
        /// This holder the cumulative result of a running check sum as we build it
        /// </summary>
        public int SectionBCumChkSum { get; set; } = 0;

        /// <summary>
        /// The checksum received in Section B specifying the expected Checksum result
        /// </summary>
        public int DF_Chksum { get; set; } = 0;

        /// <summary>
        /// Run a cumulative check sum over the received Section B values
        /// </summary>
        public void ComputeReceivedCheckSum()
        {
            // Reset first, since the sum accumulates in the property itself and would otherwise
            // carry over from the previous section.
            SectionBCumChkSum = 0;
            // The sensor type picks how many leading entries of FlashBIntArray are summed. Entries
            // past that count are never included.
            if (SensorType == E_IMUSensorType.SMI330)
            {
                // Inclusive bound, so this sums entries 0 through 225, which is 226 values out of
                // the 230 slots.
                for (int dbs = 0; dbs <= 225; dbs++)
                {
                    SectionBCumChkSum += FlashBIntArray[dbs];
                }
            }
            else
            {
                // Inclusive bound, so this sums entries 0 through 165, which is 166 values.
                for (int dbs = 0; dbs <= 165; dbs++)
                {
                    SectionBCumChkSum += FlashBIntArray[dbs];
                }
            }

            // For example, a raw sum of 0x1ABCD keeps only 0xABCD. Negative entries still end up
            // as a value in 0 to 65535.
            SectionBCumChkSum = SectionBCumChkSum & 0xFFFF;   //Only keep the lower 16 bits
        }

        /// <summary>
        /// Compares the calculated checksum with what the device says it should be
        /// </summary>
        /// <returns></returns>
        public bool SectionBChecksumGood()
        {
            // The computed sum is masked again here, but DF_Chksum is compared as it stands. A
            // stored checksum above 0xFFFF or below zero never matches.
            return (DF_Chksum == (SectionBCumChkSum & 0xFFFF));
        }

        #region Section B: Response fields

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


        /// <summary>
        /// This defaults to SMI330, so ComputeReceivedCheckSum uses the 226-entry range until the
        /// type is set from the received data.
        /// </summary>
        public E_IMUSensorType SensorType { get; set; } = E_IMUSensorType.SMI330;
        public int HW_Ver1 { get; set; } = 0;
        public int HW_Ver2 { get; set; } = 0;

        /// <summary>
        /// Broadcast defaults to on until Section B says otherwise.
        /// </summary>
        public bool CAN_Broadcast_On { get; set; } = true;

        public int BDCast_Period { get; set; } = 0;

        public int FILTER_FREQ { get; set; } = 0;

        public double[] CAL_ORX_AX { get; set; } = new double[10];
        public double[] CAL_ORX_AY { get; set; } = new double[10];
        public double[] CAL_ORX_GYRO { get; set; } = new double[10];

        public double[] CAL_ORY_AX { get; set; } = new double[10];
        public double[] CAL_ORY_AY { get; set; } = new double[10];
        public double[] CAL_ORY_GYRO { get; set; } = new double[10];

        public double[] CAL_ORZ_AX { get; set; } = new double[10];
        public double[] CAL_ORZ_AY { get; set; } = new double[10];
        public double[] CAL_ORZ_GYRO { get; set; } = new double[10];

        public double[] CAL_A_X { get; set; } = new double[10];
        public double[] CAL_A_Y { get; set; } = new double[10];
        public double[] CAL_A_Z { get; set; } = new double[10];

        public double[] CAL_GYRO_P { get; set; } = new double[10];
        public double[] CAL_GYRO_Q { get; set; } = new double[10];
        public double[] CAL_GYRO_R { get; set; } = new double[10];

        public double[] CAL_MU_1 { get; set; } = new double[3];
        public double[] CAL_MU_2 { get; set; } = new double[3];
        public double[] CAL_MU_3 { get; set; } = new double[3];

        public double[] CAL_ETA_1 { get; set; } = new double[3];
        public double[] CAL_ETA_2 { get; set; } = new double[3];
        public double[] CAL_ETA_3 { get; set; } = new double[3];

        #endregion
        #endregion
    }
}
