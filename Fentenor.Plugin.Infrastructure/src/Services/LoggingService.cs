/*
 * Writes plain-text log files into the folder given to SetLogFilePath. Most files are named by
 * weekday, and status files by day of month, so each name comes round again later; before
 * appending, a file whose last write time is not today is deleted, so each file holds only the
 * current day. Instance methods either take text as arguments or flush the LogMessage and
 * ErrorMessage properties, which callers fill first and which several methods clear afterwards.
 * Status lines build up in an instance buffer and are written once it passes 5000 characters.
 * Static methods share one locked list of thread-timing lines: StartThreadLog and StopThreadLog
 * add start and end entries timed by one shared Stopwatch, and SaveThreadLog writes the list to
 * the Threads subfolder once it holds more than 150 entries or when forced, adding a line with the
 * process memory use.
 */
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public class LoggingService : ILoggingService
    {
        #region Public Properties
        /// <summary>
        /// Filled by callers, or by SaveRawData on failure, and written by the parameterless
        /// SaveLogFile or by SaveDebugLogFile, which clear it afterwards; while it is empty, those
        /// two methods write nothing at all.
        /// </summary>
        public string LogMessage { get; set; } = string.Empty;
        /// <summary>
        /// Appended to whichever file _errorFilePath names when a flush runs; SaveCOMMLogFile
        /// writes it without clearing it, so the next flush writes it again.
        /// </summary>
        public string ErrorMessage { get; set; } = string.Empty;
        public string LogFilePath { get; private set; } = string.Empty;
        /// <summary>
        /// Static, so all instances share it and the last SetLogFilePath call decides where the
        /// thread log goes.
        /// </summary>
        public static string ThreadLogFilePath { get; private set; } = string.Empty;
        /// <summary>
        /// Each weekday method sets this to its own error file before writing; SaveCOMMLogFile
        /// reuses whichever path was set last.
        /// </summary>
        private string _errorFilePath;
        /// <summary>
        /// Per-instance buffer of status lines, kept in memory until it passes 5000 characters.
        /// </summary>
        private string CumulativeLogMessage = "";
        #endregion
        #region Private Members
        /// <summary>
        /// Passed as the codefile argument of the timing entries that SaveThreadLog records about
        /// itself.
        /// </summary>
        private const string CODE_FILE = "LoggingService.cs";
        #endregion
        #region Methods

        /// <inheritdoc />
        public void SaveFunctionRunTimeLogFile(string message)
        {
            if (string.IsNullOrEmpty(message)) return;
            // The yyyyMMdd stamp gives one file per calendar day, so these files are never reused
            // or deleted here and they accumulate.
            string fileName = string.Format("FunctionRuntime_Log_{0}", DateTime.Now.ToString("yyyyMMdd"));
            string filePath = Path.Combine(LogFilePath, fileName + ".txt");
            // There is no try block, so an IO failure propagates to the caller.
            File.AppendAllText(filePath, (message + '\n'));
        }
        /// <summary>
        /// FileMode.Append creates the file if it is missing. The finally block always calls
        /// SaveLogFile, so after a successful write it flushes whatever LogMessage the caller had
        /// already set.
        /// </summary>
        public void SaveRawData(byte[] bytes, string filePath)
        {
            try
            {
                using (FileStream Stream = new FileStream(filePath, FileMode.Append))
                {
                    Stream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception exc)
            {
                // The failure text goes into the shared properties so that the SaveLogFile call in
                // the finally block writes it to the weekday log and error files.
                LogMessage = string.Format("{0} : Failed  : SaveRawData [{1}].", DateTime.Now, filePath);
                ErrorMessage = string.Format("{0} : Exception : {1}.", LogMessage, exc.ToString());
            }
            finally { SaveLogFile(); }
        }

        public void SaveRawDataASCII(string RawData, string header, string filePath)
        {
            // An empty RawData returns before anything is written, including any pending
            // ErrorMessage.
            if (string.IsNullOrEmpty(RawData)) return;
            string dayOfWeek = DateTime.Now.DayOfWeek.ToString();
            // On a Monday, for example, this gives SaveRawData_Monday_Log.txt and
            // SaveRawDataError_Monday_Error.txt.
            string filePath2 = Path.Combine(LogFilePath, "SaveRawData_" + dayOfWeek + "_Log.txt");
            _errorFilePath = Path.Combine(LogFilePath, "SaveRawDataError_" + dayOfWeek + "_Error.txt");

            //Check log file is older than today
            if (File.Exists(filePath2))
            {
                // A file last written on the previous Monday has a different short date, so it is
                // deleted and today starts a fresh file; within the same day the file keeps
                // growing.
                string lastDateInFile = File.GetLastWriteTime(filePath2).ToShortDateString();
                if (lastDateInFile != DateTime.Now.ToShortDateString())
                {
                    // The error file is deleted together with the log so the pair restart
                    // together. There is no try here, unlike in SaveLogFile, so a failed delete
                    // propagates.
                    File.Delete(filePath2);
                    File.Delete(_errorFilePath);
                }
            }
            // Each entry becomes one line of the form "header, RawData".
            File.AppendAllText(filePath2, header + ", ");
            File.AppendAllText(filePath2, RawData + '\n');
            if (!string.IsNullOrEmpty(ErrorMessage))
                File.AppendAllText(_errorFilePath, ErrorMessage + '\n');
            // Both properties are cleared, whether or not ErrorMessage held anything.
            LogMessage = string.Empty;
            ErrorMessage = string.Empty;
        }
        public void SetLogFilePath(string logFilePath)
        {
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(logFilePath)) Directory.CreateDirectory(logFilePath);
            LogFilePath = logFilePath;
            // The Threads folder is only named here; SaveThreadLog creates it before its first
            // write.
            ThreadLogFilePath = Path.Combine(logFilePath,"Threads");
        }
        /// <summary>
        /// Writes the given texts and leaves the properties untouched. A null or empty logMessage
        /// also drops errorMessage.
        /// </summary>
        public void SaveLogFile(string logMessage, string errorMessage = null)
        {
            if (string.IsNullOrEmpty(logMessage)) return;
            string dayOfWeek = DateTime.Now.DayOfWeek.ToString();
            string filePath = Path.Combine(LogFilePath, dayOfWeek + "_Log.txt");
            _errorFilePath = Path.Combine(LogFilePath, dayOfWeek + "_Error.txt");
            // Each file operation has its own try block so a failed delete does not void the
            // write that follows.
            //Check log file is older than today
            if (File.Exists(filePath))
            {
                string lastDateInFile = File.GetLastWriteTime(filePath).ToShortDateString();
                if (lastDateInFile != DateTime.Now.ToShortDateString())
                {
                    try
                    {
                        File.Delete(filePath);
                        File.Delete(_errorFilePath);
                    }
                    catch
                    {
                    }
                }
            }
            // A failed append is swallowed, so the line is lost without notice.
            try
            {
                File.AppendAllText(filePath, logMessage + '\n');
            }
            catch
            {
            }
            try
            {
                if (!string.IsNullOrEmpty(errorMessage))
                    File.AppendAllText(_errorFilePath, errorMessage + '\n');
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same rotation and writes as the overload above, but it uses the properties and clears
        /// them even when a write failed, so a failed entry is dropped rather than retried.
        /// </summary>
        public void SaveLogFile()
        {
            if (string.IsNullOrEmpty(LogMessage)) return;

            string dayOfWeek = DateTime.Now.DayOfWeek.ToString();
            string filePath = Path.Combine(LogFilePath, dayOfWeek + "_Log.txt");
            _errorFilePath = Path.Combine(LogFilePath, dayOfWeek + "_Error.txt");

            //Check log file is older than today
            if (File.Exists(filePath))
            {
                string lastDateInFile = File.GetLastWriteTime(filePath).ToShortDateString();
                if (lastDateInFile != DateTime.Now.ToShortDateString())
                {
                    try
                    {
                        File.Delete(filePath);
                        File.Delete(_errorFilePath);
                    }
                    catch 
                    {
                    }

                }
            }
            try
            {
                File.AppendAllText(filePath, LogMessage + '\n');
            }
            catch
            {
            }
            try
            {
                if (!string.IsNullOrEmpty(ErrorMessage))
                    File.AppendAllText(_errorFilePath, ErrorMessage + '\n');
            }
            catch
            {
            }
            LogMessage = string.Empty;
            ErrorMessage = string.Empty;
        }
        /// <summary>
        /// Same daily rotation with a Debug_ prefix, but the appends are not in a try block: an IO
        /// error reaches the caller before the properties are cleared, so they keep their text.
        /// </summary>
        public void SaveDebugLogFile()
        {
            if (string.IsNullOrEmpty(LogMessage)) return;
            string dayOfWeek = DateTime.Now.DayOfWeek.ToString();
            string filePath = Path.Combine(LogFilePath, "Debug_" + dayOfWeek + "_Log.txt");
            _errorFilePath = Path.Combine(LogFilePath, "Debug_" + dayOfWeek + "_Error.txt");

            //Check log file is older than today
            if (File.Exists(filePath))
            {
                string lastDateInFile = File.GetLastWriteTime(filePath).ToShortDateString();
                if (lastDateInFile != DateTime.Now.ToShortDateString())
                {
                    try
                    {
                        File.Delete(filePath);
                        File.Delete(_errorFilePath);
                    }
                    catch
                    {
                    }

                }
            }
            File.AppendAllText(filePath, LogMessage + '\n');
            if (!string.IsNullOrEmpty(ErrorMessage))
                File.AppendAllText(_errorFilePath, ErrorMessage + '\n');
            LogMessage = string.Empty;
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// filename is given without extension. This file is never rotated or deleted, and
        /// ErrorMessage is not cleared afterwards.
        /// </summary>
        public void SaveCOMMLogFile(string filename, string COMMLogMessage)
        {
            if (string.IsNullOrEmpty(COMMLogMessage)) return;
            string filePath = Path.Combine(LogFilePath, filename + ".txt");
            File.AppendAllText(filePath, COMMLogMessage + '\n');
            if (!string.IsNullOrEmpty(ErrorMessage))
                File.AppendAllText(_errorFilePath, ErrorMessage + '\n');
        }

        /// <summary>
        /// Every argument of each overload must be non-empty or the whole line is dropped. A line
        /// looks like "142305.1234567,who,what", where the first field is the time as
        /// HHmmss.fffffff.
        /// </summary>
        public void SaveStatusLog(string logWho, string logWhat)
        {
            if (string.IsNullOrEmpty(logWho) || string.IsNullOrEmpty(logWhat)) return;
            CumulativeLogMessage += string.Format("{0},{1},{2}\r\n", DateTime.Now.ToString("HHmmss.fffffff"), logWho, logWhat);
            SaveStatusLog();
        }
        /// <summary>
        /// Same as above with one more comma-separated field; the overloads below add up to six
        /// data fields in the same way.
        /// </summary>
        public void SaveStatusLog(string logWho, string logWhat, string logData)
        {
            if (string.IsNullOrEmpty(logWho) || string.IsNullOrEmpty(logWhat) || string.IsNullOrEmpty(logData)) return;
            CumulativeLogMessage += string.Format("{0},{1},{2},{3}\r\n", DateTime.Now.ToString("HHmmss.fffffff"), logWho, logWhat, logData);
            SaveStatusLog();
        }
        public void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2)
        {
            if (string.IsNullOrEmpty(logWho) || string.IsNullOrEmpty(logWhat) || string.IsNullOrEmpty(logData1) || string.IsNullOrEmpty(logData2)) return;
            CumulativeLogMessage += string.Format("{0},{1},{2},{3},{4}\r\n", DateTime.Now.ToString("HHmmss.fffffff"), logWho, logWhat, logData1, logData2);
            SaveStatusLog();
        }
        public void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2, string logData3)
         {
            if (string.IsNullOrEmpty(logWho) || string.IsNullOrEmpty(logWhat) || string.IsNullOrEmpty(logData1) || string.IsNullOrEmpty(logData2) || string.IsNullOrEmpty(logData3)) return;
            CumulativeLogMessage += string.Format("{0},{1},{2},{3},{4},{5}\r\n", DateTime.Now.ToString("HHmmss.fffffff"), logWho, logWhat, logData1, logData2, logData3);
            SaveStatusLog();
        }
        public void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2, string logData3, string logData4)
        {
            if (string.IsNullOrEmpty(logWho) || string.IsNullOrEmpty(logWhat) || string.IsNullOrEmpty(logData1) || string.IsNullOrEmpty(logData2) || string.IsNullOrEmpty(logData3) || string.IsNullOrEmpty(logData4)) return;
            CumulativeLogMessage += string.Format("{0},{1},{2},{3},{4},{5},{6}\r\n", DateTime.Now.ToString("HHmmss.fffffff"), logWho, logWhat, logData1, logData2, logData3, logData4);
            SaveStatusLog();
        }
        public void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2, string logData3, string logData4, string logData5)
         {
            if (string.IsNullOrEmpty(logWho) || string.IsNullOrEmpty(logWhat) || string.IsNullOrEmpty(logData1) || string.IsNullOrEmpty(logData2) || string.IsNullOrEmpty(logData3) || string.IsNullOrEmpty(logData4) || string.IsNullOrEmpty(logData5)) return;
            CumulativeLogMessage += string.Format("{0},{1},{2},{3},{4},{5},{6},{7}\r\n", DateTime.Now.ToString("HHmmss.fffffff"), logWho, logWhat, logData1, logData2, logData3, logData4, logData5);
            SaveStatusLog();
        }
        public void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2, string logData3, string logData4, string logData5, string logData6)
        {
            if (string.IsNullOrEmpty(logWho) || string.IsNullOrEmpty(logWhat) || string.IsNullOrEmpty(logData1) || string.IsNullOrEmpty(logData2) || string.IsNullOrEmpty(logData3) || string.IsNullOrEmpty(logData4) || string.IsNullOrEmpty(logData5) || string.IsNullOrEmpty(logData6)) return;
            CumulativeLogMessage += string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}\r\n", DateTime.Now.ToString("HHmmss.fffffff"), logWho, logWhat, logData1, logData2, logData3, logData4, logData5, logData6);
            SaveStatusLog();
        }

        /// <summary>
        /// Only the buffer length triggers a write, so fewer than 5000 buffered characters stay in
        /// memory until a later call pushes the buffer past that size.
        /// </summary>
        private void SaveStatusLog()
        {
            // Status messages are buffered and appended to the file in chunks.
            if (CumulativeLogMessage.Length > 5000)
            {
                // Uses the day of the month, not the weekday, so Status_1_Log.txt to
                // Status_31_Log.txt are reused about a month later and cleared then by the date
                // check.
                string day = DateTime.Now.Day.ToString();
                string filePath = Path.Combine(LogFilePath, "Status_" + day + "_Log.txt");
                //Check log file is older than today
                if (File.Exists(filePath))
                {
                    string lastDateInFile = File.GetLastWriteTime(filePath).ToShortDateString();
                    if (lastDateInFile != DateTime.Now.ToShortDateString())
                    {
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch
                        {
                        }

                    }
                }
                try
                {
                    File.AppendAllText(filePath, CumulativeLogMessage);
                    // The buffer is cleared only after a successful append.
                    CumulativeLogMessage = "";
                }
                catch (Exception )
                {
                    // On failure the buffered lines are replaced by a single error line, so that
                    // batch is lost.
                    CumulativeLogMessage = string.Format("{0},Error writing Status\r\n", DateTime.Now.ToString("HHmmss.fffffff"));
                }
            }
        }
        // Log of multi-threaded processes, written to the "Threads" folder below the log path.
        private static List<string> CumulativeThreadLogMessages = new List<string>();
        /// <summary>
        /// Adds the line under the list lock. With checkFileWrite true it calls the private
        /// overload unforced, which writes only once more than 150 lines are waiting.
        /// </summary>
        public static void SaveThreadLog(string logData, bool checkFileWrite = true)
        {
            if (string.IsNullOrEmpty(logData)) return;
            lock (CumulativeThreadLogMessages) { CumulativeThreadLogMessages.Add(logData); }
            if (checkFileWrite) SaveThreadLog(false);
        }
        // Adds a marker line with the current capture mode and time, and writes the buffered
        // thread log out when capturing everything is off.
        public static void SaveThreadTimeLog ()
        {
            // Puts a marker line in the buffer of the form "Log All On;;;;date;time". The time is
            // UTC shifted by CurrentStatus.UTCOffset.
            string captureType = CurrentStatus.TemporaryLogAll ? "Log All On" : "Log All Off";
            DateTime now = DateTime.UtcNow + CurrentStatus.UTCOffset;
            lock (CumulativeThreadLogMessages) { CumulativeThreadLogMessages.Add (captureType + ";;;;" + now.ToShortDateString () + ";" + now.ToLongTimeString ()); }
            // Forces a write when capturing everything is off; when it is on, the write waits for
            // the 150-line threshold.
            SaveThreadLog (!CurrentStatus.TemporaryLogAll);
        }
        /// <summary>
        /// Re-entry guard: while a write runs, nested calls, including those from StartThreadLog
        /// and StopThreadLog inside it, return without writing.
        /// </summary>
        private static bool saveRunning = false;
        private static void SaveThreadLog(bool force = false)
        {
            if (!saveRunning && (force || CumulativeThreadLogMessages.Count > 150))
            {
                saveRunning = true;
                // localCall keeps callSTL's value from before the increment, so the start entry
                // and the end entry in the finally block carry the same number.
                int start = 0, localCall = callSTL;
                try
                {
                    // When TemporaryLogAll is set, the save times itself; checkFileWrite false
                    // keeps these entries in the buffer rather than starting another write.
                    if (CurrentStatus.TemporaryLogAll)
                    {
                        callSTL++;
                        // This must come with a checkFileWrite of false to prevent recursion.
                        StartThreadLog (out start, localCall, "SaveThreadLog", CODE_FILE, false);
                    }
                    // Created here because SetLogFilePath only stores the path.
                    if (!Directory.Exists(ThreadLogFilePath)) Directory.CreateDirectory(ThreadLogFilePath);
                    DateTime now = DateTime.Now;
                    string dayOfWeek = now.DayOfWeek.ToString ();
                    string filePath = Path.Combine (ThreadLogFilePath, "Threads_" + dayOfWeek + "_Log.txt");
                    //Check log file is older than today
                    if (File.Exists(filePath))
                    {
                        string lastDateInFile = File.GetLastWriteTime (filePath).ToShortDateString ();
                        if (lastDateInFile != now.ToShortDateString ())
                        {
                            try
                            {
                                File.Delete (filePath);
                            }
                            catch
                            {
                            }

                        }
                    }
                    try
                    {
                        List<string> snap, removeSnap;
                        // Takes removeList first and then the message list, the same order
                        // wherever both are held. The lists are copied and cleared under the locks
                        // so lines added by other threads during the file write go into the
                        // emptied list for the next save.
                        lock (removeList) { lock (CumulativeThreadLogMessages) {
                            snap = new List<string>(CumulativeThreadLogMessages);
                            CumulativeThreadLogMessages.Clear();
                            removeSnap = new List<string>(removeList);
                            removeList.Clear(); } };
                        // List.Remove deletes only the first matching start line. An entry whose
                        // start line went out in an earlier batch finds nothing and is discarded.
                        foreach (string s in removeSnap)
                        {
                            snap.Remove (s);
                        }
                        // Add the current memory usage of this process.
                        // This happens after the locking as a good safety practice.
                        Process process = Process.GetCurrentProcess ();
                        long memory = process.WorkingSet64;
                        // 1048576 is 1024 × 1024, so a working set of 157286400 bytes prints as
                        // 150.00 MB.
                        double roughMegs = memory / 1048576.0;
                        snap.Add (string.Format("{0:F2} MB in use for process {1}", roughMegs, process.ProcessName));
                        // AppendAllLines puts a line break after each entry.
                        File.AppendAllLines (filePath, snap);
                    }
                    catch (Exception )
                    {
                        // The snapshot taken above is lost; only an error line goes back into the
                        // buffer.
                        lock (CumulativeThreadLogMessages) { CumulativeThreadLogMessages.Add (string.Format ("{0},Error writing thread status", DateTime.Now.ToString ("HHmmss.fffffff"))); }
                    }
                }
                finally
                {
                    // Closes the timing entry opened above. TemporaryLogAll is read again here,
                    // and start is still 0 if no start entry was made.
                    if (CurrentStatus.TemporaryLogAll || start != 0)
                        // This must come with a checkFileWrite of false to prevent recursion.
                        StopThreadLog (start, localCall, "SaveThreadLog", CODE_FILE, false);
                    // Reset in finally so that an exception does not block every later write.
                    saveRunning = false;
                }
            }
        }
        /// <summary>
        /// Counter that numbers SaveThreadLog's own timing entries.
        /// </summary>
        private static int callSTL = 0;
        /// <summary>
        /// Created on the first StartThreadLog call and shared by all callers, so start values are
        /// milliseconds since that call.
        /// </summary>
        private static Stopwatch stopWatch = null;
        /// <summary>
        /// A start line reads method;Start;callNum;;[codefile] and an end line reads
        /// method;End;callNum;elapsedMs;[codefile].
        /// </summary>
        private static string threadStartFormat = "{0};Start;{1};;[{2}]";
        private static string threadEndFormat = "{0};End;{1};{3};[{2}]";
        public static void StartThreadLog (out int start, int callNum, string method, string codefile, bool checkFileWrite = true)
        {
            if (stopWatch == null) stopWatch = Stopwatch.StartNew ();
            if (!stopWatch.IsRunning) stopWatch.Start ();
            // The caller keeps this value and passes it back to StopThreadLog to get the elapsed
            // time.
            start = (int)stopWatch.ElapsedMilliseconds;
            string message = string.Format (threadStartFormat, method, callNum, codefile);
            SaveThreadLog (message, checkFileWrite);
        }
        private static List<string> removeList = new List<string>();
        public static void StopThreadLog (int start, int callNum, string method, string codefile, bool checkFileWrite = true)
        {
            long difference;
            // Without a running stopwatch, that is when StartThreadLog has never run, the elapsed
            // time is logged as -1.
            if (stopWatch != null && stopWatch.IsRunning)
            {
                difference = stopWatch.ElapsedMilliseconds - start;
            }
            else
            {
                difference = -1;
            }
            // A call that took no measurable time has its start entry removed instead of
            // logging an end entry.
            if (!saveRunning && difference == 0)
            {
                lock (removeList)
                {
                    removeList.Add (string.Format (threadStartFormat, method, callNum, codefile));
                }
            }
            else
            {
                // For example, a difference of 35 logs "Method;End;7;35;[File.cs]".
                string message = string.Format (threadEndFormat, method, callNum, codefile, difference);
                SaveThreadLog (message, checkFileWrite);
            }
        }
        #endregion
    }
}
