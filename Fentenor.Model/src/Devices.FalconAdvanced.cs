/*
 * Holds a serializable settings record for the advanced device board. It contains a version
 * number, two hardware-selection enums, a switch for power health monitoring, and over-voltage,
 * under-voltage and over-current thresholds for nine supply rails. Each threshold is an SLDouble
 * built from a translated display label, a default number and a unit type, so the record carries
 * its own labels and units alongside the values. The class declares no methods. Its whole
 * behaviour here is the field initializers that run when an instance is built, and anything
 * further comes from BaseSetupObject.
 */
namespace Fentenor.Model
{
    #region Using

    using Newtonsoft.Json;
    using Fentenor.Enums;

    using Fentenor.Languages;
    using Fentenor.Units;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    #endregion

    [Serializable()]
	public class DevicesFalconAdvancedModel : BaseSetupObject
	{
        /// <summary>
        /// Defaults to 1 for each newly constructed instance, and the setter lets a loaded record
        /// carry a different value instead.
        /// </summary>
        public int DBVersion { get; set; } = 1;
        /// <summary>
        /// Defaults to the COM3 member of the jumper enum.
        /// </summary>
        public E_COM3_HopperMeter_Jumper COM3_HopperMeter_Jumper = E_COM3_HopperMeter_Jumper.COM3;
        /// <summary>
        /// IO1 starts configured as an input.
        /// </summary>
        public E_IO1_Direction IO1_Direction = E_IO1_Direction.Input;
        /// <summary>
        /// Off by default, yet the thresholds below are still created with their defaults, and
        /// nothing in this class reads this flag.
        /// </summary>
        public bool EnablePowerHealthMonitoring = false;

        // Voltages
        public SLDouble _12VOverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltage12V"], 13.0, E_ValueUnitTypes.Voltage);
        /// <summary>
        /// Paired with the field above, this gives the 12 V rail a default window of 11.0 to 13.0
        /// volts, with the under value below the over value. Each label is looked up in
        /// TranslationSource.Instance by key once per instance during construction, not when the
        /// label is later shown.
        /// </summary>
        public SLDouble _12VUnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltage12V"], 11.0, E_ValueUnitTypes.Voltage);
        /// <summary>
        /// Current limits use the longer SLDouble constructor with two None limit types, a 0 to
        /// double.MaxValue range, 0.05 and the F3 format specifier, while the voltage fields use
        /// the three-argument form. Every over-current field in the class repeats this argument
        /// list with a default of 1.0.
        /// </summary>
        public SLDouble _12VOverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrent12V"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        public SLDouble _5VOverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltage5V"], 5.5, E_ValueUnitTypes.Voltage);
        /// <summary>
        /// The 5 V window defaults to 4.5 to 5.5 volts, which is 5.0 plus or minus 0.5.
        /// </summary>
        public SLDouble _5VUnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltage5V"], 4.5, E_ValueUnitTypes.Voltage);
        public SLDouble _5VOverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrent5V"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        public SLDouble _3_3VOverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltage3V"], 3.6, E_ValueUnitTypes.Voltage);
        /// <summary>
        /// The 3.3 V window defaults to 3.0 to 3.6 volts, so the under value is passed as the
        /// integer 3.
        /// </summary>
        public SLDouble _3_3VUnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltage3V"], 3, E_ValueUnitTypes.Voltage);
        public SLDouble _3_3VOverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrent3V"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        /// <summary>
        /// The SBC, COMM, Ext1, Ext2, Display and GPS rails all reuse the 12 V defaults of 11.0 and
        /// 13.0 volts and 1.0 for current. Each has its own fields, so changing one rail's default
        /// leaves the others unchanged.
        /// </summary>
        public SLDouble SBCOverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltageSBC"], 13.0, E_ValueUnitTypes.Voltage);
        public SLDouble SBCUnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltageSBC"], 11.0, E_ValueUnitTypes.Voltage);
        public SLDouble SBCOverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrentSBC"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        public SLDouble COMMOverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltageComm"], 13.0, E_ValueUnitTypes.Voltage);
        public SLDouble COMMUnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltageComm"], 11.0, E_ValueUnitTypes.Voltage);
        public SLDouble COMMOverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrentComm"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        public SLDouble Ext1OverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltageExt1"], 13.0, E_ValueUnitTypes.Voltage);
        public SLDouble Ext1UnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltageExt1"], 11.0, E_ValueUnitTypes.Voltage);
        public SLDouble Ext1OverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrentExt1"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        public SLDouble Ext2OverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltageExt2"], 13.0, E_ValueUnitTypes.Voltage);
        public SLDouble Ext2UnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltageExt2"], 11.0, E_ValueUnitTypes.Voltage);
        public SLDouble Ext2OverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrentExt2"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        public SLDouble DisplayOverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltageDisplay"], 13.0, E_ValueUnitTypes.Voltage);
        public SLDouble DisplayUnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltageDisplay"], 11.0, E_ValueUnitTypes.Voltage);
        public SLDouble DisplayOverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrentDisplay"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);

        public SLDouble GPSOverVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_OverVoltageGPS"], 13.0, E_ValueUnitTypes.Voltage);
        public SLDouble GPSUnderVoltage = new SLDouble(TranslationSource.Instance["Devices_Name_UnderVoltageGPS"], 11.0, E_ValueUnitTypes.Voltage);
        public SLDouble GPSOverCurrent = new SLDouble(TranslationSource.Instance["Devices_Name_OverCurrentGPS"], 1.0, E_ValueUnitTypes.Current, E_ValueLimitType.None, E_ValueLimitType.None, 0, double.MaxValue, 0.05, E_FormatSpecifiers.F3);
    }
}
