using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Model
{
    /// <summary>
    /// Map and guidance settings. DBVersion is the latest schema version that
    /// FalconDataService.UpdateMappingSetup migrates to. The factory values of the distances and
    /// intervals are not known here; they start at 0.
    /// </summary>
    [Serializable]
    public class MappingSetupModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 3;

        public E_FlightMode CurrentFlightMode { get; set; } = default(E_FlightMode);
        public string SimStartPinName { get; set; } = "";
        public bool LoggingSpeedInitialized { get; set; } = false;

        public SLDouble LoggingSpeed { get; set; } = new SLDouble("Logging Speed", 0, E_ValueUnitTypes.SpeedFast);
        public SLDouble LoggingIntervalSpray { get; set; } = new SLDouble("Logging Interval Spray", 0, E_ValueUnitTypes.TimeShortDuration);
        public SLDouble LoggingIntervalNoSpray { get; set; } = new SLDouble("Logging Interval No Spray", 0, E_ValueUnitTypes.TimeShortDuration);
        public SLDouble VisualOverlap { get; set; } = new SLDouble("Visual Overlap", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble ForwardPrediction { get; set; } = new SLDouble("Forward Prediction", 0, E_ValueUnitTypes.TimeShortDuration);
        public SLInt SmoothingFactor { get; set; } = new SLInt("Smoothing Factor", 0);
        public SLDouble ToPolySwitchDistance { get; set; } = new SLDouble("To Poly Switch Distance", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble HomeSwitchDistance { get; set; } = new SLDouble("Home Switch Distance", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble PinEnterDistance { get; set; } = new SLDouble("Pin Enter Distance", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble PinExitDistance { get; set; } = new SLDouble("Pin Exit Distance", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble SwathLineExtension { get; set; } = new SLDouble("Swath Line Extension", 0, E_ValueUnitTypes.LengthMedium);

        public MappingSetupModel()
        {
        }
    }

    /// <summary>
    /// The map pins (waypoints), the pin selected and the recent Canadian legal land entries.
    /// </summary>
    [Serializable]
    public class MappingGeneralPinsModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 3;

        public List<GeneralPin> GeneralPinList { get; set; } = new List<GeneralPin>();
        [NotMapped]
        public int CurrentPinIndex { get; set; } = -1;
        public List<CanadianLegalLandDescription> RecentCanadianList { get; set; } = new List<CanadianLegalLandDescription>();

        public bool ShowAirports { get; set; } = true;
        public bool ShowFields { get; set; } = true;
        public bool ShowOther { get; set; } = true;

        public MappingGeneralPinsModel()
        {
        }

        public bool HasPin()
        {
            return ((GeneralPinList != null) && (GeneralPinList.Count > 0));
        }

        /// <summary>
        /// The selected pin; null when there is none or the index is outside the list.
        /// </summary>
        public GeneralPin ActivePin()
        {
            if (!HasPin() || CurrentPinIndex < 0 || CurrentPinIndex >= GeneralPinList.Count) return null;

            return GeneralPinList[CurrentPinIndex];
        }

        /// <summary>
        /// Index of the first pin marked as home, or -1.
        /// </summary>
        public int IndexForHome()
        {
            if (HasPin())
            {
                for (int i = 0; i < GeneralPinList.Count; i++)
                {
                    if (GeneralPinList[i].HomePin) return i;
                }
            }
            return -1;
        }

        public bool HasHome()
        {
            return IndexForHome() >= 0;
        }

        /// <summary>
        /// The home pin, or null when no pin is marked as home.
        /// </summary>
        public GeneralPin HomePin()
        {
            int index = IndexForHome();
            return index >= 0 ? GeneralPinList[index] : null;
        }
    }

    /// <summary>
    /// Obstacle warnings and the user's own point and line obstacles. Radii and heights are
    /// metric; their factory values are not known here and start at 0.
    /// </summary>
    [Serializable]
    public class MappingObstaclesModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 7;

        public bool WarningActive { get; set; } = false;
        public bool FAADOFActive { get; set; } = false;
        public bool FAADOFAutoActive { get; set; } = false;
        public bool FalconPointObstacleListActive { get; set; } = false;
        public bool FalconLineObstacleListActive { get; set; } = false;

        public List<Obstacle> FalconObstacleList { get; set; } = new List<Obstacle>();
        public List<Obstacle> FalconLineObstacleList { get; set; } = new List<Obstacle>();

        public SLDouble WarningRadius { get; set; } = new SLDouble("Warning Radius", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble DisplayRadius { get; set; } = new SLDouble("Display Radius", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble WarningTime { get; set; } = new SLDouble("Warning Time", 0, E_ValueUnitTypes.TimeShortDuration);
        public SLDouble MinHeightAGL { get; set; } = new SLDouble("Minimum Height AGL", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble AltitudeBufferAMSL { get; set; } = new SLDouble("Altitude Buffer AMSL", 0, E_ValueUnitTypes.LengthMedium);

        public MappingObstaclesModel()
        {
        }

        /// <summary>
        /// The latitude span, in radians, of a radius in metres north of latRad (TrackingData's
        /// Haversine step).
        /// </summary>
        public double RadiusLatDeltaRad(double latRad, double radiusMeters)
        {
            return Math.Abs(TrackingData.CalculateNewLatitudeHaversine(latRad, radiusMeters, 0) - latRad);
        }

        /// <summary>
        /// The longitude span, in radians, of a radius in metres east of the point.
        /// </summary>
        public double RadiusLonDeltaRad(double latRad, double lonRad, double radiusMeters)
        {
            return Math.Abs(TrackingData.CalculateNewLongitudeHaversine(latRad, lonRad, radiusMeters, Math.PI / 2) - lonRad);
        }
    }

    /// <summary>
    /// A call sign whose ADS-B traffic is ignored.
    /// </summary>
    [Serializable]
    public class CallSign
    {
        public string IgnoreCallSignID { get; set; } = "";

        public CallSign()
        {
        }

        public CallSign(string callSign)
        {
            IgnoreCallSignID = callSign;
        }
    }

    /// <summary>
    /// ADS-B traffic settings (spelled MapppingADSBControlModel by its users).
    /// </summary>
    [Serializable]
    public class MapppingADSBControlModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 4;

        public bool Active { get; set; } = false;
        public bool ADSBAlertforGroundContact { get; set; } = false;
        public bool LogData { get; set; } = false;
        public bool FilterUplink { get; set; } = true;
        public bool IgnoreCallSign { get; set; } = false;
        [NotMapped]
        public int IgnoreCallSignAddress { get; set; } = -1;
        public List<CallSign> IgnoreCallSignList { get; set; } = new List<CallSign>();

        public E_LightbarADSBZoopPattern ZoopPattern { get; set; } = default(E_LightbarADSBZoopPattern);
        public E_LightbarADSBZoopsColorProfile ZoopColorProfile { get; set; } = default(E_LightbarADSBZoopsColorProfile);

        public SLDouble FTDIFilterXY { get; set; } = new SLDouble("Filter XY", 0, E_ValueUnitTypes.LengthLong);
        public SLDouble ADSBRadius { get; set; } = new SLDouble("ADS-B Radius", 0, E_ValueUnitTypes.LengthLong);
        public SLDouble ADSBAltitude { get; set; } = new SLDouble("ADS-B Altitude", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble DisplayAltitude { get; set; } = new SLDouble("Display Altitude", 0, E_ValueUnitTypes.LengthMedium);

        public MapppingADSBControlModel()
        {
        }

        /// <summary>
        /// The ADS-B message-type filter byte sent to the FTDI bridge: one bit per message type.
        /// Types 0 to 6 always pass; bit 7 is the uplink frame (type 7, see ADSBUplink), which is
        /// left out while FilterUplink is set. 0x7f is also what the caller sends to clear the filter.
        /// </summary>
        public byte FilterByte()
        {
            return (byte)(FilterUplink ? 0x7f : 0xff);
        }
    }

    /// <summary>
    /// The GPS antenna position relative to the Falcon CPU and the IMU settings.
    /// </summary>
    [Serializable]
    public class GPSIMUSetupModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;

        public bool EnableIMU { get; set; } = false;
        public E_FalconOrientation FalconOrientation { get; set; } = E_FalconOrientation.NotSet;

        public SLDouble X_GPS1_Antenna_Relative_to_CPU { get; set; } = new SLDouble("X GPS1 Antenna Relative to CPU", 0, E_ValueUnitTypes.LengthShort);
        public SLDouble Y_GPS1_Antenna_Relative_to_CPU { get; set; } = new SLDouble("Y GPS1 Antenna Relative to CPU", 0, E_ValueUnitTypes.LengthShort);
        public SLDouble Z_GPS1_Antenna_Relative_to_CPU { get; set; } = new SLDouble("Z GPS1 Antenna Relative to CPU", 0, E_ValueUnitTypes.LengthShort);

        public GPSIMUSetupModel()
        {
        }
    }

    /// <summary>
    /// The swath pattern chosen for guidance.
    /// </summary>
    [Serializable]
    public class PatternSwathPatternModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 3;

        public E_PatternType PatternType { get; set; } = default(E_PatternType);
        public E_PatternType FlexSubPatternType { get; set; } = E_PatternType.None;
        public E_PatternDirection PatternDirection { get; set; } = E_PatternDirection.Left;
        public E_BackToBackMultiRotation BackToBackMultiRotation { get; set; } = default(E_BackToBackMultiRotation);
        public bool PatternStartBackToBack { get; set; } = false;
        public bool QuickRaceTrackRepeat { get; set; } = false;
        public bool BoomTrack { get; set; } = true;

        public SLInt BackToBackMultiTotalFields { get; set; } = new SLInt("Total Fields", 1);
        public SLInt QuickTrackXSwaths { get; set; } = new SLInt("Quick Track Swaths", 2);

        public PatternSwathPatternModel()
        {
        }

        /// <summary>
        /// The patterns that offer the repeat and start-back-to-back options (the pattern page
        /// shows both only for these).
        /// </summary>
        private static bool HasRepeatAndStartBackToBack(E_PatternType pattern)
        {
            return pattern == E_PatternType.QuickAB || pattern == E_PatternType.RaceTrack || pattern == E_PatternType.QuickRaceTrack;
        }

        public bool GetPatternRepeat(E_PatternType pattern)
        {
            return HasRepeatAndStartBackToBack(pattern) && QuickRaceTrackRepeat;
        }

        public bool GetPatternStartBackToBack()
        {
            return HasRepeatAndStartBackToBack(PatternType) && PatternStartBackToBack;
        }
    }

    /// <summary>
    /// Swath widths per kind of application; metric, factory values not known here (0).
    /// </summary>
    [Serializable]
    public class PatternSwathSwathModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 2;

        public SLDouble LiquidSwathWidth { get; set; } = new SLDouble("Liquid Swath Width", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble DryGateSwathWidth { get; set; } = new SLDouble("Dry Gate Swath Width", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble DryMeteredSwathWidth { get; set; } = new SLDouble("Dry Metered Swath Width", 0, E_ValueUnitTypes.LengthMedium);
        public SLDouble FireSwathWidth { get; set; } = new SLDouble("Fire Swath Width", 0, E_ValueUnitTypes.LengthMedium);

        public PatternSwathSwathModel()
        {
        }
    }

    /// <summary>
    /// Plug-in types of PluginObject.Type, numbered as CoreUpdate's PluginManager reads them:
    /// 1 LinkUnit module, 2 AuthorizeUnit module, 3 Falcon module, 4 file in a named folder.
    /// </summary>
    public static class PluginType
    {
        public const int Report = 1;
        public const int Mission = 2;
        public const int MainControl = 3;
        public const int Option = 4;
    }
}
