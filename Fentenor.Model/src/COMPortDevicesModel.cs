/*
 * Holds the serial and CAN port assignments for the setup: a fixed array of three COM port
 * entries, each pairing a port with the user assigned to it and carrying its own line settings,
 * plus one CAN setup. Lookups by user scan for the matching entry and return its position in the
 * collection, or -1, rather than the port value itself. COMPortSetup also renders its line
 * settings as translated, CRLF-separated text.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;

namespace Fentenor.Model
{
    [Serializable]
    public class COMPortDevicesModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;

        
        /// <summary>
        /// Default assignment is COM1 and COM4 unassigned and COM3 used by GPS, so
        /// FindCOMPortFromUser(E_PortUsers.GPS) returns 1 on a fresh model.
        /// </summary>
        public COMPortDevice[] COMPortDeviceArray = new COMPortDevice[]
        {
            new COMPortDevice(E_COMPorts.COM1, E_PortUsers.None),
            new COMPortDevice(E_COMPorts.COM3, E_PortUsers.GPS),
            new COMPortDevice(E_COMPorts.COM4, E_PortUsers.None),
        };

        public CANPortSetup CANPortDevice = new CANPortSetup();

        public int FindCOMPortFromUser(E_PortUsers user)
        {
            int Index_To_Return = -1;

            // Only indices 0 to 2 are read, so the array needs at least three entries and any
            // later entries are never searched; the loop does not stop at a match, so with
            // duplicate users the highest index wins.
            for(int i=0; i < 3 ;i ++)
            {
                if (COMPortDeviceArray[i].PortUser == user)
                {
                    Index_To_Return = i;
                }
            }

            return Index_To_Return;
            
        }
    }

    [Serializable]
    public class COMPortDevice:BaseSetupObject
    {
        public E_PortUsers PortUser = E_PortUsers.None;
        public E_COMPorts Port = E_COMPorts.None;
        /// <summary>
        /// Each device owns its own COMPortSetup, starting at 8 data bits, 1 stop bit, no parity or
        /// flow control and BR9600; the constructor sets Port here but leaves COMPortSetup.ComPort
        /// at None.
        /// </summary>
        public COMPortSetup COMPortSetup = new COMPortSetup();

        public COMPortDevice(E_COMPorts port, E_PortUsers user)
        {
            Port = port;
            PortUser = user;
        }
    }


    [Serializable]
    public class COMPortSetup:BaseSetupObject
    {
        /// <summary>
        /// Same last-match rule as FindCOMPortFromUser, but over the whole list whatever its
        /// length; an empty list gives -1.
        /// </summary>
        public static int GetCOMDeviceIdx(List<COMPortDevice> CDList, E_PortUsers PortUser)
        {
            int PortIdx = -1;
            int counter = 0;
            foreach (COMPortDevice CD in CDList)
            {
                if (CD.PortUser == PortUser)
                {
                    PortIdx = counter;
                }
                counter++;
            }
            return PortIdx;
        }




        public int DataBits = 8;
        public int StopBits = 1;
        public E_COMParity Parity = E_COMParity.None;
        public E_SerialFlowControl FlowControl = E_SerialFlowControl.None;
        public E_SerialBaudRates BaudRate = E_SerialBaudRates.BR9600;
        public E_COMPorts ComPort = E_COMPorts.None;

        public string COMDataToString()
        {
            string Data = "";
            // Each line is a translated label, a colon and the value, ended by CRLF; the integers
            // use N0, so 8 data bits print as 8 with no decimals, and ComPort is not part of the
            // text.
            Data += Fentenor.Languages.TranslationSource.Instance["Devices_Text_BaudRate"] + ": " + BaudRate.ToName(false, true) + "\r\n";
            Data += Fentenor.Languages.TranslationSource.Instance["Devices_Text_DataBits"] + ": " + DataBits.ToString("N0") + "\r\n";
            Data += Fentenor.Languages.TranslationSource.Instance["Devices_Text_StopBits"] + ": " + StopBits.ToString("N0") + "\r\n";
            Data += Fentenor.Languages.TranslationSource.Instance["Devices_Text_Parity"] + ": " + Parity.ToName(false, true) + "\r\n";
            Data += Fentenor.Languages.TranslationSource.Instance["Global_Text_FlowControl"] + ": " + FlowControl.ToName(false, true) + "\r\n";
            return Data;
        }
    }

    //CANSetup
    [Serializable]
    public class CANPortSetup:BaseSetupObject
    {
        public E_FalconuPExtCANDataSourceForSetup CanDataSource = E_FalconuPExtCANDataSourceForSetup.NMEA;
    }
}
