/*
 * Holds aircraft hopper capacity settings and a CAN logging switch as a serializable setup object.
 * The liquid volume exists twice: once as an SLDouble kept out of the mapped schema with
 * [NotMapped], and once as a required plain double. The class holds no code linking the two, so a
 * change to one leaves the other as it was.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    [Serializable()]
    public class DevicesAircraftSetupModel : BaseSetupObject
    {
	    public int DBVersion { get; set; } = 1;
	    [NotMapped]
	    public SLDouble TotalHopperVolumeLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_TotalHopperLiquidVolume"], 3028.329427178774, E_ValueUnitTypes.Volume, E_ValueLimitType.Warning, E_ValueLimitType.HardValueLimit, 0.0, 40000.0, 10.0, E_FormatSpecifiers.Decimal,  0.0, 10000.0, 10.0, E_FormatSpecifiers.Decimal, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    [Required]
	    public double TotalHopperVolumeLiquid_DB { get; set; }
	    /// <summary>
	    /// The dry weight is an SLDouble with no _DB twin and no [NotMapped]. It uses Integer
	    /// format where the liquid volume uses Decimal.
	    /// </summary>
	    public SLDouble TotalHopperWeightDry { get; set; } = new SLDouble(TranslationSource.Instance["Devices_Name_TotalHopperDryCapacity"], 907.1847400200709, E_ValueUnitTypes.Mass, E_ValueLimitType.Warning, E_ValueLimitType.HardValueLimit, 0.0, 40000.0, 10.0, E_FormatSpecifiers.Integer,  0.0, 10000.0, 10.0, E_FormatSpecifiers.Integer, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public bool LogCAN { get; set; } = false;
    }
}
