/*
 * Describes a meterate drive: gear and sprocket ratios, how the armature-to-rotor ratio is
 * obtained, and a voltage and RPM calibration table. CurrentArmatureToRotorRatio returns a fixed
 * ratio, the entered ratio, or the quotient built by CalculatedArmatureToRotorRatio. OrderGood and
 * OrderGoodList check that the RPM table rises strictly.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    [Serializable()]
    public class DevicesMeterateSetupModel : BaseSetupObject
    {
	    public E_MeterateSize MeterateSize = E_MeterateSize.SmallCleanout;
	    
	    public SLDouble MotorArmatureToShaftGearRatio = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MotorArmToShaftRatio"], 12.0, E_ValueUnitTypes.Ratio, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 100.0, 1.0, E_FormatSpecifiers.Decimal, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public bool AllowRotorSelections
	    {
		    get; set;
	    } = false;

	    public E_MeterateRatioSelection MeterateRatioSelection = E_MeterateRatioSelection.EnterArmatureToRotorRatio;
	    public SLDouble ChainMotorToRotorSprocketRatio = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_ChainMotorToRotorRatio"], 2.25, E_ValueUnitTypes.Ratio, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 20.0, 0.1, E_FormatSpecifiers.FourSig, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    public SLDouble ArmatureToRotorRatio = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_ArmToRotorRatio"], 5.333, E_ValueUnitTypes.Ratio, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 20.0, 0.1, E_FormatSpecifiers.Decimal_3, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    
	    /// <summary>
	    /// Builds a new SLDouble on each call from MotorArmatureToShaftGearRatio divided by
	    /// ChainMotorToRotorSprocketRatio. With the starting values, 12.0 / 2.25 = 5.333….
	    /// </summary>
	    public SLDouble CalculatedArmatureToRotorRatio()
	    {
		    return new SLDouble(Languages.TranslationSource.Instance["Devices_Name_CalculatedArmToRotorRatio"], MotorArmatureToShaftGearRatio.Value / ChainMotorToRotorSprocketRatio.Value, E_ValueUnitTypes.Ratio, E_ValueLimitType.HardValueLimit, E_ValueLimitType.HardValueLimit, 1.0, 20.0, 1.0,E_FormatSpecifiers.Decimal_3, double.MinValue,double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals, double.MinValue,double.MaxValue, 0.0, E_FormatSpecifiers.NoDecimals);
	    }
	    /// <summary>
	    /// With AllowRotorSelections false (its starting value), the result is 5.333333333333333
	    /// whatever the ratio fields hold. When it is true, EnterArmatureToRotorRatio returns
	    /// ArmatureToRotorRatio, and any other selection returns the calculated quotient.
	    /// </summary>
	    public double CurrentArmatureToRotorRatio()
	    {
		    if (AllowRotorSelections)
		    {
			    if (MeterateRatioSelection == E_MeterateRatioSelection.EnterArmatureToRotorRatio)
				    return ArmatureToRotorRatio.Value;
			    return (CalculatedArmatureToRotorRatio()).Value;
		    }
		    else return 5.333333333333333;
	    }
	    /// <summary>
	    /// Both arrays start with 43 entries. Only MotorCalRPMArray is checked by OrderGood.
	    /// </summary>
	    public double[] MotorCalVoltageArray = {2.1, 2.15, 2.2, 2.225, 2.25, 2.275, 2.3, 2.35, 2.4, 2.425, 2.45, 2.475, 2.5, 2.75, 3.0, 3.25, 3.5, 3.75, 4.0, 4.25, 4.5, 4.75, 5.0, 5.25, 5.5, 5.75, 6.0, 6.25, 6.5, 6.75, 7.0, 7.25, 7.5, 7.75, 8.0, 8.25, 8.5, 8.75, 9.0, 9.25, 9.5, 9.75, 10.0};
	    public double[] MotorCalRPMArray = { 2, 10, 16, 18, 20, 22, 26, 30, 34, 37, 39, 41, 42,  63,  82, 101, 121, 140, 159, 178, 196, 217, 235, 255, 275, 293, 312, 332, 350, 370, 389, 409, 428, 445, 465, 484, 506, 523, 544, 551, 552, 553, 556};
	    
	    /// <summary>
	    /// Index 0 is compared only with its right neighbour, the last index only with its left,
	    /// and all others with both, always strictly. Two equal neighbours, such as 551 and 551,
	    /// therefore mark both entries false. A one-entry array throws at index 0, because the
	    /// check reads element 1.
	    /// </summary>
	    public bool OrderGood(int index)
	    {
		    if (index == 0)
			    return MotorCalRPMArray[0] < MotorCalRPMArray[1];
		    else if (index == MotorCalRPMArray.Length-1)
			    return MotorCalRPMArray[index] > MotorCalRPMArray[index-1];
		    return MotorCalRPMArray[index] > MotorCalRPMArray[index-1] && MotorCalRPMArray[index] < MotorCalRPMArray[index+1];
	    }

	    /// <summary>
	    /// Calls OrderGood for every index, so the list lines up with MotorCalRPMArray. The out
	    /// value all ends true only if every entry passed, and it stays true for an empty array.
	    /// </summary>
	    public List<bool> OrderGoodList(out bool all)
	    {
		    all = true;
		    var l = new List<bool>();
		    for (var i = 0; i < this.MotorCalRPMArray.Length; i++)
		    {
			    var b = OrderGood(i);
			    all = all && b;
			    l.Add(b);
		    }

		    return l;
	    }

	    public E_MeterateChangeArmatureOrRotorRPM MeterateChangeArmatureOrRotorRPM = E_MeterateChangeArmatureOrRotorRPM.SetArmatureRPM;

	    public int DBVersion { get; set; } = 2;
    }
}
