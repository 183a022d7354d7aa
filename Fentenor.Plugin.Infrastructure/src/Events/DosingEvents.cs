/*
 * Declares Prism events for job, offset-table and DOF imports, software update steps, data points,
 * database and container status, job log data, paint data, and the FTDI_Tx, FTDI_Rx and CAN_Rx
 * families. The non-generic events are bare signals. The generic ones hand their payload to each
 * subscriber's action, so the declared type is the contract between publisher and subscribers, and
 * retyping one breaks every Publish and Subscribe call that uses it.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class ImportJobEvent : PubSubEvent { }
    public class ImportApplicationOffsetTableEvent : PubSubEvent { }
    public class ImportDOFEvent : PubSubEvent { }

    /// <summary>
    /// Prism passes the bool unchanged to each subscriber, and a subscriber can also filter on it
    /// through the predicate argument of Subscribe.
    /// </summary>
    public class CheckForSoftwareUpdateEvent : PubSubEvent<bool> {}
    public class PromptForSoftwareUpdateEvent : PubSubEvent<bool> { }
    public class SoftwareUpdateCompletedEvent : PubSubEvent { }

    public class GetDataPointsEvent : PubSubEvent { }
    public class ScreenControlUpdateEvent : PubSubEvent { }
    /// <summary>
    /// Model here is resolved through the enclosing namespaces, innermost first, so it may bind to
    /// a different namespace than the fully qualified Fentenor.Model used further down.
    /// </summary>
    public class ShowDataPointsEvent : PubSubEvent<Model.DataPoints> { }

    public class DatabaseStatusUpdateEvent : PubSubEvent { }
    public class FalconContainerUpdateEvent : PubSubEvent { }
    public class PromptForSoftwareRollToEvent : PubSubEvent { }

    public class ImportLogDataEvent : PubSubEvent { }
    public class DownloadVersionDataEvent : PubSubEvent { }
    public class UpdateFTDIOnDemandEvent : PubSubEvent { }
    public class SoftwareUpdateFailedEvent : PubSubEvent { }

    public class DeleteJobLogdataPromptEvent : PubSubEvent { }
    public class DeleteJobLogdataEvent : PubSubEvent { }
    public class CreateJobLogDataDBEvent : PubSubEvent { }

    /// <summary>
    /// Subscribers receive the PaintDataEventArgs instance itself, so a value assigned to Paint in
    /// one handler is seen by handlers that run later and by the publisher.
    /// </summary>
    public class GetAllPaintDataEvent : PubSubEvent<PaintDataEventArgs> { }
    public class PaintDataEventArgs : System.EventArgs
    {
        /// <summary>
        /// Paint has no initializer, so it stays null until something assigns it and needs a check
        /// before it is read.
        /// </summary>
        public System.Collections.Generic.IList<object> Paint { get; set; }
    }

    /// <summary>
    /// Arrays are reference types, so every subscriber gets the same byte[] the publisher passed,
    /// and changing its contents in one handler changes what the others see.
    /// </summary>
    public class FTDI_Tx_DataEvent : PubSubEvent<byte[]> { }

    /// <summary>
    /// The Rx events split incoming traffic by kind and differ in payload type, and Publish only
    /// compiles with the matching type.
    /// </summary>
    public class FTDI_Rx_DataEvent : PubSubEvent<System.Collections.Generic.List<byte>> { }
    public class FTDI_Rx_StatusEvent : PubSubEvent<Fentenor.Enums.E_FTDIStatus> { }
    public class FTDI_Rx_FTDIDriverVersionEvent : PubSubEvent<uint> { }
    public class FTDI_Rx_FTDIReadBytesEvent : PubSubEvent<uint> { }
    public class FTDI_Rx_PowerResetEvent : PubSubEvent<Fentenor.Enums.E_FTDIPowerResetState> { }
    public class FTDI_Rx_HeartbeatEvent : PubSubEvent<int> { }
    public class FTDI_Rx_FirmwareVersionStringEvent : PubSubEvent<string> { }
    public class FTDI_Rx_FirmwareVersionEvent : PubSubEvent<System.Collections.Generic.List<int>> { }
    public class FTDI_Rx_CANStatusEvent : PubSubEvent<string> { }
    public class FTDI_Rx_ADSBFilterAckEvent : PubSubEvent<byte> { }
    public class FTDI_Rx_CANFilterAckEvent : PubSubEvent { }
    public class FTDI_Rx_DebugStringEvent : PubSubEvent<string> { }
    public class FTDI_Rx_ADSBCurrentLocationAckEvent : PubSubEvent { }
    public class FTDI_Rx_ADSBLatLonDeltaAckEvent : PubSubEvent { }
    public class FTDI_Rx_ADSBHeartbeatEvent : PubSubEvent<System.Collections.Generic.List<byte>> { }
    public class FTDI_Rx_ADSBTrafficReportEvent : PubSubEvent<byte[]> { }
    public class FTDI_Rx_ADSBUplinkEvent : PubSubEvent<byte[]> { }
    public class FTDI_Rx_FTDIOddDataEvent : PubSubEvent<Fentenor.Plugin.Infrastructure.FTDI.FTDIDataPacket> { }

    /// <summary>
    /// These mix typed model payloads with raw byte[] frames, so any decoding of the byte[] ones
    /// happens in their subscribers.
    /// </summary>
    public class CAN_Rx_GPSTrackingInformationUpdateEvent : PubSubEvent<Model.TrackingData> { }
    public class CAN_Rx_AIMMS2030InformationUpdateEvent : PubSubEvent<Fentenor.Model.AIMMSData> { }
    public class CAN_Rx_MicronairInformationUpdateEvent : PubSubEvent<Fentenor.Model.MicronairData> { }
    public class CAN_Rx_AIMMSCPSAliveEvent : PubSubEvent { }
    public class CAN_Rx_AIMMSCPSDecoderConfirmationEvent : PubSubEvent<byte> { }
    public class CAN_Rx_AIMMSCPSStatusEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSCPSFirmwareEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSCPSReadFlashAWordEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSCPSWriteFlashAWordEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSCPSReadFlashBWordEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSCPSWriteFlashBWordEvent : PubSubEvent { }
    public class CAN_Rx_AIMMSCPSProgramCompleteAckEvent : PubSubEvent { }
    public class CAN_Rx_AIMMSCPSInfoAngularRateEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSCPSInfoAccelerationEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSIRSStatusEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSIRSFirmwareEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSIRSReadFlashAWordEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSIRSWriteFlashAWordEvent : PubSubEvent<byte[]> { }
    public class CAN_Rx_AIMMSIRSReadFlashBWordEvent : PubSubEvent<byte[]> { }
}
