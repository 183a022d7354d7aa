using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the COM 3 Device Jumper input, which can change between COM 3, a Flow Meter and an Input
    /// </summary>
    public enum E_COM3_HopperMeter_Jumper
    {
        /// <summary>
        /// The Description key is looked up through the localization resources rather than shown as
        /// written. FlowMeter uses a fixed English label.
        /// </summary>
        [LocalizedDescription("FalconDevices_Radio_COM3")]
        COM3,
        [System.ComponentModel.Description("Flowmeter")]
        FlowMeter,
        [LocalizedDescription("Global_Text_Input")]
        Input,
        [LocalizedDescription("FalconDevices_Radio_COM3")]
        COM = COM3,
        [System.ComponentModel.Description("Flowmeter")]
        HopperMeter = FlowMeter,
    }
}
