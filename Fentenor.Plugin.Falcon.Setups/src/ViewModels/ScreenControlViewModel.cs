/*
 * Backs a screen-control settings page. It reads the shared display model and current status on
 * MainControlService and turns them into localized label text, colour-swatch brushes, check states
 * and visibilities. Its commands either open a selection or numeric dialog with the current value,
 * or flip a model flag and pass the whole model to DisplayControlChange. The constructor
 * subscribes UpdateDisplay to DisplayScreenControlViewUpdateEvent, builds the commands and then
 * calls UpdateDisplay once, so the bindings hold values before any event arrives. While
 * InDisplayDimmingReversion is set, UpdateDisplay shows the keep-or-revert question and publishes
 * false on ApplicationMenuEnabledCommand until KeepDimmingMethod or RevertDimmingMethod clears the
 * flag.
 */
using Prism.Commands;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Languages;
using Fentenor.Enums;
using System.Windows;
using System.Collections.ObjectModel;
using System;
using Fentenor.Plugin.Infrastructure.Events;
using System.Windows.Input;
using System.Windows.Media;
using Fentenor.Units;


namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class ScreenControlViewModel : CustomViewModelBase
    {
        #region Text properties

        /// <summary>
        /// Every property in this region is a one-way projection written only by UpdateDisplay or
        /// SetUIControlsVisibility; editing one from the view does not reach the model.
        /// </summary>
        private string _mapOpacityText;
        public string MapOpacityText
        {
            get { return _mapOpacityText; }
            set { SetProperty(ref _mapOpacityText, value); }
        }

        private string _buttonOpacityText;
        public string ButtonOpacityText
        {
            get { return _buttonOpacityText; }
            set { SetProperty(ref _buttonOpacityText, value); }
        }

        private string _modeText;
        public string ModeText
        {
            get { return _modeText; }
            set { SetProperty(ref _modeText, value); }
        }

        private string _orientationText;
        public string OrientationText
        {
            get { return _orientationText; }
            set { SetProperty(ref _orientationText, value); }
        }

        private string _motionText;
        public string MotionText
        {
            get { return _motionText; }
            set { SetProperty(ref _motionText, value); }
        }

        private string _backgroundMapText;
        public string BackgroundMapText
        {
            get { return _backgroundMapText; }
            set { SetProperty(ref _backgroundMapText, value); }
        }

        private string _displayBrightnessText;
        public string DisplayBrightnessText
        {
            get { return _displayBrightnessText; }
            set { SetProperty(ref _displayBrightnessText, value); }
        }

        /// <summary>
        /// Always set to the opposite of RevertingQuestionVisibility, so exactly one of the two
        /// groups is shown at a time.
        /// </summary>
        private Visibility _notRevertingQuestionVisibility;
        public Visibility NotRevertingQuestionVisibility
        {
            get { return _notRevertingQuestionVisibility; }
            set { SetProperty(ref _notRevertingQuestionVisibility, value); }
        }

        private Visibility _revertingQuestionVisibility;
        public Visibility RevertingQuestionVisibility
        {
            get { return _revertingQuestionVisibility; }
            set { SetProperty(ref _revertingQuestionVisibility, value); }
        }

        /// <summary>
        /// Holds the countdown computed at the last UpdateDisplay call; it does not tick on its own
        /// and changes only when UpdateDisplay runs again.
        /// </summary>
        private string _revertingInText;
        public string RevertingInText
        {
            get { return _revertingInText; }
            set { SetProperty(ref _revertingInText, value); }
        }

        private string _myPlaneColorText;
        public string MyPlaneColorText
        {
            get => _myPlaneColorText;
            set => SetProperty(ref _myPlaneColorText, value);
        }

        /// <summary>
        /// Swatch pair for the own-plane colour: the background is the chosen colour itself, and
        /// the foreground is picked in UpdateDisplay for contrast against it.
        /// </summary>
        private Brush _myPlaneColorBackground;
        public Brush MyPlaneColorBackground
        {
            get => _myPlaneColorBackground;
            set => SetProperty(ref _myPlaneColorBackground, value);
        }

        private Brush _myPlaneColorForeground;
        public Brush MyPlaneColorForeground
        {
            get => _myPlaneColorForeground;
            set => SetProperty(ref _myPlaneColorForeground, value);
        }

        private string _paintColorText;
        public string PaintColorText
        {
            get => _paintColorText;
            set => SetProperty(ref _paintColorText, value);
        }

        private Brush _paintColorBackground;
        public Brush PaintColorBackground
        {
            get => _paintColorBackground;
            set => SetProperty(ref _paintColorBackground, value);
        }

        private Brush _paintColorForeground;
        public Brush PaintColorForeground
        {
            get => _paintColorForeground;
            set => SetProperty(ref _paintColorForeground, value);
        }

        private string _partnerColorText;
        public string PartnerColorText
        {
            get => _partnerColorText;
            set => SetProperty(ref _partnerColorText, value);
        }

        private Brush _partnerColorBackground;
        public Brush PartnerColorBackground
        {
            get => _partnerColorBackground;
            set => SetProperty(ref _partnerColorBackground, value);
        }

        private Brush _partnerColorForeground;
        public Brush PartnerColorForeground
        {
            get => _partnerColorForeground;
            set => SetProperty(ref _partnerColorForeground, value);
        }

        private string _guidanceColorText;
        public string GuidanceColorText
        {
            get => _guidanceColorText;
            set => SetProperty(ref _guidanceColorText, value);
        }

        private Brush _guidanceColorBackground;
        public Brush GuidanceColorBackground
        {
            get => _guidanceColorBackground;
            set => SetProperty(ref _guidanceColorBackground, value);
        }

        private Brush _guidanceColorForeground;
        public Brush GuidanceColorForeground
        {
            get => _guidanceColorForeground;
            set => SetProperty(ref _guidanceColorForeground, value);
        }

        private string _ADSBPlaneColorText;
        public string ADSBPlaneColorText
        {
            get => _ADSBPlaneColorText;
            set => SetProperty(ref _ADSBPlaneColorText, value);
        }

        private Brush _ADSBPlaneColorBackground;
        public Brush ADSBPlaneColorBackground
        {
            get => _ADSBPlaneColorBackground;
            set => SetProperty(ref _ADSBPlaneColorBackground, value);
        }

        private Brush _ADSBPlaneColorForeground;
        public Brush ADSBPlaneColorForeground
        {
            get => _ADSBPlaneColorForeground;
            set => SetProperty(ref _ADSBPlaneColorForeground, value);
        }

        private string _ADSBPlaneTextColorText;
        public string ADSBPlaneTextColorText
        {
            get => _ADSBPlaneTextColorText;
            set => SetProperty(ref _ADSBPlaneTextColorText, value);
        }

        /// <summary>
        /// For the ADS-B text colour the roles are swapped: the chosen colour is the foreground,
        /// and this background is picked for contrast, White or DarkGreen.
        /// </summary>
        private Brush _ADSBPlaneTextColorBackground;
        public Brush ADSBPlaneTextColorBackground
        {
            get => _ADSBPlaneTextColorBackground;
            set => SetProperty(ref _ADSBPlaneTextColorBackground, value);
        }

        private Brush _ADSBPlaneTextColorForeground;
        public Brush ADSBPlaneTextColorForeground
        {
            get => _ADSBPlaneTextColorForeground;
            set => SetProperty(ref _ADSBPlaneTextColorForeground, value);
        }

        /// <summary>
        /// Mirrors DisplayControlModel.ShowNearestSwath; the toggle command changes the model, and
        /// this flag follows only on the next UpdateDisplay.
        /// </summary>
        private bool _showNearestSwathlineChecked;
        public bool ShowNearestSwathlineChecked
        {
            get => _showNearestSwathlineChecked;
            set => SetProperty(ref _showNearestSwathlineChecked, value);
        }

        private bool _clearTracksChecked;
        public bool ClearTracksChecked
        {
            get => _clearTracksChecked;
            set => SetProperty(ref _clearTracksChecked, value);
        }

        private string _clearTrackTimeText;
        public string ClearTrackTimeText
        {
            get => _clearTrackTimeText;
            set => SetProperty(ref _clearTrackTimeText, value);
        }

        /// <summary>
        /// Visible only while ClearPlaneTracks is true, so the track-time entry appears only when
        /// track clearing is switched on.
        /// </summary>
        private Visibility _clearTrackTimeVisibility;
        public Visibility ClearTrackTimeVisibility
        {
            get => _clearTrackTimeVisibility;
            set => SetProperty(ref _clearTrackTimeVisibility, value);
        }
        #endregion

        /// <summary>
        /// The order matters: the subscription comes first so no update is missed, then the
        /// commands are built, then the first refresh fills every bound property.
        /// </summary>
        public ScreenControlViewModel(IDialogCoordinator dialogCoordinator)
        {
            #region Event registrations

            // Any publisher of this event triggers a full refresh of all labels, brushes and
            // visibilities from the model.
            EventAggregator.GetEvent<DisplayScreenControlViewUpdateEvent>().Subscribe(UpdateDisplay); 
            #endregion

            IntializeCommands();

            // Called here so the page never binds to unset text, and so the application-menu
            // enabled state is published as soon as the page is built.
            UpdateDisplay();
        }

        #region Commands

        /// <summary>
        /// Each command is assigned once in IntializeCommands and not replaced afterwards.
        /// </summary>
        public ICommand ModeCommand { get; private set; }

        public ICommand OrientationCommand { get; private set; }

        public ICommand MotionCommand { get; private set; }

        public ICommand BackgroundMapCommand { get; private set; }

        public ICommand DisplayBrightnessCommand { get; private set; }

        public ICommand KeepDimmingCommand { get; private set; }

        public ICommand RevertDimmingCommand { get; private set; }

        public ICommand MapOpacityCommand { get; private set; }

        public ICommand ButtonOpacityCommand { get; private set; }

        public ICommand MyPlaneColorCommand { get; private set; }

        public ICommand PaintColorCommand { get; private set; }

        public ICommand PartnerColorCommand { get; private set; }

        public ICommand GuidanceColorCommand { get; private set; }

        public ICommand ADSBPlaneColorCommand { get; private set; }

        public ICommand ADSBPlaneTextColorCommand { get; private set; }

        /// <summary>
        /// These three drive the nearest-swath and track-clearing check boxes and the track-time
        /// entry; they are built last in IntializeCommands.
        /// </summary>
        public ICommand ShowNearestSwathlineCommand { get; set; }

        public ICommand ClearTracksCommand { get; set; }

        public ICommand ClearTrackTimeCommand { get; set; }


        #endregion

        #region Methods

        /// <summary>
        /// Every command shares SetupsGlobalMethods.CanExecute as its guard, so one rule enables or
        /// disables the whole page.
        /// </summary>
        private void IntializeCommands()
        {
            ModeCommand = new DelegateCommand(ModeMethod, SetupsGlobalMethods.CanExecute);
            OrientationCommand = new DelegateCommand(OrientationMethod, SetupsGlobalMethods.CanExecute);
            MotionCommand = new DelegateCommand(MotionMethod, SetupsGlobalMethods.CanExecute);
            BackgroundMapCommand = new DelegateCommand(BackgroundMapMethod, SetupsGlobalMethods.CanExecute);
            DisplayBrightnessCommand = new DelegateCommand(DisplayBrightnessMethod, SetupsGlobalMethods.CanExecute);
            KeepDimmingCommand = new DelegateCommand(KeepDimmingMethod, SetupsGlobalMethods.CanExecute);
            RevertDimmingCommand = new DelegateCommand(RevertDimmingMethod, SetupsGlobalMethods.CanExecute);
            MapOpacityCommand = new DelegateCommand(MapOpacityMethod, SetupsGlobalMethods.CanExecute);
            ButtonOpacityCommand = new DelegateCommand(ButtonOpacityMethod, SetupsGlobalMethods.CanExecute);
            MyPlaneColorCommand = new DelegateCommand(MyPlaneColorMethod, SetupsGlobalMethods.CanExecute);
            PaintColorCommand = new DelegateCommand(PaintColorMethod, SetupsGlobalMethods.CanExecute);
            PartnerColorCommand = new DelegateCommand(PartnerColorMethod, SetupsGlobalMethods.CanExecute);
            GuidanceColorCommand = new DelegateCommand(GuidanceColorMethod, SetupsGlobalMethods.CanExecute);
            ADSBPlaneColorCommand = new DelegateCommand(ADSBPlaneColorMethod, SetupsGlobalMethods.CanExecute);
            ADSBPlaneTextColorCommand = new DelegateCommand(ADSBPlaneTextColorMethod, SetupsGlobalMethods.CanExecute);

            // This is the same status-change call RevertDimmingMethod makes after restoring the
            // brightness, so building this view model also marks the display-dimming status as
            // changed.
            MainControlService.CurrentStatus.StatusChanges.SetDisplayDimming.SetStatusChange();

            ShowNearestSwathlineCommand = new DelegateCommand(ShowNearestSwathlineMethod, SetupsGlobalMethods.CanExecute);
            ClearTracksCommand = new DelegateCommand(ClearTracksMethod, SetupsGlobalMethods.CanExecute);
            ClearTrackTimeCommand = new DelegateCommand(ClearTrackTimeMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Hands the model's ClearTracksTime object straight to the numeric dialog, unlike the
        /// opacity methods, which build a fresh percent value from a stored fraction.
        /// </summary>
        private void ClearTrackTimeMethod()
        {
            var numericDialogInputData = new NumericDialogInputData(MainControlService.DisplayControlModel.ClearTracksTime);
            ShowNumericInputDialog(E_NumericDialogType.DisplayPlaneTrackTime, numericDialogInputData);
        }

        /// <summary>
        /// Inverts the flag on the live model, then passes the whole model to DisplayControlChange.
        /// UpdateDisplay is not called here, so ClearTracksChecked and ClearTrackTimeVisibility
        /// catch up only when UpdateDisplay next runs.
        /// </summary>
        private void ClearTracksMethod()
        {
            MainControlService.DisplayControlModel.ClearPlaneTracks 
                = !MainControlService.DisplayControlModel.ClearPlaneTracks;
            MainControlService.DisplayControlChange(
                MainControlService.DisplayControlModel);
        }

        /// <summary>
        /// Same pattern as ClearTracksMethod: invert the flag on the shared model, then hand the
        /// full model to DisplayControlChange.
        /// </summary>
        private void ShowNearestSwathlineMethod()
        {
            MainControlService.DisplayControlModel.ShowNearestSwath
                = !MainControlService.DisplayControlModel.ShowNearestSwath;
            MainControlService.DisplayControlChange(
                MainControlService.DisplayControlModel);
        }

        /// <summary>
        /// Each colour command offers the full GlobalBrushes.ColorList and passes the current
        /// colour's name as the starting selection; the dialog type tells the receiver which model
        /// colour to change.
        /// </summary>
        private void MyPlaneColorMethod()
        {
            ObservableCollection<string> lines = 
                SetupsGlobalMethods.ConvertToObservableCollection(GlobalBrushes.ColorList, true);

            string value = MainControlService.DisplayControlModel.MyPlane.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.DisplayMyPlaneColor,
                TranslationSource.Instance["Dialog_Title_PlaneColorMy"],
                value,
                lines);
        }

        /// <summary>
        /// Identical to MyPlaneColorMethod except for the dialog type, the title key and the source
        /// field, PaintColor.
        /// </summary>
        private void PaintColorMethod()
        {
            ObservableCollection<string> lines =
                SetupsGlobalMethods.ConvertToObservableCollection(GlobalBrushes.ColorList, true);

            string value = MainControlService.DisplayControlModel.PaintColor.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.DisplayPaintColor,
                TranslationSource.Instance["Dialog_Title_PaintColor"],
                value,
                lines);
        }

        /// <summary>
        /// Uses the ADSBPlanes colour as the starting selection, under its own dialog type and
        /// title.
        /// </summary>
        private void ADSBPlaneColorMethod()
        {
            ObservableCollection<string> lines =
                SetupsGlobalMethods.ConvertToObservableCollection(GlobalBrushes.ColorList, true);

            string value = MainControlService.DisplayControlModel.ADSBPlanes.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.DisplayADSBPlaneColor,
                TranslationSource.Instance["Dialog_Title_PlaneColorADSB"],
                value,
                lines);
        }

        /// <summary>
        /// Offers the same list for the ADS-B label colour. UpdateDisplay shows this one as
        /// foreground text, not as a swatch background.
        /// </summary>
        private void ADSBPlaneTextColorMethod()
        {
            ObservableCollection<string> lines =
                SetupsGlobalMethods.ConvertToObservableCollection(GlobalBrushes.ColorList, true);

            string value = MainControlService.DisplayControlModel.ADSBPlanesText.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.DisplayADSBPlaneTextColor,
                TranslationSource.Instance["Dialog_Title_ADSBInTextColor"],
                value,
                lines);
        }

        /// <summary>
        /// Starts from the GuidanceLine colour, under its own dialog type and title.
        /// </summary>
        private void GuidanceColorMethod()
        {
            ObservableCollection<string> lines =
                SetupsGlobalMethods.ConvertToObservableCollection(GlobalBrushes.ColorList, true);

            string value = MainControlService.DisplayControlModel.GuidanceLine.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.DisplayGuidanceLineColor,
                TranslationSource.Instance["Dialog_Title_GuidanceLineColor"],
                value,
                lines);
        }

        /// <summary>
        /// Starts from the PartnerPlanes colour. Its title key differs from the one UpdateDisplay
        /// uses for the label.
        /// </summary>
        private void PartnerColorMethod()
        {
            ObservableCollection<string> lines =
                SetupsGlobalMethods.ConvertToObservableCollection(GlobalBrushes.ColorList, true);

            string value = MainControlService.DisplayControlModel.PartnerPlanes.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.DisplayPartnerPlaneColor,
                TranslationSource.Instance["Dialog_Title_PlaneColorPartner"],
                value,
                lines);
        }

        /// <summary>
        /// Accepts the new brightness by ending the reversion without touching DisplayDimming. The
        /// refresh then hides the question and publishes true so the menu is usable again.
        /// </summary>
        private void KeepDimmingMethod()
        {
            MainControlService.CurrentStatus.InDisplayDimmingReversion = false;
            UpdateDisplay();
        }

        /// <summary>
        /// The flag is cleared before UpdateDisplay, so the refresh re-enables the menu. The saved
        /// ReversionDisplayDimmming value is written back into DisplayDimming, and the change is
        /// flagged through the same status-change call used in IntializeCommands.
        /// </summary>
        private void RevertDimmingMethod()
        {
            MainControlService.CurrentStatus.InDisplayDimmingReversion = false;
            MainControlService.CurrentStatus.DisplayDimming.Value
                = (MainControlService.CurrentStatus.ReversionDisplayDimmming);
            MainControlService.CurrentStatus.StatusChanges.SetDisplayDimming.SetStatusChange();
            UpdateDisplay();
        }

        /// <summary>
        /// The model stores opacity as a fraction while the dialog edits a percent; for example, a
        /// stored 0.75 opens as 75.
        /// </summary>
        void MapOpacityMethod()
        {
            var sLDouble = new SLDouble(
                TranslationSource.Instance["ScreenControl_Name_MapOpacity"],
                MainControlService.DisplayControlModel.MapOpacity * 100,
                E_ValueUnitTypes.Percent,
                E_ValueLimitType.Limited,
                E_ValueLimitType.Limited,
                10,
                100,
                5);

            var numericDialogInputData = new NumericDialogInputData(sLDouble);
            ShowNumericInputDialog(E_NumericDialogType.MapOpacity, numericDialogInputData);
        }

        /// <summary>
        /// Differs from MapOpacityMethod only in the name key, the source field ButtonOpacity and
        /// 40 in place of 10; a stored 0.6 opens as 60.
        /// </summary>
        void ButtonOpacityMethod()
        {
            var sLDouble = new SLDouble(
                TranslationSource.Instance["ScreenControl_Name_ButtonOpacity"],
                MainControlService.DisplayControlModel.ButtonOpacity * 100,
                E_ValueUnitTypes.Percent,
                E_ValueLimitType.Limited,
                E_ValueLimitType.Limited,
                40,
                100,
                5);

            var numericDialogInputData = new NumericDialogInputData(sLDouble);
            ShowNumericInputDialog(E_NumericDialogType.ButtonOpacity, numericDialogInputData);
        }

        /// <summary>
        /// Passes the live DisplayDimming status object itself to the dialog, rather than a copy
        /// built here.
        /// </summary>
        private void DisplayBrightnessMethod()
        {
            var numericDialogInputData = new NumericDialogInputData(MainControlService.CurrentStatus.DisplayDimming);            
            ShowNumericInputDialog(E_NumericDialogType.DisplayLCDBrightness, numericDialogInputData);
        }

        /// <summary>
        /// Only two modes are offered, and the current one is passed by its display name so the
        /// dialog can preselect it.
        /// </summary>
        void ModeMethod()
        {
            ObservableCollection<string> lines = SetupsGlobalMethods.ConvertToObservableCollection(new System.Collections.Generic.List<string>()
            {
                E_ScreenDisplayMode.Normal.ToName(),
                E_ScreenDisplayMode.Night.ToName()
            },
            true);

            string screenConfigurationKey = MainControlService.DisplayControlModel.DisplayMode.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.DisplayMode,
                TranslationSource.Instance["Dialog_Title_DisplayMode"],
                screenConfigurationKey,
                lines);
        }

        /// <summary>
        /// Offers three orientations in a fixed order; the current orientation's name is the
        /// starting selection.
        /// </summary>
        void OrientationMethod()
        {
            ObservableCollection<string> lines = SetupsGlobalMethods.ConvertToObservableCollection(new System.Collections.Generic.List<string>()
            {
                E_ScreenOrientation.NorthUp.ToName(),
                E_ScreenOrientation.NorthFacingFlying.ToName(),
                E_ScreenOrientation.FlyingFacingNorth.ToName()
            },
            true);

            string screenConfigurationKey = MainControlService.DisplayControlModel.ScreenOrientation.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayOrientation,
                TranslationSource.Instance["Dialog_Title_DisplayOrientation"],
                screenConfigurationKey,
                lines);
        }

        /// <summary>
        /// The only selection call in this class that passes two extra arguments, -1 and 1, after
        /// the list.
        /// </summary>
        void MotionMethod()
        {
            ObservableCollection<string> lines = SetupsGlobalMethods.ConvertToObservableCollection(new System.Collections.Generic.List<string>()
            {
                E_ScreenMotion.Stationary.ToName(),
                E_ScreenMotion.Push.ToName(),
                E_ScreenMotion.Pull.ToName()
            },
            true);

            string screenConfigurationKey = MainControlService.DisplayControlModel.ScreenMotion.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayMotion,
                TranslationSource.Instance["Dialog_Title_DisplayMotion"],
                screenConfigurationKey,
                lines,
                -1,
                1);

        }

        /// <summary>
        /// Offers four background maps; the current map's name is the starting selection.
        /// </summary>
        void BackgroundMapMethod()
        {
            ObservableCollection<string> lines = SetupsGlobalMethods.ConvertToObservableCollection(new System.Collections.Generic.List<string>()
            {
                E_BackgroundMap.None.ToName(),
                E_BackgroundMap.StreetMap.ToName(),
                E_BackgroundMap.GoogleStandard.ToName(),
                E_BackgroundMap.Satellite.ToName()
            },
            true);

            string screenConfigurationKey = MainControlService.DisplayControlModel.BackgroundMap.ToName();

            ShowSelectionDialog(
                E_SelectionDialogType.BackgroundMap,
                TranslationSource.Instance["Dialog_Title_BackgroundMap"],
                screenConfigurationKey,
                lines);
        }

        /// <summary>
        /// Rebuilds every bound value from MainControlService. It runs at construction, on each
        /// DisplayScreenControlViewUpdateEvent and after the keep and revert commands. Visibility
        /// is set before the menu state is published, and the texts come after.
        /// </summary>
        void UpdateDisplay()
        {
            ErrorCheck();

            SetUIControlsVisibility();

            // Until reverted or kept - the auxilliary menu control will not function
            if (MainControlService.CurrentStatus.InDisplayDimmingReversion)
            {
                // Set the indicator on the AuxMenu to false to tell it not to allow access until the questions are answered
                EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(false);
            }
            else
            {
                // Set the indicator on the AuxMenu to true to tell it to allow access
                EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(true);
            }

            // Shows 10 seconds minus the time elapsed since DisplayDimmingReversionStartTime; a
            // start 3.5 seconds ago gives 6.5. The value is computed on every refresh, even when
            // no reversion is in progress.
            RevertingInText = string.Format(TranslationSource.Instance["ScreenControl_Label_Reverting"],
                (10.0 - (DateTime.Now - MainControlService.CurrentStatus.DisplayDimmingReversionStartTime).TotalSeconds));
            // Reuses the dialog title key as the label prefix and appends ": " and the mode name,
            // so the label and the dialog share one translation.
            ModeText = string.Format(TranslationSource.Instance["Dialog_Title_DisplayMode"] + ": {0}", MainControlService.DisplayControlModel.DisplayMode.ToName());
            OrientationText = string.Format(TranslationSource.Instance["ScreenControl_Text_ScreenOrientation"] + ": {0}", MainControlService.DisplayControlModel.ScreenOrientation.ToName());
            MotionText = string.Format(TranslationSource.Instance["ScreenControl_Text_ScreenMotion"] + ": {0}", MainControlService.DisplayControlModel.ScreenMotion.ToName());
            BackgroundMapText = string.Format(TranslationSource.Instance["Dialog_Title_BackgroundMap"] + ": {0}", MainControlService.DisplayControlModel.BackgroundMap.ToName());
            // The brightness label comes from the status object's own FormattedText, not from a
            // format string here.
            DisplayBrightnessText = MainControlService.CurrentStatus.DisplayDimming.FormattedText();

            // Converts the stored fraction back to a percent for display, so 0.5 reads as "50%";
            // ToString uses the current culture.
            MapOpacityText = string.Format(TranslationSource.Instance["ScreenControl_Name_MapOpacity"] + " = {0}%",
                (MainControlService.DisplayControlModel.MapOpacity * 100.0).ToString());

            ButtonOpacityText = string.Format(TranslationSource.Instance["ScreenControl_Name_ButtonOpacity"] + " = {0}%",
               (MainControlService.DisplayControlModel.ButtonOpacity * 100.0).ToString());

            // Each colour row follows the same three steps: the text label, the background from
            // ConvertFromEnum, then a contrasting foreground picked by the switch.
            MyPlaneColorText = string.Format(TranslationSource.Instance["Dialog_Title_PlaneColorMy"] + " = {0}", MainControlService.DisplayControlModel.MyPlane.ToName());
            MyPlaneColorBackground = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.MyPlane);
            // Dark colours get white text and light colours get DarkText. A colour listed in
            // neither group leaves the foreground at its previous value, or null before the first
            // match.
            switch (MainControlService.DisplayControlModel.MyPlane)
            {
                case E_GlobalBrush.Black:
                case E_GlobalBrush.Blue:
                case E_GlobalBrush.BlueViolet:
                case E_GlobalBrush.Chocolate:
                case E_GlobalBrush.DarkGoldenRod:
                case E_GlobalBrush.DarkOrange:
                case E_GlobalBrush.DodgerBlue:
                case E_GlobalBrush.Firebrick:
                case E_GlobalBrush.MidnightBlue:
                case E_GlobalBrush.Navy:
                case E_GlobalBrush.Purple:
                case E_GlobalBrush.Red:
                    MyPlaneColorForeground = GlobalBrushes.White;
                    break;
                case E_GlobalBrush.DarkKhaki:
                case E_GlobalBrush.HotPink:
                case E_GlobalBrush.LightGray:
                case E_GlobalBrush.Yellow:
                    MyPlaneColorForeground = GlobalBrushes.DarkText;
                    break;
            }

            // Same colour-to-contrast mapping as for the own plane, applied to PaintColor.
            PaintColorText = string.Format(TranslationSource.Instance["Dialog_Title_PaintColor"] + " = {0}", MainControlService.DisplayControlModel.PaintColor.ToName());
            PaintColorBackground = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.PaintColor);
            switch (MainControlService.DisplayControlModel.PaintColor)
            {
                case E_GlobalBrush.Black:
                case E_GlobalBrush.Blue:
                case E_GlobalBrush.BlueViolet:
                case E_GlobalBrush.Chocolate:
                case E_GlobalBrush.DarkGoldenRod:
                case E_GlobalBrush.DarkOrange:
                case E_GlobalBrush.DodgerBlue:
                case E_GlobalBrush.Firebrick:
                case E_GlobalBrush.MidnightBlue:
                case E_GlobalBrush.Navy:
                case E_GlobalBrush.Purple:
                case E_GlobalBrush.Red:
                    PaintColorForeground = GlobalBrushes.White;
                    break;
                case E_GlobalBrush.DarkKhaki:
                case E_GlobalBrush.HotPink:
                case E_GlobalBrush.LightGray:
                case E_GlobalBrush.Yellow:
                    PaintColorForeground = GlobalBrushes.DarkText;
                    break;
            }

            // The label uses a ScreenControl_Text key, while PartnerColorMethod titles its dialog
            // with a Dialog_Title key.
            PartnerColorText = string.Format(TranslationSource.Instance["ScreenControl_Text_PlanesColorPartner"] + " = {0}", MainControlService.DisplayControlModel.PartnerPlanes.ToName());
            PartnerColorBackground = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.PartnerPlanes);
            switch (MainControlService.DisplayControlModel.PartnerPlanes)
            {
                case E_GlobalBrush.Black:
                case E_GlobalBrush.Blue:
                case E_GlobalBrush.BlueViolet:
                case E_GlobalBrush.Chocolate:
                case E_GlobalBrush.DarkGoldenRod:
                case E_GlobalBrush.DarkOrange:
                case E_GlobalBrush.DodgerBlue:
                case E_GlobalBrush.Firebrick:
                case E_GlobalBrush.MidnightBlue:
                case E_GlobalBrush.Navy:
                case E_GlobalBrush.Purple:
                case E_GlobalBrush.Red:
                    PartnerColorForeground = GlobalBrushes.White;
                    break;
                case E_GlobalBrush.DarkKhaki:
                case E_GlobalBrush.HotPink:
                case E_GlobalBrush.LightGray:
                case E_GlobalBrush.Yellow:
                    PartnerColorForeground = GlobalBrushes.DarkText;
                    break;
            }

            // Guidance-line row, with the same text, background and contrast steps.
            GuidanceColorText = string.Format(TranslationSource.Instance["Dialog_Title_GuidanceLineColor"] + " = {0}", MainControlService.DisplayControlModel.GuidanceLine.ToName());
            GuidanceColorBackground = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.GuidanceLine);
            switch (MainControlService.DisplayControlModel.GuidanceLine)
            {
                case E_GlobalBrush.Black:
                case E_GlobalBrush.Blue:
                case E_GlobalBrush.BlueViolet:
                case E_GlobalBrush.Chocolate:
                case E_GlobalBrush.DarkGoldenRod:
                case E_GlobalBrush.DarkOrange:
                case E_GlobalBrush.DodgerBlue:
                case E_GlobalBrush.Firebrick:
                case E_GlobalBrush.MidnightBlue:
                case E_GlobalBrush.Navy:
                case E_GlobalBrush.Purple:
                case E_GlobalBrush.Red:
                    GuidanceColorForeground = GlobalBrushes.White;
                    break;
                case E_GlobalBrush.DarkKhaki:
                case E_GlobalBrush.HotPink:
                case E_GlobalBrush.LightGray:
                case E_GlobalBrush.Yellow:
                    GuidanceColorForeground = GlobalBrushes.DarkText;
                    break;
            }

            // ADS-B plane row: the label uses a ScreenControl_Text key, and the swatch and
            // contrast follow the same mapping as the rows above.
            ADSBPlaneColorText = string.Format(TranslationSource.Instance["ScreenControl_Text_PlanesColorADSB"] + " = {0}", MainControlService.DisplayControlModel.ADSBPlanes.ToName());
            ADSBPlaneColorBackground = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.ADSBPlanes);
            switch (MainControlService.DisplayControlModel.ADSBPlanes)
            {
                case E_GlobalBrush.Black:
                case E_GlobalBrush.Blue:
                case E_GlobalBrush.BlueViolet:
                case E_GlobalBrush.Chocolate:
                case E_GlobalBrush.DarkGoldenRod:
                case E_GlobalBrush.DarkOrange:
                case E_GlobalBrush.DodgerBlue:
                case E_GlobalBrush.Firebrick:
                case E_GlobalBrush.MidnightBlue:
                case E_GlobalBrush.Navy:
                case E_GlobalBrush.Purple:
                case E_GlobalBrush.Red:
                    ADSBPlaneColorForeground = GlobalBrushes.White;
                    break;
                case E_GlobalBrush.DarkKhaki:
                case E_GlobalBrush.HotPink:
                case E_GlobalBrush.LightGray:
                case E_GlobalBrush.Yellow:
                    ADSBPlaneColorForeground = GlobalBrushes.DarkText;
                    break;
            }

            // Here the chosen colour becomes the foreground, so the preview shows coloured text on
            // a contrasting background.
            ADSBPlaneTextColorText = string.Format(TranslationSource.Instance["ScreenControl_Text_ADSBTextColor"] + " = {0}", MainControlService.DisplayControlModel.ADSBPlanesText.ToName());
            ADSBPlaneTextColorForeground = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.ADSBPlanesText);
            // Same dark and light grouping as the other rows, but it sets the background, and
            // light colours get DarkGreen instead of DarkText.
            switch (MainControlService.DisplayControlModel.ADSBPlanesText)
            {
                case E_GlobalBrush.Black:
                case E_GlobalBrush.Blue:
                case E_GlobalBrush.BlueViolet:
                case E_GlobalBrush.Chocolate:
                case E_GlobalBrush.DarkGoldenRod:
                case E_GlobalBrush.DarkOrange:
                case E_GlobalBrush.DodgerBlue:
                case E_GlobalBrush.Firebrick:
                case E_GlobalBrush.MidnightBlue:
                case E_GlobalBrush.Navy:
                case E_GlobalBrush.Purple:
                case E_GlobalBrush.Red:
                    ADSBPlaneTextColorBackground = GlobalBrushes.White;
                    break;
                case E_GlobalBrush.DarkKhaki:
                case E_GlobalBrush.HotPink:
                case E_GlobalBrush.LightGray:
                case E_GlobalBrush.Yellow:
                    ADSBPlaneTextColorBackground = GlobalBrushes.DarkGreen;
                    break;
            }

            // The check states and the track-time text are copied from the model last, so a toggle
            // command's change shows up on the next refresh.
            ShowNearestSwathlineChecked = MainControlService.DisplayControlModel.ShowNearestSwath;
            ClearTracksChecked = MainControlService.DisplayControlModel.ClearPlaneTracks;
            ClearTrackTimeText = MainControlService.DisplayControlModel.ClearTracksTime.FormattedText();
        }


        /// <summary>
        /// Runs first in every UpdateDisplay call; its body is empty.
        /// </summary>
        void ErrorCheck()
        {
            // None for now
        }

        /// <summary>
        /// Called from UpdateDisplay before the menu-enabled event is published. Both question
        /// visibilities come from the single InDisplayDimmingReversion flag.
        /// </summary>
        void SetUIControlsVisibility()
        {
            // Set visibility of controls based on reversion
            RevertingQuestionVisibility = MainControlService.CurrentStatus.InDisplayDimmingReversion ? Visibility.Visible : Visibility.Collapsed;
            NotRevertingQuestionVisibility = MainControlService.CurrentStatus.InDisplayDimmingReversion ? Visibility.Collapsed : Visibility.Visible;

            // Tied to the same ClearPlaneTracks flag that ClearTracksMethod toggles, so the time
            // entry shows and hides with the check box after a refresh.
            ClearTrackTimeVisibility = MainControlService.DisplayControlModel.ClearPlaneTracks 
                ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion Methods
    }
}
