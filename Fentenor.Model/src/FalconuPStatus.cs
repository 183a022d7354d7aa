/*
 * Holds the live status of one controller as a flat set of public fields and properties that other
 * code reads and writes directly. SetI2CStatus decodes a single I2C status word into thirteen
 * boolean flags. I2CSetup reports readiness only when that word has exactly bits 0 to 12 set and
 * two pointer properties hold fixed values. ResetI2CStatus puts the word and both pointers back to
 * -1 with every flag cleared. The class also carries heartbeat timing, version info, temperature
 * and humidity readings, per-rail voltage and current readings with running extremes, and test,
 * real and reported states for each output circuit.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class FalconuPStatus : BaseObjectNonActive
    {

        /// <summary>
        /// [NotMapped] keeps a member out of Entity Framework-style database mapping, so it exists
        /// only in memory. LastHeartbeat has no initializer and starts at default(DateTime) until a
        /// caller sets it.
        /// </summary>
        [NotMapped]
        public DateTime LastHeartbeat { get; set; }

        /// <summary>
        /// Returns the I2C state to its starting values: every decoded flag false, and I2CStatus
        /// and both pointers at -1, so I2CSetup returns false afterwards.
        /// </summary>
        public void ResetI2CStatus()
        {
            // Passing 0 is what clears all thirteen flags. Passing -1 here instead would set every
            // flag true, because -1 has all bits set.
            SetI2CStatus(0);
            // This must come after the call above, which itself writes I2CStatus (to 0). Swapping
            // the order would leave 0 in place of the -1 the property starts with.
            I2CStatus                = -1;
            VideoSerProg_Pointer     = -1;
            EDID_Pointer             = -1;
        }

        /// <summary>
        /// Stores the raw word and decodes bits 0 to 12 into flags; bits 13 and above are stored
        /// but not decoded. Every flag is rewritten on each call, so a cleared bit clears its flag.
        /// Example: status 0x205 (bits 0, 2 and 9) sets ProgrammedPowerHealthGPS,
        /// ProgrammedPowerHealthExt2 and ProgrammedEDIDRegisters true and all others false.
        /// I2CStatusTime is not updated here.
        /// </summary>
        public void SetI2CStatus(int status)
        {
            I2CStatus                       = status;

            // Bits 0 to 5 give one flag per rail, in the same GPS, Ext1, Ext2, COMM, SBC, Display
            // order as the rail field groups further down.
            ProgrammedPowerHealthGPS        = (status & (1<<0)) > 0;
            ProgrammedPowerHealthExt1       = (status & (1<<1)) > 0;
            ProgrammedPowerHealthExt2       = (status & (1<<2)) > 0;
            ProgrammedPowerHealthCOMM       = (status & (1<<3)) > 0;
            ProgrammedPowerHealthSBC        = (status & (1<<4)) > 0;
            ProgrammedPowerHealthDisplay    = (status & (1<<5)) > 0;

            // Bits 6 to 8 cover the 12V, 3.3V and 5V main rails.
            ProgrammedPowerHealth12V        = (status & (1<<6))  > 0;
            ProgrammedPowerHealth3_3V       = (status & (1<<7))  > 0;
            ProgrammedPowerHealth5V         = (status & (1<<8))  > 0;

            // Bits 9 to 12 are setup-progress flags. Bit 12 is the highest bit I2CSetup requires.
            ProgrammedEDIDRegisters         = (status & (1<<9))  > 0;
            VideoSerProgSetup               = (status & (1<<10)) > 0;
            PowerSequenceComplete           = (status & (1<<11)) > 0;
            StartedHumidityAutoMode         = (status & (1<<12)) > 0;
        }

        /// <summary>
        /// Neither SetI2CStatus nor ResetI2CStatus writes this, so code that updates I2CStatus must
        /// set it separately if it should follow the update.
        /// </summary>
        public DateTime I2CStatusTime { get; set; }

        /// <summary>
        /// Readiness needs all three conditions at once: the full thirteen-bit word and both
        /// pointers at their exact expected values.
        /// </summary>
        public bool I2CSetup()
        {
            // (1<<13)-1 is 8191, i.e. bits 0 to 12 set and nothing higher. A word of 16383 (bit 13
            // also set) fails, and so does the initial -1, even though its low 13 bits are all
            // set. The pointers must equal 3 and 256 exactly.
            return I2CStatus == ((1<<13)-1) && VideoSerProg_Pointer == 3 && EDID_Pointer == 256;
        }


        [NotMapped]
        public bool HeartBeating { get; set; } = false;

        [NotMapped]
        public float AliveSec { get; set; } = 0;

        [NotMapped]
        public bool HasKey { get; set; } = false;

        /// <summary>
        /// Each instance gets its own VersionInfo objects from these initializers, so they are
        /// non-null unless a caller assigns null.
        /// </summary>
        [NotMapped]
        public VersionInfo FirmwareVersionInfo { get; set; } = new VersionInfo();

        [NotMapped]
        public VersionInfo HardwareVersionInfo { get; set; } = new VersionInfo();

        #region Shared temp measurements

        /// <summary>
        /// Each TemperatureNValid flag pairs with the TemperatureN reading below. The reading
        /// starts at -1000, so check the flag before using the value.
        /// </summary>
        [NotMapped] public bool Temperature0Valid = false;		// Power System DC Temperature
        [NotMapped] public bool Temperature1Valid = false;		// Central LED PCB Temperature
        [NotMapped] public bool Temperature2Valid = false;		// Carrier_SER_Temp
        [NotMapped] public bool Temperature3Valid = false;		// Carrier_GPS_Temp
        public bool Temperature4Valid = false;

        [NotMapped] public bool HumidityValid = false;				// Central LED PCB Humidity

        /// <summary>
        /// The label passed to SLDouble is looked up from TranslationSource.Instance once, when the
        /// object is constructed. The rail fields below use fixed English labels instead.
        /// </summary>
        [NotMapped] public SLDouble Temperature0 			= new SLDouble(TranslationSource.Instance["DiagCPU_Name_PowerDCTemp"], -1000, E_ValueUnitTypes.Temperature, E_ValueLimitType.None);
        [NotMapped] public SLDouble Temperature1			= new SLDouble(TranslationSource.Instance["DiagCPU_Name_PowerLEDTemp"], -1000, E_ValueUnitTypes.Temperature, E_ValueLimitType.None);
        [NotMapped] public SLDouble Temperature2 			= new SLDouble(TranslationSource.Instance["DiagCPU_Name_CarrierSerializerTemp"], -1000, E_ValueUnitTypes.Temperature, E_ValueLimitType.None);
        [NotMapped] public SLDouble Temperature3 			= new SLDouble(TranslationSource.Instance["DiagCPU_Name_CarrierGPSTemp"], -1000, E_ValueUnitTypes.Temperature, E_ValueLimitType.None);
        [NotMapped] public SLDouble Temperature4			= new SLDouble(TranslationSource.Instance["DiagCPU_Name_HumidityTemp"], -1000, E_ValueUnitTypes.Temperature, E_ValueLimitType.None);

        [NotMapped] public SLDouble Humidity 				= new SLDouble(TranslationSource.Instance["DiagCPU_Name_CPUHumidity"], -1000, E_ValueUnitTypes.Percent, E_ValueLimitType.None);
      
        #endregion
        
        // GPS
        public SLDouble GPSVoltage				= new SLDouble("GPS Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// Min starts at double.MaxValue, and Max on the next line starts at double.MinValue, the
        /// most negative double. That way the first real reading compares below the one and above
        /// the other. All nine rail groups below follow this same layout.
        /// </summary>
        public SLDouble GPSVoltageMin			= new SLDouble("GPS Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble GPSVoltageMax			= new SLDouble("GPS Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// These are plain public fields: nothing in the class ties a Valid flag to its reading,
        /// which starts at -1000 while the flag starts false.
        /// </summary>
        public bool   GPSVoltageValid          = false;
    
        /// <summary>
        /// Currents keep only a running maximum, with no minimum, and format to three decimal
        /// places against one for voltages.
        /// </summary>
        public SLDouble GPSCurrent				= new SLDouble("GPS Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble GPSCurrentMax			= new SLDouble("GPS Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   GPSCurrentValid          = false;
    
        /// <summary>
        /// These fault flags are separate fields from the I2C-decoded ProgrammedPowerHealth flags;
        /// SetI2CStatus does not touch them.
        /// </summary>
        public bool   GPSOverVoltage           = false;
        public bool   GPSUnderVoltage          = false;
        public bool   GPSOverCurrent           = false;

        // Ext1 
        public SLDouble Ext1Voltage						= new SLDouble("Ext1 Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// Ext1 rail; its ProgrammedPowerHealthExt1 flag comes from I2C bit 1.
        /// </summary>
        public SLDouble Ext1VoltageMin					= new SLDouble("Ext1 Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble Ext1VoltageMax					= new SLDouble("Ext1 Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   Ext1VoltageValid                  = false;

        public SLDouble Ext1Current						= new SLDouble("Ext1 Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble Ext1CurrentMax					= new SLDouble("Ext1 Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   Ext1CurrentValid                  = false;

        public bool   Ext1OverVoltage                   = false;
        public bool   Ext1UnderVoltage                  = false;
        public bool   Ext1OverCurrent                   = false;

        // Ext2 
        public SLDouble Ext2Voltage						= new SLDouble("Ext2 Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// Ext2 rail, with the same layout as GPS; its health flag comes from I2C bit 2.
        /// </summary>
        public SLDouble Ext2VoltageMin					= new SLDouble("Ext2 Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble Ext2VoltageMax					= new SLDouble("Ext2 Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   Ext2VoltageValid                  = false;

        public SLDouble Ext2Current						= new SLDouble("Ext2 Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble Ext2CurrentMax					= new SLDouble("Ext2 Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   Ext2CurrentValid                  = false;

        public bool   Ext2OverVoltage                   = false;
        public bool   Ext2UnderVoltage                  = false;
        public bool   Ext2OverCurrent                   = false;

        // COMM
        public SLDouble COMMVoltage					   = new SLDouble("COMM Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// COMM rail; its health flag comes from I2C bit 3.
        /// </summary>
        public SLDouble COMMVoltageMin			   = new SLDouble("COMM Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble COMMVoltageMax			   = new SLDouble("COMM Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   COMMVoltageValid                  = false;
                                          
        public SLDouble COMMCurrent					   = new SLDouble("COMM Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble COMMCurrentMax			   = new SLDouble("COMM Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   COMMCurrentValid                  = false;
                                          
        public bool   COMMOverVoltage                   = false;
        public bool   COMMUnderVoltage                  = false;
        public bool   COMMOverCurrent                   = false;

        // SBC
        public SLDouble SBCVoltage					   = new SLDouble("SBC Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// SBC rail; its health flag comes from I2C bit 4.
        /// </summary>
        public SLDouble SBCVoltageMin			   = new SLDouble("SBC Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble SBCVoltageMax			   = new SLDouble("SBC Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   SBCVoltageValid                  = false;
                                          
        public SLDouble SBCCurrent					   = new SLDouble("SBC Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble SBCCurrentMax			   = new SLDouble("SBC Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   SBCCurrentValid                  = false;

        public bool   SBCOverVoltage                   = false;
        public bool   SBCUnderVoltage                  = false;
        public bool   SBCOverCurrent                   = false;

        // Display
        public SLDouble DisplayVoltage                  = new SLDouble("Display Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// Display rail; its health flag comes from I2C bit 5.
        /// </summary>
        public SLDouble DisplayVoltageMin               = new SLDouble("Display Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble DisplayVoltageMax               = new SLDouble("Display Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   DisplayVoltageValid               = false;

        public SLDouble DisplayCurrent					= new SLDouble("Display Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble DisplayCurrentMax				= new SLDouble("Display Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   DisplayCurrentValid               = false;

        public bool   DisplayOverVoltage                = false;
        public bool   DisplayUnderVoltage               = false;
        public bool   DisplayOverCurrent                = false;
        // 12V
        public SLDouble _12V_Voltage					= new SLDouble("12V Main Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// 12V main rail; its health flag comes from I2C bit 6. Its labels carry "Main", unlike the
        /// six rails above.
        /// </summary>
        public SLDouble _12V_VoltageMin					= new SLDouble("12V Main Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble _12V_VoltageMax					= new SLDouble("12V Main Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   _12V_VoltageValid                 = false;

        public SLDouble _12V_Current					= new SLDouble("12V Main Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble _12V_CurrentMax					= new SLDouble("12V Main Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   _12V_CurrentValid                 = false;

        public bool   _12V_OverVoltage                  = false;
        public bool   _12V_UnderVoltage                 = false;
        public bool   _12V_OverCurrent                  = false;
        // 3.3V
        public SLDouble _3_3V_Voltage					= new SLDouble("3.3V Main Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// 3.3V main rail; its health flag comes from I2C bit 7.
        /// </summary>
        public SLDouble _3_3V_VoltageMin				= new SLDouble("3.3V Main Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble _3_3V_VoltageMax				= new SLDouble("3.3V Main Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   _3_3V_VoltageValid                = false;

        public SLDouble _3_3V_Current					= new SLDouble("3.3V Main Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble _3_3V_CurrentMax				= new SLDouble("3.3V Main Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   _3_3V_CurrentValid                = false;

        public bool   _3_3V_OverVoltage                 = false;
        public bool   _3_3V_UnderVoltage                = false;
        public bool   _3_3V_OverCurrent                 = false;
        // 5V
        public SLDouble _5V_Voltage						= new SLDouble("5V Main Voltage", -1000, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        /// <summary>
        /// 5V main rail; its health flag comes from I2C bit 8.
        /// </summary>
        public SLDouble _5V_VoltageMin					= new SLDouble("5V Main Voltage Min", double.MaxValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public SLDouble _5V_VoltageMax					= new SLDouble("5V Main Voltage Max", double.MinValue, E_ValueUnitTypes.VoltageDC, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.OneDecimalPlace);
        public bool   _5V_VoltageValid                  = false;

        public SLDouble _5V_Current						= new SLDouble("5V Main Current", -1000, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public SLDouble _5V_CurrentMax					= new SLDouble("5V Main Current Max", double.MinValue, E_ValueUnitTypes.Current, E_ValueLimitType.None,   E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.ThreeDecimalPlace);
        public bool   _5V_CurrentValid                  = false;

        public bool   _5V_OverVoltage                   = false;
        public bool   _5V_UnderVoltage                  = false;
        public bool   _5V_OverCurrent                   = false;

        #region Testing

        /// <summary>
        /// There is one Testing flag per output circuit, except that BoomValveActuateTesting alone
        /// covers all four boom valve test states below.
        /// </summary>
        public bool AutoDispersalTesting                            = false;
        public bool SmallRelayTesting                               = false;
        public bool BoomValveActuateTesting                         = false;
        public bool IOOutput1Testing                                = false;
        public bool COMOutput1Testing                               = false;
        public bool COMIO1OutTesting                                = false;

        /// <summary>
        /// Test states start Unknown. Relay outputs use E_RelayOutputCircuitState and simple
        /// outputs use E_SimpleOutputCircuitState, and the Real and Reported regions keep the same
        /// type split per circuit.
        /// </summary>
        public E_RelayOutputCircuitState AutoDispersalOutputTestState       = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState SmallRelayOutputTestState          = E_RelayOutputCircuitState.Unknown;
        public E_SimpleOutputCircuitState IOOutput1TestState                = E_SimpleOutputCircuitState.Unknown;
        public E_SimpleOutputCircuitState COMOutput1TestState               = E_SimpleOutputCircuitState.Unknown;
        public E_SimpleOutputCircuitState COMIO1OutTestState                = E_SimpleOutputCircuitState.Unknown;

        /// <summary>
        /// All four boom valves use the relay state type.
        /// </summary>
        public E_RelayOutputCircuitState BoomValve1ActuateTestState         = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState BoomValve2ActuateTestState         = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState BoomValve3ActuateTestState         = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState BoomValve4ActuateTestState         = E_RelayOutputCircuitState.Unknown;

        #endregion

        #region RealState


        /// <summary>
        /// Real states start Off rather than Unknown, unlike the test and reported states.
        /// </summary>
        public E_RelayOutputCircuitState AutoDispersalOutputRealState       = E_RelayOutputCircuitState.Off;
        public E_RelayOutputCircuitState SmallRelayOutputRealState          = E_RelayOutputCircuitState.Off;
        public E_SimpleOutputCircuitState IOOutput1RealState                = E_SimpleOutputCircuitState.Off;
        public E_SimpleOutputCircuitState COMOutput1RealState               = E_SimpleOutputCircuitState.Off;
        public E_SimpleOutputCircuitState COMIO1OutRealState                = E_SimpleOutputCircuitState.Off;

        public E_RelayOutputCircuitState BoomValve1ActuateRealState         = E_RelayOutputCircuitState.Off;
        public E_RelayOutputCircuitState BoomValve2ActuateRealState         = E_RelayOutputCircuitState.Off;
        public E_RelayOutputCircuitState BoomValve3ActuateRealState         = E_RelayOutputCircuitState.Off;
        public E_RelayOutputCircuitState BoomValve4ActuateRealState         = E_RelayOutputCircuitState.Off;

        #endregion

        #region Reported

        /// <summary>
        /// Reported states start Unknown, so until they are set they never match the Off real
        /// states.
        /// </summary>
        public E_RelayOutputCircuitState AutoDispersalOutputReportedState       = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState SmallRelayOutputReportedState          = E_RelayOutputCircuitState.Unknown;
        public E_SimpleOutputCircuitState IOOutput1ReportedState                = E_SimpleOutputCircuitState.Unknown;
        public E_SimpleOutputCircuitState COMOutput1ReportedState               = E_SimpleOutputCircuitState.Unknown;
        public E_SimpleOutputCircuitState COMIO1OutReportedState                = E_SimpleOutputCircuitState.Unknown;
                                                                                
        public E_RelayOutputCircuitState BoomValve1ActuateReportedState         = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState BoomValve2ActuateReportedState         = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState BoomValve3ActuateReportedState         = E_RelayOutputCircuitState.Unknown;
        public E_RelayOutputCircuitState BoomValve4ActuateReportedState         = E_RelayOutputCircuitState.Unknown;

        #endregion

        #region Inputs

        /// <summary>
        /// The only input state held here; it starts Off.
        /// </summary>
        public E_InputCircuitState EncoderButtonState            = E_InputCircuitState.Off;

        #endregion

        /// <summary>
        /// This stays -1 until SetI2CStatus runs, and being negative it never equals 8191, so
        /// I2CSetup is false. Setting this property directly does not update the decoded flags
        /// below.
        /// </summary>
        public int I2CStatus { get; set; } = -1;

        /// <summary>
        /// SetI2CStatus derives these from bits 0 to 8. As auto-properties they can also be set on
        /// their own, and then they no longer match the stored word.
        /// </summary>
        public bool ProgrammedPowerHealthGPS { get; set; }    = false;
        public bool ProgrammedPowerHealthExt1 { get; set; }   = false;
        public bool ProgrammedPowerHealthExt2 { get; set; }   = false;
        public bool ProgrammedPowerHealthCOMM { get; set; }   = false;
        public bool ProgrammedPowerHealthSBC { get; set; }    = false;
        public bool ProgrammedPowerHealthDisplay { get; set; }= false;

        public bool ProgrammedPowerHealth12V { get; set; }    = false;
        public bool ProgrammedPowerHealth3_3V { get; set; }   = false;
        public bool ProgrammedPowerHealth5V { get; set; }     = false;

        /// <summary>
        /// These are derived from bits 9 to 12 of the same word.
        /// </summary>
        public bool ProgrammedEDIDRegisters { get; set; }     = false;
        public bool VideoSerProgSetup { get; set; }           = false;
        public bool PowerSequenceComplete { get; set; }       = false;
        public bool StartedHumidityAutoMode { get; set; }     = false;

        /// <summary>
        /// Both start at -1, and I2CSetup compares them against exactly 3 and 256. Within this
        /// class only ResetI2CStatus writes them.
        /// </summary>
        public int VideoSerProg_Pointer { get; set; } = -1;
        public int EDID_Pointer { get; set; } = -1;



    }
}
