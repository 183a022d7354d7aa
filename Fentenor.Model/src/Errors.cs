/*
 * Holds named error notifications for hardware, communication and cloud links, and rolls their
 * states up into summary values for status LEDs and a diagnostics view. Each ErrorNotification
 * carries one E_ErrorState, which starts at None and changes only when some caller assigns its
 * public field. Each summary getter starts from None and moves up to any larger state it reads.
 * The result is the highest state, by enum order, among its sources. Summaries are not cached and
 * some read other summaries, so a change to one notification shows at once in every level that
 * includes it.
 */
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// The field initializers build a separate set of notification objects for each Errors
    /// instance, so states set on one instance do not appear in another unless a field is
    /// reassigned to a shared object.
    /// </summary>
    public class Errors
    {
        /// <summary>
        /// Takes the higher of the lightbar and flow-control summaries. For example, if
        /// LightbarSummary is None and FlowControlSummary is above None, the second check replaces
        /// e and that state is returned.
        /// </summary>
        public E_ErrorState CPUHealthForLED
        {
            get
            {
                // Starting at None sets the floor: a source whose state is below None in enum
                // order cannot pull the result down.
                var e = E_ErrorState.None;
                        
                // Each check can only raise e, so the order of the checks does not change the
                // result.
                if (e < LightbarSummary) e = LightbarSummary;
                if (e < FlowControlSummary) e = FlowControlSummary;

                return e;
            }
        }

        public E_ErrorState SoftwareHealthForLED
        {
            get
            {
                var e = E_ErrorState.None;
               
                return e;
            }
        }

        /// <summary>
        /// Reads only AgLaserNoComm, which feeds no other property in this class,
        /// MainSetupDiagnosticsSummary included.
        /// </summary>
        public E_ErrorState COMMHealthForLED
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < AgLaserNoComm.ErrorState) e = AgLaserNoComm.ErrorState;              
                return e;
            }
        }

        /// <summary>
        /// Covers both internet and cloud-server connection states through CloudSummary.
        /// </summary>
        public E_ErrorState CloudHealthForLED
        {
            get
            {
                var e = E_ErrorState.None;

                if (e < CloudSummary) e = CloudSummary;
               
                return e;
            }
        }

        /// <summary>
        /// Because ADSBSummary also starts from None, this returns the same value as ADSBSummary.
        /// </summary>
        public E_ErrorState ADSBHealthForLED
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < ADSBSummary) e = ADSBSummary;

                return e;
            }
        }

        public E_ErrorState PowerHealthForLED
        {
            get
            {
                var e = E_ErrorState.None;

                return e;
            }
        }

        /// <summary>
        /// Covers the six GPS and IMU notifications through GPSErrorSummary.
        /// </summary>
        public E_ErrorState GPSHealthForLED
        {
            get
            {
                var e = E_ErrorState.None;
                if(e < GPSErrorSummary) e = GPSErrorSummary;
                return e;
            }
        }

        /// <summary>
        /// Reads only DisplayNoComm. It is counted in MainSetupDiagnosticsSummary but in none of
        /// the LED properties.
        /// </summary>
        public E_ErrorState FalconDisplaySummary
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < DisplayNoComm.ErrorState) e = DisplayNoComm.ErrorState;
                return e;
            }
        }

        /// <summary>
        /// Combines the CPU link and power notifications. Its only reader here is
        /// MainSetupDiagnosticsSummary; CPUHealthForLED reads other summaries.
        /// </summary>
        public E_ErrorState FalconCPUSummary
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < FalconCPUNoCOMM.ErrorState) e = FalconCPUNoCOMM.ErrorState;
                if (e < FalconCPUPower.ErrorState) e = FalconCPUPower.ErrorState;
                return e;
            }
        }

        /// <summary>
        /// Passes the one notification's state through as it stands, with no None starting point.
        /// </summary>
        public E_ErrorState FTDIErrorSummary
        {
            get
            {
                return FTDINoComm.ErrorState;
            }
        }

        /// <summary>
        /// Read by both GPSHealthForLED and MainSetupDiagnosticsSummary. The IMU notification
        /// counts here as well as the GPS ones.
        /// </summary>
        public E_ErrorState GPSErrorSummary
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < GPSWrongSlot.ErrorState) e = GPSWrongSlot.ErrorState;
                if (e < GPSNotPresent.ErrorState) e = GPSNotPresent.ErrorState;
                if (e < GPSNavPacketMissing.ErrorState) e = GPSNavPacketMissing.ErrorState;
                if (e < GPSNavPacketInvalid.ErrorState) e = GPSNavPacketInvalid.ErrorState;
                if (e < IMUInvalid.ErrorState) e = IMUInvalid.ErrorState;
                if (e < GPSNoCOMM.ErrorState) e = GPSNoCOMM.ErrorState;
                return e;
            }
        }

        /// <summary>
        /// Read by both CPUHealthForLED and MainSetupDiagnosticsSummary.
        /// </summary>
        public E_ErrorState LightbarSummary
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < LightbarNoCOMM.ErrorState) e = LightbarNoCOMM.ErrorState;                
                return e;
            }
        }

        /// <summary>
        /// Takes the highest of seventeen flow and gate notifications. For example, if only
        /// TLElectricGateTemperature is raised, this returns its state, and CPUHealthForLED and
        /// MainSetupDiagnosticsSummary both report that same state.
        /// </summary>
        public E_ErrorState FlowControlSummary
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < IntelliFlowNoComm.ErrorState) e = IntelliFlowNoComm.ErrorState;
                if (e < TranslandFireIINoComm.ErrorState) e = TranslandFireIINoComm.ErrorState;
                if (e < TranslandFireIIBadGPStoController.ErrorState) e = TranslandFireIIBadGPStoController.ErrorState;
                if (e < IntelliflowPressureTransducer.ErrorState) e = IntelliflowPressureTransducer.ErrorState;
                if (e < IntelliflowWarning.ErrorState) e = IntelliflowWarning.ErrorState;
                if (e < FalconLiquidNoStatus.ErrorState) e = FalconLiquidNoStatus.ErrorState;
                if (e < FalconLiquidValveError.ErrorState) e = FalconLiquidValveError.ErrorState;
                if (e < AirRepairGateNoComm.ErrorState) e = AirRepairGateNoComm.ErrorState;
                if (e < TLElectricGateNoComm.ErrorState) e = TLElectricGateNoComm.ErrorState;
                if (e < TLElectricGateMotorMinimumVersion.ErrorState) e = TLElectricGateMotorMinimumVersion.ErrorState;
                if (e < TLElectricGateLPCMinimumVersion.ErrorState) e = TLElectricGateLPCMinimumVersion.ErrorState;
                if (e < TLElectricGateInputsRequired.ErrorState) e = TLElectricGateInputsRequired.ErrorState;
                if (e < TLElectricGateCalibration.ErrorState) e = TLElectricGateCalibration.ErrorState;
                if (e < TLElectricGateInitialState.ErrorState) e = TLElectricGateInitialState.ErrorState;
                if (e < TLElectricGateTemperature.ErrorState) e = TLElectricGateTemperature.ErrorState;
                if (e < TLElectricGeneralMotorError.ErrorState) e = TLElectricGeneralMotorError.ErrorState;
                if (e < TLElectricGateManualOverride.ErrorState) e = TLElectricGateManualOverride.ErrorState;
                return e;
            }
        }

        public E_ErrorState ADSBSummary
        {
            get
            {
                var e = E_ErrorState.None;               
                if (e < FalconADSBNoComm.ErrorState) e = FalconADSBNoComm.ErrorState;
                return e;
            }
        }

        /// <summary>
        /// The eight summaries together cover every notification in this class except
        /// AgLaserNoComm. Since each summary is itself a maximum, the result is the highest state
        /// among all of them. Each call recomputes every nested summary.
        /// </summary>
        public E_ErrorState MainSetupDiagnosticsSummary
        {
            get
            {
                var e = E_ErrorState.None;

               if (e < GPSErrorSummary) e = GPSErrorSummary;
               if (e < FTDIErrorSummary) e = FTDIErrorSummary;
               if (e < FalconCPUSummary) e = FalconCPUSummary;
               if (e < FlowControlSummary) e = FlowControlSummary;
               if (e < ADSBSummary) e = ADSBSummary;
               if (e < LightbarSummary) e = LightbarSummary;
               if (e < CloudSummary) e = CloudSummary;
               if (e < FalconDisplaySummary) e = FalconDisplaySummary;

                return e;
            }
        }

        /// <summary>
        /// Internet and cloud-server states count equally; whichever is higher wins.
        /// </summary>
        public E_ErrorState CloudSummary
        {
            get
            {
                var e = E_ErrorState.None;
                if (e < InternetNoConnection.ErrorState) e = InternetNoConnection.ErrorState;
                if (e < CloudNoConnection.ErrorState) e = CloudNoConnection.ErrorState;
                return e;
            }
        }

        //GPS
        public ErrorNotification GPSWrongSlot = new ErrorNotification("GPS Installation", "A functional GPS Module is required in Slot 1.  The current functional GPS is in Slot 2.");
        /// <summary>
        /// Uses the two-argument constructor, so the same text serves as both the error and the
        /// warning description.
        /// </summary>
        public ErrorNotification GPSNotPresent = new ErrorNotification("GPS Not Present", "No Internal GPS Module Detected.");

        public ErrorNotification GPSNavPacketMissing = new ErrorNotification("GPS Navigation Packet", "Not Receiving Valid Navigation Packets");

        /// <summary>
        /// Uses the three-argument constructor, so an error and a warning on navigation data show
        /// different texts.
        /// </summary>
        public ErrorNotification GPSNavPacketInvalid = new ErrorNotification("GPS Navigation Data", "Navigation Data Invalid", "Navigation Data Quality Warning");

        /// <summary>
        /// Like GPSNavPacketInvalid, it keeps separate error and warning texts.
        /// </summary>
        public ErrorNotification IMUInvalid = new ErrorNotification("IMU Navigation Data", "IMU Data Invalid", "IMU Data Quality Warning");
        public ErrorNotification GPSNoCOMM = new ErrorNotification("GPS", "No GPS Controller Detected");//GPS No Comm
        public ErrorNotification FTDINoComm = new ErrorNotification("Communication Processor", "Communication Processor Error");//FTDI No Comm
 
        public ErrorNotification FalconCPUNoCOMM = new ErrorNotification("Falcon CPU Link", "Communication Link to CPU Error") ; //FalconCPU No Comm
        public ErrorNotification FalconCPUPower = new ErrorNotification("Falcon CPU Power Exceedance", "Voltage or Current Exceedance Detected");

        public ErrorNotification FalconADSBNoComm = new ErrorNotification("ADS-B In", "No ADS-B In Detected"); //ADSB no Comm

        public ErrorNotification IntelliFlowNoComm = new ErrorNotification("IntelliFlow", "Intelliflow Expected, but not Detected");

        public ErrorNotification TranslandFireIINoComm = new ErrorNotification("Transland Fire II", "Transland Fire II Controller Expected, but not Detected");

        public ErrorNotification TranslandFireIIBadGPStoController = new ErrorNotification("Transland Fire II", "Transland Fire II Controller is not receiving GPS Speed");

        public ErrorNotification AirRepairGateNoComm = new ErrorNotification("Air Repair Gate Controller", "Controller Expected, but not Detected");

        public ErrorNotification IntelliflowPressureTransducer = new ErrorNotification("Intelliflow Pressure Transducer", "Intelliflow Pressure Transducer Error");
        public ErrorNotification IntelliflowWarning = new ErrorNotification("IntelliFlow Warnings", "Intelliflow Warnings");

        public ErrorNotification FalconLiquidNoStatus = new ErrorNotification("Falcon Liquid Control Warnings", "Lost Status");
        public ErrorNotification FalconLiquidValveError = new ErrorNotification("Falcon Liquid Control Valve Error", "Valve Error");

        public ErrorNotification TLElectricGateNoComm = new ErrorNotification("TL Electric Gate Controller", "Controller Expected, but not Detected");
        public ErrorNotification TLElectricGateMotorMinimumVersion = new ErrorNotification("TL Electric Gate Firmware Version", "TLEG Controller Firmware Version 7.0.31 or Greater is Required with the Falcon");
        /// <summary>
        /// Although the title names the CPU firmware, this notification rolls up through
        /// FlowControlSummary, not FalconCPUSummary.
        /// </summary>
        public ErrorNotification TLElectricGateLPCMinimumVersion = new ErrorNotification("Falcon CPU Firmware Version", "Falcon CPU Firmware Version 1.1.19 or Greater is Required.");
        public ErrorNotification TLElectricGateInputsRequired = new ErrorNotification("TL Electric Gate Controller Required Inputs", "TL Electric Gate requires Arm, Trigger, and Trim Inputs to be enabled");

        public ErrorNotification TLElectricGateCalibration = new ErrorNotification("TL Electric Gate Calibration Error", "TL Electric Gate Calibration values are out of range for the selected gate");
        public ErrorNotification TLElectricGateInitialState = new ErrorNotification("TL Electric Gate Initial State", "TL Electric Gate control initial input error");
        public ErrorNotification TLElectricGateTemperature = new ErrorNotification("TL Electric Gate Motor Temperature", "TL Electric Gate motor temperature too high");
        public ErrorNotification TLElectricGeneralMotorError = new ErrorNotification("TL Electric Gate Motor Error", "TL Electric Gate motor general error");
        public ErrorNotification TLElectricGateManualOverride = new ErrorNotification("TL Electric Gate Manual Override", "TL Electric Gate Manual Override");

        public ErrorNotification LightbarNoCOMM = new ErrorNotification("Lightbar", "No Lightbar Detected");
        public ErrorNotification CloudNoConnection = new ErrorNotification("Cloud", "No Connection to Cloud Server");//Cloud Server Error
        public ErrorNotification InternetNoConnection = new ErrorNotification("Internet", "No Internet Connection");
        public ErrorNotification AgLaserNoComm = new ErrorNotification("AgLaser", "No AgLaser Detected");
        public ErrorNotification DisplayNoComm = new ErrorNotification("Falcon Display", "Falcon Display Error");
    }
    
    /// <summary>
    /// Pairs a title with separate error and warning texts. The class itself does not choose
    /// between them; whoever reads ErrorState picks the text that fits.
    /// </summary>
    public class ErrorNotification
    {
        /// <summary>
        /// Copies the single description into both ErrorDescription and WarningDescription.
        /// </summary>
        public ErrorNotification(string title, string description)
        {
            Title = title;
            ErrorDescription = description;
            WarningDescription = description;
            ErrorState = E_ErrorState.None;
        }

        /// <summary>
        /// Lets the warning text differ from the error text.
        /// </summary>
        public ErrorNotification(string title, string Errordescription, string Warningdescription)
        {
            Title = title;
            ErrorDescription = Errordescription;
            WarningDescription = Warningdescription;
            ErrorState = E_ErrorState.None;
        }

        /// <summary>
        /// This public field is the only state the summaries in Errors read. Any holder of the
        /// reference can change it, and the next summary get reflects the change.
        /// </summary>
        public E_ErrorState ErrorState = E_ErrorState.None;
        public string Title = "";        
        public string ErrorDescription = "";
        public string WarningDescription = "";
    }
}
