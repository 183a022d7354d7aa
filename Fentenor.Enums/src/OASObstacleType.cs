/*
 * Translates obstacle type text into E_PointObstacleType values through one static, case-sensitive
 * table. The table is many-to-one, so several spellings can give the same value, and a value
 * cannot be turned back into a single string.
 */
using System.Collections.Generic;

namespace Fentenor.Enums
{
	/// <summary>
	/// An absent key makes the indexer throw KeyNotFoundException, while TryGetValue returns false,
	/// so the caller must handle unmatched text.
	/// </summary>
	public static class OASObstacleType
	{
		/// <summary>
		/// Text must match a key character for character: "AG EQUIP" and "Ag Equipment" are
		/// separate keys for AgEquipment, while "AG EQUIPMENT" or "ag equip" find nothing. Some
		/// keys differ from the enum names, such as "WINDMILL" for WindTurbine and "STACK" for
		/// SmokeStack. A duplicate key here throws ArgumentException during type initialization, so
		/// the first use of the class fails with TypeInitializationException.
		/// </summary>
		public static readonly Dictionary<string, E_PointObstacleType> DescriptionToEnumMap = new Dictionary<string, E_PointObstacleType>
		{
			{"Ag Equipment", E_PointObstacleType.AgEquipment},
			{"AG EQUIP", E_PointObstacleType.AgEquipment},
			{"AMUSEMENT PARK", E_PointObstacleType.AmusementPark},
			{"ANTENNA", E_PointObstacleType.Antenna},
			{"ARCH", E_PointObstacleType.Arch},
			{"BALLOON", E_PointObstacleType.Balloon},
			{"BLDG", E_PointObstacleType.Building},
			{"BLDG-TWR", E_PointObstacleType.BuildingTower},
			{"BRIDGE", E_PointObstacleType.Bridge},
			{"CATENARY", E_PointObstacleType.Catenary},
			{"COOL TWR", E_PointObstacleType.CoolingTower},
			{"CRANE", E_PointObstacleType.Crane},
			{"CTRL TWR", E_PointObstacleType.ControlTower},
			{"DAM", E_PointObstacleType.Dam},
			{"DOME", E_PointObstacleType.Dome},
			{"ELEC SYS", E_PointObstacleType.ElectricalSystem},
			{"ELEVATOR", E_PointObstacleType.Elevator},
			{"FENCE", E_PointObstacleType.Fence},
			{"GATE", E_PointObstacleType.Gate},
			{"GEN UTIL", E_PointObstacleType.GeneralUtility},
			{"GRAIN ELEVATOR", E_PointObstacleType.GrainElevator},
			{"HANGAR", E_PointObstacleType.Hangar},
			{"HEAT COOL SYSTEM", E_PointObstacleType.HeatingCoolingDistributionSystem},
			{"LANDFILL", E_PointObstacleType.Landfill},
			{"LGTHOUSE", E_PointObstacleType.Lighthouse},
			{"MET", E_PointObstacleType.MeteorologicalTower},
			{"MONUMENT", E_PointObstacleType.Monument},
			{"NATURAL GAS SYSTEM", E_PointObstacleType.NaturalGasSystem},
			{"NAVAID", E_PointObstacleType.AirportNavigationalAid},
			{"PIPELINE PIPE", E_PointObstacleType.PipelinePipe},
			{"PLANT", E_PointObstacleType.Plant},
			{"POLE", E_PointObstacleType.Pole},
			{"POWER PLANT", E_PointObstacleType.PowerPlant},
			{"REFINERY", E_PointObstacleType.Refinery},
			{"RIG", E_PointObstacleType.Rig},
			{"SHIP", E_PointObstacleType.Ship},
			{"SIGN", E_PointObstacleType.Sign},
			{"SILO", E_PointObstacleType.Silo},
			{"SOLAR PANELS", E_PointObstacleType.SolarPanels},
			{"SPIRE", E_PointObstacleType.Spire},
			{"STACK", E_PointObstacleType.SmokeStack},
			{"STADIUM", E_PointObstacleType.Stadium},
			{"TANK", E_PointObstacleType.Tank},
			{"T-L TWR", E_PointObstacleType.TransmissionLineTower},
			{"TOWER", E_PointObstacleType.Tower},
			{"TRAMWAY", E_PointObstacleType.Tramway},
			{"UTILITY POLE", E_PointObstacleType.UtilityPole},
			{"VERTICAL STRUCTURE", E_PointObstacleType.VerticalStructure},
			{"WALL", E_PointObstacleType.Wall},
			{"WIND INDICATOR", E_PointObstacleType.WindIndicator},
			{"WINDMILL", E_PointObstacleType.WindTurbine},
			{"WINDSOCK", E_PointObstacleType.Windsock}
		};
	}
}
