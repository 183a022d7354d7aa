/*
 * Backs a job selection panel for the job currently held in MainControlService.JobsAssignmentData.
 * UpdateDisplay runs at construction and on each JobsLogsSelectionViewUpdateEvent. It fills the
 * selected-job text, name, flow mode, polygon count and created date, plus a text listing of rate
 * levels when the first application's FDG data is marked good. The load, new-job and rename
 * commands first reload MainControlService's job list for the current flow mode and flow type,
 * then open a selection or string-input dialog; delete opens either a warning or a confirmation
 * dialog. The two toggle commands write to MainControlService and do not refresh the displayed
 * fields themselves.
 */
namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    using System.Linq;
    using Classes;
    using Model;
    using Enums;
    using Prism.Commands;
    using System.Windows.Input;
    using Languages;
    using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
    using System.Windows;

    public class JobLogSelectionViewModel : CustomViewModelBase
    {
        #region Private Data       
        /// <summary>
        /// Job count captured in NewJobMethod right after the list reload and passed to the name
        /// dialog as its index. With 4 jobs it is 4, one past the last existing index.
        /// </summary>
        private int _lastIndex;
        private bool _showPaintDataChecked;
        private string _selectedJobText;
        private string _jobName;
        private string _flowMode;
        private string _polygonCount;
        private string _createdDate;
        private Visibility _fDGDataVisibility;
        private string _fDGDataText;
        private bool _autoSetPolyPatternChecked;
        private Visibility _setPolyPatternVisibility;
        #endregion
        #region Construction
        public JobLogSelectionViewModel()
        {
            EventAggregator.GetEvent<Infrastructure.Events.JobsLogsSelectionViewUpdateEvent>().Subscribe(UpdateDisplay);

            IntializeCommands();
            // Starts checked, but MainControlService.ShowHistoryPaintData is only set from this
            // value when ShowPaintHistoryCommand runs.
            ShowPaintDataChecked = true;
            UpdateDisplay();
        }
        #endregion
        #region Properties
        public bool ShowPaintDataChecked
        {
            get { return _showPaintDataChecked; }
            set { SetProperty(ref _showPaintDataChecked, value); }
        }

        public string SelectedJobText
        {
            get { return _selectedJobText; }
            set { SetProperty(ref _selectedJobText, value); }
        }

        public string JobName
        {
            get { return _jobName; }
            set { SetProperty(ref _jobName, value); }
        }
        public string FlowMode
        {
            get { return _flowMode; }
            set { SetProperty(ref _flowMode, value); }
        }
        public string PolygonCount
        {
            get { return _polygonCount; }
            set { SetProperty(ref _polygonCount, value); }
        }
        public string CreatedDate
        {
            get { return _createdDate; }
            set { SetProperty(ref _createdDate, value); }
        }

        public Visibility FDGDataVisibility
        {
            get { return _fDGDataVisibility; }
            set { SetProperty(ref _fDGDataVisibility, value); }
        }
        public string FDGDataText
        {
            get { return _fDGDataText; }
            set { SetProperty(ref _fDGDataText, value); }
        }
        /// <summary>
        /// Mirrors JobsSetupModel.AutoSetPolyPattern. UpdateDisplay reads it back from the model,
        /// and AutoSetPolyPatternMethod does not write it.
        /// </summary>
        public bool AutoSetPolyPatternChecked
        {
            get { return _autoSetPolyPatternChecked; }
            set { SetProperty(ref _autoSetPolyPatternChecked, value); }
        }
        public Visibility SetPolyPatternVisibility
        {
            get { return _setPolyPatternVisibility; }
            set { SetProperty(ref _setPolyPatternVisibility, value); }
        }
        #endregion
        #region Commands
        public ICommand JobSelectionCommand { get; private set; }
        public ICommand NewJobCommand { get; private set; }
        public ICommand DeleteJobCommand { get; private set; }
        public ICommand JobNameCommand { get; private set; }
        public ICommand AutoSetPolyPatternCommand { get; private set; }
        public ICommand ShowPaintHistoryCommand { get; private set; }
        #endregion
        #region Methods
        private void IntializeCommands()
        {
            // None of these commands takes a parameter, and all share
            // SetupsGlobalMethods.CanExecute for enablement.
            JobSelectionCommand = new DelegateCommand(JobSelectionMethod, SetupsGlobalMethods.CanExecute);
            NewJobCommand = new DelegateCommand(NewJobMethod, SetupsGlobalMethods.CanExecute);
            DeleteJobCommand = new DelegateCommand(DeleteJobMethod, SetupsGlobalMethods.CanExecute);
            JobNameCommand = new DelegateCommand(JobNameMethod, SetupsGlobalMethods.CanExecute);
            AutoSetPolyPatternCommand = new DelegateCommand(AutoSetPolyPatternMethod, SetupsGlobalMethods.CanExecute);
            ShowPaintHistoryCommand = new DelegateCommand(ShowPaintHistoryMethod, SetupsGlobalMethods.CanExecute);
        }
        /// <summary>
        /// Copies the checkbox state into MainControlService. It then either refreshes the
        /// historical cache so past paint data shows, or publishes ClearHistoryPaintDataEvent so
        /// subscribers drop it.
        /// </summary>
        private void ShowPaintHistoryMethod()
        {
            MainControlService.ShowHistoryPaintData = ShowPaintDataChecked;
            if (ShowPaintDataChecked)
            {
                MainControlService.UpdateHistoricalCache();
            }
            else
            {
                EventAggregator.GetEvent<Infrastructure.Events.ClearHistoryPaintDataEvent>().Publish();
            }
        }
        private void AutoSetPolyPatternMethod()
        {
            // Flips the model flag itself rather than reading AutoSetPolyPatternChecked, then
            // passes the whole model to JobsSetupChange. The checkbox follows on the next
            // UpdateDisplay.
            MainControlService.JobsSetupModel.AutoSetPolyPattern = !MainControlService.JobsSetupModel.AutoSetPolyPattern;
            MainControlService.JobsSetupChange(MainControlService.JobsSetupModel,true);
        }
        /// <summary>
        /// Refreshes the job list and then opens the rename dialog with -1 as the return index.
        /// </summary>
        private void JobNameMethod()
        {
            // Maps the current flow mode to the flow type held by that mode's own model; any other
            // mode leaves E_FlowType.UnSet. The same mapping precedes the job-list reload in
            // NewJobMethod and JobSelectionMethod.
            var flowType = E_FlowType.UnSet;
            switch (MainControlService.ApplicationFlowControlModel.FlowMode)
            {
                case E_FlowMode.DryGate:
                    flowType = MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate;
                    break;
                case E_FlowMode.DryMetered:
                    flowType = MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered;
                    break;
                case E_FlowMode.Liquid:
                    flowType = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid;
                    break;
            }
            // Reloads the list before the dialog so the job names it receives match the current
            // flow mode and type.
            MainControlService.JobListChange(FalconDataService.GetJobList(MainControlService.ApplicationFlowControlModel.FlowMode, flowType));
            EditJobName(-1);
        }
        private void DeleteJobMethod()
        {
            // With no assigned job, or one whose name is null or empty, there is nothing to delete
            // and no dialog opens.
            if (MainControlService.JobsAssignmentData == null || string.IsNullOrEmpty(MainControlService.JobsAssignmentData.Name)) return;
            // The preset job is refused with a warning. The match is exact and case-sensitive, so
            // a name like "preset" passes this check.
            if (MainControlService.JobsAssignmentData.Name.Equals("Preset"))
            {
                ShowMessageDialog(E_MessageDialogType.DeletePreset,
                    new MessageDialogInputData(StringTextClass.DeletePresetJobWarning, E_MessageDialogButtons.None, "", false, false, E_MessageDialogType.DeletePreset));
                return;
            }
            // Jobs that FalconDataService reports as stored on the cloud are refused with their
            // own warning; this check runs only after the preset check.
            if (FalconDataService.JobOnCloud(MainControlService.JobsAssignmentData.Id))
            {
                ShowMessageDialog(E_MessageDialogType.DeletePreset,
                    new MessageDialogInputData(StringTextClass.DeleteCloudJobWarning, E_MessageDialogButtons.None, "", false, false, E_MessageDialogType.DeletePreset));
                return;
            }
            // This only asks for confirmation. No deletion happens in this method; the ConfirmDeleteJob
            // dialog type carries the request onward.
            var input = new MessageDialogInputData($"{string.Format(TranslationSource.Instance["Dialog_Message_DeleteX"], MainControlService.JobsAssignmentData.Name)}",
                                        E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.DeletePreset);                              
            ShowMessageDialog(E_MessageDialogType.ConfirmDeleteJob, input);
        }
        /// <summary>
        /// Reloads the job list and records its count in _lastIndex. It then opens a name dialog
        /// prefilled with FalconDataService.GetNewJobName() and hands it a copy of the job list
        /// made by ToList.
        /// </summary>
        private void NewJobMethod()
        {
            var flowType = E_FlowType.UnSet;
            switch (MainControlService.ApplicationFlowControlModel.FlowMode)
            {
                case E_FlowMode.DryGate:
                    flowType = MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate;
                    break;
                case E_FlowMode.DryMetered:
                    flowType = MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered;
                    break;
                case E_FlowMode.Liquid:
                    flowType = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid;
                    break;
            }

            MainControlService.JobListChange(FalconDataService.GetJobList(MainControlService.ApplicationFlowControlModel.FlowMode, flowType));
            _lastIndex = MainControlService.JobList.Count;

            var input = new StringDialogInputData(FalconDataService.GetNewJobName(), TranslationSource.Instance["Dialog_Title_NameJob"], false, MainControlService.JobList.ToList(), TranslationSource.Instance["Dialog_Default_Preset"]);
            // Passes true where EditJobName passes false, and _lastIndex in place of a
            // caller-given index; the translated title is the same.
            ShowStringInputDialog(E_StringDialogType.JobName, true, input, _lastIndex);
        }
        /// <summary>
        /// Renames the assigned job, but does nothing when no named job is assigned or when it is
        /// the "Preset" job. The dialog starts with the current name and gets a copy of
        /// MainControlService.JobList, so callers reload that list first.
        /// </summary>
        private void EditJobName(int returnIndex)
        {
            if (MainControlService.JobsAssignmentData == null || string.IsNullOrEmpty(MainControlService.JobsAssignmentData.Name) || MainControlService.JobsAssignmentData.Name.Equals("Preset")) return;

            var input = new StringDialogInputData(MainControlService.JobsAssignmentData.Name, TranslationSource.Instance["Dialog_Title_NameJob"], false, MainControlService.JobList.ToList(), TranslationSource.Instance["Dialog_Default_Job"]);
            ShowStringInputDialog(E_StringDialogType.JobName, false, input, returnIndex);

        }
        /// <summary>
        /// Opens the job selection dialog with the reloaded job list. Its title formats the
        /// translated Dialog_Title_LoadJob with the current job name, or with an empty string when
        /// none is assigned.
        /// </summary>
        private void JobSelectionMethod()
        {
            var flowType = E_FlowType.UnSet;
            switch (MainControlService.ApplicationFlowControlModel.FlowMode)
            {
                case E_FlowMode.DryGate:
                    flowType = MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate;
                    break;
                case E_FlowMode.DryMetered:
                    flowType = MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered;
                    break;
                case E_FlowMode.Liquid:
                    flowType = MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid;
                    break;
            }
            MainControlService.JobListChange(FalconDataService.GetJobList(MainControlService.ApplicationFlowControlModel.FlowMode, flowType));
            var jobName = MainControlService.JobsAssignmentData == null || string.IsNullOrEmpty(MainControlService.JobsAssignmentData.Name) ? string.Empty : MainControlService.JobsAssignmentData.Name;
            var title = string.Format(TranslationSource.Instance["Dialog_Title_LoadJob"], jobName);
            ShowSelectionDialog(
                E_SelectionDialogType.JobLogSelection,
                title,
                jobName,
                MainControlService.JobList,
                -1,
                1,
                true);
        }
        /// <summary>
        /// Recomputes the displayed fields from MainControlService, after the two visibility
        /// helpers run.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            SetUIErrorVisibility();

            var jobName = MainControlService.JobsAssignmentData == null || string.IsNullOrEmpty(MainControlService.JobsAssignmentData.Name)
                ? TranslationSource.Instance["Global_Text_None"]
                : MainControlService.JobsAssignmentData.Name;
            // For a job named "Field 7", this yields the translated Selected label followed by ":
            // Field 7".
            SelectedJobText = string.Format(TranslationSource.Instance["Global_Text_Selected"] + ": {0}", jobName);
            AutoSetPolyPatternChecked = MainControlService.JobsSetupModel.AutoSetPolyPattern;
            if (MainControlService.JobsAssignmentData != null && !string.IsNullOrEmpty(MainControlService.JobsAssignmentData.Name))
            {
                // Requires the assigned job to have at least one task with at least one
                // application. First() throws on an empty TaskList or ApplicationList, and the
                // polygon reads below rely on the same entries.
                if(MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.FDG_Good)
                {
                    var appData = MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First();
                    
                    FDGDataVisibility = Visibility.Visible;
                    // FDGDataText is rebuilt from scratch on each refresh. It holds a header line,
                    // a tab-indented total count, then one tab-indented line per rate level with
                    // its 1-based number, gate level as a sixteenths string, and formatted rate,
                    // each ending in CRLF. Two levels give four lines.
                    FDGDataText = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoaded"] + "\r\n";
                    FDGDataText += "\t" + TranslationSource.Instance["JobLogSel_Text_TotalLevels"] + ": " + appData.PMHData.FDG_RateLevelList.Count.ToString() + "\r\n";
                    for(var index = 0; index < appData.PMHData.FDG_RateLevelList.Count; ++index) 
                    {
                        FDGDataText += "\t" + (index + 1).ToString() + ": " + FractionalConversionClass.SixteenthValueToString(appData.PMHData.FDG_RateLevelList[index].GateLevel_sixteenth) +
                            "\t" + appData.PMHData.FDG_RateLevelList[index].ApplicationRate.FormattedValueText() + "\r\n";
                    }
                }
                else
                {
                    // Only hidden; FDGDataText keeps whatever text it last held.
                    FDGDataVisibility = Visibility.Collapsed;
                }
                JobName = jobName;
                // Flow mode here comes from CurrentStatus.Product, not from
                // ApplicationFlowControlModel, which the commands use.
                FlowMode = MainControlService.CurrentStatus.Product.FlowMode.ToName();
                PolygonCount = MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PolygonList.Count.ToString();
                // The poly pattern control shows only while the test mode flag is set and the
                // first application has at least one polygon.
                if(MainControlService.CurrentStatus.TemporaryFentenorTestMode) {
                    SetPolyPatternVisibility = MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PolygonList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                else {
                    SetPolyPatternVisibility = Visibility.Collapsed;
                }
                // Formatted with a translated date format string, so the date layout follows the
                // current language.
                CreatedDate = MainControlService.JobsAssignmentData.CreatedDate.ToString(TranslationSource.Instance["Global_Format_Date"]);
            }
            else
            {
                // With no named job assigned, only the two optional sections are hidden; JobName,
                // FlowMode, PolygonCount and CreatedDate keep their previous values.
                FDGDataVisibility = Visibility.Collapsed;
                SetPolyPatternVisibility = Visibility.Collapsed;
            }
        }

        private void SetUIErrorVisibility()
        {
            
        }

        private void SetUIControlsVisibility()
        {

        }
        #endregion
    }
}
