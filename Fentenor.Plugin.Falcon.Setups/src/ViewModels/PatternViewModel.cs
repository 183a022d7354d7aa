/*
 * Drives the pattern setup page from the shared PatternSwathPatternModel, together with the liquid
 * or dry-gate swath width in the swath model. UpdateDisplay rebuilds every label, checkbox state
 * and visibility from those models, and it runs at construction and on each
 * PatternSwathPatternViewUpdateEvent. Choosing a pattern type, direction or rotation opens a
 * selection dialog, and the total fields, QuickTrackX swaths and A–B to C distance open numeric
 * dialogs. Each dialog is tagged with a dialog type and seeded with the current value and its
 * bounds. The two toggles write straight to the model and hand it to PatternSwathPatternChange.
 * The page does not change its own checkbox state, which follows the model on the next refresh.
 */
using Prism.Commands;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Fentenor.Enums;
using Prism.Modularity;
using Prism.Regions;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Languages;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Every property below is derived from MainControlService's models, so values set from the
    /// view are overwritten by the next UpdateDisplay.
    /// </summary>
    public class PatternViewModel : CustomViewModelBase
    {
        #region Properties-Backing Fields
        private string _patternTypeText;
        private bool _patternStartBackToBackChecked;
        private Visibility _patternStartBackToBackVisibility;
        private string _patternDirectionText;
        private Visibility _patternDirectionVisibility;
        private string _BackToBackMultiRotationBtnText;
        private string _BackToBackMultiFieldBtnText;
        private Visibility _BackToBackMultiVisibility;
        /// <summary>
        /// The total swath count used here is multiplied by the active swath width to give the
        /// QuickTrackX distance shown in QuickTrackXResultingDistanceText.
        /// </summary>
        private string _quickTrackXTotalSwathsText;
        private string _quickTrackXResultingDistance;
        private string _quickTrackXResultingDistanceText;
        private Visibility _quickTrackXTotalSwathsVisibility;
        private Visibility _repeatVisibility;
        private bool _quickRacetrackRepeatChecked;
        private BitmapImage _patternImage;
        #endregion

        #region Properties
        public string PatternTypeText
        {
            get { return _patternTypeText; }
            set { SetProperty(ref _patternTypeText, value); }
        }
        public bool PatternStartBackToBackChecked
        {
            get { return _patternStartBackToBackChecked; }
            set { SetProperty(ref _patternStartBackToBackChecked, value); }
        }
        public Visibility PatternStartBackToBackVisibility
        {
            get { return _patternStartBackToBackVisibility; }
            set { SetProperty(ref _patternStartBackToBackVisibility, value); }
        }
        public string PatternDirectionText
        {
            get { return _patternDirectionText; }
            set { SetProperty(ref _patternDirectionText, value); }
        }
        public Visibility PatternDirectionVisibility
        {
            get { return _patternDirectionVisibility; }
            set { SetProperty(ref _patternDirectionVisibility, value); }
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
        public Visibility BackToBackMultiVisibility
        {
            get { return _BackToBackMultiVisibility; }
            set { SetProperty(ref _BackToBackMultiVisibility, value); }
        }
        public string QuickTrackXTotalSwathsText
        {
            get { return _quickTrackXTotalSwathsText; }
            set { SetProperty(ref _quickTrackXTotalSwathsText, value); }
        }
        public string QuickTrackXResultingDistance
        {
            get { return _quickTrackXResultingDistance; }
            set { SetProperty(ref _quickTrackXResultingDistance, value); }
        }
        public string QuickTrackXResultingDistanceText
        {
            get { return _quickTrackXResultingDistanceText; }
            set { SetProperty(ref _quickTrackXResultingDistanceText, value); }
        }
        public Visibility QuickTrackXTotalSwathsVisibility
        {
            get { return _quickTrackXTotalSwathsVisibility; }
            set { SetProperty(ref _quickTrackXTotalSwathsVisibility, value); }
        }
        public Visibility RepeatVisibility
        {
            get { return _repeatVisibility; }
            set { SetProperty(ref _repeatVisibility, value); }
        }
        public bool QuickRacetrackRepeatChecked
        {
            get { return _quickRacetrackRepeatChecked; }
            set { SetProperty(ref _quickRacetrackRepeatChecked, value); }
        }
        /// <summary>
        /// The image is rebuilt from the current pattern type on every read rather than taken from
        /// the backing field. Each pattern type maps to one PNG file name in the images folder, and
        /// types without a case take the default branch.
        /// </summary>
        public BitmapImage PatternImage
        {
            get
            {
                string patternImageFile = "";
                switch (MainControlService.PatternSwathPatternModel.PatternType)
                {
                    case E_PatternType.BackToBack:
                        patternImageFile = "BackToBack.png";
                        break;
                    case E_PatternType.RaceTrack:
                        patternImageFile = "RaceTrack.png";
                        break;
                    case E_PatternType.Squeeze:
                        patternImageFile = "Squeeze.png";
                        break;
                    case E_PatternType.Expand:
                        patternImageFile = "Expand.png";
                        break;
                    case E_PatternType.RaceTrackReverse:
                        patternImageFile = "RaceTrackReverse.png";
                        break;
                    case E_PatternType.QuickAB:
                        patternImageFile = "QuickTrackX.png";
                        break;
                    case E_PatternType.QuickRaceTrack:
                        patternImageFile = "RaceTrackQuick.png";
                        break;
                    case E_PatternType.BackToBackSkipPass:
                        patternImageFile = "BackToBackSkip.png";
                        break;
                    default:
                        patternImageFile = null;
                        break;
                }

                // The pack URI resolves against resources compiled into the
                // Fentenor.Plugin.Falcon.Setups assembly, so each file name above must match a
                // resource there.
                return new BitmapImage(new Uri(String.Format("pack://application:,,,/Fentenor.Plugin.Falcon.Setups;component/images/" + patternImageFile), UriKind.Absolute)); ;
            }
            // Assigning any new BitmapImage stores it and raises a change notification. A new
            // instance never equals the old one, so the binding re-reads the getter and picks up
            // the image for the current pattern type.
            set { SetProperty(ref _patternImage, value); }
        }
        #endregion

        #region Constructor, Commands Initializations
        /// <summary>
        /// Subscribing before the first UpdateDisplay ensures model changes published later refresh
        /// the page. The initial UpdateDisplay fills every label and visibility from the models as
        /// they stand at construction.
        /// </summary>
        public PatternViewModel() : base()
        {
            EventAggregator.GetEvent<PatternSwathPatternViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            PatternImage = new BitmapImage();
            UpdateDisplay();
        }

        /// <summary>
        /// INPUTS AND COMMANDS INTIALIZE
        /// </summary>
        public ICommand PatternTypeCommand { get; private set; }
        /// <summary>
        /// Every command here is parameterless and shares the SetupsGlobalMethods.CanExecute gate.
        /// </summary>
        public ICommand PatternStartBackToBackCommand { get; set; }
        public ICommand PatternDirectionCommand { get; private set; }
        public ICommand BackToBackMultiRotationCommand { get; private set; }
        public ICommand BackToBackMultiFieldCommand { get; private set; }
        public ICommand QuickTrackXTotalSwathsCommand { get; private set; }
        public ICommand QuickTrackXDistanceToCCommand { get; private set; }
        public ICommand QuickRacetrackRepeatCommand { get; private set; }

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
        }
        #endregion

        #region Methods
        /// <summary>
        /// Offers eight pattern types in a fixed order with the current type's name passed as the
        /// selection. The list is independent of the current type, so the dialog always shows the
        /// same choices.
        /// </summary>
        private void PatternTypeMethod()
        {
            var options = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>() { E_PatternType.BackToBack.ToName(), E_PatternType.BackToBackSkipPass.ToName(),
                E_PatternType.Expand.ToName(), E_PatternType.QuickAB.ToName(), E_PatternType.RaceTrack.ToName(), E_PatternType.QuickRaceTrack.ToName()
            , E_PatternType.RaceTrackReverse.ToName(), E_PatternType.Squeeze.ToName()});

            var selected = MainControlService.PatternSwathPatternModel.PatternType.ToName();

            // The dialog title comes from the translation table, so a missing key shows whatever
            // TranslationSource returns for it. The PatternType dialog type tells the base dialog
            // handling which setting the chosen name applies to.
            ShowSelectionDialog(E_SelectionDialogType.PatternType, TranslationSource.Instance["Dialog_Title_Pattern"], selected, options);
        }

        /// <summary>
        /// Flips the flag on the shared model, then passes the whole model on, so the change goes
        /// through PatternSwathPatternChange rather than through the checkbox binding. The checkbox
        /// reflects it once UpdateDisplay copies the flag back.
        /// </summary>
        private void PatternStartBackToBackMethod()
        {
            // This flag also decides whether the direction selector shows for RaceTrack and
            // QuickRaceTrack, as set in SetUIControlsVisibility.
            MainControlService.PatternSwathPatternModel.PatternStartBackToBack = !MainControlService.PatternSwathPatternModel.PatternStartBackToBack;

            MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
        }

        /// <summary>
        /// Same toggle-then-publish sequence as PatternStartBackToBackMethod, applied to the
        /// QuickRaceTrack repeat flag.
        /// </summary>
        private void QuickRacetrackRepeatMethod()
        {
            MainControlService.PatternSwathPatternModel.QuickRaceTrackRepeat = !MainControlService.PatternSwathPatternModel.QuickRaceTrackRepeat;

            MainControlService.PatternSwathPatternChange(MainControlService.PatternSwathPatternModel);
        }

        /// <summary>
        /// Only Right and Left are offered. The current direction's name is passed so the dialog
        /// can open on it.
        /// </summary>
        private void PatternDirectionMethod()
        {
            var options = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>() { E_PatternDirection.Right.ToName(), E_PatternDirection.Left.ToName() });

            var selected = MainControlService.PatternSwathPatternModel.PatternDirection.ToName();

            ShowSelectionDialog(E_SelectionDialogType.PatternDirection, TranslationSource.Instance["Dialog_Title_InitialPatternDirection"], selected, options);
        }

        /// <summary>
        /// Offers Vertical then Horizontal for the multi-field back-to-back rotation, seeded with
        /// the model's current rotation.
        /// </summary>
        private void BackToBackMultiRotationMethod()
        {
            var options = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>() {E_BackToBackMultiRotation.Vertical.ToName(),E_BackToBackMultiRotation.Horizontal.ToName() });

            var selected = MainControlService.PatternSwathPatternModel.BackToBackMultiRotation.ToName();

            ShowSelectionDialog(E_SelectionDialogType.PatternB2BRotation, TranslationSource.Instance["Dialog_Title_B2BMultiRotation"], selected, options);
        }

        /// <summary>
        /// Asks for a whole number of fields (HasDecimal is false and there is no unit). The label,
        /// step and min/max bounds are copied from the model's BackToBackMultiTotalFields setting,
        /// so the dialog enforces the model's own range.
        /// </summary>
        private void ShowBackToBackRotationFieldInput()
        {
            var dialogInputData = new NumericDialogInputData()
            {
                TextLabel = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.TextLabel,
                InputData = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.Value,
                UnitLabel = "",
                HasDecimal = false,
                IntervalValue = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.IntervalValue,
                MinValue = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.MinValue,
                MaxValue = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.MaxValue,
            };

            ShowNumericInputDialog(E_NumericDialogType.BackToBackMulti, dialogInputData);
        }

        /// <summary>
        /// Same shape as the fields input, but bound to QuickTrackXSwaths, which is an integer
        /// count with its own label, step and range taken from the model.
        /// </summary>
        private void ShowQuickTrackXTotalSwathsInput()
        {
            var dialogInputData = new NumericDialogInputData()
            {
                TextLabel = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.TextLabel,
                InputData = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value,
                UnitLabel = "",
                HasDecimal = false,
                IntervalValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.IntervalValue,
                MinValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue,
                MaxValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue
            };

            ShowNumericInputDialog(E_NumericDialogType.PatternQuickTrackXTotalSwaths, dialogInputData);
        }

        /// <summary>
        /// Converts the swath count into a distance by multiplying by the active swath width. For
        /// example, a 12 m width and 3 swaths opens the dialog at 36 m. The minimum is width
        /// minimum × swath minimum and the maximum is width maximum × swath maximum.
        /// </summary>
        private void ShowQuickTrackXDistanceToCInput()
        {
            // If the flow mode is neither Liquid nor DryGate, this default-constructed data is
            // what reaches the dialog.
            var dialogInputData = new NumericDialogInputData();
            // Liquid uses LiquidSwathWidth, and the DryGate branch below mirrors it with
            // DryGateSwathWidth. The step is the width's user step, and decimals are allowed
            // because the product is a length.
            if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
            {
                dialogInputData = new NumericDialogInputData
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
                dialogInputData = new NumericDialogInputData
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

            // The distance dialog is raised with the Applications_Flex_SwathsPerPass dialog type,
            // which is what the base dialog handling keys on when the value comes back.
            ShowNumericInputDialog(E_NumericDialogType.Applications_Flex_SwathsPerPass, dialogInputData);
        }

        /// <summary>
        /// Visibilities are set first and then every text and check state is read from the models.
        /// This makes the page fully reflect the models after each call regardless of what the view
        /// wrote.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();

            // Label format is "<translated caption>: <type name>"; the direction and rotation
            // labels below follow the same pattern.
            PatternTypeText = TranslationSource.Instance["Pattern_Text_Pattern"] + ": " + MainControlService.PatternSwathPatternModel.PatternType.ToName();
            // A fresh instance forces the bound image to be re-read from the getter for the
            // current pattern type.
            PatternImage = new BitmapImage();
            PatternDirectionText = TranslationSource.Instance["Pattern_Text_InitialPatternDirection"] + ": " + MainControlService.PatternSwathPatternModel.PatternDirection.ToName();
            BackToBackMultiRotationBtnText = TranslationSource.Instance["Pattern_Text_Rotation"] + ": " + MainControlService.PatternSwathPatternModel.BackToBackMultiRotation.ToName();
            // Shows "<label> = <count>", for example "Swaths = 4" when the model's label is
            // "Swaths" and its value is 4.
            QuickTrackXTotalSwathsText = string.Format("{0} = {1}", MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.TextLabel, MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value.ToString());

            // The translated note takes three placeholders: the swath width, its short unit and
            // the count × width product. Both numbers are formatted with the width's user format
            // specifier. In flow modes other than Liquid and DryGate the text keeps its previous
            // value.
            if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
            {
                // For example, a width of 12.5 with 3 swaths fills the note with 12.5, the unit
                // and 37.5, each formatted as the width's user format specifier dictates.
                QuickTrackXResultingDistanceText = string.Format(TranslationSource.Instance["Pattern_Note_QTXResultingDistance"],
                    MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue.ToString(MainControlService.PatternSwathSwathModel.LiquidSwathWidth.FormatSpecifierUser.ToName()),
                    MainControlService.PatternSwathSwathModel.LiquidSwathWidth.ShortUnit,
                    (MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value * MainControlService.PatternSwathSwathModel.LiquidSwathWidth.UserValue).ToString(MainControlService.PatternSwathSwathModel.LiquidSwathWidth.FormatSpecifierUser.ToName()));
            }
            else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
            {
                QuickTrackXResultingDistanceText = string.Format(TranslationSource.Instance["Pattern_Note_QTXResultingDistance"],
                    MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue.ToString(MainControlService.PatternSwathSwathModel.DryGateSwathWidth.FormatSpecifierUser.ToName()),
                    MainControlService.PatternSwathSwathModel.DryGateSwathWidth.ShortUnit,
                    (MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value * MainControlService.PatternSwathSwathModel.DryGateSwathWidth.UserValue).ToString(MainControlService.PatternSwathSwathModel.DryGateSwathWidth.FormatSpecifierUser.ToName()));
            }

            // Check states are copied from the model last, which is how the toggle commands' model
            // changes become visible.
            BackToBackMultiFieldBtnText = MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.TextLabel + ": " + MainControlService.PatternSwathPatternModel.BackToBackMultiTotalFields.Value.ToString();
            PatternStartBackToBackChecked = MainControlService.PatternSwathPatternModel.PatternStartBackToBack;
            QuickRacetrackRepeatChecked = MainControlService.PatternSwathPatternModel.QuickRaceTrackRepeat;
        }

        /// <summary>
        /// BackToBackMulti controls show only for BackToBackMulti, and the QuickTrackX swath count
        /// shows only for QuickAB. The switch handles the direction, repeat and start-back-to-back
        /// controls per pattern type.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            BackToBackMultiVisibility = MainControlService.PatternSwathPatternModel.PatternType == E_PatternType.BackToBackMulti ? Visibility.Visible : Visibility.Collapsed;
            QuickTrackXTotalSwathsVisibility = MainControlService.PatternSwathPatternModel.PatternType == E_PatternType.QuickAB ? Visibility.Visible : Visibility.Collapsed;

            // The direction selector is always visible for BackToBack, Expand, QuickAB and
            // BackToBackSkipPass. For RaceTrack and QuickRaceTrack it is visible only while
            // PatternStartBackToBack is set. The repeat and start-back-to-back controls show only
            // for QuickAB, RaceTrack and QuickRaceTrack.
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
                case E_PatternType.Squeeze:
                    PatternDirectionVisibility = Visibility.Collapsed;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.RaceTrackReverse:
                    PatternDirectionVisibility = Visibility.Collapsed;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.Expand:
                    PatternDirectionVisibility = Visibility.Visible;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                case E_PatternType.QuickAB:
                    PatternDirectionVisibility = Visibility.Visible;
                    RepeatVisibility = Visibility.Visible;
                    PatternStartBackToBackVisibility = Visibility.Visible;
                    break;
                case E_PatternType.RaceTrack:
                    PatternDirectionVisibility = MainControlService.PatternSwathPatternModel.PatternStartBackToBack ? Visibility.Visible : Visibility.Collapsed;
                    RepeatVisibility = Visibility.Visible;
                    PatternStartBackToBackVisibility = Visibility.Visible;
                    break;
                case E_PatternType.QuickRaceTrack:
                    PatternDirectionVisibility = MainControlService.PatternSwathPatternModel.PatternStartBackToBack ? Visibility.Visible : Visibility.Collapsed;
                    RepeatVisibility = Visibility.Visible;
                    PatternStartBackToBackVisibility = Visibility.Visible;
                    break;
                case E_PatternType.BackToBackSkipPass:
                    PatternDirectionVisibility = Visibility.Visible;
                    RepeatVisibility = Visibility.Collapsed;
                    PatternStartBackToBackVisibility = Visibility.Collapsed;
                    break;
                // Pattern types without a case leave the three visibilities as they were after the
                // previous update.
                default:
                    break;
            }
        }
        #endregion
    }
}
