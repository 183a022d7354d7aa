/*
 * Numbers the obstacle types a map point can have, with Description text for display. Every member
 * up to LandingField has an explicit value, so the order of declaration never changes a number.
 * Two negative codes sit before the zero-based list, and NA at the end aliases Error.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_PointObstacleType
    {

        /// <summary>
        /// None (-2) and Error (-1) are negative so that they stay below every real obstacle type,
        /// which starts at 0. As a result, default(E_PointObstacleType) is AgEquipment, not None.
        /// </summary>
        [Description("Not Set")]
        None = -2,

        [Description("Error")]
        Error = -1,

        /// <summary>
        /// Obstacle types from AgEquipment (0) through Windsock (50) each carry a Description
        /// string that differs in spacing or wording from the member name. For example,
        /// HeatingCoolingDistributionSystem reads as "Heating and Cooling Distribution System".
        /// </summary>
        [Description("Ag Equipment")]
        AgEquipment = 0,

        [Description("Amusement Park")]
        AmusementPark = 1,

        [Description("Antenna")]
        Antenna = 2,

        [Description("Arch")]
        Arch = 3,

        [Description("Balloon")]
        Balloon = 4,

        [Description("Building")]
        Building = 5,

        [Description("Building Tower")]
        BuildingTower = 6,

        [Description("Bridge")]
        Bridge = 7,

        [Description("Catenary (Wire)")]
        Catenary = 8,

        [Description("Cooling Tower")]
        CoolingTower = 9,

        [Description("Crane")]
        Crane = 10,

        [Description("Control Tower")]
        ControlTower = 11,

        [Description("Dam")]
        Dam = 12,

        [Description("Dome")]
        Dome = 13,

        [Description("Electrical System")]
        ElectricalSystem = 14,

        [Description("Elevator")]
        Elevator = 15,

        [Description("Fence")]
        Fence = 16,

        [Description("Gate")]
        Gate = 17,

        [Description("General Utility")]
        GeneralUtility = 18,

        [Description("Grain Elevator")]
        GrainElevator = 19,

        [Description("Hangar")]
        Hangar = 20,

        [Description("Heating and Cooling Distribution System")]
        HeatingCoolingDistributionSystem = 21,

        [Description("Landfill")]
        Landfill = 22,

        [Description("Lighthouse")]
        Lighthouse = 23,

        [Description("Meteorological Tower")]
        MeteorologicalTower = 24,

        [Description("Monument")]
        Monument = 25,

        [Description("Natural Gas System")]
        NaturalGasSystem = 26,

        [Description("Airport Navigational Aid")]
        AirportNavigationalAid = 27,

        [Description("Pipeline Pipe")]
        PipelinePipe = 28,

        [Description("Plant")]
        Plant = 29,

        [Description("Pole")]
        Pole = 30,

        [Description("Power Plant")]
        PowerPlant = 31,

        [Description("Refinery")]
        Refinery = 32,

        [Description("Rig")]
        Rig = 33,

        [Description("Ship")]
        Ship = 34,

        [Description("Sign")]
        Sign = 35,

        [Description("Silo")]
        Silo = 36,

        [Description("Solar Panels")]
        SolarPanels = 37,

        [Description("Spire")]
        Spire = 38,

        [Description("Smoke Stack")]
        SmokeStack = 39,

        [Description("Stadium")]
        Stadium = 40,

        [Description("Tank")]
        Tank = 41,

        [Description("Transmission Line Tower")]
        TransmissionLineTower = 42,

        [Description("Tower")]
        Tower = 43,

        [Description("Tramway")]
        Tramway = 44,

        [Description("Utility Pole")]
        UtilityPole = 45,

        [Description("Vertical Structure")]
        VerticalStructure = 46,

        [Description("Wall")]
        Wall = 47,

        [Description("Wind Indicator")]
        WindIndicator = 48,

        [Description("Wind Turbine")]
        WindTurbine = 49,

        [Description("Windsock")]
        Windsock = 50,
        /// <summary>
        /// Blimp (51) through LandingField (96) carry no Description attribute, so a lookup of that
        /// attribute finds nothing for them. Their values continue one by one from Windsock's 50,
        /// and a new member must take 97 or another unused number.
        /// </summary>
        Blimp = 51,
        CAA = 52,
        CN = 53,
        Coax = 54,
        Derrick = 55,
        Draw = 56,
        DRW = 57,
        Duster = 58,
        Fixed = 59,
        Flag = 60,
        ForestedRidge = 61,
        Lateral = 62,
        Line = 63,
        LinePoint = 64,
        LND = 65,
        LPP = 66,
        MAS = 67,
        NVG = 68,
        Pin = 69,
        Rider = 70,
        Ridge = 71,
        River = 72,
        Rock = 73,
        Shrub = 74,
        Signal = 75,
        Stake = 76,
        TempPoint = 77,
        Tree = 78,
        Turbine = 79,
        User1 = 80,
        User2 = 81,
        User3 = 82,
        User4 = 83,
        User5 = 84,
        /// <summary>
        /// User10 takes 85 directly after User5 at 84. The names skip, but the values stay
        /// consecutive.
        /// </summary>
        User10 = 85,
        User11 = 86,
        User12 = 87,
        Utility = 88,
        Vine = 89,
        W = 90,
        Windmill = 91,
        XRoad = 92,
        XTempPoint = 93,
        Condolink = 94,
        Helicopter = 95,
        LandingField = 96,
        /// <summary>
        /// NA shares -1 with Error and has the same "Error" description, so both names convert to
        /// the same number. Converting -1 back to a name may give either one.
        /// </summary>
        [Description("Error")]
        NA = Error

        
    }
}
