/*
 * Defines the packet value type used to build CAN messages and two profiles that resend requests
 * through SendCANMessage on a minimum interval. CANDataPacket packs a module ID and message type
 * into an 11-bit ID and carries a byte payload whose setters silently skip writes that fail.
 * CANUpdateWithAckProfile holds one prepared packet and resends it on each due CheckAndSend call
 * until a maximum count is reached. CANTransmissionWithAckProfile walks an index from 0 to a last
 * index, sending a small request per index and moving on when MaybeGotoNext reports the matching
 * index. Both rely on the owner calling CheckAndSend repeatedly, since neither runs a timer of its
 * own.
 */
using System;
using System.Linq;
using System.Windows;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System.Windows.Threading;
using System.Net.Http;
using System.IO;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Collections.Concurrent;
using Fentenor.Plugin.Infrastructure.FTDI;
using Fentenor.Languages;
using System.Xml.Serialization;

namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// Because this is a struct, assignments copy the fields, but PayloadBytes is an array
    /// reference shared by the copies. A SetPayloadByte on a copy therefore changes the original's
    /// payload too. A packet made with new CANDataPacket() and no arguments has PayloadBytes null.
    /// </summary>
    public struct CANDataPacket
    {
        #region Public Accessors

        public E_CANModuleID ModuleId;
        public ushort MessageType;
        /// <summary>
        /// An 11-bit identifier: the low 6 bits of ModuleId sit in bits 5–10 and the low 5 bits of
        /// MessageType in bits 0–4. Example: ModuleId 0x12 and MessageType 4 give (0x12 &lt;&lt; 5)
        /// | 4 = 0x244, and setting ID to 0x244 splits back into 0x12 and 4. Higher bits of either
        /// part are dropped.
        /// </summary>
        public ushort ID 
        { 
            get => (ushort)( (((ushort)ModuleId) & 0x3F) << 5 | MessageType & 0x1F); 
            set
            {
                ModuleId = (E_CANModuleID)((value & 0x7E0) >> 5);
                MessageType = (ushort)(value & 0x1F);
            }
        }    //pack D/T into singlt ushort
        public ushort PayloadSize;
        public byte[] PayloadBytes;

        #endregion

        /// <summary>
        /// Allocates a zeroed payload of exactly payloadsize bytes. Every index not written later
        /// goes out as 0, and the size fixes which indexes the setters can reach.
        /// </summary>
        public CANDataPacket(E_CANModuleID CANID, ushort pMessageType, ushort payloadsize)
        {
            this.ModuleId = CANID;
            this.MessageType = pMessageType;
            this.PayloadSize = payloadsize;
            this.PayloadBytes = new byte[payloadsize];
        }
        /// <summary>
        /// Builds a new packet from the FTDI one and neither reads nor changes the instance it is
        /// called on. The payload is copied into a new array only when the size is above 0; for
        /// size 0, PayloadBytes stays null.
        /// </summary>
        public CANDataPacket FromFTDIPacket(FTDIDataPacket dataPacket)
        {
            CANDataPacket datap =  new CANDataPacket();
            datap.ID = dataPacket.FTDI_TypeID;
            datap.PayloadSize = dataPacket.FTDI_PayloadSize;
            if (datap.PayloadSize > 0)
            {
                datap.PayloadBytes = dataPacket.FTDI_PayloadList.ToArray();
            }
            return datap;
        }
        /// <summary>
        /// Every payload setter catches all exceptions, so a write past the end of the payload, or
        /// into a null payload, is skipped with no error. The size given to the constructor must
        /// cover every index written.
        /// </summary>
        public void SetSubType(byte subtype)
        {
            try
            {
                this.PayloadBytes[0] = subtype;
            }
            catch (Exception) { }
        }
        public void SetSubTypes(byte subtype, byte subsubtype)
        {
            try
            {
                this.PayloadBytes[0] = subtype;
                this.PayloadBytes[1] = subsubtype;
            }
            catch (Exception) { }
        }

        public void SetPayloadByte(byte databyte, int index)
        {
            try
            {
                this.PayloadBytes[index] = databyte;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes a 16-bit big-endian value at index and index+1 only when 0 ≤ dataInt &lt; 65536
        /// and index ≤ 6; otherwise it writes nothing. Example: 1000 at index 3 gives [3]=0x03 and
        /// [4]=0xE8.
        /// </summary>
        public void SetPayloadTwoByteInt(int dataInt, int index)
        {
            try
            {
                if (dataInt >= 0 && dataInt < 65536 && index <= 6)
                {//positive number that will fit in 2 bytes and space in payload is 7 bytes long in total
                    this.PayloadBytes[index] = (byte)((dataInt & 0xff00) >> 8);
                    this.PayloadBytes[index + 1] = (byte)(dataInt & 0x00ff);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies byteCount bytes from bytes, starting at startingPosition, into a new array; bytes
        /// of length 8 with start 2 and count 4 returns bytes[2..5]. There is no range check and no
        /// catch, so a slice running past the end throws IndexOutOfRangeException to the caller. A
        /// count of 0 returns an empty array.
        /// </summary>
        public static byte[] GenerateByteArray(byte[] bytes, int startingPosition, int byteCount)
        {
            byte[] thecorrectbytes = new byte[byteCount];//byte array to pass out

            for (int x = 0; x < thecorrectbytes.Length; x++)
            {
                thecorrectbytes[x] = bytes[startingPosition];//using starting position we assign each byte one at a time as needed
                startingPosition++;
            }

            return thecorrectbytes;
        }
    }

    /// <summary>
    /// Resends one stored packet until MaxAttemptCount sends have gone out or Disable is called,
    /// and Status reports the current state to callers.
    /// </summary>
    public class CANUpdateWithAckProfile
    {
        public bool Started = false;
        CANDataPacket data;
        private DateTime LastAttempt;
        private int AttemptCount = 0;
        private int MaxAttemptCount;
        private int MinUpdate_ms;
        /// <summary>
        /// Holds the enum's zero value until Start sets Sending.
        /// </summary>
        public E_UpdatingStatus Status = 0;
        private bool Obfuscate = true;
        public CANUpdateWithAckProfile(int minTime, int maxCount, bool pObfuscate)
        {
            MaxAttemptCount = maxCount;
            MinUpdate_ms = minTime;
            Obfuscate = pObfuscate;
        }
        /// <summary>
        /// Calls made while a cycle is running are ignored, so a packet passed in then is dropped.
        /// Setting LastAttempt to DateTime.MinValue makes the first CheckAndSend send at once.
        /// </summary>
        public void Start(CANDataPacket pdata)
        {
            if(!Started)
            {
                LastAttempt = DateTime.MinValue;
                AttemptCount = 0;
                Started = true;
                data = pdata;
                Status = E_UpdatingStatus.Sending;
            }
        }
        public void Disable(E_UpdatingStatus status)//if you want to reset this module and you know it should stop *JUST USE DISABLE*
        {
            Started = false;
            Status = status;
        }
        /// <summary>
        /// Returns true when it sends a packet or finishes the cycle, and false otherwise. It sends
        /// only once strictly more than MinUpdate_ms has passed since the last successful send.
        /// Example: with minTime 200 and maxCount 3, sends happen at about 0, 200 and 400 ms, and
        /// the first due call after that stops the profile with Status Succeeded.
        /// </summary>
        public bool CheckAndSend(CANMessageService pCANMessageService)
        {
            if (!Started) return false;
            if (data.PayloadBytes == null) return false;
            // Both sides add the same UTC offset, so the difference is plain elapsed time.
            if ((DateTime.UtcNow + CurrentStatus.UTCOffset - LastAttempt).TotalMilliseconds > MinUpdate_ms)
            {
                if (AttemptCount < MaxAttemptCount)
                {
                    try
                    {
                        if (pCANMessageService.SendCANMessage(data, Obfuscate, false))
                        {
                            // LastAttempt and AttemptCount change only after SendCANMessage
                            // returns true, so a failed send is retried on the next call with no
                            // wait.
                            LastAttempt = DateTime.UtcNow + CurrentStatus.UTCOffset;
                            AttemptCount++;
                            Status = E_UpdatingStatus.Sending;
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and swallowed, so the profile stays started and
                        // retries on later calls.
                        string Announcement = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed" +
                        $"  : CANUpdateWithAckProfile > CheckAndSend [CANMessageServiceProfiles.cs].\n Exception {ex.ToString()}";
                        // Write the string to the error log file; a failed write is dropped, so the send cycle goes on
                        try { File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Issue_Error.txt"), Announcement); } catch { }
                    }
                }
                else
                {
                    Disable(E_UpdatingStatus.Succeeded);
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Runs an indexed request sequence. For each index from 0 to LastIndex it sends a request
    /// carrying that index, then waits for MaybeGotoNext to report the same index before moving on.
    /// Success is set only after every index has been matched.
    /// </summary>
    public class CANTransmissionWithAckProfile
    {
        private bool Started = false;
        E_IF3GlobalDoAction RequestType;
        private DateTime LastAttempt;
        private int AttemptCount = 0;
        private int MaxAttemptCount;
        private int MinUpdate_ms;
        private int Index = -1;
        private int LastIndex = -1;
        public bool Success = false;
        E_CANModuleID DestID;
        /// <summary>
        /// Set from the last successful send, so that MaybeGotoNext can send the next index at once
        /// instead of waiting for the owner's next CheckAndSend call.
        /// </summary>
        CANMessageService _CANMessageService = null;
        private bool Obfuscate = true;
        public CANTransmissionWithAckProfile(E_IF3GlobalDoAction pRequestType, E_CANModuleID destID, int pLastIndex, 
            int minTime, int maxCount, bool pObfuscate)
        {
            MaxAttemptCount = maxCount;
            MinUpdate_ms = minTime;
            this.Obfuscate = pObfuscate;
            this.RequestType = pRequestType;
            this.LastIndex = pLastIndex;
            DestID = destID;
        }
        /// <summary>
        /// Ignored while running; otherwise it restarts at index 0 with Success cleared.
        /// </summary>
        public void Start()
        {
            if(!Started)
            {
                LastAttempt = DateTime.MinValue;
                Index = 0;
                AttemptCount = 0;
                Started = true;
                Success = false;
            }
        }
        public void Disable()//if you want to reset this module and you know it should stop *JUST USE DISABLE*
        {
            Started = false;
            Index = -1;
            Success = false;
        }
        /// <summary>
        /// Indexes other than the current one, or any index received while stopped, are ignored.
        /// Example with LastIndex 2: matches for 0 and 1 each trigger an immediate send of the next
        /// index. A match for 2 raises Index to 3, which is above 2, so Success is set and the
        /// profile stops.
        /// </summary>
        public void MaybeGotoNext(int receivedIndex)
        {
            if (Started && receivedIndex == this.Index)
            {
                // Cleared so the timing check in CheckAndSend passes at once for the new index.
                LastAttempt = DateTime.MinValue;
                Index++;
                if (Index > LastIndex)
                {
                    Success = true;
                    Started = false;
                    Index = -1;
                }
                else
                { 
                    AttemptCount = 0;
                    if(_CANMessageService != null) CheckAndSend(_CANMessageService);
                }

            }
        }
        /// <summary>
        /// Each request is a 3-byte packet with message type 2: byte 0 is DestID, byte 1 is
        /// RequestType and byte 2 is the current index cut to a byte, so indexes above 255 wrap.
        /// AttemptCount counts sends for the current index only. After MaxAttemptCount sends with
        /// no matching index, the next due call runs Disable and Success stays false.
        /// </summary>
        public void CheckAndSend(CANMessageService pCANMessageService)
        {
            if (!Started) return;

            if ((DateTime.UtcNow + CurrentStatus.UTCOffset - LastAttempt).TotalMilliseconds > MinUpdate_ms)
            {
                if (AttemptCount < MaxAttemptCount)
                {
                    try
                    {
                        CANDataPacket datap = new CANDataPacket(E_CANModuleID.FalconControlToFlowController, 2, 3);
                        datap.SetSubTypes((byte)DestID, (byte)RequestType);
                        datap.SetPayloadByte((byte)Index, 2);

                        if (pCANMessageService.SendCANMessage(datap, Obfuscate, false))
                        {
                            LastAttempt = DateTime.UtcNow + CurrentStatus.UTCOffset;
                            AttemptCount++;
                            _CANMessageService = pCANMessageService;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and swallowed with no state change, so the same index is sent
                        // again on the next call.
                        string Announcement = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed" +
                        $"  : CANTransmissionWithAckProfile > CheckAndSend [CANMessageServiceProfiles.cs].\n Exception {ex.ToString()}";
                        // Write the string to the error log file; a failed write is dropped, so the send cycle goes on
                        try { File.AppendAllText(Path.Combine("C:\\Logs\\Falcon\\", "Falcon_Issue_Error.txt"), Announcement); } catch { }
                    }
                }
                else
                {
                    Disable();
                }
            }
        }
    }
}
