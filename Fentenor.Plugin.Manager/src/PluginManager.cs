using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Fentenor.Plugin.Manager {

    public class PluginManager {

        private string _storageConnection;
        private string _pluginContainer;
        private string _pluginUpdatingFilePath;
        private string _syncDataRunningFilePath;
        private bool _resetService;

        #region CONSTANTS

        private const string APP_FALCON = "Falcon";
        private const string APP_LINK_UNIT = "LinkUnit";
        private const string APP_AUTHORIZE_UNIT = "AuthorizeUnit";

        private const string INTERNET_CONNECTION_FILE = "InternetConnection.json";
        private const string CORE_PLUGIN_FILE = "CorePlugins.json";
        private const string MODULE_PLUGIN_FILE = "ModulePlugins.json";

        private const string AZURE_PLUGIN_FILE = "AzurePlugins.json";
        private const string AZURE_PARTIAL_PLUGIN_FILE = "AzurePartialPlugins.json";

        private const string ERROR_LOG_FILE = "Plugin_Manager_Error.txt";
        private const string PLUGIN_LOG_FILE = "Plugin_Manager_Log.txt";

        private const string FILES = "Files";
        private const string VERSIONS = "Versions";
        private const string FOR_UPDATE = "ForUpdate";
        private const string MODULES = "Modules";

        private const string CODE_FILE = "PluginManager.cs";

        private const string PLUGIN_UPDATING_FILE = "PluginUpdating.txt";
        private const string SYNC_DATA_RUNNING_FILE = "SyncDataRunning.txt";

        #endregion CONSTANTS

        #region PROPERTIES

        public InternetConnection InternetConnection { get; private set; }

        public List<PluginObject> CorePlugins { get; private set; }

        public string CorePluginsFilePath { get; private set; }

        public List<PluginObject> ModulePlugins { get; private set; }

        public string ModulePluginsFilePath { get; private set; }

        public List<PluginObject> AzurePlugins { get; private set; }

        public List<PluginObject> AzurePartialPlugins { get; private set; }

        public string AzurePluginsFilePath { get; private set; }

        public string AzureForUpdateFilePath { get; private set; }

        public bool JsonLoaded { get; private set; }

        public string AzureVersion { get; private set; }

        public string AzureForUpdateVersion { get; private set; } = string.Empty;

        public string CurrentVersion { get; private set; }

        public bool HavePartialUpdate { get; private set; }

        public bool UpdateRequired { get; private set; }

        #endregion PROPERTIES

        #region PRIVATES

        private string _appPath = AppDomain.CurrentDomain.BaseDirectory;
        private string _logPath = @"C:\Logs\PluginManager\";

        #endregion PRIVATES

        #region METHODS

        public PluginManager(bool resetService)
        {
            if (!Directory.Exists(_logPath))
            {
                Directory.CreateDirectory(_logPath);
            }

            _resetService = resetService;

            // always higher version of plugins (non-base plugins)
            this.UpdateRequired = false;
            try
            {
                this.ModulePluginsFilePath = Path.Combine(_appPath, FILES, MODULE_PLUGIN_FILE);
                this.ModulePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.ModulePluginsFilePath);

                this.AzureForUpdateFilePath = Path.Combine(_appPath, VERSIONS, FOR_UPDATE, AZURE_PLUGIN_FILE);
                _pluginUpdatingFilePath = Path.Combine(_appPath, FILES, PLUGIN_UPDATING_FILE);
                _syncDataRunningFilePath = Path.Combine(_appPath, FILES, SYNC_DATA_RUNNING_FILE);

                if (File.Exists(this.AzureForUpdateFilePath))
                {
                    this.CorePluginsFilePath = Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE);
                    this.AzurePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.AzureForUpdateFilePath);
                    this.AzureForUpdateVersion = this.AzurePlugins.First().Version;
                    this.AzurePartialPlugins = this.HavePartialUpdate ? PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), Path.Combine(_appPath, VERSIONS, FOR_UPDATE, AZURE_PARTIAL_PLUGIN_FILE)) : new List<PluginObject>();
                    this.CorePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.CorePluginsFilePath);
                    this.CurrentVersion = this.CorePlugins.First().Version;

                    this.UpdateRequired = true;
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : PluginManager() [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
        }

        public PluginManager(string storageConnection, string pluginContainer)
        {
            if (!Directory.Exists(_logPath))
            {
                Directory.CreateDirectory(_logPath);
            }

            _storageConnection = storageConnection;
            _pluginContainer = pluginContainer;

            _pluginUpdatingFilePath = Path.Combine(_appPath, FILES, PLUGIN_UPDATING_FILE);
            _syncDataRunningFilePath = Path.Combine(_appPath, FILES, SYNC_DATA_RUNNING_FILE);

            this.JsonLoaded = false;
            try
            {
                this.InternetConnection = PluginExtenstions.FromJsonFile<InternetConnection>(new InternetConnection(), Path.Combine(_appPath, FILES, INTERNET_CONNECTION_FILE));

                if (this.InternetConnection.Active)
                {
                    this.JsonLoaded = DownloadJsonFileFromAzure(AZURE_PLUGIN_FILE);
                    this.HavePartialUpdate = DownloadJsonFileFromAzure(AZURE_PARTIAL_PLUGIN_FILE);

                    if (this.JsonLoaded)
                    {
                        this.AzurePluginsFilePath = Path.Combine(_appPath, FILES, AZURE_PLUGIN_FILE);
                        this.CorePluginsFilePath = Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE);
                        this.ModulePluginsFilePath = Path.Combine(_appPath, FILES, MODULE_PLUGIN_FILE);

                        this.AzurePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.AzurePluginsFilePath);
                        this.AzureVersion = this.AzurePlugins.First().Version;
                        this.AzurePartialPlugins = this.HavePartialUpdate ? PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), Path.Combine(_appPath, FILES, AZURE_PARTIAL_PLUGIN_FILE)) : new List<PluginObject>();
                        this.CorePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.CorePluginsFilePath);
                        this.CurrentVersion = this.CorePlugins.First().Version;
                        this.ModulePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.ModulePluginsFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : PluginManager() [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                this.JsonLoaded = false;
            }
        }

        public PluginManager(string storageConnection, string pluginContainer, bool resetService)
        {
            if (!Directory.Exists(_logPath))
            {
                Directory.CreateDirectory(_logPath);
            }

            _storageConnection = storageConnection;
            _pluginContainer = pluginContainer;
            _resetService = resetService;

            _pluginUpdatingFilePath = Path.Combine(_appPath, FILES, PLUGIN_UPDATING_FILE);
            _syncDataRunningFilePath = Path.Combine(_appPath, FILES, SYNC_DATA_RUNNING_FILE);

            this.JsonLoaded = false;
            try
            {
                this.InternetConnection = PluginExtenstions.FromJsonFile<InternetConnection>(new InternetConnection(), Path.Combine(_appPath, FILES, INTERNET_CONNECTION_FILE));

                if (this.InternetConnection.Active)
                {
                    // Versions folder
                    var _versionsFolder = Path.Combine(_appPath, VERSIONS);
                    if (!Directory.Exists(_versionsFolder))
                    {
                        Directory.CreateDirectory(_versionsFolder);
                    }

                    // download to Version folder
                    this.JsonLoaded = DownloadJsonFileFromAzure1(AZURE_PLUGIN_FILE);
                    this.HavePartialUpdate = DownloadJsonFileFromAzure1(AZURE_PARTIAL_PLUGIN_FILE);

                    if (this.JsonLoaded)
                    {
                        // Versions
                        this.AzurePluginsFilePath = Path.Combine(_appPath, VERSIONS, AZURE_PLUGIN_FILE);
                        // Files
                        this.CorePluginsFilePath = Path.Combine(_appPath, FILES, CORE_PLUGIN_FILE);
                        this.ModulePluginsFilePath = Path.Combine(_appPath, FILES, MODULE_PLUGIN_FILE);
                        // ForUpdate
                        this.AzureForUpdateFilePath = Path.Combine(_appPath, VERSIONS, FOR_UPDATE, AZURE_PLUGIN_FILE);

                        // Versions
                        this.AzurePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.AzurePluginsFilePath);
                        this.AzureVersion = this.AzurePlugins.First().Version;
                        this.AzurePartialPlugins = this.HavePartialUpdate ? PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), Path.Combine(_appPath, VERSIONS, AZURE_PARTIAL_PLUGIN_FILE)) : new List<PluginObject>();
                        // Files
                        this.CorePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.CorePluginsFilePath);
                        this.CurrentVersion = this.CorePlugins.First().Version;
                        this.ModulePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.ModulePluginsFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : PluginManager() [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                this.JsonLoaded = false;
            }
        }

        public bool UploadVersionFileToAzure(string filePath)
        {
            bool _result = false;

            try
            {
                var _azureAccount = CloudStorageAccount.Parse(_storageConnection);
                var _azureBlobClient = _azureAccount.CreateCloudBlobClient();
                var _azureContainer = _azureBlobClient.GetContainerReference(_pluginContainer);

                _azureContainer.CreateIfNotExists();

                CloudBlockBlob cloudBlob = _azureContainer.GetBlockBlobReference(AZURE_PLUGIN_FILE);

                using (FileStream fileStream = File.OpenRead(Path.Combine(filePath, AZURE_PLUGIN_FILE)))
                {
                    cloudBlob.UploadFromStream(fileStream);
                }

                _result = true;
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : UploadVersionFileToAzure [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }

            return _result;
        }

        public bool DownloadJsonFileFromAzure(string fileName)
        {
            bool _result = false;
            try
            {
                var _azureAccount = CloudStorageAccount.Parse(_storageConnection);
                var _azureBlobClient = _azureAccount.CreateCloudBlobClient();

                var _blob = _azureBlobClient.GetContainerReference(_pluginContainer).GetBlockBlobReference(fileName);
                if (_blob.Exists())
                {
                    var _container = _azureBlobClient.GetContainerReference(_pluginContainer);

                    var _targetFile = Path.Combine(_appPath, FILES, fileName);
                    if (File.Exists(_targetFile))
                    {
                        File.Delete(_targetFile);
                    }

                    CloudBlockBlob _blockBlob = _container.GetBlockBlobReference(fileName);
                    using (FileStream _fileStream = File.OpenWrite(_targetFile))
                    {
                        _blockBlob.DownloadToStream(_fileStream);
                    }

                    _result = true;
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadJsonFileFromAzure [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");

                this.InternetConnection.Active = false;
            }

            return _result;
        }

        public bool DownloadJsonFileFromAzure1(string fileName)
        {
            bool _result = false;
            try
            {
                var _azureAccount = CloudStorageAccount.Parse(_storageConnection);
                var _azureBlobClient = _azureAccount.CreateCloudBlobClient();

                var _blob = _azureBlobClient.GetContainerReference(_pluginContainer).GetBlockBlobReference(fileName);
                if (_blob.Exists())
                {
                    var _container = _azureBlobClient.GetContainerReference(_pluginContainer);

                    // Versions
                    var _targetFile = Path.Combine(_appPath, VERSIONS, fileName);
                    if (File.Exists(_targetFile))
                    {
                        File.Delete(_targetFile);
                    }

                    CloudBlockBlob _blockBlob = _container.GetBlockBlobReference(fileName);
                    using (FileStream _fileStream = File.OpenWrite(_targetFile))
                    {
                        _blockBlob.DownloadToStream(_fileStream);
                    }

                    _result = true;
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadJsonFileFromAzure [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");

                this.InternetConnection.Active = false;
            }

            return _result;
        }

        public void ProcessDownloadPlugin()
        {
            try
            {
                var _result = false;
                var _rollbackVersionPath = CombineInside(_appPath, this.CurrentVersion);

                // updates first
                if (this.CurrentVersion.Equals(this.AzureVersion))
                {
                    if (this.HavePartialUpdate)
                    {
                        // create rollback version
                        _result = this.CreateRollbackVersion(_rollbackVersionPath);

                        // download updates
                        var _versionPartial = string.Format("{0}_Partial", this.AzureVersion);
                        if (_result)
                        {
                            _result = this.DownloadPartialPluginFromAzure(_versionPartial);
                        }

                        // update plugin
                        if (_result)
                        {
                            _result = this.UpdatePlugins(this.AzurePartialPlugins, _versionPartial);
                        }

                        // copy files
                        if (_result)
                        {
                            _result = this.CopyPluginsFromFalcon(this.AzurePartialPlugins, _rollbackVersionPath);
                        }

                        // copy json
                        if (_result)
                        {
                            File.Copy(this.CorePluginsFilePath, Path.Combine(_rollbackVersionPath, CORE_PLUGIN_FILE), true);
                            File.Copy(this.ModulePluginsFilePath, Path.Combine(_rollbackVersionPath, MODULE_PLUGIN_FILE), true);
                        }
                    }
                }
                else
                {
                    // create rollback version
                    _result = this.CreateRollbackVersion(_rollbackVersionPath);

                    // copy current rollback version
                    if (_result)
                    {
                        File.Copy(this.CorePluginsFilePath, Path.Combine(_rollbackVersionPath, CORE_PLUGIN_FILE), true);
                        File.Copy(this.ModulePluginsFilePath, Path.Combine(_rollbackVersionPath, MODULE_PLUGIN_FILE), true);
                    }

                    // download azure version
                    if (_result)
                    {
                        _result = this.DownloadPluginFromAzure();
                    }

                    // update plugin
                    if (_result)
                    {
                        _result = this.UpdatePlugins(this.AzurePlugins, this.AzureVersion);
                    }

                    // copy json
                    if (_result)
                    {
                        _rollbackVersionPath = CombineInside(_appPath, this.AzureVersion);

                        File.Copy(this.CorePluginsFilePath, Path.Combine(_rollbackVersionPath, CORE_PLUGIN_FILE), true);
                        File.Copy(this.ModulePluginsFilePath, Path.Combine(_rollbackVersionPath, MODULE_PLUGIN_FILE), true);
                    }
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : ProcessDownloadPlugin [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
        }

        public bool ProcessDownloadPlugin1()
        {
            var _result = false;
            try
            {
                if (File.Exists(this.AzureForUpdateFilePath))
                {
                    var _azurePlugins = PluginExtenstions.FromJsonFile<List<PluginObject>>(new List<PluginObject>(), this.AzureForUpdateFilePath);
                    this.AzureForUpdateVersion = _azurePlugins.First().Version;
                }

                // is the same version, just exit
                if (this.AzureForUpdateVersion.Equals(this.AzureVersion))
                {
                    return true;
                }

                this.AzureForUpdateVersion = this.AzureVersion;

                // Versions
                var _rollbackVersionPath = CombineInside(Path.Combine(_appPath, VERSIONS), this.CurrentVersion);
                // updates first
                if (this.CurrentVersion.Equals(this.AzureForUpdateVersion))
                {
                    if (this.HavePartialUpdate)
                    {
                        // create rollback version
                        _result = this.CreateRollbackVersion(_rollbackVersionPath);

                        // download updates to ForUpdate
                        var _versionPartial = Path.Combine(VERSIONS, FOR_UPDATE);
                        if (_result)
                        {
                            _result = this.DownloadPartialPluginFromAzure(_versionPartial);
                        }

                        // stage the partial list for UpdatePlugins1, which records it in Versions\<its version>
                        if (_result)
                        {
                            Directory.CreateDirectory(CombineInside(Path.Combine(_appPath, VERSIONS), this.AzurePartialPlugins.First().Version));
                            File.Copy(Path.Combine(_appPath, VERSIONS, AZURE_PARTIAL_PLUGIN_FILE), this.AzureForUpdateFilePath, true);
                        }
                    }
                }
                else
                {
                    // create rollback version
                    _result = this.CreateRollbackVersion(_rollbackVersionPath);

                    // copy current rollback version
                    if (_result)
                    {
                        File.Copy(this.CorePluginsFilePath, Path.Combine(_rollbackVersionPath, CORE_PLUGIN_FILE), true);
                        File.Copy(this.ModulePluginsFilePath, Path.Combine(_rollbackVersionPath, MODULE_PLUGIN_FILE), true);
                    }

                    // download azure version
                    if (_result)
                    {
                        _result = this.DownloadPluginFromAzure1();
                    }
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : ProcessDownloadPlugin1 [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }

            return _result;
        }

        public void DownloadPlugin()
        {
            try
            {
                foreach (var item in this.ModulePlugins)
                {
                    var _targetFolder = Path.Combine(_appPath);
                    if (item.Type.Equals(PluginObject.ModuleTypes.LinkUnit.ToInt()))
                    {
                        _targetFolder = Path.Combine(_appPath, MODULES, APP_LINK_UNIT);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.AuthorizeUnit.ToInt()))
                    {
                        _targetFolder = Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.Falcon.ToInt()))
                    {
                        _targetFolder = Path.Combine(_appPath, MODULES, APP_FALCON);
                    }

                    this.DownloadPlugin(item.FileName, _targetFolder);
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadPlugin [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
        }

        public void DownloadPlugin(string pluginName, string targetFolder)
        {
            Uri _url = new Uri(@"http://localhost/FentenorPlugins/" + pluginName);
            HttpWebRequest _httpRequest = (HttpWebRequest)WebRequest.Create(_url);
            _httpRequest.Headers.Add("Translate: f");
            _httpRequest.Credentials = CredentialCache.DefaultCredentials;
            HttpWebResponse _httpResponse = null;

            try
            {
                _httpResponse = (HttpWebResponse)_httpRequest.GetResponse();
            }
            catch (WebException ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadPlugin [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }

            Stream _httpResponseStream = null;
            try
            {
                _httpResponseStream = _httpResponse.GetResponseStream();
                CopyStreamToDisk(_httpResponseStream, targetFolder + "\\" + _url.Segments[_url.Segments.Length - 1]);

                DateTime _lastModified = Convert.ToDateTime(_httpResponse.GetResponseHeader("Last-Modified"));
                File.SetLastWriteTime(targetFolder + "\\" + _url.Segments[_url.Segments.Length - 1], _lastModified);
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadPlugin [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
            finally
            {
                if (_httpResponseStream != null)
                {
                    _httpResponseStream.Close();
                }

                if (_httpResponse != null)
                {
                    _httpResponse.Close();
                }
            }
        }

        public bool UpdatePlugins1()
        {
            var _result = false;
            var _updateStarted = false;
            string _log = string.Empty;
            try
            {
                if (_resetService)
                {
                    // updates plugin flag
                    SetPluginUpdatingFlag("true");

                    // wait for 2 seconds
                    System.Threading.Thread.Sleep(2000);

                    // check if Sync running completed
                    var _syncDataRunningLimit = 0;
                    while (IsSyncDataRunning())
                    {
                        System.Threading.Thread.Sleep(2000);
                        _syncDataRunningLimit += 1;

                        // log and break after 10 checks
                        if (_syncDataRunningLimit > 10)
                        {
                            _log = string.Format("{0} : Failed  : IsSyncDataRunning check reached 10 [{1}].", DateTime.Now, CODE_FILE);
                            var _exceptionMessage = string.Format("{0} : Exception : {1}.", _log, "Please check if SyncDataRunning.txt exist and set to false.");
                            File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                            break;
                        }
                    }
                }

                var _fileFolder = Path.Combine(_appPath, VERSIONS, FOR_UPDATE);
                foreach (var item in this.AzurePlugins)
                {
                    var _filePath = CombineInside(_fileFolder, item.FileName);
                    var _targetPath = CombineInside(_appPath, item.FileName);

                    // App specific
                    if (item.Type.Equals(PluginObject.ModuleTypes.LinkUnit.ToInt()))
                    {
                        _targetPath = CombineInside(Path.Combine(_appPath, MODULES, APP_LINK_UNIT), item.FileName);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.AuthorizeUnit.ToInt()))
                    {
                        _targetPath = CombineInside(Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT), item.FileName);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.Falcon.ToInt()))
                    {
                        _targetPath = CombineInside(Path.Combine(_appPath, MODULES, APP_FALCON), item.FileName);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()))
                    {
                        var _splitFile = item.FileName.Split(new char[] { '.' }, 2);
                        var _moduleBaseName = _splitFile[0];
                        var _moduleBaseFile = _splitFile[1];

                        var _moduleBasePath = CombineInside(_appPath, _moduleBaseName);
                        _targetPath = CombineInside(_moduleBasePath, _moduleBaseFile);

                        if (!Directory.Exists(_moduleBasePath))
                        {
                            Directory.CreateDirectory(_moduleBasePath);
                        }
                    }

                    // copy file
                    if (File.Exists(_filePath))
                    {
                        File.Copy(_filePath, _targetPath, true);
                    }

                    var _plugin = item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()) || item.Type.Equals(PluginObject.ModuleTypes.CorePlugins.ToInt()) ? this.CorePlugins.Find(plugin => plugin.FileName.ToLower().Equals(item.FileName.ToLower())) : this.ModulePlugins.Find(plugin => plugin.FileName.ToLower().Equals(item.FileName.ToLower()));
                    if (_plugin == null)
                    {
                        _plugin = new PluginObject() { FileName = item.FileName, ModifiedDate = DateTime.Now, Type = item.Type, Version = item.Version };
                        if (item.Type.Equals(PluginObject.ModuleTypes.CorePlugins.ToInt()) || item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()))
                        {
                            this.CorePlugins.Add(_plugin);
                        }
                        else
                        {
                            this.ModulePlugins.Add(_plugin);
                        }
                    }
                    else
                    {
                        _plugin.Version = item.Version;
                        _plugin.ModifiedDate = DateTime.Now;
                    }

                    _updateStarted = true;
                }

                PluginExtenstions.ToJsonFile<List<PluginObject>>(this.CorePlugins, this.CorePluginsFilePath);
                PluginExtenstions.ToJsonFile<List<PluginObject>>(this.ModulePlugins, this.ModulePluginsFilePath);
                PluginExtenstions.ToJsonFile<List<PluginObject>>(this.CorePlugins, CombineInside(Path.Combine(_appPath, VERSIONS), this.AzureForUpdateVersion, CORE_PLUGIN_FILE));
                PluginExtenstions.ToJsonFile<List<PluginObject>>(this.ModulePlugins, CombineInside(Path.Combine(_appPath, VERSIONS), this.AzureForUpdateVersion, MODULE_PLUGIN_FILE));

                // delete forupdate to avoid continious update
                if (Directory.Exists(_fileFolder))
                {
                    DirectoryInfo downloadedMessageInfo = new DirectoryInfo(_fileFolder);
                    foreach (FileInfo fileToDelete in downloadedMessageInfo.EnumerateFiles())
                    {
                        fileToDelete.Delete();
                    }
                }
                _log = string.Format("{0} : Success : UpdatePlugins1: [{1}].", DateTime.Now, AzureForUpdateVersion);
                File.AppendAllText(Path.Combine(_logPath, PLUGIN_LOG_FILE), _log + "\n");
                _result = true;
            }
            catch (Exception ex)
            {
                _log = string.Format("{0} : Failed  : UpdatePlugins1 [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _log, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");

                if (_updateStarted)
                {
                    // update started; do rollback
                    this.RollbackPlugins1(this.AzurePlugins);
                }
            }
            finally
            {
                if (_resetService)
                {
                    SetPluginUpdatingFlag("false");
                }
            }

            return _result;
        }

        #endregion METHODS

        #region PRIVATE METHODS

        private bool CopyPluginsFromFalcon(List<PluginObject> pluginList, string destinationPath)
        {
            bool _result = false;
            var _sourcePath = string.Empty;
            try
            {
                foreach (var plugin in pluginList)
                {
                    _sourcePath = CombineInside(_appPath, plugin.FileName);
                    var _destinationPath = CombineInside(destinationPath, plugin.FileName);

                    // app specific
                    if (plugin.Type.Equals(PluginObject.ModuleTypes.LinkUnit.ToInt()))
                    {
                        _sourcePath = CombineInside(Path.Combine(_appPath, MODULES, APP_LINK_UNIT), plugin.FileName);
                    }
                    else if (plugin.Type.Equals(PluginObject.ModuleTypes.AuthorizeUnit.ToInt()))
                    {
                        _sourcePath = CombineInside(Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT), plugin.FileName);
                    }
                    else if (plugin.Type.Equals(PluginObject.ModuleTypes.Falcon.ToInt()))
                    {
                        _sourcePath = CombineInside(Path.Combine(_appPath, MODULES, APP_FALCON), plugin.FileName);
                    }
                    else if (plugin.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()))
                    {
                        var _splitFile = plugin.FileName.Split(new char[] { '.' }, 2);
                        var _moduleBaseName = _splitFile[0];
                        var _moduleBaseFile = _splitFile[1];

                        _sourcePath = CombineInside(CombineInside(_appPath, _moduleBaseName), _moduleBaseFile);
                    }

                    // copy file
                    if (File.Exists(_sourcePath))
                    {
                        File.Copy(_sourcePath, _destinationPath, true);
                    }

                    _result = true;
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : CopyPluginsFromFalcon [{1}-{2} {3}].", DateTime.Now, _sourcePath, destinationPath, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                _result = false;
            }

            return _result;
        }

        private bool DownloadPartialPluginFromAzure(string versionPartial)
        {
            bool _result = false;

            var _partialPath = CombineInside(_appPath, versionPartial);
            if (!Directory.Exists(_partialPath))
            {
                Directory.CreateDirectory(_partialPath);
            }

            try
            {
                var _azureAccount = CloudStorageAccount.Parse(_storageConnection);
                var _azureBlobClient = _azureAccount.CreateCloudBlobClient();
                var _azureContainer = _azureBlobClient.GetContainerReference(_pluginContainer);

                foreach (var item in this.AzurePartialPlugins)
                {
                    var _sourceFile = CombineInside(_partialPath, item.FileName);

                    // download only when not existing or version is different
                    var _plugin = item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()) || item.Type.Equals(PluginObject.ModuleTypes.CorePlugins.ToInt()) ? this.CorePlugins.Find(plugin => plugin.FileName.ToLower().Equals(item.FileName.ToLower())) : this.ModulePlugins.Find(plugin => plugin.FileName.ToLower().Equals(item.FileName.ToLower()));
                    if (_plugin == null || (_plugin != null && !_plugin.Version.Equals(item.Version)))
                    {
                        try
                        {
                            CloudBlockBlob _blockBlob = _azureContainer.GetBlockBlobReference(item.FileName);
                            using (FileStream _fileStream = File.Create(_sourceFile))
                            {
                                _blockBlob.DownloadToStream(_fileStream);
                            }

                            _result = true;
                        }
                        catch (Exception ex)
                        {
                            File.WriteAllText(Path.Combine(_logPath, ERROR_LOG_FILE), string.Format("Error DownloadPartialPluginFromAzure {0} : {1}", item.FileName, ex.ToString()));
                            _result = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadPartialPluginFromAzure [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                _result = false;
            }

            return _result;
        }

        private void RollbackPlugins(List<PluginObject> pluginList)
        {
            try
            {
                var _rollbackPath = CombineInside(_appPath, this.CurrentVersion);
                foreach (var item in pluginList)
                {
                    var _sourceRollbackPath = CombineInside(_rollbackPath, item.FileName);
                    // copy if file existing
                    if (File.Exists(_sourceRollbackPath))
                    {
                        var _targetRollbackPath = CombineInside(_appPath, item.FileName);

                        // app specific
                        if (item.Type.Equals(PluginObject.ModuleTypes.LinkUnit.ToInt()))
                        {
                            _targetRollbackPath = CombineInside(Path.Combine(_appPath, MODULES, APP_LINK_UNIT), item.FileName);
                        }
                        else if (item.Type.Equals(PluginObject.ModuleTypes.AuthorizeUnit.ToInt()))
                        {
                            _targetRollbackPath = CombineInside(Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT), item.FileName);
                        }
                        else if (item.Type.Equals(PluginObject.ModuleTypes.Falcon.ToInt()))
                        {
                            _targetRollbackPath = CombineInside(Path.Combine(_appPath, MODULES, APP_FALCON), item.FileName);
                        }
                        else if (item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()))
                        {
                            var _splitFile = item.FileName.Split(new char[] { '.' }, 2);
                            var _moduleBaseName = _splitFile[0];
                            var _moduleBaseFile = _splitFile[1];

                            _targetRollbackPath = CombineInside(CombineInside(_appPath, _moduleBaseName), _moduleBaseFile);
                        }

                        // copy file
                        if (File.Exists(_sourceRollbackPath))
                        {
                            File.Copy(_sourceRollbackPath, _targetRollbackPath, true);
                        }
                    }
                }

                // configuration files
                File.Copy(Path.Combine(_rollbackPath, CORE_PLUGIN_FILE), this.CorePluginsFilePath, true);
                File.Copy(Path.Combine(_rollbackPath, MODULE_PLUGIN_FILE), this.ModulePluginsFilePath, true);
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : RollbackPlugins [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
        }

        private void RollbackPlugins1(List<PluginObject> pluginList)
        {
            try
            {
                var _rollbackPath = CombineInside(Path.Combine(_appPath, VERSIONS), this.CurrentVersion);
                foreach (var item in pluginList)
                {
                    var _sourceRollbackPath = CombineInside(_rollbackPath, item.FileName);
                    // copy if file existing
                    if (File.Exists(_sourceRollbackPath))
                    {
                        var _targetRollbackPath = CombineInside(_appPath, item.FileName);

                        // app specific
                        if (item.Type.Equals(PluginObject.ModuleTypes.LinkUnit.ToInt()))
                        {
                            _targetRollbackPath = CombineInside(Path.Combine(_appPath, MODULES, APP_LINK_UNIT), item.FileName);
                        }
                        else if (item.Type.Equals(PluginObject.ModuleTypes.AuthorizeUnit.ToInt()))
                        {
                            _targetRollbackPath = CombineInside(Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT), item.FileName);
                        }
                        else if (item.Type.Equals(PluginObject.ModuleTypes.Falcon.ToInt()))
                        {
                            _targetRollbackPath = CombineInside(Path.Combine(_appPath, MODULES, APP_FALCON), item.FileName);
                        }
                        else if (item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()))
                        {
                            var _splitFile = item.FileName.Split(new char[] { '.' }, 2);
                            var _moduleBaseName = _splitFile[0];
                            var _moduleBaseFile = _splitFile[1];

                            _targetRollbackPath = CombineInside(CombineInside(_appPath, _moduleBaseName), _moduleBaseFile);
                        }

                        // copy file
                        if (File.Exists(_sourceRollbackPath))
                        {
                            File.Copy(_sourceRollbackPath, _targetRollbackPath, true);
                        }
                    }
                }

                // configuration files
                File.Copy(Path.Combine(_rollbackPath, CORE_PLUGIN_FILE), this.CorePluginsFilePath, true);
                File.Copy(Path.Combine(_rollbackPath, MODULE_PLUGIN_FILE), this.ModulePluginsFilePath, true);
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : RollbackPlugins1 [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
        }

        private bool UpdatePlugins(List<PluginObject> pluginList, string version)
        {
            var _result = false;
            var _updateStarted = false;
            try
            {
                // updates plugin flag
                this.SetPluginUpdatingFlag("true");

                // check if Sync running completed
                var _syncDataRunningLimit = 0;
                while (this.IsSyncDataRunning())
                {
                    _syncDataRunningLimit += 1;
                    if (_syncDataRunningLimit > 100000)
                    {
                        var _exceptionLocation1 = string.Format("{0} : Failed  : IsSyncDataRunning check reached 100,000 [{1}].", DateTime.Now, CODE_FILE);
                        var _exceptionMessage1 = string.Format("{0} : Exception : {1}.", _exceptionLocation1, "Please check if SyncDataRunning.txt exist and set to false.");
                        File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage1 + "\n");
                        break;
                    }
                }

                foreach (var item in pluginList)
                {
                    var _sourceFile = CombineInside(CombineInside(_appPath, version), item.FileName);
                    var _targetPath = CombineInside(_appPath, item.FileName);

                    // app specific
                    if (item.Type.Equals(PluginObject.ModuleTypes.LinkUnit.ToInt()))
                    {
                        _targetPath = CombineInside(Path.Combine(_appPath, MODULES, APP_LINK_UNIT), item.FileName);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.AuthorizeUnit.ToInt()))
                    {
                        _targetPath = CombineInside(Path.Combine(_appPath, MODULES, APP_AUTHORIZE_UNIT), item.FileName);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.Falcon.ToInt()))
                    {
                        _targetPath = CombineInside(Path.Combine(_appPath, MODULES, APP_FALCON), item.FileName);
                    }
                    else if (item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()))
                    {
                        var _splitFile = item.FileName.Split(new char[] { '.' }, 2);
                        var _moduleBaseName = _splitFile[0];
                        var _moduleBaseFile = _splitFile[1];

                        var _moduleBasePath = CombineInside(_appPath, _moduleBaseName);
                        _targetPath = CombineInside(_moduleBasePath, _moduleBaseFile);

                        if (!Directory.Exists(_moduleBasePath))
                        {
                            Directory.CreateDirectory(_moduleBasePath);
                        }
                    }

                    // copy file
                    if (File.Exists(_sourceFile))
                    {
                        File.Copy(_sourceFile, _targetPath, true);
                    }

                    var _plugin = item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()) || item.Type.Equals(PluginObject.ModuleTypes.CorePlugins.ToInt()) ? this.CorePlugins.Find(plugin => plugin.FileName.ToLower().Equals(item.FileName.ToLower())) : this.ModulePlugins.Find(plugin => plugin.FileName.ToLower().Equals(item.FileName.ToLower()));

                    // jsons
                    if (_plugin == null)
                    {
                        _plugin = new PluginObject() { FileName = item.FileName, ModifiedDate = DateTime.Now, Type = item.Type, Version = item.Version };
                        if (item.Type.Equals(PluginObject.ModuleTypes.CorePlugins.ToInt()) || item.Type.Equals(PluginObject.ModuleTypes.Base.ToInt()))
                        {
                            this.CorePlugins.Add(_plugin);
                        }
                        else
                        {
                            this.ModulePlugins.Add(_plugin);
                        }
                    }
                    else
                    {
                        _plugin.Version = item.Version;
                        _plugin.ModifiedDate = DateTime.Now;
                    }

                    _updateStarted = true;
                }

                PluginExtenstions.ToJsonFile<List<PluginObject>>(this.CorePlugins, this.CorePluginsFilePath);
                PluginExtenstions.ToJsonFile<List<PluginObject>>(this.ModulePlugins, this.ModulePluginsFilePath);

                _result = true;
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : UpdatePlugins [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");

                if (_updateStarted)
                {
                    // update started; do rollback
                    this.RollbackPlugins(pluginList);
                }
            }
            finally
            {
                // updates plugin flag
                this.SetPluginUpdatingFlag("false");
            }

            return _result;
        }

        private bool IsSyncDataRunning()
        {
            bool _result = true;

            try
            {
                if (File.Exists(_syncDataRunningFilePath))
                {
                    try
                    {
                        _result = Convert.ToBoolean(File.ReadAllText(_syncDataRunningFilePath));
                    }
                    catch
                    {
                        _result = true;
                    }
                }
                else
                {
                    // log exception
                    var _exceptionLocation = string.Format("{0} : Failed  : IsSyncDataRunning [{1}].", DateTime.Now, CODE_FILE);
                    var _exceptionMessage = string.Format("{0} : Exception : Missing required file for plugin update. {1}.", _exceptionLocation, _syncDataRunningFilePath);
                    File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : IsSyncDataRunning [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }

            return _result;
        }

        private void SetPluginUpdatingFlag(string value)
        {
            try
            {
                // updates plugin flag
                File.WriteAllText(_pluginUpdatingFilePath, value);
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : SetPluginUpdatingFlag [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
        }

        private bool DownloadPluginFromAzure()
        {
            bool _result = false;

            var _azurePath = CombineInside(_appPath, this.AzureVersion);
            if (!Directory.Exists(_azurePath))
            {
                Directory.CreateDirectory(_azurePath);
            }

            try
            {
                var _azureAccount = CloudStorageAccount.Parse(_storageConnection);
                var _azureBlobClient = _azureAccount.CreateCloudBlobClient();
                var _azureContainer = _azureBlobClient.GetContainerReference(_pluginContainer);

                foreach (var item in this.AzurePlugins)
                {
                    var _sourceFile = CombineInside(_azurePath, item.FileName);

                    try
                    {
                        CloudBlockBlob _blockBlob = _azureContainer.GetBlockBlobReference(item.FileName);
                        using (FileStream _fileStream = File.Create(_sourceFile))
                        {
                            _blockBlob.DownloadToStream(_fileStream);
                        }

                        _result = true;
                    }
                    catch (Exception ex)
                    {
                        File.WriteAllText(Path.Combine(_logPath, ERROR_LOG_FILE), string.Format("Error DownloadPluginFromAzure {0} : {1}", item.FileName, ex.ToString()));
                        _result = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadPluginFromAzure [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                _result = false;
            }

            return _result;
        }

        private bool DownloadPluginFromAzure1()
        {
            var _result = false;

            // Versions
            var _azurePath = CombineInside(Path.Combine(_appPath, VERSIONS), this.AzureVersion);
            // ForUpdate
            var _azurePathForUpdate = Path.Combine(_appPath, VERSIONS, FOR_UPDATE);

            if (!Directory.Exists(_azurePath))
            {
                Directory.CreateDirectory(_azurePath);
            }
            if (!Directory.Exists(_azurePathForUpdate))
            {
                Directory.CreateDirectory(_azurePathForUpdate);
            }

            try
            {
                var _azureAccount = CloudStorageAccount.Parse(_storageConnection);
                var _azureBlobClient = _azureAccount.CreateCloudBlobClient();
                var _azureContainer = _azureBlobClient.GetContainerReference(_pluginContainer);

                foreach (var plugin in this.AzurePlugins)
                {
                    var _sourceFile = CombineInside(_azurePath, plugin.FileName);
                    var _sourceFileForUpdate = CombineInside(_azurePathForUpdate, plugin.FileName);

                    try
                    {
                        CloudBlockBlob _blockBlob = _azureContainer.GetBlockBlobReference(plugin.FileName);
                        using (FileStream _fileStream = File.Create(_sourceFile))
                        {
                            _blockBlob.DownloadToStream(_fileStream);
                        }
                        File.Copy(_sourceFile, _sourceFileForUpdate, true);

                        _result = true;
                    }
                    catch (Exception ex)
                    {
                        File.WriteAllText(Path.Combine(_logPath, ERROR_LOG_FILE), string.Format("Error DownloadPluginFromAzure1 {0} : {1}", plugin.FileName, ex.ToString()));
                        _result = false;
                        break;
                    }
                }

                if (_result)
                {
                    File.Copy(this.AzurePluginsFilePath, Path.Combine(_azurePath, AZURE_PLUGIN_FILE), true);
                    File.Copy(this.AzurePluginsFilePath, Path.Combine(_azurePathForUpdate, AZURE_PLUGIN_FILE), true);

                    var _log = string.Format("{0} : Success : DownloadPluginFromAzure1: [{1}].", DateTime.Now, this.AzureVersion);
                    File.AppendAllText(Path.Combine(_logPath, PLUGIN_LOG_FILE), _log + "\n");
                }
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : DownloadPluginFromAzure1 [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
                _result = false;
            }

            return _result;
        }

        private bool CreateRollbackVersion(string rollbackVersionPath)
        {
            var _result = false;
            try
            {
                if (Directory.Exists(rollbackVersionPath))
                {
                    _result = true;
                    return _result;
                }

                Directory.CreateDirectory(rollbackVersionPath);
                File.Copy(this.CorePluginsFilePath, Path.Combine(rollbackVersionPath, CORE_PLUGIN_FILE), true);
                File.Copy(this.ModulePluginsFilePath, Path.Combine(rollbackVersionPath, MODULE_PLUGIN_FILE), true);

                _result = this.CopyPluginsFromFalcon(this.AzurePlugins, rollbackVersionPath);

                var _log = string.Format("{0} : Success : CreateRollbackVersion: [{1}].", DateTime.Now, this.CurrentVersion);
                File.AppendAllText(Path.Combine(_logPath, PLUGIN_LOG_FILE), _log + "\n");
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : CreateRollbackVersion [{1} {2} {3}].", DateTime.Now, this.CurrentVersion, rollbackVersionPath, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }

            return _result;
        }

        private void CopyStreamToDisk(Stream responseStream, string filePath)
        {
            try
            {
                byte[] _streamBuffer = new byte[4096];
                int _bytesRead;
                Random _random = new System.Random();
                string _tempLocation = System.Environment.GetEnvironmentVariable("temp") + @"\";

                _tempLocation += filePath.Remove(0, (filePath.LastIndexOf(@"\") + 1));
                _tempLocation = _tempLocation + _random.Next(10000).ToString() + ".tmp";

                FileStream fileStream = File.Open(_tempLocation, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                _bytesRead = responseStream.Read(_streamBuffer, 0, 4096);
                while (_bytesRead > 0)
                {
                    fileStream.Write(_streamBuffer, 0, _bytesRead);
                    _bytesRead = responseStream.Read(_streamBuffer, 0, 4096);
                }
                fileStream.Close();
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                File.Move(_tempLocation, filePath);
            }
            catch (Exception ex)
            {
                var _exceptionLocation = string.Format("{0} : Failed  : CopyStreamToDisk [{1}].", DateTime.Now, CODE_FILE);
                var _exceptionMessage = string.Format("{0} : Exception : {1}.", _exceptionLocation, ex.ToString());
                File.AppendAllText(Path.Combine(_logPath, ERROR_LOG_FILE), _exceptionMessage + "\n");
            }
        }

        private static string CombineInside(string baseFolder, params string[] parts)
        {
            var _combinedPath = Path.Combine(baseFolder, Path.Combine(parts));
            var _basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(_combinedPath).StartsWith(_basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(string.Format("Path '{0}' is outside of '{1}'.", _combinedPath, baseFolder));
            }

            return _combinedPath;
        }

        #endregion PRIVATE METHODS
    }
}
