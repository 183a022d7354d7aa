/*
 * Decides, each time CheckAndSend is called, whether a pending list of CAN data packets goes out
 * through a CANMessageService, and resends the last sent list on a timer. Producers hand over data
 * through the SetNewData overloads or SetForceSendNow, which also enable the profile. A periodic
 * caller then invokes CheckAndSend, which reads the shared timing and change state and, after a
 * successful send, moves the pending list into LastCANMessageList and restarts the interval clock.
 * New data goes out at once when forced or when the maximum interval has passed; otherwise it
 * waits for a minimum interval or initial delay and goes out only if it differs from what was last
 * sent. All times use UtcNow plus CurrentStatus.UTCOffset.
 */
#region Using Directives
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

#endregion
namespace Fentenor.Plugin.Infrastructure.Services
{
    public class CANTransmissionProfile
    {
        /// <summary>
        /// Stays false until a SetNewData overload or SetForceSendNow runs, and while false
        /// CheckAndSend returns at once. Disable clears it but keeps both lists.
        /// </summary>
        bool Enabled = false;
        /// <summary>
        /// Set when a change is found and still set if the send then fails, so the next check
        /// treats the data as changed without comparing again. Cleared after any successful send.
        /// </summary>
        bool Changed = false;
        /// <summary>
        /// Time of the last successful send, or of a SetNewData call with a short delay. It starts
        /// at DateTime's default, so the first ms_since_last is very large and a profile with
        /// MaxUpdate_ms above zero sends on its first check.
        /// </summary>
        DateTime LastUpdate;
        
        /// <summary>
        /// What was sent last. It is compared against new data and resent when the maximum interval
        /// runs out. After a send it holds the same list instance that was NewCANMessageList.
        /// </summary>
        List<CANDataPacket> LastCANMessageList = new List<CANDataPacket>();
        List<CANDataPacket> NewCANMessageList = new List<CANDataPacket>();

        /// <summary>
        /// Keep-alive interval. When it is above zero and OnEveryChange is off, data is sent once
        /// more than this many milliseconds have passed, changed or not. Zero turns it off.
        /// </summary>
        int MaxUpdate_ms;
        /// <summary>
        /// Minimum spacing before changed data is compared and sent. It is also the threshold that
        /// decides whether a SetNewData send delay is honoured.
        /// </summary>
        int MinUpdate_ms;
        bool Obfuscate = true;
        /// <summary>
        /// Set by callers and cleared only by a successful send. It overrides all timing and change
        /// checks.
        /// </summary>
        bool ForceSendNow = false;
        /// <summary>
        /// When true, the interval rules are skipped: new data is compared at every check and sent
        /// only if it differs, and the last list is resent only when forced.
        /// </summary>
        bool OnEveryChange = false;
        /// <summary>
        /// Nonzero only between a SetNewData call with a delay below MinUpdate_ms and the next
        /// comparison, which resets it to zero.
        /// </summary>
        int initialSendDelay = 0;

        private const string CODE_FILE = "CANMessageServiceProfiles.cs";
        // Appended to the issue log in each catch. A failed write is dropped, so CheckAndSend still
        // returns and the send cycle goes on.
        private string _logMessage = string.Empty;

        public CANTransmissionProfile(int min, int max, bool pObfuscate)
        {
            MaxUpdate_ms = max;
            MinUpdate_ms = min;
            Obfuscate = pObfuscate;
            OnEveryChange = false;
        }

        /// <summary>
        /// Leaves MaxUpdate_ms and MinUpdate_ms at zero and sets OnEveryChange.
        /// </summary>
        public CANTransmissionProfile(bool pOnEveryChange, bool pObfuscate)
        {
            OnEveryChange = true;
            Obfuscate = pObfuscate;
        }

        /// <summary>
        /// Replaces the pending list. The force flag is ORed in, so an earlier force request stays
        /// until a send succeeds.
        /// </summary>
        public void SetNewData(List<CANDataPacket> newlist, bool forceSendNow)
        {
            NewCANMessageList = newlist;
            ForceSendNow |= forceSendNow;
            Enabled = true;
        }

        /// <summary>
        /// Example with MinUpdate_ms 100 and a delay of 20: LastUpdate moves to now,
        /// initialSendDelay becomes 20 and the last list is emptied. A CheckAndSend more than 20 ms
        /// later then sees a count mismatch and sends. Moving LastUpdate also postpones the
        /// keep-alive send. A delay of 100 or more only replaces the pending list.
        /// </summary>
        public void SetNewData(List<CANDataPacket> newlist, int msSendDelay)
        {
            NewCANMessageList = newlist;
            Enabled = true;
            if(msSendDelay < this.MinUpdate_ms)
            {
                this.LastUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                this.initialSendDelay = msSendDelay;
                this.LastCANMessageList = new List<CANDataPacket>();
            }
        }

