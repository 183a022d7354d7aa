using System.Linq;

namespace Fentenor.Enums
{
    public enum E_GPSInitializationState
    {
        /// <summary>
        /// Unknown is 0 so a default or unset value reads as unknown rather than as a step of the
        /// sequence.
        /// </summary>
        [LocalizedDescription("Global_Text_Unknown")]        Unknown = 0,              // Unknown

        // Positive Steps
        [LocalizedDescription("Enum_GPS_Initialized")]       Initialized,              //0 INITIALIZED - CONTINUE - Correspond to the message “INITIALIZED?-TRUE” to all modules  
        [LocalizedDescription("Enum_GPS_WaitingSteadyToInit")]   WaitingToNeedInitialize,  //1 NEED_TO_INIT - User Request to initialize the GPS?- NO
        [LocalizedDescription("Enum_GPS_WaitingUserApproveInit")] AskingtoInitialize,       //2 NEED_TO_INIT - Wait to approve the User Request  
        /// <summary>
        /// The start messages go out one at a time, and each waits for its ack before the next is
        /// sent.
        /// </summary>
        [LocalizedDescription("Enum_GPS_InitializationStart")] AuthorizedtoInitialize,     //3 START_INIT - Sending message “GO”, “SEND”, “INITIALIZE” to in that particular order waiting for ACK after every message  
        [LocalizedDescription("Enum_GPS_InitializationStartSent")] SentStartInit,              //   4 SEND_INIT - Send the following 4 messages waiting for the ACK after every message  
        #region Send messages
        //     1. “INITCOMPLETE” - Tells the Novatel module that the initialization is done. 
        [LocalizedDescription("Enum_GPS_InitializationStarted")]    ReceivedInitAck,            //       5 AW_INIT - Waiting for ACK->”OK”  
        /// <summary>
        /// The baud change happens in stages: send the change, wait for the module's channel
        /// request, reopen the channel, then wait for "OK".
        /// </summary>
        [LocalizedDescription("Enum_GPS_BaudRateChangeSent")]    SentChangeBaud,             //                   6 SEND_RESTART - Change the baud rate  
        [LocalizedDescription("Enum_GPS_BaudRateRequested")]    ReceivedBaudChannelRequest, //                       7 NEW_BAUD - Wait for channel request “REQUEST_CHANNEL” message from the Novatel module  
        [LocalizedDescription("Enum_GPS_BaudRateSent")]    SentChangeBaudChannel,      //                         8 SEND_BAUD - Reopen the channel  
        [LocalizedDescription("Enum_GPS_BaudRateChanged")]    ReceivedChangeBaudAck,      //                      9 AW_ACK - Wait for “OK” message from Novatel module  
        /// <summary>
        /// The settings stage repeats the same channel-request and reopen pattern as the baud
        /// stage.
        /// </summary>
        [LocalizedDescription("Enum_GPS_InitializeSettingsSent")]    SentInitSettings,           //                   10 SEND_SETTINGS - Sends “LOGS HOLD” and “LOGS UNHOLD” message waiting for the ACK after every command  
        [LocalizedDescription("Enum_GPS_InitSettingsRequested")]    ReceivedInitSettingsChannelRequest, //          11 SETTINGS_CHNL - Wait for channel request “REQUEST_CHANNEL” message from the Novatel module  
        [LocalizedDescription("Enum_GPS_InitSettingsSent")]    SentInitSettingsChannel,    //                    12 SETTINGS_COMPLETE - Reopen the channel  
        [LocalizedDescription("Enum_GPS_InitializationComplete")]    RestartingGPS,              //              13 DONE_INIT - Request GPS unit to log GPSANT
        Good,
        RefreshCommandSent,
        DeviceIDRequested,
        ProductIDRequested,
        VersionRequested,
        NeedsInit,
        Refreshing,
        DataSaveCommandSent,
        DataSaving,
        [LocalizedDescription("Enum_GPS_BaudRateChanged")]
        BaudRateChanged,
        UnitRebooting,
        InitializationComplete1,
        InitializationCompleted,
        DoingGPS1Init,
        GPS1UnknownResponse,
        GPS1Does115200,
        DoingGPS1Message,
        GPS1Does115200Message,
        DoingGPS1Variable,
        GPS1Does115200Variable,
        DoingGPS1Subtype,
        GPS1Does115200Subtype,
        GPS1Done,
        GPS1DoneFinal,
        Restart,
        ResetSent,
        WaitingForResetAck,
        ResetReceived,
        SetupSent,
        SetupReceived,
        VerRequestSent,
        VerReceived,
        Nav5RequestSent,
        Nav5Received,
        SentNav5RequestCheck,
        Nav5RequestChecked,
        SentNav5RequestCheck2,
        Nav5RequestChecked2,
        #endregion
    }
}
