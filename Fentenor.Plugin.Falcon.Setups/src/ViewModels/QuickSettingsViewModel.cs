/*
 * Drives the quick settings panel by reading the pattern, swath and flow-control models and the
 * live status held by MainControlService, and turning them into bindable texts, toggle states,
 * visibilities and a pattern image. UpdateDisplay is the one refresh path: it runs once in the
 * constructor and again on each QuickSettingsViewUpdateEvent, and it recomputes visibilities
 * before filling texts. Selection and numeric commands only open dialogs, while the two toggle
 * commands write to the pattern model and hand it to PatternSwathPatternChange. Every command
 * shares SetupsGlobalMethods.CanExecute as its enable check.
 */
using Unity;

using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// View model for the quick settings view. It keeps no settings of its own: each bound value is
    /// a snapshot of the service models, rebuilt by UpdateDisplay, so a value set from outside
    /// lasts only until the next refresh.
    /// </summary>
    public class QuickSettingsViewModel : CustomControls.ViewModels.CustomViewModelBase
    {
        #region Local Variables
        /// <summary>
        /// Set to true and then straight back to false in the constructor, so it reads false after
        /// construction.
        /// </summary>
        private bool _startUp;
        /// <summary>
        /// Holds the region manager passed to the constructor.
        /// </summary>
        private IRegionManager _regionManager;
        private string _FlowControlModeText;
        private string _PatternTypeText;
        private bool _PatternStartBackToBackChecked;
        private Visibility _PatternStartBackToBackVisibility;
        private string _PatternDirectionText;
        private Visibility _PatternDirectionVisibility;
        private string _BackToBackMultiRotationBtnText;
        private string _BackToBackMultiFieldBtnText;
        private Visibility _BackToBackMultiVisibility;
        private string _QuickTrackXTotalSwathsText;
        private string _QuickTrackXResultingDistance;
        private string _QuickTrackXResultingDistanceText;
        private Visibility _QuickTrackXTotalSwathsVisibility;
        private Visibility _RepeatVisibility;
        private bool _QuickRacetrackRepeatChecked;
        private string _SwathWidthDisplay;
        private string _SwathWidthErrorText;
        private Visibility _SwathWidthErrorVisibility;
        private Visibility _SwathWidthVisibility;
        private Visibility _NotSwathWidthVisibility;
        private string _SingleSwathText;

        private string _ConnectedDeviceText;
        /// <summary>
        /// Starts as an empty string rather than null, so a binding shows nothing before
        /// UpdateDisplay assigns controller state text.
        /// </summary>
        private string _ControllerInfoText = "";
        private Visibility _ControllerInfoVisibility;

        private Visibility _ControllerActionsVisibility;

        private string _ApplicationSummary;
        /// <summary>
        /// Bound enable state for the set-mark action, switched by the swath state in
        /// UpdateDisplay.
        /// </summary>
        private bool _SetMarkEnabled;

        /// <summary>
        /// Receives values through the PatternImage setter only to raise change notification,
        /// because the PatternImage getter never returns this field and always builds the image
        /// from the current pattern type.
        /// </summary>
        private BitmapImage _PatternImage;
        #endregion

        #region Constructor
        /// <summary>
        /// The order matters: commands must exist before the view binds them, and the update event
        /// is subscribed before the first UpdateDisplay so later publishes refresh the same
        /// instance. After the first refresh, the flyout region is handed to ConfigManagerService.
        /// </summary>
        public QuickSettingsViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;

            // Each publish of QuickSettingsViewUpdateEvent reruns UpdateDisplay, which rebuilds
            // every text and visibility from the current model state.
            EventAggregator.GetEvent<QuickSettingsViewUpdateEvent>().Subscribe(UpdateDisplay);

            IntializeCommands();

            // Assigning a fresh BitmapImage raises change notification for PatternImage, so the
            // view reads the getter, which loads the image for the current pattern.
            PatternImage = new BitmapImage();

            UpdateDisplay();
            _startUp = true;
            _startUp = false;

            // The region is looked up by name, so RegionNames.FlyoutRegion must already be
            // registered in RegionManager when this view model is built.
            ConfigManagerService.Region = RegionManager.Regions[RegionNames.FlyoutRegion];
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Each property below stores its value through Prism SetProperty, which assigns the
        /// backing field and raises PropertyChanged only when the new value differs from the stored
        /// one, so repeated refreshes with unchanged values cause no view updates.
        /// </summary>
        public string FlowControlModeText
        {
            get { return _FlowControlModeText; }
            set { SetProperty(ref _FlowControlModeText, value); }
        }

        public string PatternTypeText
        {
            get { return _PatternTypeText; }
            set { SetProperty(ref _PatternTypeText, value); }
        }

        /// <summary>
        /// Mirrors PatternSwathPatternModel.PatternStartBackToBack on each refresh; clicking runs
        /// PatternStartBackToBackCommand, which flips the model value rather than this property.
        /// </summary>
        public bool PatternStartBackToBackChecked
        {
            get { return _PatternStartBackToBackChecked; }
            set { SetProperty(ref _PatternStartBackToBackChecked, value); }
        }

        /// <summary>
        /// Shown only for QuickTrackX, RaceTrack and RaceTrackQuick, as decided in
        /// SetUIControlsVisibility.
        /// </summary>
        public Visibility PatternStartBackToBackVisibility
        {
            get { return _PatternStartBackToBackVisibility; }
            set { SetProperty(ref _PatternStartBackToBackVisibility, value); }
        }
        public string PatternDirectionText
        {
            get { return _PatternDirectionText; }
            set { SetProperty(ref _PatternDirectionText, value); }
        }
        /// <summary>
        /// For RaceTrack and RaceTrackQuick this depends on the start-back-to-back flag, so it
        /// changes when that toggle changes and the display is refreshed.
        /// </summary>
        public Visibility PatternDirectionVisibility
        {
            get { return _PatternDirectionVisibility; }
            set { SetProperty(ref _PatternDirectionVisibility, value); }
        }

        public string BackToBackMultiRotationBtnText
        {
            get { return _BackToBackMultiRotationBtnText; }
            set { SetProperty(ref _BackToBackMultiRotationBtnText, value); }
        }

        public string BackToBackMultiFieldBtnText
        {
            get { return _BackToBackMultiFieldBtnText; }
            set { SetProperty(ref _BackToBackMultiFieldBtnText, value); }
        }
        /// <summary>
        /// Visible only when the pattern type is BackToBackMulti; otherwise collapsed.
        /// </summary>
        public Visibility BackToBackMultiVisibility
        {
            get { return _BackToBackMultiVisibility; }
            set { SetProperty(ref _BackToBackMultiVisibility, value); }
        }

        /// <summary>
        /// Shows the QuickTrackXSwaths label and value joined by an equals sign, for example
        /// "Swaths = 4".
        /// </summary>
        public string QuickTrackXTotalSwathsText
        {
            get { return _QuickTrackXTotalSwathsText; }
            set { SetProperty(ref _QuickTrackXTotalSwathsText, value); }
        }
        public string QuickTrackXResultingDistance
        {
            get { return _QuickTrackXResultingDistance; }
            set { SetProperty(ref _QuickTrackXResultingDistance, value); }
        }
        /// <summary>
        /// Filled only when the flow mode is Liquid or DryGate; in other modes it keeps whatever
        /// text it last had.
        /// </summary>
        public string QuickTrackXResultingDistanceText
        {
            get { return _QuickTrackXResultingDistanceText; }
            set { SetProperty(ref _QuickTrackXResultingDistanceText, value); }
        }
        /// <summary>
        /// Uses Hidden rather than Collapsed when the pattern is not QuickTrackX, so the control
        /// keeps its layout space while invisible.
        /// </summary>
        public Visibility QuickTrackXTotalSwathsVisibility
        {
            get { return _QuickTrackXTotalSwathsVisibility; }
            set { SetProperty(ref _QuickTrackXTotalSwathsVisibility, value); }
        }

        public Visibility RepeatVisibility
        {
            get { return _RepeatVisibility; }
            set { SetProperty(ref _RepeatVisibility, value); }
        }

        /// <summary>
        /// Mirrors PatternSwathPatternModel.QuickRaceTrackRepeat; QuickRacetrackRepeatCommand flips
        /// the model value, not this property.
        /// </summary>
        public bool QuickRacetrackRepeatChecked
        {
            get { return _QuickRacetrackRepeatChecked; }
            set { SetProperty(ref _QuickRacetrackRepeatChecked, value); }
        }

        /// <summary>
        /// Set from the swath-width model of the active flow mode, except for DryGate with a single
        /// profile, where SingleSwathText is filled instead.
        /// </summary>
        public string SwathWidthDisplay
        {
            get { return _SwathWidthDisplay; }
            set { SetProperty(ref _SwathWidthDisplay, value); }
        }
        public string SwathWidthErrorText
        {
            get { return _SwathWidthErrorText; }
            set { SetProperty(ref _SwathWidthErrorText, value); }
        }
        public Visibility SwathWidthErrorVisibility
        {
            get { return _SwathWidthErrorVisibility; }
            set { SetProperty(ref _SwathWidthErrorVisibility, value); }
        }
        public Visibility SwathWidthVisibility
        {
            get { return _SwathWidthVisibility; }
            set { SetProperty(ref _SwathWidthVisibility, value); }
        }
        /// <summary>
        /// Always the opposite of SwathWidthVisibility, so exactly one of the swath-width display
        /// and the single-profile swath text is shown.
        /// </summary>
        public Visibility NotSwathWidthVisibility
        {
            get { return _NotSwathWidthVisibility; }
            set { SetProperty(ref _NotSwathWidthVisibility, value); }
        }
        public string SingleSwathText
        {
            get { return _SingleSwathText; }
            set { SetProperty(ref _SingleSwathText, value); }
        }

        /// <summary>
        /// Describes which flow controller, if any, is detected; chosen in UpdateDisplay from the
        /// configured liquid flow controller and the live connection status.
        /// </summary>
        public string ConnectedDeviceText
        {
            get { return _ConnectedDeviceText; }
            set { SetProperty(ref _ConnectedDeviceText, value); }
        }

        public Visibility ControllerInfoVisibility
        {
            get { return _ControllerInfoVisibility; }
            set { SetProperty(ref _ControllerInfoVisibility, value); }
        }

        /// <summary>
        /// Carries the controller machine state only for connected IntelliFlow-type controllers; it
        /// is emptied for the other cases.
        /// </summary>
        public string ControllerInfoText
        {
            get { return _ControllerInfoText; }
            set { SetProperty(ref _ControllerInfoText, value); }
        }

        public Visibility ControllerActionsVisibility
        {
            get { return _ControllerActionsVisibility; }
            set { SetProperty(ref _ControllerActionsVisibility, value); }
        }

        public string ApplicationSummary
        {
            get { return _ApplicationSummary; }
            set { SetProperty(ref _ApplicationSummary, value); }
        }

        public bool SetMarkEnabled
        {
            get { return _SetMarkEnabled; }
            set { SetProperty(ref _SetMarkEnabled, value); }
        }

        /// <summary>
        /// The getter ignores the stored field and maps the current pattern type to an image file
        /// each time it is read, so a new image is created per read. Assigning any new instance
        /// through the setter only serves to make the view read the getter again.
        /// </summary>
        public BitmapImage PatternImage
        {
            get
            {
                string path = "";

                // Each file name must match an image under the images folder of the
                // Fentenor.Plugin.Falcon.Setups assembly, because it is loaded as a pack resource.
                switch (MainControlService.PatternSwathPatternModel.PatternType)
                {
                    // Each listed pattern type maps to an image file with the same name as the
                    // enum member.
                    case E_PatternType.BackToBack:
                        path = "BackToBack.png";
                        break;
                    case E_PatternType.RaceTrack:
                        path = "RaceTrack.png";
                        break;
                    case E_PatternType.Squeeze:
                        path = "Squeeze.png";
                        break;
                    case E_PatternType.RaceTrackQuick:
                        path = "RaceTrackQuick.png";
                        break;
                    case E_PatternType.RaceTrackReverse:
                        path = "RaceTrackReverse.png";
                        break;
                    case E_PatternType.Expand:
                        path = "Expand.png";
                        break;
                    case E_PatternType.BackToBackSkip:
                        path = "BackToBackSkip.png";
                        break;
                    case E_PatternType.QuickTrackX:
                        path = "QuickTrackX.png";
                        break;
                    // Any pattern type not listed here leaves the path null, so no file name is
                    // appended to the images folder URI.
                    default:
                        path = null;
                        break;
                }
                // The URI is built by plain concatenation of the pack prefix and the file name, so
                // string.Format receives no format arguments. For RaceTrack the result ends in
                // component/images/RaceTrack.png.
                return new BitmapImage(new Uri(string.Format("pack://application:,,,/Fentenor.Plugin.Falcon.Setups;component/images/" + path), UriKind.Absolute));
            }
            set
            {
                SetProperty(ref _PatternImage, value);
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Every command is created in IntializeCommands and bound by the view; all of them share
        /// SetupsGlobalMethods.CanExecute.
        /// </summary>
        public System.Windows.Input.ICommand PatternTypeCommand { get; private set; }
        /// <summary>
        /// Unlike the other commands, this one has a public setter.
        /// </summary>
        public System.Windows.Input.ICommand PatternStartBackToBackCommand { get; set; }

        public System.Windows.Input.ICommand PatternDirectionCommand { get; private set; }

        public System.Windows.Input.ICommand BackToBackMultiRotationCommand { get; private set; }

        public System.Windows.Input.ICommand BackToBackMultiFieldCommand { get; private set; }

        public System.Windows.Input.ICommand QuickTrackXTotalSwathsCommand { get; private set; }
        /// <summary>
        /// Opens a numeric dialog for the A-B to C distance, derived from swath width times the
        /// QuickTrackX swath count.
        /// </summary>
        public System.Windows.Input.ICommand QuickTrackXDistanceToCCommand { get; private set; }

        public System.Windows.Input.ICommand QuickRacetrackRepeatCommand { get; private set; }

        public System.Windows.Input.ICommand SwathWidthCommand { get; private set; }

        public System.Windows.Input.ICommand FlowControlModeCommand { get; private set; }

        public System.Windows.Input.ICommand ReturnMarkCommand { get; private set; }

        public System.Windows.Input.ICommand SetMarkCommand { get; private set; }

        /// <summary>
        /// Must run before the view binds, since the command properties are null until assigned
        /// here. Only FlowControlModeCommand is generic, taking an object parameter, which its
        /// method receives but does not use.
        /// </summary>
        private void IntializeCommands()
        {
            PatternTypeCommand = new DelegateCommand(PatternTypeMethod, SetupsGlobalMethods.CanExecute);
            PatternStartBackToBackCommand = new DelegateCommand(PatternStartBackToBackMethod, SetupsGlobalMethods.CanExecute);
            PatternDirectionCommand = new DelegateCommand(PatternDirectionMethod, SetupsGlobalMethods.CanExecute);
            BackToBackMultiRotationCommand = new DelegateCommand(BackToBackMultiRotationMethod, SetupsGlobalMethods.CanExecute);
            BackToBackMultiFieldCommand = new DelegateCommand(ShowBackToBackRotationFieldInput, SetupsGlobalMethods.CanExecute);
            QuickTrackXTotalSwathsCommand = new DelegateCommand(ShowQuickTrackXTotalSwathsInput, SetupsGlobalMethods.CanExecute);
            QuickTrackXDistanceToCCommand = new DelegateCommand(ShowQuickTrackXDistanceToCInput, SetupsGlobalMethods.CanExecute);
            QuickRacetrackRepeatCommand = new DelegateCommand(QuickRacetrackRepeatMethod, SetupsGlobalMethods.CanExecute);
            SwathWidthCommand = new DelegateCommand(ShowSwathWidthInput, SetupsGlobalMethods.CanExecute);

            FlowControlModeCommand = new DelegateCommand<object>(FlowControlModeMethod, SetupsGlobalMethods.CanExecute);

            ReturnMarkCommand = new DelegateCommand(ReturnMarkMethod, SetupsGlobalMethods.CanExecute);
            SetMarkCommand = new DelegateCommand(SetMarkMethod, SetupsGlobalMethods.CanExecute);
        }

        #endregion

        #region Command Methods
        /// <summary>
        /// Opens the mark dialog only when at least one mark exists; with an empty mark list
        /// nothing is published and the click has no effect.
        /// </summary>
        private void ReturnMarkMethod()
        {
            if (MainControlService.CurrentStatus.Marks.Count > 0)
            {
                // Only the existing marks are passed, with no new location, unlike SetMarkMethod.
                MarkDialogInputData data = new MarkDialogInputData(MainControlService.CurrentStatus.Marks);

                EventAggregator.GetEvent<ShowMarkDialog>().Publish(data);
            }
        }

        /// <summary>
        /// Publishes the mark dialog request unconditionally, so whether a position can be taken
        /// rests on SetMarkEnabled and the shared CanExecute.
        /// </summary>
        private void SetMarkMethod()
        {
            // The mark dialog is offered the aircraft's current latitude and longitude values as
            // the new point and its recent average heading, along with the existing marks.
            MarkDialogInputData data = new MarkDialogInputData(MainControlService.CurrentStatus.Marks, new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value),
                MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue);

            EventAggregator.GetEvent<ShowMarkDialog>().Publish(data);
        }

        /// <summary>
        /// Builds the list of flow modes the user may pick and opens the selection dialog with the
        /// current mode preselected. DryGate and DryMetered need both the FalconPro unlock and
        /// their visibility flag, while Liquid and LiquidDual need only their visibility flag. For
        /// example, with FalconPro off and only ControlModeLiquid visible, the options are Liquid
        /// and None.
        /// </summary>
        private void FlowControlModeMethod(object parameter)
        {
            //Limit shown options by availability
            List<string> propOptions = new List<string>();
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
                propOptions.Add(((E_FlowMode.DryGate)).ToName());
            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
                propOptions.Add(((E_FlowMode.DryMetered)).ToName());
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
                propOptions.Add(((E_FlowMode.Liquid)).ToName());
            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
                propOptions.Add(((E_FlowMode.LiquidDual)).ToName());

            ObservableCollection<string> options = propOptions.ConvertToObservableCollection(true);
            // None is appended after the conversion, so it is always offered and always comes
            // last, whatever the availability flags say.
            options.Add(((E_FlowMode.None)).ToName());

            // The current mode name is passed as the selected option so the dialog can mark it; it
            // is the same name form as the options.
            string optionSelected = ((MainControlService.ApplicationFlowControlModel.FlowMode)).ToName();

            ShowSelectionDialog(E_SelectionDialogType.FlowControlMode, TranslationSource.Instance["Dialog_Title_ApplicationMode"], optionSelected, options, -1, 3, true);
        }

        /// <summary>
        /// Opens the numeric dialog for the swath width of the current flow mode, each mode with
        /// its own dialog type so the result goes back to the matching width. LiquidDual and None
        /// match no branch, so the command then does nothing.
        /// </summary>
        private void ShowSwathWidthInput()
        {
            if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
            {
                NumericDialogInputData data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.LiquidSwathWidth);
                ShowNumericInputDialog(E_NumericDialogType.FlowLiquidSwathWidth, data);
            }
            else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
            {
                NumericDialogInputData data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.DryGateSwathWidth);
                ShowNumericInputDialog(E_NumericDialogType.FlowDryGateSwathWidth, data);
            }
            else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
            {
                NumericDialogInputData data = new NumericDialogInputData(MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth);
                ShowNumericInputDialog(E_NumericDialogType.FlowDryMeteredSwathWidth, data);
            }
        }

        /// <summary>
        /// Offers a fixed set of eight pattern types, independent of unlocks. BackToBackMulti is
        /// not among them, although SetUIControlsVisibility handles it.
        /// </summary>
        private void PatternTypeMethod()
        {
            ObservableCollection<string> options = new List<string>
                {
                    ((E_PatternType.BackToBack)).ToName(),
                    ((E_PatternType.BackToBackSkip)).ToName(),
                    ((E_PatternType.Expand)).ToName(),
                    ((E_PatternType.QuickTrackX)).ToName(),
                    ((E_PatternType.RaceTrack)).ToName(),
                    ((E_PatternType.RaceTrackQuick)).ToName(),
                    ((E_PatternType.RaceTrackReverse)).ToName(),
                    ((E_PatternType.Squeeze)).ToName(),
                 }.ConvertToObservableCollection(true);

            string optionSelected = ((MainControlService.PatternSwathPatternModel.PatternType)).ToName();

            ShowSelectionDialog(E_SelectionDialogType.PatternType, TranslationSource.Instance["Dialog_Title_Pattern"], optionSelected, options, -1, 3, true);
        }

        /// <summary>
        /// Flips the start-back-to-back flag on the shared pattern model and passes the whole model
        /// to PatternSwathPatternChange with true.
        /// </summary>
        private void PatternStartBackToBackMethod()
        {
            MainControlService.PatternSwathPatternModel.PatternStartBackToBack = !MainControlService.PatternSwathPatternModel.PatternStartBackToBack;
            MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel, true);
        }

        /// <summary>
        /// Same toggle-and-submit flow as PatternStartBackToBackMethod, applied to
        /// QuickRaceTrackRepeat.
        /// </summary>
        private void QuickRacetrackRepeatMethod()
        {
            MainControlService.PatternSwathPatternModel.QuickRaceTrackRepeat = !MainControlService.PatternSwathPatternModel.QuickRaceTrackRepeat;
            MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel, true);
        }

        /// <summary>
        /// Offers only Left and Right as initial pattern directions, with the current direction
        /// preselected.
        /// </summary>
        private void PatternDirectionMethod()
        {
            ObservableCollection<string> options = new List<string>
                {
                    ((E_PatternDirection.Left)).ToName(),
                    ((E_PatternDirection.Right)).ToName()
                }.ConvertToObservableCollection(true);

            string optionSelected = ((MainControlService.PatternSwathPatternModel.PatternDirection)).ToName();

            ShowSelectionDialog(E_SelectionDialogType.PatternDirection, TranslationSource.Instance["Dialog_Title_InitialPatternDirection"], optionSelected, options, -1, 3, true);
        }

        /// <summary>
        /// Offers the two B2B multi rotation choices, Precision and Performance, with the current
        /// choice preselected.
        /// </summary>
        private void BackToBackMultiRotationMethod()
        {
            ObservableCollection<string> options = new List<string>
                {
                    ((E_BackToBackMultiRotation.Precision)).ToName(),
                    ((E_BackToBackMultiRotation.Performance)).ToName()
                }.ConvertToObservableCollection(true);

            string optionSelected = ((MainControlService.PatternSwathPatternModel.BackToBackMultiRotation)).ToName();

            ShowSelectionDialog(E_SelectionDialogType.PatternB2BRotation, TranslationSource.Instance["Dialog_Title_B2BMultiRotation"], optionSelected, options, -1, 3, true);
        }

        /// <summary>
        /// Copies label, value, step and limits from the BackToBackMultiTotalFields setting, so the
        /// dialog enforces that setting's own range. No unit is shown and no decimals are allowed,
        /// as the value is a whole count of fields.
        /// </summary>
        private void ShowBackToBackRotationFieldInput()
        {
            NumericDialogInputData data = new NumericDialogInputData()
            {
                TextLabel = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.TextLabel,
                InputData = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.Value,
                UnitLabel = "",
                HasDecimal = false,
                IntervalValue = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.IntervalValue,
                MinValue = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.MinValue,
                MaxValue = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.MaxValue
            };

            ShowNumericInputDialog(E_NumericDialogType.BackToBackMulti, data);
        }

        /// <summary>
        /// Works like ShowBackToBackRotationFieldInput but for QuickTrackXSwaths: a whole number
        /// with no unit, limited by the setting's own minimum, maximum and interval.
        /// </summary>
        private void ShowQuickTrackXTotalSwathsInput()
        {
            NumericDialogInputData data = new NumericDialogInputData()
            {
                TextLabel = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.TextLabel,
                InputData = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value,
                UnitLabel = "",
                HasDecimal = false,
                IntervalValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.IntervalValue,
                MinValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue,
                MaxValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue
            };

            ShowNumericInputDialog(E_NumericDialogType.PatternQuickTrackXTotalSwaths, data);
        }

        /// <summary>
        /// Presents the QuickTrackX distance as swath width times swath count in the width's user
        /// unit. In Liquid mode, with a 15 unit width and 4 swaths, the dialog opens at 60, and its
        /// limits are the width minimum times the swath minimum and the width maximum times the
        /// swath maximum. Only Liquid and DryGate fill these values.
        /// </summary>
        private void ShowQuickTrackXDistanceToCInput()
        {
            // Any other flow mode keeps this default-constructed data, and the dialog is still
            // opened with it.
            NumericDialogInputData data = new NumericDialogInputData();

            if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
            {
                data = new NumericDialogInputData()
                {
                    TextLabel = TranslationSource.Instance["Pattern_Label_DistanceABtoC"],
                    InputData = MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue * MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value,
                    UnitLabel = MainControlService.PatternSwathSwathModel.LiquidSwathWidth.ShortUnit,
                    HasDecimal = true,
                    IntervalValue = MainControlService.PatternSwathSwathModel.LiquidSwathWidth.IntervalValueUser,
                    MinValue = MainControlService.PatternSwathSwathModel.LiquidSwathWidth.MinValueUser * MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue,
                    MaxValue = MainControlService.PatternSwathSwathModel.LiquidSwathWidth.MaxValueUser * MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue
                };
            }
            else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
            {
                data = new NumericDialogInputData()
                {
                    TextLabel = TranslationSource.Instance["Pattern_Label_DistanceABtoC"],
                    InputData = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue * MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value,
                    UnitLabel = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.ShortUnit,
                    HasDecimal = true,
                    IntervalValue = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.IntervalValueUser,
                    MinValue = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.MinValueUser * MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue,
                    MaxValue = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.MaxValueUser * MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue
                };
            }
            ShowNumericInputDialog(E_NumericDialogType.Applications_Flex_SwathsPerPass, data);
        }

        /// <summary>
        /// Central refresh, run from the constructor and on every QuickSettingsViewUpdateEvent.
        /// Visibilities are settled first, then every text and state is rebuilt from the service
        /// models, so calling it again with unchanged models raises no change notifications.
        /// </summary>
        private void UpdateDisplay()
        {
            ////1. Figure out what controls we can see
            SetUIControlsVisibility();

            // Shows the translated flow-mode label followed by the current mode name, for example
            // "Flow mode: Liquid" in English.
            FlowControlModeText = $"{TranslationSource.Instance["FlowControl_Text_FlowMode"]}: {((MainControlService.ApplicationFlowControlModel.FlowMode)).ToName()}";
            // Marks can be set only while swathing, whether on or off. Standby, priming and
            // special-bypass states disable it, and any other swath state leaves SetMarkEnabled as
            // it was.
            switch (MainControlService.CurrentStatus.Swathing.SwathState)
            {
                case E_SwathState.SwathingAndOn:
                case E_SwathState.SwathingAndOff:
                    SetMarkEnabled = true;
                    break;
                case E_SwathState.StandbyAndOn:
                case E_SwathState.Priming:
                case E_SwathState.StandbyAndSpecialBypass:
                    SetMarkEnabled = false;
                    break;
            }

            //2.5 Pattern
            PatternTypeText = $"{TranslationSource.Instance["Pattern_Text_Pattern"]}: {((MainControlService.PatternSwathPatternModel.PatternType)).ToName()}";
            // A fresh instance always differs from the stored field, so this raises change
            // notification and the view reloads the image for the current pattern type from the
            // getter.
            PatternImage = new BitmapImage();
            //2.6. Pattern Direction
            PatternDirectionText = $"{TranslationSource.Instance["Pattern_Text_InitialPatternDirection"]}: {((MainControlService.PatternSwathPatternModel.PatternDirection)).ToName()}";
            //2.7 B2B Rotation
            BackToBackMultiRotationBtnText = $"{TranslationSource.Instance["Pattern_Text_Rotation"]}: {((MainControlService.PatternSwathPatternModel.BackToBackMultiRotation)).ToName()}";

            //2.8 QuickTrackX Total Swaths
            QuickTrackXTotalSwathsText = $"{MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.TextLabel} = {MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value.ToString()}";

            //2.9 QuickTrackX Resulting Distance
            if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
            {
                // The translated note receives three arguments in order: the swath width, its
                // short unit and width times swath count, both numbers formatted with the width's
                // user format. For a 12.5 m width and 4 swaths the arguments are 12.5, m and 50.
                QuickTrackXResultingDistanceText = String.Format(TranslationSource.Instance["Pattern_Note_QTXResultingDistance"],
                    MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue.ToString(((MainControlService.PatternSwathSwathModel.LiquidSwathWidth.FormatSpecifierUser)).ToName()),
                    MainControlService.PatternSwathSwathModel.LiquidSwathWidth.ShortUnit,
                    (MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value * MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue).ToString(((MainControlService.PatternSwathSwathModel.LiquidSwathWidth.FormatSpecifierUser)).ToName()));
            }
            else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
            {
                // Same as the Liquid branch, but from the DryGate swath width and its format and
                // unit.
                QuickTrackXResultingDistanceText = String.Format(TranslationSource.Instance["Pattern_Note_QTXResultingDistance"],
                    MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue.ToString(((MainControlService.PatternSwathSwathModel.DryGateSwathWidth.FormatSpecifierUser)).ToName()),
                    MainControlService.PatternSwathSwathModel.DryGateSwathWidth.ShortUnit,
                    (MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value * MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue).ToString(((MainControlService.PatternSwathSwathModel.DryGateSwathWidth.FormatSpecifierUser)).ToName()));
            }

            //2.10 Total Consecutive fields (Quick Settings)
            BackToBackMultiFieldBtnText = $"{MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.TextLabel}: {MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.Value.ToString()}"; ;

            //2.11 StartWithBackToBack
            PatternStartBackToBackChecked = MainControlService.PatternSwathPatternModel.PatternStartBackToBack;

            //2.12 Repeat (QuickSettings)
            QuickRacetrackRepeatChecked = MainControlService.PatternSwathPatternModel.QuickRaceTrackRepeat;

            //2.13 Swath Width
            if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
            {
                SwathWidthDisplay = MainControlService.PatternSwathSwathModel.LiquidSwathWidth.FormattedText();
            }
            else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
            {
                // With a single-profile dry gate the swath comes from the active product, so only
                // SingleSwathText is set here and SwathWidthDisplay keeps its previous value,
                // which SetUIControlsVisibility hides in this case.
                if (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.SingleProfile)
                {
                    SingleSwathText = $"{TranslationSource.Instance["Swath_Text_ProfileSwath"]}: {MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().SwathWidth.FormattedValueText()}";
                }
                else
                {
                    SwathWidthDisplay = MainControlService.PatternSwathSwathModel.DryGateSwathWidth.FormattedText();
                }
            }
            else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered)
            {
                SwathWidthDisplay = MainControlService.PatternSwathSwathModel.DryMeteredSwathWidth.FormattedText();
            }
            // The result data is read only when the calculation status is Valid; any other status
            // replaces the text with the translated invalid-calculation note instead of reading
            // ResultData.
            if (MainControlService.SwathBoomValveLengthErrorCalculationResult.Status == E_EngineResultStatus.Valid)
            {
                // The cast assumes a valid result always carries a
                // TestSwathToBoomValvesCalculationResult in ResultData.
                TestSwathToBoomValvesCalculationResult response = ((TestSwathToBoomValvesCalculationResult)MainControlService.SwathBoomValveLengthErrorCalculationResult.ResultData);

                if (response.HasError)
                {
                    // The header and resolution are joined by a CRLF, so they appear on two lines
                    // in the view.
                    SwathWidthErrorText = $"{response.ErrrorHeader}\r\n{response.ErrorResolution}";
                }
                else
                {
                    // An empty text means no swath-to-boom-valve mismatch was found.
                    SwathWidthErrorText = "";
                }
            }
            else
            {
                SwathWidthErrorText = TranslationSource.Instance["Swath_Note_InvalidCalculation"];
            }

            // The controller texts depend on the configured liquid flow controller.
            // IntelliFlow-type controllers are resolved further by the CAN controller type
            // actually detected, while Legacy IntelliFlow and AR gate depend only on their
            // heartbeat.
            switch (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
            {
                case E_FlowController.IntelliFlow:
                case E_FlowController.IntelliFlowLiquid:
                    // The IF2, IF3 and IF3Dual branches all show the controller machine state;
                    // only the connection note differs.
                    if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF2)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF2LiqCon"];
                        ControllerInfoText = $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF3)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3LiqCon"];
                        ControllerInfoText = $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF3Dual)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3DualLiqCon"];
                        ControllerInfoText = $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                    }
                    else
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_NoIF"];
                        ControllerInfoText = "";
                    }
                    break;
                case E_FlowController.LegacyIntelliFlow:
                    // The state text is cleared before the heartbeat test, so Legacy IntelliFlow
                    // never shows a machine state whether or not it is beating.
                    ControllerInfoText = "";
                    if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_LegacyIFCon"];
                        ControllerInfoText = "";
                    }
                    else
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_NoLegacyIF"];
                    }
                    break;
                // Mirrors the liquid IntelliFlow case with dry connection notes; IF3 and IF3Dual
                // share the same IF3 dry note.
                case E_FlowController.IntelliFlowDry:
                    if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF2)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF2DryCon"];
                        ControllerInfoText = $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF3)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3DryCon"];
                        ControllerInfoText = $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                    }
                    else if (MainControlService.CurrentStatus.IntelliFlowStatus.ConnectedCANIFType == E_FentenorFlowControllerAttachedToCAN.IF3Dual)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_IF3DryCon"];
                        ControllerInfoText = $"{TranslationSource.Instance["FlowControl_Text_ControllerState"]}: {MainControlService.CurrentStatus.IntelliFlowStatus.MachineState.ToName()}";
                    }
                    else
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_NoIF"];
                        ControllerInfoText = "";
                    }
                    break;
                case E_FlowController.ARGate:
                    // The AR gate shows no controller state; only the heartbeat decides between
                    // connected and not detected.
                    ControllerInfoText = "";
                    if (MainControlService.CurrentStatus.AirRepairGateStatus.HeartBeating)
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FCDryGate_Label_ARGateConnected"];
                    }
                    else
                    {
                        ConnectedDeviceText = TranslationSource.Instance["FCDryGate_Label_ARGateNotDetected"];
                    }
                    break;
                // Any other controller setting, including none, shows the no-device note and
                // clears the state text.
                default:
                    ControllerInfoText = "";
                    ConnectedDeviceText = TranslationSource.Instance["FlowControl_Note_NoDevice"];
                    break;
            }
        }

        /// <summary>
        /// Derives visibilities only from pattern type, flow mode and the dry-gate control mode,
        /// and must run before the text updates in UpdateDisplay so both use the same model state.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            //1. Back to Back Multi
            BackToBackMultiVisibility = (MainControlService.PatternSwathPatternModel.PatternType == E_PatternType.BackToBackMulti) ? Visibility.Visible : Visibility.Collapsed;

            //2. Quick Track X
            QuickTrackXTotalSwathsVisibility = (MainControlService.PatternSwathPatternModel.PatternType == E_PatternType.QuickTrackX) ? Visibility.Visible : Visibility.Hidden;

            //3. Swath Width Visibility
            SwathWidthVisibility = (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.SingleProfile) ? Visibility.Collapsed : Visibility.Visible;

            NotSwathWidthVisibility = (SwathWidthVisibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;

            // Decides which of direction, repeat and start-back-to-back controls apply per
            // pattern. Only QuickTrackX, RaceTrack and RaceTrackQuick offer repeat and
            // start-back-to-back. A pattern type not listed here leaves the three visibilities as
            // they were.
            switch (MainControlService.PatternSwathPatternModel.PatternType)
            {
                case E_PatternType.BackToBack:
                    PatternDirectionVisibility = Visibility.Visible;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.BackToBackMulti:
                    PatternDirectionVisibility = Visibility.Collapsed;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.BackToBackSkip:
                    PatternDirectionVisibility = Visibility.Visible;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.Expand:
                    PatternDirectionVisibility = Visibility.Visible;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.Squeeze:
                    PatternDirectionVisibility = Visibility.Collapsed;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.QuickTrackX:
                    PatternDirectionVisibility = Visibility.Visible;
                    RepeatVisibility = Visibility.Visible;
                    PatternStartBackToBackVisibility = Visibility.Visible;
                    break;
                // For race track patterns the direction is asked only when the pattern starts back
                // to back; otherwise the control collapses.
                case E_PatternType.RaceTrack:
                    PatternDirectionVisibility = (MainControlService.PatternSwathPatternModel.PatternStartBackToBack == true) ? Visibility.Visible : Visibility.Collapsed;
                    RepeatVisibility = Visibility.Visible;
                    PatternStartBackToBackVisibility = Visibility.Visible;
                    break;
                case E_PatternType.RaceTrackQuick:
                    PatternDirectionVisibility = (MainControlService.PatternSwathPatternModel.PatternStartBackToBack == true) ? Visibility.Visible : Visibility.Collapsed;
                    RepeatVisibility = Visibility.Visible;
                    PatternStartBackToBackVisibility = Visibility.Visible;
                    break;
                // The reverse race track offers none of the three options, like Squeeze and
                // BackToBackMulti.
                case E_PatternType.RaceTrackReverse:
                    PatternDirectionVisibility = Visibility.Collapsed;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
            }
        }

        #endregion
    }
}
