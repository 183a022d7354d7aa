/*
 * Runs ahead of the plugin shell as an updater. The constructor shows a splash window, ends any
 * running shell processes and starts a background worker. The worker waits until no shell process
 * remains, reads a simulator-mode flag from a Base64 file, and has PluginManager update plugins by
 * the legacy or the current path when an update is required. When the worker completes, the
 * dispatcher thread starts the shell again with a "noupdate" argument and shuts this application
 * down. Errors in each stage are appended to one log file and not rethrown.
 */
using Fentenor.Plugin.CoreUpdate.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Policy;
using System.Threading;
using System.Windows;

namespace Fentenor.Plugin.CoreUpdate
{
    public partial class App : Application
    {
        System.ComponentModel.BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Base directory of the running application, used to find both the simulator-mode file and
        /// the shell executable.
        /// </summary>
        string _appPath = AppDomain.CurrentDomain.BaseDirectory;
        public const string FILES = "Files";
        public const string PC_SIM = "PCSim";
        public const string PC_SIM_EXT = ".pcsim";
        public const string PC_SIM_MODE = "PCSimulatorMode";
        const string FALCON_SHELL_APP = "Fentenor.Plugin.Shell.exe";
        const string SHELL_PROCESS_NAME = "Fentenor.Plugin.Shell";
        const string ERROR_LOG_FILE = "Plugin_CoreUpdate_Error.txt";
        /// <summary>
        /// File.AppendAllText creates the log file but not this folder, so the folder must already
        /// exist for any error to be recorded.
        /// </summary>
        const string ERROR_LOG_PATH = @"C:\Logs\PluginManager\";
        const string CODE_FILE = "App.xaml.cs";

        public App()
        {
            try
            {
                SplashScreen splashScreen = new SplashScreen();
                // The splash screen is registered as the main window and stays up while the worker
                // runs, until Current.Shutdown ends the application.
                this.MainWindow = splashScreen;
                splashScreen.Show();

                // GetProcessesByName matches the process name without the ".exe" extension, which
                // is why this constant is separate from FALCON_SHELL_APP.
                Process[] processes = Process.GetProcessesByName(SHELL_PROCESS_NAME);

                foreach (Process p in processes)
                {
                    // A failure to terminate one instance is logged, and the worker still starts.
                    try
                    {
                        // Kill does not wait for the process to exit, so worker_DoWork polls until
                        // the process list is empty.
                        p.Kill();
                    }
                    catch (Exception ex)
                    {
                        string procedure = $"{DateTime.Now} : Failed  : Kill [{CODE_FILE}].";
                        string error = $"{procedure} : Exception : {ex.ToString()}.";
                        File.AppendAllText(Path.Combine(ERROR_LOG_PATH, ERROR_LOG_FILE), error + "\n");
                    }
                }

                _backgroundWorker = new System.ComponentModel.BackgroundWorker();
                _backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
                _backgroundWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
                _backgroundWorker.WorkerReportsProgress = true;
                _backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                string procedure = $"{DateTime.Now} : Failed  : App() [{CODE_FILE}].";
                string error = $"{procedure} : Exception : {ex.ToString()}.";
                File.AppendAllText(Path.Combine(ERROR_LOG_PATH, ERROR_LOG_FILE), error + "\n");
            }
        }

        void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Application.Shutdown must run on the dispatcher thread, so the relaunch and shutdown
            // are queued there instead of running wherever this event is raised.
            Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate ()
            {
                ExecuteShutdownAndLaunchFalcon();
            }));
        }

        // Background worker thread
        void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Checks every 100 ms and continues only once no process with the shell name
                // remains; if one never exits, the loop never ends.
                while(Process.GetProcessesByName(SHELL_PROCESS_NAME).Length != 0) { 
                    System.Threading.Thread.Sleep(100);
                }
                // The simulator flag is negated before it is passed in, so a missing or unreadable
                // file (flag false) passes true.
                PluginManager pm = new PluginManager(!GetPCSimMode(PC_SIM_MODE));
                if (pm.UpdateRequired)
                {
                    // The update path is chosen only when an update is required: LegacyPlugins
                    // selects UpdatePluginsLegacy, otherwise UpdatePlugins runs.
                    if (pm.LegacyPlugins)
                    {
                        pm.UpdatePluginsLegacy();
                    }
                    else
                    {
                        pm.UpdatePlugins();
                    }
                }
            }
            catch (Exception ex)
            {
                string procedure = $"{DateTime.Now} : Failed  : worker_DoWork [{CODE_FILE}].";
                string error = $"{procedure} : Exception : {ex.ToString()}.";
                File.AppendAllText(Path.Combine(ERROR_LOG_PATH, ERROR_LOG_FILE), error + "\n");
            }
        }

        private bool GetPCSimMode(string name)
        {
            bool mode = false;
            try
            {
                // With the constants above, this resolves to <base
                // directory>\Files\PCSim\PCSimulatorMode.pcsim.
                string filePath = System.IO.Path.Combine(_appPath, FILES, PC_SIM, $"{name}{PC_SIM_EXT}");
                if (System.IO.File.Exists(filePath))
                {
                    using (StreamReader reader = new StreamReader(filePath))
                    {
                        // The file holds Base64 text, which is decoded into the bytes of a
                        // BinaryFormatter stream.
                        string str = reader.ReadToEnd();
                        BinaryFormatter bf = new BinaryFormatter();
                        // If the stream names any type other than System.Boolean, the binder
                        // throws; the catch then logs the error and mode stays false.
                        bf.Binder = new BooleanOnlyBinder();
                        using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(str)))
                        {
                            mode = (bool)bf.Deserialize(stream);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string procedure = $"{DateTime.Now} : Failed  : GetPCSimMode [{CODE_FILE}].";
                string error = $"{procedure} : Exception : {ex.ToString()}.";
                File.AppendAllText(Path.Combine(ERROR_LOG_PATH, ERROR_LOG_FILE), error + "\n");
            }
            // Returns false when the file is absent, and also when reading, decoding or
            // deserializing fails.
            return mode;
        }
        void ExecuteShutdownAndLaunchFalcon()
        {
            try
            {
                // The returned process handle is not used again; this application does not wait
                // for the shell.
                var p = Process.Start(Path.Combine(_appPath, FALCON_SHELL_APP), "noupdate");
            }
            catch (Exception ex)
            {
                string procedure = $"{DateTime.Now} : Failed  : ExecuteShutdownAndLaunchFalcon [{CODE_FILE}].";
                string error = $"{procedure} : Exception : {ex.ToString()}.";
                File.AppendAllText(Path.Combine(ERROR_LOG_PATH, ERROR_LOG_FILE), error + "\n");
            }
            // This line sits outside the try, so the application shuts down even when starting the
            // shell failed.
            Current.Shutdown();
        }

        // Restricts deserialization of the simulator mode file to a plain boolean value.
        sealed class BooleanOnlyBinder : SerializationBinder
        {
            /// <summary>
            /// Only the full type name is compared and assemblyName is ignored, so any assembly
            /// that reports System.Boolean binds to bool.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(bool).FullName)
                {
                    return typeof(bool);
                }
                throw new SerializationException($"Type {typeName} is not allowed.");
            }
        }
    }
}
