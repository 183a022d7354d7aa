/*
 * Declares Prism events for the IF3. Alive, decoder confirmation and the confirmation events carry
 * no payload. Version, unlock, status, settings and calibration events carry raw byte arrays.
 * Serial number is a string, up time and dry trim are ints, encoder and cumulative turbine pulse
 * counts are uints, primary and dual trim are floats, and pressure and standard deviation values
 * are doubles. Each class is a separate aggregator key, so a subscriber gets only the event type
 * it asked for.
 */
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class CAN_Rx_IF3AliveEvent : PubSubEvent { }
    public class CAN_Rx_IF3HeartbeatEvent : PubSubEvent<float> { }
    public class CAN_Rx_IF3DecoderConfirmation : PubSubEvent { }
    public class CAN_Rx_IF3HardwareVersionEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3HardwareDateofMfgEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3HardwareSNEvent : PubSubEvent<string> { }
    /// <summary>
    /// The old and current firmware version events are distinct types, so a subscriber to one never
    /// receives the other's payload.
    /// </summary>
    public class CAN_Rx_IF3FirmwareVersionEventOld : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3FirmwareVersionEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3UpTimeEvent : PubSubEvent<int> { }
    public class CAN_Rx_IF3UnlocksEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3ConnectionStatusEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3DiagnosticsEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3CANStatsEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3WarningsEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3PrimaryTrimUpdateEvent : PubSubEvent<float> { }
    public class CAN_Rx_IF3DualTrimUpdateEvent : PubSubEvent<float> { }
    /// <summary>
    /// Dry trim carries an int, unlike the float primary and dual trim updates.
    /// </summary>
    public class CAN_Rx_IF3DryTrimUpdateEvent : PubSubEvent<int> { }
    public class CAN_Rx_IF3DryTrimAndGPSUpdateEvent : PubSubEvent<byte[]> { }
    /// <summary>
    /// Encoder counts use uint, so the payload can't hold a negative value.
    /// </summary>
    public class CAN_Rx_IF3PrimaryEncoderEvent : PubSubEvent<uint> { }
    public class CAN_Rx_IF3DualEncoderEvent : PubSubEvent<uint> { }
    public class CAN_Rx_IF3DryEncoderEvent : PubSubEvent<uint> { }
    public class CAN_Rx_IF3PrimaryRatesEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3DualRatesEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3BoomStateEvent : PubSubEvent<byte> { }
    /// <summary>
    /// Cumulative turbine pulse counts also use uint.
    /// </summary>
    public class CAN_Rx_IF3PrimaryCumTurbinePulsesEvent : PubSubEvent<uint> { }
    public class CAN_Rx_IF3DualCumTurbinePulsesEvent : PubSubEvent<uint> { }
    public class CAN_Rx_IF3HopperCumTurbinePulsesEvent : PubSubEvent<uint> { }
    /// <summary>
    /// Pressure and max standard deviation values use double.
    /// </summary>
    public class CAN_Rx_IF3PrimaryPressureEvent : PubSubEvent<double> { }
    public class CAN_Rx_IF3DualPressureEvent : PubSubEvent<double> { }
    public class CAN_Rx_IF3PrimaryMaxStandardDeviationEvent : PubSubEvent<double> { }
    public class CAN_Rx_IF3DualMaxStandardDeviationEvent : PubSubEvent<double> { }
    /// <summary>
    /// The confirmation events from here through the dry op task modes carry no payload and only
    /// signal subscribers.
    /// </summary>
    public class CAN_Rx_IF3OpModeConfirmation : PubSubEvent{ }
    public class CAN_Rx_IF3PrimaryTrimToggleConfirmation : PubSubEvent { }
    public class CAN_Rx_IF3GPSSpeedsAndMaxGateLevelsConfirmation : PubSubEvent { }
    public class CAN_Rx_IF3SwathConfirmation : PubSubEvent { }
    public class CAN_Rx_IF3DirectLiquidCommandsPrimaryConfirmation : PubSubEvent { }
    public class CAN_Rx_IF3GPSTrimConfirmation : PubSubEvent { }
    public class CAN_Rx_IF3DryOpTaskModesConfirmation : PubSubEvent { }
    public class CAN_Rx_IF3DryGateCalibrationHealth : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3DryGateSettings : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3LiquidPrimarySettings : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3DryGateCalibrationInfo : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3DryStatusEvent : PubSubEvent<byte[]> { }

    /// <summary>
    /// The auto-tune completion and progress events both carry raw byte arrays.
    /// </summary>
    public class CAN_Rx_IF3DryGateAutoTuneComplete : PubSubEvent<byte[]> { }
    public class CAN_Rx_IF3DryGateAutoTuneProgress : PubSubEvent<byte[]> { }

}