        /// <summary>
        /// Single-packet form of the list overload: it wraps C in a new one-item pending list.
        /// </summary>
        public void SetNewData(CANDataPacket C, bool forceSendNow)
        {
            this.NewCANMessageList = new List<CANDataPacket>();
            this.NewCANMessageList.Add(C);
            this.ForceSendNow |= forceSendNow;
            this.Enabled = true;
        }

        /// <summary>
        /// Single-packet form of the delayed list overload, with the same delay rule.
        /// </summary>
        public void SetNewData(CANDataPacket C, int msSendDelay)
        {
            this.NewCANMessageList = new List<CANDataPacket>();
            this.NewCANMessageList.Add(C);
            this.Enabled = true;
            if (msSendDelay < this.MinUpdate_ms)
            {
                this.LastUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                this.initialSendDelay = msSendDelay;
                this.LastCANMessageList = new List<CANDataPacket>();
            }
        }

        /// <summary>
        /// Also enables the profile, so a resend of LastCANMessageList can be forced without new
        /// data.
        /// </summary>
        public void SetForceSendNow()
        {
            ForceSendNow = true;
            Enabled = true;
        }

        public void Disable()
        {
            Enabled = false;
        }

        /// <summary>
        /// Called repeatedly, and does nothing while disabled. With pending data it acts on the
        /// first matching reason; without pending data it only resends the last list on force or
        /// keep-alive timeout.
        /// </summary>
        public void CheckAndSend(CANMessageService pCANMessageService)
        {
            // Never changes, so every FoundChange |= below sets FoundChange to true.
            bool addBytesToList = true;
            if (!Enabled) return;
            bool SendMessage = false;
            bool CollectedNewASamples = false;
            if (NewCANMessageList.Count > 0)
            {
                double ms_since_last = (DateTime.UtcNow + CurrentStatus.UTCOffset - LastUpdate).TotalMilliseconds;
                // The branches are tried in order and only the first match counts. Forced and
                // keep-alive sends skip the comparison. Example with MinUpdate_ms 100 and
                // MaxUpdate_ms 1000: at 1500 ms the data is sent whether changed or not; at 300 ms
                // it is sent only if it differs; at 50 ms nothing happens and it stays pending for
                // a later call.
                if (ForceSendNow)
                {
                    SendMessage = true;
                }
                else if (MaxUpdate_ms > 0 && !OnEveryChange && ms_since_last > MaxUpdate_ms)
                {
                    SendMessage = true;
                }
                else if (initialSendDelay == 0 && !OnEveryChange && ms_since_last > MinUpdate_ms)
                {
                    CollectedNewASamples = true;
                }
                else if (initialSendDelay > 0 && (DateTime.UtcNow + CurrentStatus.UTCOffset - LastUpdate).TotalMilliseconds > initialSendDelay)
                {
                    // Reached only while a short SetNewData delay is pending. The delay counts
                    // from the LastUpdate that call set.
                    CollectedNewASamples = true;
                }
                else if (OnEveryChange)
                {
                    CollectedNewASamples = true;
                }

                if (CollectedNewASamples)
                {
                    // Cleared before comparing, so a short delay applies to one check only, even
                    // if no change is found.
                    initialSendDelay = 0;
                    bool FoundChange = false;
                    if (Changed)
                    {
                        FoundChange = true;
                    }
                    else if (NewCANMessageList.Count != LastCANMessageList.Count)
                    {
                        // A different packet count is a change. An emptied LastCANMessageList
                        // makes this true after a delayed SetNewData.
                        FoundChange = true;
                    }
                    else
                    {
                        try
                        {
                            // Counts are equal here, so indexing LastCANMessageList by i stays in
                            // range. Packets are compared by ID, PayloadSize, payload length and
                            // then byte by byte, stopping at the first difference.
                            for (int i = 0; i < NewCANMessageList.Count; i++)
                            {
                                if (NewCANMessageList[i].ID != LastCANMessageList[i].ID)
                                    FoundChange |= addBytesToList;
                                else if (NewCANMessageList[i].PayloadSize != LastCANMessageList[i].PayloadSize)
                                    FoundChange |= addBytesToList;
                                else if (NewCANMessageList[i].PayloadBytes.Length != LastCANMessageList[i].PayloadBytes.Length)
                                    FoundChange |= addBytesToList;
                                else
                                {
                                    try
                                    {
                                        for (int a = 0; a < NewCANMessageList[i].PayloadBytes.Length; a++)
                                        {
                                            if (NewCANMessageList[i].PayloadBytes[a] != LastCANMessageList[i].PayloadBytes[a])
                                            {
                                                FoundChange |= addBytesToList;
                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception payloadIterateException)
                                    {
                                        // A failure while comparing bytes, such as a null payload
                                        // array, is logged and the outer loop goes on with the
                                        // next packet.
                                        _logMessage = string.Format("{0} : Failed  : Iterate PayloadBytes [{1}].\n Exception {2}", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE, payloadIterateException.ToString());
                                        try { File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Issue_Error.txt"), _logMessage); } catch { }
                                    }
                                }

                                if (FoundChange)
                                {
                                    break;
                                }
                            }
                        }
                        catch (Exception newCanMsgListIterateEx)
                        {
                            // After a failed comparison, FoundChange keeps what was found so far.
                            // If nothing was found, the data stays pending and is compared again
                            // on the next call.
                            _logMessage = string.Format("{0} : Failed  : Iterate NewCANMessageList [{1}].\n Exception {2}", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE, newCanMsgListIterateEx.ToString());
                            try { File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Issue_Error.txt"), _logMessage); } catch { }
                        }
                    }
                    if (FoundChange)
                    {
                        Changed = true;
                        SendMessage = true;
                    }
                }
                if (SendMessage)
                {
                    bool SendSucceeded = true;
                    try
                    {
                        foreach (CANDataPacket CANpacket in NewCANMessageList)
                        {
                            // A packet without payload stops the loop. The packets after it are
                            // skipped, yet SendSucceeded stays true, so the cycle still counts as
                            // sent.
                            if (CANpacket.PayloadBytes == null)
                            {
                                break;
                            }
                            else
                            {
                                try
                                {
                                    // If SendCANMessage throws, the assignment never runs, so
                                    // SendSucceeded is unchanged and the loop moves on. Only a
                                    // false return stops the loop.
                                    SendSucceeded &= pCANMessageService.SendCANMessage(CANpacket, Obfuscate);
                                }
                                catch (Exception sendCANMessageException)
                                {
                                    _logMessage = string.Format("{0} : Failed  : NewCANMessageList > pCANMessageService.SendCANMessage [{1}].\n Exception {2}", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE, sendCANMessageException.ToString());
                                    try { File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Issue_Error.txt"), _logMessage); } catch { }
                                }
                                if (!SendSucceeded)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception iterateNewCANMessageListException)
                    {
                        _logMessage = string.Format("{0} : Failed  : Iterate NewCANMessageList [{1}].\n Exception {2}", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE ,iterateNewCANMessageListException.ToString());
                        try { File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Issue_Error.txt"), _logMessage); } catch { }
                    }

                    // On success the sent list becomes the one compared against and resent, and
                    // pending is emptied, so later calls take the resend branch until new data
                    // arrives. On failure nothing is reset, so the same data and any force are
                    // retried on the next call.
                    if (SendSucceeded)
                    {
                        ForceSendNow = false;
                        LastCANMessageList = NewCANMessageList;
                        NewCANMessageList = new List<CANDataPacket>();
                        Changed = false;
                        LastUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
            }
            else if (LastCANMessageList.Count > 0)
            {
                // Without new data only force or keep-alive can act. OnEveryChange profiles resend
                // only when forced.
                double ms_since_last = (DateTime.UtcNow + CurrentStatus.UTCOffset - LastUpdate).TotalMilliseconds;
                if (ForceSendNow)
                {
                    SendMessage = true;
                }
                else if (MaxUpdate_ms > 0 && !OnEveryChange && ms_since_last > MaxUpdate_ms)
                {
                    SendMessage = true;
                }
                if (SendMessage)
                {
                    bool SendSucceeded = true;
                    try
                    {
                        // Uses the same send rules as above: a null payload ends the loop and a
                        // throwing send does not count as a failure.
                        foreach (CANDataPacket CANpacket in LastCANMessageList)
                        {
                            if (CANpacket.PayloadBytes == null)
                            {
                                break;
                            }
                            else
                            {
                                try
                                {
                                    SendSucceeded &= pCANMessageService.SendCANMessage(CANpacket, Obfuscate);
                                }
                                catch (Exception sendEx)
                                {
                                    _logMessage = string.Format("{0} : Failed  : LastCANMessageList > pCANMessageService.SendCANMessage [{1}].\n Exception {2}", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE, sendEx.ToString());
                                    try { File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Issue_Error.txt"), _logMessage); } catch { }
                                }
                                if (!SendSucceeded)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception iterLstCanMsgEx)
                    {
                        _logMessage = string.Format("{0} : Failed  : Iterate LastCANMessageList [{1}].\n Exception {2}", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE, iterLstCanMsgEx.ToString());
                        try { File.AppendAllText(Path.Combine(@"C:\Logs\Falcon\", "Falcon_Issue_Error.txt"), _logMessage); } catch { }
                    }

                    // The list is kept; only the force flag, Changed and the interval clock reset,
                    // so the next keep-alive counts from now.
                    if (SendSucceeded)
                    {
                        ForceSendNow = false;
                        Changed = false;
                        LastUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
            }
        }
    }
}
