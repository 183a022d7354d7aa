using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    /// <summary>
    /// Release history of the Falcon display firmware, shaped like Falcon_uPFirmware. Its releases are not
    /// known here, so the list starts empty and GetLatestPublic returns null; entries are added
    /// together with VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class DisplayFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID { }
        private VersionID _latestPublic = default(VersionID);

        public DisplayFirmware() : base()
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
    /// known here, so the list starts empty and GetLatestPublic returns null; entries are added
    /// together with VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class CPSFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID { }
        private VersionID _latestPublic = default(VersionID);

        public CPSFirmware() : base()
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
    /// Release history of the AIMMS IRS firmware, shaped like Falcon_uPFirmware. Its releases are not
    /// known here, so the list starts empty and GetLatestPublic returns null; entries are added
    /// together with VersionID members, in the same order.
    /// </summary>
    [Serializable()]
    public class IRSFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID { }
        private VersionID _latestPublic = default(VersionID);

        public IRSFirmware() : base()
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
    /// Release history of the TL electric gate firmware, shaped like Falcon_uPFirmware. Only the
    /// minimum the Falcon requires is known here (7.0.31, named by the error
    /// TLElectricGateMotorMinimumVersion); entries are added together with VersionID members, in
    /// the same order.
    /// </summary>
    [Serializable()]
    public class TLEGFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID
        {
            FalconMinimum,
        }
        private VersionID _latestPublic = default(VersionID);

        public TLEGFirmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();
            VersionInfo v1 = new VersionInfo(7, 0, 31, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Required with the Falcon");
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

}
