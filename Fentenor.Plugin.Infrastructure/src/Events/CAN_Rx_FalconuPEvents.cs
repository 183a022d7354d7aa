using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Events
{
    /// <summary>
    /// Declares Prism events for the FalconuP unit, the FalconTH buttons and the Falcon encoders.
    /// The payload type sets what subscribers get. Alive, decoder confirmation and button or input
    /// edges carry nothing. Heartbeat, temperature, humidity, voltage, current and AgLaser values
    /// carry a float. Version numbers carry int[], I2C status and input state carry byte[], and
    /// encoder rings carry an int. Each class acts only as a distinct key for the event aggregator,
    /// so events that share a payload type never reach each other's subscribers.
    /// </summary>
    public class CAN_Rx_FalconuPAliveEvent : PubSubEvent{}
    public class CAN_Rx_FalconuPDecoderConfirmationEvent : PubSubEvent { }
    public class CAN_Rx_FalconuPHeartbeatEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPI2CStatusEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_FalconuPFirmwareVersionEvent : PubSubEvent<int[]> { }
    public class CAN_Rx_FalconuPHardwareVersionEvent : PubSubEvent<int[]> { }
    /// <summary>
    /// Each temperature, voltage and current reading from here on is its own float event, so a
    /// subscriber takes the one value it needs and doesn't filter a shared stream.
    /// </summary>
    public class CAN_Rx_FalconuPTemperatureDCDCEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPTemperatureLEDsEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPTemperatureSerializerEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPTemperatureGPSEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPTemperatureHumidityEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPHumidityEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPGPSVoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPGPSCurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPExt1VoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPExt1CurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPExt2VoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPExt2CurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPCOMMVoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPCOMMCurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPSBCVoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPSBCCurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPDisplayVoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuPDisplayCurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuP12V_VoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuP12V_CurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuP3_3V_VoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuP3_3V_CurrentEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuP5V_VoltageEvent : PubSubEvent<float> { }
    public class CAN_Rx_FalconuP5V_CurrentEvent : PubSubEvent<float> { }
    /// <summary>
    /// Input state arrives as a raw byte array, while the Up and Down pairs that follow signal
    /// single edges with no payload.
    /// </summary>
    public class CAN_Rx_FalconuPInputState : PubSubEvent<byte[]> { }
    /// <summary>
    /// Each button or input has two types, one for each direction, so a subscriber that wants both
    /// edges must subscribe to both.
    /// </summary>
    public class CAN_Rx_FalconuPIncrementButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconuPIncrementButtonDown : PubSubEvent { }
    public class CAN_Rx_FalconuPDecrementButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconuPDecrementButtonDown : PubSubEvent { }
    public class CAN_Rx_FalconuPCOMIO1InputUp : PubSubEvent { }
    public class CAN_Rx_FalconuPCOMIO1InputDown : PubSubEvent { }
    public class CAN_Rx_FalconuPCOMInput1Up : PubSubEvent { }
    public class CAN_Rx_FalconuPCOMInput1Down : PubSubEvent { }
    public class CAN_Rx_FalconuPFlowmeterUp : PubSubEvent { }
    public class CAN_Rx_FalconuPFlowmeterDown : PubSubEvent { }

    /// <summary>
    /// The FalconTH buttons follow the same Up and Down pattern: five buttons give ten payload-less
    /// events.
    /// </summary>
    public class CAN_Rx_FalconTH_UpButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconTH_UpButtonDown : PubSubEvent { }
    public class CAN_Rx_FalconTH_RightButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconTH_RightButtonDown : PubSubEvent { }
    public class CAN_Rx_FalconTH_DownButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconTH_DownButtonDown : PubSubEvent { }
    public class CAN_Rx_FalconTH_LeftButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconTH_LeftButtonDown : PubSubEvent { }
    public class CAN_Rx_FalconTH_CenterButtonUp : PubSubEvent { }
    public class CAN_Rx_FalconTH_CenterButtonDown : PubSubEvent { }

    /// <summary>
    /// The inner and outer rings are separate events, and each carries one int.
    /// </summary>
    public class CAN_Rx_FalconEncoderInnerRingEvent : PubSubEvent<int> { }
    public class CAN_Rx_FalconEncoderOuterRingEvent : PubSubEvent<int> { }
    /// <summary>
    /// The AgLaser value is a float, unlike the int encoder payloads just above it.
    /// </summary>
    public class CAN_Rx_FalconuPAgLaserEvent : PubSubEvent<float> { }

}
