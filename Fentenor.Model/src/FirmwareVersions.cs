using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    /// <summary>
    /// Release history of the Falcon display firmware, shaped like Falcon_uPFirmware. Only the
    /// release the CAN enable reads compare with is known here (entry 0, F5.3 in their comments);
    /// entries are added together with VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class DisplayFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID
        {
            CANEnable,
        }
        private VersionID _latestPublic = default(VersionID);

        public DisplayFirmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();
            VersionInfo v1 = new VersionInfo(5, 3, 0, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("CAN enable");
            VersionInfoList.Add(v1);
        }

        /// <summary>
        /// Null when the list holds fewer entries than the ID's index.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }

    /// <summary>
    /// Release history of the GIU (GPS receiver) firmware, shaped like Falcon_uPFirmware. Its releases are not
    /// known here, so the list starts empty and GetLatestPublic returns null; entries are added
    /// together with VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class GIUFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID { }
        private VersionID _latestPublic = default(VersionID);

        public GIUFirmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();
        }

        /// <summary>
        /// Null when the list holds fewer entries than the ID's index.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }

    /// <summary>
    /// Release history of the AIMMS CPS firmware, shaped like Falcon_uPFirmware. Its releases are not
    /// known here: the three entries the Mapping and GPS diagnostics read (1: angular rates and
    /// accelerations, 2: the IMU enable) have assumed numbers. Entries are added together with
    /// VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class CPSFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID
        {
            Initial,
            RatesAndAccelerations,
            IMUEnable,
        }
        private VersionID _latestPublic = default(VersionID);

        public CPSFirmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();
            VersionInfo v1 = new VersionInfo(1, 0, 0, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Initial");
            VersionInfoList.Add(v1);
            VersionInfo v2 = new VersionInfo(1, 0, 1, 0);
            v2.ChangeNotes = new List<string>();
            v2.ChangeNotes.Add("Angular rates and accelerations");
            VersionInfoList.Add(v2);
            VersionInfo v3 = new VersionInfo(1, 0, 2, 0);
            v3.ChangeNotes = new List<string>();
            v3.ChangeNotes.Add("IMU enable");
            VersionInfoList.Add(v3);
        }

        /// <summary>
        /// Null when the list holds fewer entries than the ID's index.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }

    /// <summary>
    /// Release history of the AIMMS IRS firmware, shaped like Falcon_uPFirmware. Its releases are not
    /// known here: the two entries up to the one Mapping reads (1: the IMU enable) have assumed
    /// numbers. Entries are added together with VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class IRSFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID
        {
            Initial,
            IMUEnable,
        }
        private VersionID _latestPublic = default(VersionID);

        public IRSFirmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();
            VersionInfo v1 = new VersionInfo(1, 0, 0, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Initial");
            VersionInfoList.Add(v1);
            VersionInfo v2 = new VersionInfo(1, 0, 1, 0);
            v2.ChangeNotes = new List<string>();
            v2.ChangeNotes.Add("IMU enable");
            VersionInfoList.Add(v2);
        }

        /// <summary>
        /// Null when the list holds fewer entries than the ID's index.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }

    /// <summary>
    /// Release history of the TL electric gate firmware, shaped like Falcon_uPFirmware. Only the
    /// minimum the Falcon requires is known here (7.0.31, named by the error
    /// TLElectricGateMotorMinimumVersion); the motor load entry the flight display reads (1) has an
    /// assumed number. Entries are added together with VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class TLEGFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID
        {
            FalconMinimum,
            MotorLoad,
        }
        private VersionID _latestPublic = default(VersionID);

        public TLEGFirmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();
            VersionInfo v1 = new VersionInfo(7, 0, 31, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Required with the Falcon");
            VersionInfoList.Add(v1);
            VersionInfo v2 = new VersionInfo(7, 0, 32, 0);
            v2.ChangeNotes = new List<string>();
            v2.ChangeNotes.Add("Motor load");
            VersionInfoList.Add(v2);
        }

        /// <summary>
        /// Null when the list holds fewer entries than the ID's index.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }

}
