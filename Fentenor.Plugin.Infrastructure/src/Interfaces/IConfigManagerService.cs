/*
 * Declares the contract for a shared configuration and navigation-state service. It offers
 * read-only settings such as connection strings, endpoints, paths and version strings, a string
 * lookup for app configuration, and a large set of settable flags that callers read and write to
 * track which prompt is pending or on screen. View navigation goes through the active view name, a
 * list of view names, and methods that compare, set, step back, and save or restore a prior view.
 * Because most members are plain settable properties, any ordering between them rests with callers
 * and the implementation.
 */
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using InternetConnection = Fentenor.Plugin.Manager.InternetConnection;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface IConfigManagerService
    {
        string WindowServiceVersion { get; }
        string RollToVersion { get; set; }
        List<FalconContainer> FalconContainerList { get; }
        string FalconContainer { get; }
        bool FalconContainerChanged { get; set; }
        string AzureStorageConnection { get; }
        /// <summary>
        /// A settable Prism region, and the only member typed from the Prism library; nothing in
        /// this interface ties it to the view-name members.
        /// </summary>
        IRegion Region { get; set; }
        bool PCSimulatorMode { get;}        
        string FalconVersion { get; }
        string FalconVersionAzure { get; set; }
        string FalconVersionProduction { get; set; }
        bool ShuttingDown { get; set; }
        string PluginSource { get; }
        string FentenorCloudUrl { get; }
        string LinkUnitApi { get; }
        string AuthorizeUnitApi { get; }
        string BypassLink { get; }
        string LoggingFilePath { get; }
        string ActiveView { get; }
        string ActiveMenuView { get; }
        E_DashEncoderKnob ActiveEncoderRing { get; set; }
        E_TrackingInputSelection TrackingInput { get; set; }
        bool SimulatorPanelVisible { get; set; }
        double SimAgLaserLastValue { get; set; } 
        List<string> ActiveViewTree { get; }
        bool NextLevel { get; set; }
        bool PreviousLevel { get; set; }
        bool IsMapScreen { get; set; }
        /// <summary>
        /// Exposed read-only, so callers can use the connection objects it hands out but cannot
        /// replace them.
        /// </summary>
        FentenorCloudConnection FentenorCloudConnection { get; }

        InternetConnection InternetConnection { get; }
        double LogDataDBSizeLimit { get; }
        string Environment { get; }
        bool UseLogDataDB { get; }
        Window MainWindow { get; set; }
        /// <summary>
        /// Each prompt's state is spread over a Show flag, a Showing flag and, for several prompts,
        /// a Shown flag. All of them are independent settable booleans, so this interface enforces
        /// no order or exclusivity between them.
        /// </summary>
        bool ShowSoftwareUpdatePrompt { get; set; }
        bool ShowingSoftwareUpdatePrompt { get; set; }
        bool DownloadSoftwareUpdateCompleted { get; set; }
        string FTDIVersion { get; set; }
        bool ShowFTDIUpdatePrompt { get; set; }
        bool ShowingFTDIUpdatePrompt { get; set; }
        bool CheckFTDIUpdateResult { get; set; }
        bool FTDIUpdateSuccess { get; set; }

        bool ShowSoftwareStalePrompt { get; set; }
        bool ShowingSoftwareStalePrompt { get; set; }        
        bool ShowDOFUpdatePrompt { get; set; }
        bool ShowingDOFUpdatePrompt { get; set; }
        bool ShowingDOFUpdateStartupPrompt { get; set; }
        bool FAADOFActive { get; set; }
        bool FAADOFAutoActive { get; set; }
        bool ShowIMUSetupPrompt { get; set; }
        bool ShownIMUSetupPrompt { get; set; }
        bool ShowingIMUSetupPrompt { get; set; }
        bool ShownLegalesePrompt { get; set; }
        bool ShowingLegalesePrompt { get; set; }
        bool ShownPCSimPrompt { get; set; }
        bool ShowingPCSimPrompt { get; set; }
        bool ShownIgnorePartnerADSBPrompt { get; set; }
        bool ShowingIgnorePartnerADSBPrompt { get; set; }
        /// <summary>
        /// Three lists plus an int pointer. No bounds are declared for AdditionalMessagePointer
        /// against the list counts, so any range check lives outside this contract.
        /// </summary>
        List<bool> ShownAdditionalMessage { get; set; }
        List<bool> ShowingAdditionalMessage { get; set; }
        List<string> AdditionalMessageText { get; set; }
        int AdditionalMessagePointer { get; set; }
        bool ShowLogDatabaseMaxPrompt { get; set; }
        bool ShowingLogDatabaseMaxPrompt { get; set; }
        bool ShownLogDatabaseMaxPrompt { get; set; }
        bool ReturnToMapScreen { get; set; }
        string PolyPatternParentView { get; set; }
        /// <summary>
        /// Returns the configured value as a string for the given key, so callers convert it to
        /// other types themselves.
        /// </summary>
        string GetAppConfig(string key);
        bool IsActivateView(string name);
        bool IsActivateMenuView(string name);
        /// <summary>
        /// Both optional flags default to false. For example, SetActiveView("X") behaves as
        /// SetActiveView("X", false, false).
        /// </summary>
        void SetActiveView(string name, bool initializeTree = false, bool returnToMainSetup = false);
        /// <summary>
        /// Selects a view by int instead of by name; ActiveViewTree is the only list of view names
        /// this interface declares.
        /// </summary>
        void SetActiveView(int index);
        /// <summary>
        /// Two history mechanisms are declared: a single previous view, and a stack with separate
        /// save and restore calls that callers pair themselves.
        /// </summary>
        void SetPreviousViewAsActive();
        void SavePreviousViewToStack();

        void RestorePreviousViewFromStack();

        string GetPreviousView();
        /// <summary>
        /// These checks take the encoder knob that produced the input, so one view can accept a
        /// knob for tabbing but refuse it for increment or decrement. AllowButtonClickView needs no
        /// knob.
        /// </summary>
        bool AllowTabNextView(E_DashEncoderKnob dashEncoderKnob);
        bool AllowIncDecView(E_DashEncoderKnob dashEncoderKnob);
        bool AllowButtonClickView();
        /// <summary>
        /// Same signature as ILoggingService.SaveLogFile(string, string), which gives holders of
        /// this service a log-write entry point.
        /// </summary>
        void SaveLogFile(string logMessage,string errorMessage);
        /// <summary>
        /// Every method from here to the end returns void, including those prefixed Get, so any
        /// result they produce has to be read back through this interface's properties.
        /// </summary>
        void SetFalconContainer();
        void SetFalconVersionAzure();
        void SetFalconVersionProduction();
        void GetFalconContainerList();
        void UpdateCheckSoftwareDate();
        void GetFTDIVersion();
        void UpdateCheckFTDIDate();
        void UpdateCheckDOFUpdate();
    }
}
