/*
 * Catalogs firmware releases per component and answers which release is the latest public one.
 * VersionData eagerly creates one catalog object per component. VersionInfo holds a four-part
 * version number, built from integers or a dotted string, with its own validity flag, text form
 * and ordering. Falcon_uPFirmware, FTDIFirmware, IF2_3Firmware and L8Firmware each fill
 * VersionInfoList in their constructor in a fixed order. The ordinal of each VersionID member is
 * the list index of its release, so GetLatestPublic turns _latestPublic straight into an index.
 * Adding a release therefore means appending a list entry and an enum member at the same position.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;

namespace Fentenor.Model
{
    /// <summary>
    /// Groups one catalog per firmware component; each property starts with a fresh instance, so
    /// nested version lists can be read without null checks unless a setter later assigns null.
    /// </summary>
    [Serializable()]
    public class VersionData : BaseObjectNonActive
    {
        public Falcon_uPFirmware Falcon_uPFirmware { get; set; } = new Falcon_uPFirmware();
        public DisplayFirmware DisplayFirmware { get; set; } = new DisplayFirmware();
        public L8Firmware L8Firmware { get; set; } = new L8Firmware();
        public FTDIFirmware FTDIFirmware { get; set; } = new FTDIFirmware();
        public IF2_3Firmware IF2_3Firmware { get; set; } = new IF2_3Firmware();
        public GIUFirmware GIUFirmware { get; set; } = new GIUFirmware();
        public CPSFirmware CPSFirmware { get; set; } = new CPSFirmware();
        public IRSFirmware IRSFirmware { get; set; } = new IRSFirmware();
        public TLEGFirmware TLEGFirmware { get; set; } = new TLEGFirmware();
        public VersionData() : base() { }
    }

    /// <summary>
    /// Four-part version number plus free-text release notes. Validity is fixed when a constructor
    /// or Reset runs, while Compare orders by the raw fields and ignores validity.
    /// </summary>
    [Serializable()]
    public class VersionInfo : BaseObjectNonActive
    {
        public int Major = 0;
        public int Minor = 0;
        public int Revision = 0;
        public int Patch = 0;
        /// <summary>
        /// True only when Major, Minor and Revision are all non-negative and not all zero; Patch
        /// plays no part. It is computed in the constructors and cleared by Reset, so writing the
        /// public fields later leaves it unchanged.
        /// </summary>
        private bool _set = false;

        /// <summary>
        /// Starts empty for every instance; the firmware catalogs add one line per change in a
        /// release.
        /// </summary>
        public List<String> ChangeNotes = new List<String>();

        /// <summary>
        /// Stores the numbers as given, even when they make the version invalid. Example: (1, 0, 9,
        /// 0) gives IsSet true; (0, 0, 0, 5) keeps Patch 5 but gives IsSet false because
        /// Major+Minor+Revision is 0, so ToString returns "Unknown".
        /// </summary>
        public VersionInfo(int pMajor, int pMinor, int pRevision, int pPatch)
        {
            Major = pMajor;
            Minor = pMinor;
            Revision = pRevision;
            Patch = pPatch;
            _set = (pMajor >= 0 && pMinor >= 0 && pRevision >= 0 && (pMajor + pMinor + pRevision) > 0);
        }

        /// <summary>
        /// Parses "Major.Minor.Revision" or "Major.Minor.Revision.Patch". A null string throws on
        /// Split. Example: "1.2.7" gives 1, 2, 7, 0 and IsSet true; "3.0.x" fails to parse and
        /// falls back to Reset.
        /// </summary>
        public VersionInfo(string version)
        {
            string[] versionBreakout = version.Split(new[] { '.' });
            // With fewer than three parts nothing is assigned, so the object keeps its field
            // initializers: all zeros, IsSet false and an empty ChangeNotes, the same state Reset
            // would give.
            if (versionBreakout.Length >= 3)
            {
                // iPatch needs its initial 0 because the patch TryParse is skipped when only three
                // parts exist, and the compiler requires it to be definitely assigned before it is
                // copied into Patch.
                int iMajor, iMinor, iRev, iPatch = 0;
                bool result0 = int.TryParse(versionBreakout[0], out iMajor);
                bool result1 = int.TryParse(versionBreakout[1], out iMinor);
                bool result2 = int.TryParse(versionBreakout[2], out iRev);
                // The fourth part is parsed only when present; parts after the fourth are ignored,
                // so "1.2.3.4.5" reads as 1.2.3.4. A negative number parses but leaves IsSet
                // false.
                bool result3 = versionBreakout.Length == 3 ? true : int.TryParse(versionBreakout[3], out iPatch);

                if (result0 && result1 && result2 && result3) //worked
                {
                    Major = iMajor;
                    Minor = iMinor;
                    Revision = iRev;
                    Patch = iPatch;
                    _set = (iMajor >= 0 && iMinor >= 0 && iRev >= 0 && (iMajor + iMinor + iRev) > 0);
                }
                else //didn't parse correctly--go to defaults
                {
                    // Any failed part discards all of them, so "1.x.3" does not keep the Major of
                    // 1.
                    Reset();
                }
            }
        }


        public VersionInfo()
        {
            Reset();
        }

        public bool IsSet
        { get { return _set; } }

        /// <summary>
        /// Assigns a new empty ChangeNotes list instead of clearing the old one, so a list
        /// reference taken before the reset keeps its contents.
        /// </summary>
        public void Reset()
        {
            Major = 0;
            Minor = 0;
            Revision = 0;
            Patch = 0;
            _set = false;
            ChangeNotes = new List<string>();
        }

        /// <summary>
        /// Major.Minor.Revision format
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An unset version prints "Unknown" whatever its fields hold, e.g. (0, 0, 0, 5).
            if (!_set)
            { // not set, so send unknown
                return "Unknown";
            }
            else
            {
                if (Patch == 0)
                {
                    return Major.ToString() + "." + Minor.ToString() + "." + Revision.ToString();
                }
                else
                {
                    return Major.ToString() + "." + Minor.ToString() + "." + Revision.ToString() + "." + Patch.ToString();
                }
            }
        }

        public int Compare(VersionInfo ComparedTo)
        {
            int ret = 0;
            if (this.Major > ComparedTo.Major)
                ret = 1;
            else if (this.Major < ComparedTo.Major)
                ret = -1;
            else
            {
                if (this.Minor > ComparedTo.Minor)
                    ret = 1;
                else if (this.Minor < ComparedTo.Minor)
                    ret = -1;
                else
                {
                    if (this.Revision > ComparedTo.Revision)
                        ret = 1;
                    else if (this.Revision < ComparedTo.Revision)
                        ret = -1;
                    else
                    {
                        if (this.Patch > ComparedTo.Patch)
                            ret = 1;
                        else if (this.Patch < ComparedTo.Patch)
                            ret = -1;
                        else
                        {
                            ret = 0;
                        }
                    }
                }
            }
            return ret;
        }
    }
   
    /// <summary>
    /// Release history for the Falcon_uP component, listed oldest first from 1.0.9 to 1.2.0.
    /// </summary>
    [Serializable()]
    public class Falcon_uPFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        /// <summary>
        /// Each member's ordinal is the index of its release in VersionInfoList, so the fifteen
        /// members must stay in the same order as the fifteen entries added in the constructor;
        /// inserting a member in the middle would shift every later lookup.
        /// </summary>
        public enum VersionID
        {
            InitialRelease,
            LegacyIF,
            ARGates,
            NewI2C,
            I2CPower,
            TLElecInitial,
            AIMMS2030MicronAir,
            InitialStates,
            TranslandFireII,
            I2CStatusBroadcast,
            TLEGLoading,
            I2CBlockClear,
            ScreenSize,
            NMEA_RMC,
            FalconFlow,
        }
        /// <summary>
        /// ScreenSize has ordinal 12, which GetLatestPublic maps to the thirteenth entry, 1.1.26;
        /// the later entries 1.1.27 and 1.2.0 are listed but not reported as the latest public
        /// release.
        /// </summary>
        private VersionID _latestPublic = VersionID.ScreenSize;

        /// <summary>
        /// Builds the list in release order; the list is a public field, so appending or removing
        /// entries elsewhere changes which release an ordinal finds.
        /// </summary>
        public Falcon_uPFirmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();
            VersionInfo v1 = new VersionInfo(1, 0, 9, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Initial Release");
            VersionInfoList.Add(v1);
            VersionInfo v2 = new VersionInfo(1, 1, 9, 0);
            v2.ChangeNotes = new List<string>();
            v2.ChangeNotes.Add("Legacy IF");
            VersionInfoList.Add(v2);
            VersionInfo v3 = new VersionInfo(1, 1, 15, 0);
            v3.ChangeNotes = new List<string>();
            v3.ChangeNotes.Add("AR Gates");
            VersionInfoList.Add(v3);
            VersionInfo v4 = new VersionInfo(1, 1, 17, 0);
            v4.ChangeNotes = new List<string>();
            v4.ChangeNotes.Add("Boom Valve Feedback 4 switched to different input");
            v4.ChangeNotes.Add("I2C Update");
            v4.ChangeNotes.Add("Added Temperatures");
            v4.ChangeNotes.Add("Added Power Health");
            VersionInfoList.Add(v4);

            VersionInfo v5 = new VersionInfo(1, 1, 18, 0);
            v5.ChangeNotes = new List<string>();
            v5.ChangeNotes.Add("Removed power health alert.  static for Dana test");
            VersionInfoList.Add(v5);

            VersionInfo v6 = new VersionInfo(1, 1, 19, 0);
            v6.ChangeNotes = new List<string>();
            v6.ChangeNotes.Add("TL Electric Gate Initial");
            VersionInfoList.Add(v6);

            VersionInfo v7 = new VersionInfo(1, 1, 20, 0);
            v7.ChangeNotes = new List<string>();
            v7.ChangeNotes.Add("AIMMS 20/30 integration");
            v7.ChangeNotes.Add("Micronair integration");
            VersionInfoList.Add(v7);

            VersionInfo v8 = new VersionInfo(1, 1, 21, 0);
            v8.ChangeNotes = new List<string>();
            v8.ChangeNotes.Add("Corrected initial interrups for Stick Controls");
            VersionInfoList.Add(v8);

            VersionInfo v9 = new VersionInfo(1, 1, 22, 0);
            v9.ChangeNotes = new List<string>();
            v9.ChangeNotes.Add("Transland Fire II Controller");
            VersionInfoList.Add(v9);

            VersionInfo v10 = new VersionInfo(1, 1, 23, 0);
            v10.ChangeNotes = new List<string>();
            v10.ChangeNotes.Add("I2C Status Broadcast");
            VersionInfoList.Add(v10);

            VersionInfo v11 = new VersionInfo(1, 1, 24, 0);
            v11.ChangeNotes = new List<string>();
            v11.ChangeNotes.Add("TLEG Motor Loading");
            v11.ChangeNotes.Add("TLEG Retain GPS Speed when disconnecting TLEG CAN (ex: switching to liquid) so Gate will Latch at speed");
            VersionInfoList.Add(v11);

            VersionInfo v12 = new VersionInfo(1, 1, 25, 0);
            v12.ChangeNotes = new List<string>();
            v12.ChangeNotes.Add("Reduced Debug Messaging and compile directive for crash reporting");
            v12.ChangeNotes.Add("I2C block clearing");
            VersionInfoList.Add(v12);

            VersionInfo v13 = new VersionInfo(1, 1, 26, 0);
            v13.ChangeNotes = new List<string>();
            v13.ChangeNotes.Add("Screen Size Fix");
            VersionInfoList.Add(v13);

            VersionInfo v14 = new VersionInfo(1, 1, 27, 0);
            v14.ChangeNotes = new List<string>();
            v14.ChangeNotes.Add("NMEA RMC");
            VersionInfoList.Add(v14);

            VersionInfo v15 = new VersionInfo(1, 2, 0, 0);
            v15.ChangeNotes = new List<string>();
            v15.ChangeNotes.Add("Falcon Flow Liquid");
            VersionInfoList.Add(v15);
        }

        /// <summary>
        /// Casts the enum to its ordinal and indexes the list, returning null rather than throwing
        /// when the ordinal is past the end, which happens only if the enum and list fall out of
        /// step. The list is never searched by version number.
        /// </summary>
        public VersionInfo GetLatestPublic()
        { 
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }
    [Serializable()]
    public class FTDIFirmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        /// <summary>
        /// Ten members for ten entries, matched by position; ordinal 6, Overhaul, is the 1.2.0
        /// entry.
        /// </summary>
        public enum VersionID { Initial,ADSBFilter,ADSBFilterCurrentLocation,CANFilter,ResetFix_ADSBResetRestore,CrashFix,Overhaul,SelfReset,SelfRecover,NewBoot }
        /// <summary>
        /// NewBoot is ordinal 9, the last entry, 1.2.7, so the newest listed FTDIFirmware release
        /// is also the latest public one.
        /// </summary>
        private VersionID _latestPublic = VersionID.NewBoot;

        public FTDIFirmware() : base()
        {

            VersionInfoList = new List<VersionInfo>();
            VersionInfo v1 = new VersionInfo(1, 1, 5, 255);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Initial Delivery to Alex/Sam/etc.  This number was selected to capture anything before 1.1.6");
            VersionInfoList.Add(v1);

            VersionInfo v2 = new VersionInfo(1, 1, 6, 0);
            v2.ChangeNotes = new List<string>();
            v2.ChangeNotes.Add("Updated to start with ADSB sending no messages and Falcon SW commands to start sending heartbeat, traffic, etc.");
            VersionInfoList.Add(v2);

            VersionInfo v7 = new VersionInfo(1, 1, 7, 0);
            v7.ChangeNotes = new List<string>();
            v7.ChangeNotes.Add("FTDI accepts current location and delta and only allows those ADSB contact in (within that rectangle)");
            VersionInfoList.Add(v7);

            VersionInfo v8 = new VersionInfo(1, 1, 8, 0);
            v8.ChangeNotes = new List<string>();
            v8.ChangeNotes.Add("CAN filtering inside the FTDI");
            VersionInfoList.Add(v8);

            VersionInfo v9 = new VersionInfo(1, 1, 9, 0);
            v9.ChangeNotes = new List<string>();
            v9.ChangeNotes.Add("Restore ADSB upon reset");
            v9.ChangeNotes.Add("Handle the FTDI chip internal bug");
            VersionInfoList.Add(v9);

            VersionInfo v10 = new VersionInfo(1, 1, 10, 0);
            v10.ChangeNotes = new List<string>();
            v10.ChangeNotes.Add("FTDI crash fix");
            VersionInfoList.Add(v10);

            VersionInfo v20 = new VersionInfo(1, 2, 0, 0);
            v20.ChangeNotes = new List<string>();
            v20.ChangeNotes.Add("Stability overhaul");
            VersionInfoList.Add(v20);

            VersionInfo v22 = new VersionInfo(1, 2, 2, 0);
            v22.ChangeNotes = new List<string>();
            v22.ChangeNotes.Add("CAN issue detection and self-reset");
            VersionInfoList.Add(v22);

            VersionInfo v24 = new VersionInfo(1, 2, 4, 0);
            v24.ChangeNotes = new List<string>();
            v24.ChangeNotes.Add("FTDI fail detection and self-recover");
            VersionInfoList.Add(v24);

            VersionInfo v27 = new VersionInfo(1, 2, 7, 0);
            v27.ChangeNotes = new List<string>();
            v27.ChangeNotes.Add("New bootloader to prevent crash on startup");
            VersionInfoList.Add(v27);
        }
        /// <summary>
        /// Same index lookup as Falcon_uPFirmware: ordinal 9 is below the count of 10, so this
        /// returns 1.2.7.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }
    /// <summary>
    /// Release history for IF2_3Firmware with nine entries across Major numbers 5, 6 and 7; the
    /// list skips some versions, so list index and version number are unrelated.
    /// </summary>
    [Serializable()]
    public class IF2_3Firmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        public enum VersionID { ColeDelivery, ColeOnsiteUpdate, VersioningUpdate, CalibrationAndPatch, CANDisable, VRTrimming, G4HigherRes, CheckBypass, ResetTrim }
        /// <summary>
        /// G4HigherRes is ordinal 6, the seventh entry, 7.0.4; 7.0.5 and 7.0.6 are listed after it
        /// but not reported as the latest public release.
        /// </summary>
        private VersionID _latestPublic = VersionID.G4HigherRes;

        public IF2_3Firmware() : base()
        {
            VersionInfoList = new List<VersionInfo>();

            VersionInfo v1 = new VersionInfo(5, 0, 1, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Initial Test for Customer A");
            VersionInfoList.Add(v1);

            VersionInfo v3 = new VersionInfo(6, 0, 2, 0);
            v3.ChangeNotes = new List<string>();
            v3.ChangeNotes.Add("Corrected some saves to EEPROM");
            v3.ChangeNotes.Add("Corrected Min/Max Liq encoder reports");
            v3.ChangeNotes.Add("Update and Ack Gate settings to EEPROM");
            VersionInfoList.Add(v3);

            VersionInfo v4 = new VersionInfo(6, 0, 3, 0);
            v4.ChangeNotes = new List<string>();
            v4.ChangeNotes.Add("Sending Every Speed Changes");
            VersionInfoList.Add(v4);

            VersionInfo v6 = new VersionInfo(7, 0, 1, 0);
            v6.ChangeNotes = new List<string>();
            v6.ChangeNotes.Add("If Falcon knows IF3 calibrated, allow Coils Tune no matter what");
            v6.ChangeNotes.Add("Updated to handle new versioning scheme with Patch number");
            VersionInfoList.Add(v6);

            VersionInfo v7 = new VersionInfo(7, 0, 2, 0);
            v7.ChangeNotes = new List<string>();
            v7.ChangeNotes.Add("Added CAN Enable/Disable");
            VersionInfoList.Add(v7);

            VersionInfo v8 = new VersionInfo(7, 0, 3, 0);
            v8.ChangeNotes = new List<string>();
            v8.ChangeNotes.Add("Corrected VR Dry Trimming");
            VersionInfoList.Add(v8);

            VersionInfo v9 = new VersionInfo(7, 0, 4, 0);
            v9.ChangeNotes = new List<string>();
            v9.ChangeNotes.Add("Corrected G4 connection for higher resolution");
            VersionInfoList.Add(v9);

            VersionInfo v10 = new VersionInfo(7, 0, 5, 0);
            v10.ChangeNotes = new List<string>();
            v10.ChangeNotes.Add("Added time to valve sweep to prevent check bypass warning");
            VersionInfoList.Add(v10);

            VersionInfo v11 = new VersionInfo(7, 0, 6, 0);
            v11.ChangeNotes = new List<string>();
            v11.ChangeNotes.Add("Added command to reset trim to 0");
            VersionInfoList.Add(v11);
        }

        /// <summary>
        /// Returns the 7.0.4 entry through the ordinal-to-index lookup, or null if the list held
        /// fewer than seven entries.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }
    /// <summary>
    /// Release history for L8Firmware, nineteen entries from 2.4.0 to 3.0.18, kept in the same
    /// order as VersionID.
    /// </summary>
    [Serializable()]
    public class L8Firmware : BaseObjectNonActive
    {
        public List<VersionInfo> VersionInfoList;
        /// <summary>
        /// The trailing comments give each member's version, but the ordinal, not that number,
        /// selects the entry. Example: JobArea is ordinal 7 and version 3.0.5, while TLEG is
        /// ordinal 8 and version 3.0.8 because 3.0.6 and 3.0.7 have no entry.
        /// </summary>
        public enum VersionID
        {
            ColeDelivery,  //2.4.0 56
            DryHopperDatesTimes,    //2.5.0 57
            VersioningUpdate,         //3.0.0 -- H8/L8/F8 began this versioning scheme in 2.4 race version
            PatchUpdate,         //3.0.1 -- H8/L8/F8 began this versioning scheme in 2.4 race version
            DryMeterData,       //3.0.2 -- L8 reporting dry meter data
            GPSSpeed,               //3.0.3 -- L8 detection of no GPS road speed
            CANDisable, //3.0.4
            JobArea, //3.0.5
            TLEG, //3.0.8
            AIMMSMirconair, //3.0.9
            DryFlowRateEtc, //3.0.10
            FireGate, //3.0.11
            NightMode, //3.0.12
            H8, //3.0.13
            VolumeWeight, //3.0.14
            Obstacles, //3.0.15
            BantamDimming, //3.0.16
            LoadArea, //3.0.17
            GalPerHectare //3.0.18
        }
        /// <summary>
        /// LoadArea is ordinal 17, so GetLatestPublic returns 3.0.17; the 3.0.18 entry exists but
        /// is not the latest public release.
        /// </summary>
        private VersionID _latestPublic = VersionID.LoadArea;

        public L8Firmware() : base()
        { 
            VersionInfoList = new List<VersionInfo>();

            VersionInfo v1 = new VersionInfo(2, 4, 0, 0);
            v1.ChangeNotes = new List<string>();
            v1.ChangeNotes.Add("Initial Delivery to Customer A");
            VersionInfoList.Add(v1);

            VersionInfo v2 = new VersionInfo(2, 5, 0, 0);
            v2.ChangeNotes = new List<string>();
            v2.ChangeNotes.Add("Added Dry Hopper display");
            v2.ChangeNotes.Add("Added/updated poly, job, daily, total area and times");
            VersionInfoList.Add(v2);

            VersionInfo v3 = new VersionInfo(3, 0, 0, 0);
            v3.ChangeNotes = new List<string>();
            v3.ChangeNotes.Add("Updated to handle new versioning scheme");
            VersionInfoList.Add(v3);

            VersionInfo v4 = new VersionInfo(3, 0, 1, 0);
            v4.ChangeNotes = new List<string>();
            v4.ChangeNotes.Add("Updated to handle new versioning scheme with Patch number--Split HW and FW version CAN Message");
            VersionInfoList.Add(v4);

            VersionInfo v5 = new VersionInfo(3, 0, 2, 0);
            v5.ChangeNotes = new List<string>();
            v5.ChangeNotes.Add("Updated to receive and output dry meter data");
            VersionInfoList.Add(v5);

            VersionInfo v6 = new VersionInfo(3, 0, 3, 0);
            v6.ChangeNotes = new List<string>();
            v6.ChangeNotes.Add("Updated to notice when GPS data ceases and clear LEDs");
            VersionInfoList.Add(v6);

            VersionInfo v7 = new VersionInfo(3, 0, 4, 0);
            v7.ChangeNotes = new List<string>();
            v7.ChangeNotes.Add("Added CAN Enable/Disable");
            VersionInfoList.Add(v7);

            VersionInfo v8 = new VersionInfo(3, 0, 5, 0);
            v8.ChangeNotes = new List<string>();
            v8.ChangeNotes.Add("Added Job Area");
            v8.ChangeNotes.Add("Bantam II Inclusion");
            VersionInfoList.Add(v8);

            // No entries exist for 3.0.6 or 3.0.7, so from here the list index equals the Revision
            // number, while earlier 3.0.x entries sat two positions above it (3.0.0 at index 2).
            VersionInfo v10 = new VersionInfo(3, 0, 8, 0);
            v10.ChangeNotes = new List<string>();
            v10.ChangeNotes.Add("TLEG Encoder");
            v10.ChangeNotes.Add("Engineering Notation for Floats");
            v10.ChangeNotes.Add("Load Counts");
            v10.ChangeNotes.Add("Time/Distance to Edge");
            v10.ChangeNotes.Add("Altitude when using IMU");
            v10.ChangeNotes.Add("Bearing from GPS and Sim");
            v10.ChangeNotes.Add("Allow ADSB Chasing LEDs to be off");
            v10.ChangeNotes.Add("Correctly Display Swath Number after 'Last Swath'");
            VersionInfoList.Add(v10);

            VersionInfo v11 = new VersionInfo(3, 0, 9, 0);
            v11.ChangeNotes = new List<string>();
            v11.ChangeNotes.Add("Est Dry Flow Rate");
            v11.ChangeNotes.Add("AIMMS");
            v11.ChangeNotes.Add("Micronair");
            v11.ChangeNotes.Add("Bantam Dimming to 0");
            VersionInfoList.Add(v11);

            VersionInfo v12 = new VersionInfo(3, 0, 10, 0);
            v12.ChangeNotes = new List<string>();
            v12.ChangeNotes.Add("Est Dry Flow Rate");
            VersionInfoList.Add(v12);

            VersionInfo v13 = new VersionInfo(3, 0, 11, 0);
            v13.ChangeNotes = new List<string>();
            v13.ChangeNotes.Add("Fire Gate");
            VersionInfoList.Add(v13);

            VersionInfo v14 = new VersionInfo(3, 0, 12, 0);
            v14.ChangeNotes = new List<string>();
            v14.ChangeNotes.Add("Night Mode");
            VersionInfoList.Add(v14);

            VersionInfo v15 = new VersionInfo(3, 0, 13, 0);
            v15.ChangeNotes = new List<string>();
            v15.ChangeNotes.Add("H8");
            VersionInfoList.Add(v15);

            VersionInfo v16 = new VersionInfo(3, 0, 14, 0);
            v16.ChangeNotes = new List<string>();
            v16.ChangeNotes.Add("Daily, Job, Pattern, Total, and Swath Volume/Weight");
            v16.ChangeNotes.Add("IF2/3 Boom Pressure and Standard Deviation");
            v16.ChangeNotes.Add("Swath Heading");
            VersionInfoList.Add(v16);

            VersionInfo v17 = new VersionInfo(3, 0, 15, 0);
            v17.ChangeNotes = new List<string>();
            v17.ChangeNotes.Add("Circle Alert LED can be different color for Obstacle");
            VersionInfoList.Add(v17);

            VersionInfo v18 = new VersionInfo(3, 0, 16, 0);
            v18.ChangeNotes = new List<string>();
            v18.ChangeNotes.Add("Fixed issue in L8 for Bantam Dimming...No Falcon change");
            VersionInfoList.Add(v18);

            VersionInfo v19 = new VersionInfo(3, 0, 17, 0);
            v19.ChangeNotes = new List<string>();
            v19.ChangeNotes.Add("Load Area");
            VersionInfoList.Add(v19);

            VersionInfo v20 = new VersionInfo(3, 0, 18, 0);
            v20.ChangeNotes = new List<string>();
            v20.ChangeNotes.Add("Gal per Hectare");
            VersionInfoList.Add(v20);
        }

        /// <summary>
        /// Indexes by the LoadArea ordinal of 17, which is below the count of 19, so it returns
        /// 3.0.17 rather than null.
        /// </summary>
        public VersionInfo GetLatestPublic()
        {
            int latest = (int)_latestPublic;
            return latest < VersionInfoList.Count ? VersionInfoList[latest] : null;
        }
    }
}
