/*
 * Declares the logging contract. LogMessage and ErrorMessage are settable properties, and the
 * parameterless SaveLogFile takes no text, so those properties are the only inputs declared for
 * it; the two-string overload passes text directly. Separate methods write communication logs, raw
 * bytes, ASCII data with a header, and status entries.
 */
namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface ILoggingService
    {
        string LogMessage { get; set; }
        string ErrorMessage { get; set; }
        void SaveFunctionRunTimeLogFile(string message);
        /// <summary>
        /// The path is set by this method but read through the get-only LogFilePath property.
        /// </summary>
        void SetLogFilePath(string logFilePath);
        string LogFilePath { get; }
        void SaveLogFile();
        void SaveLogFile(string logMessage, string errorMessage);
        void SaveDebugLogFile();
        void SaveCOMMLogFile(string filename, string COMMLogMessage);
        void SaveRawData(byte[] bytes, string filePath);
        void SaveRawDataASCII(string bytes, string header, string filePath);
        /// <summary>
        /// Every status entry takes who and what, followed by zero to six extra data strings across
        /// these overloads.
        /// </summary>
        void SaveStatusLog(string logWho, string logWhat);
        void SaveStatusLog(string logWho, string logWhat, string logData);
        void SaveStatusLog(string logWho, string logWhat,string logData1,string logData2);
        void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2,string logData3);
        void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2, string logData3,string logData4);
        void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2, string logData3, string logData4,string logData5);
        void SaveStatusLog(string logWho, string logWhat, string logData1, string logData2, string logData3, string logData4, string logData5,string logData6);
    }

}
