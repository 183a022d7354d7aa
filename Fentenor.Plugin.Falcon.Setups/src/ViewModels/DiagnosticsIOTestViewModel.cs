/*
 * Turns the controller's current IO test status into the brushes, pulse text and visibility values
 * that a diagnostics screen binds to. The constructor subscribes UpdateDisplay to
 * DiagnosticsIOTestViewUpdateEvent and also calls it once, so the properties are filled before any
 * event arrives. Each refresh reads MainControlService.CurrentStatus, maps each input circuit
 * state to a color, builds the encoder pulse text and then sets control visibility. The
 * sensedDualEncoder flag is shared by the text and visibility steps, and once set it stays set for
 * the life of the instance.
 */
using System;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Windows;
using System.Windows.Media;
using Fentenor.Enums;
namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class DiagnosticsIOTestViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Set to true the first time a refresh sees a nonzero inner ring count or the encoder
        /// button input at IC_LOW. Nothing in this class sets it back to false, so the two-ring
        /// text and the encoder button stay shown even if later readings return to zero.
        /// </summary>
        private bool sensedDualEncoder;

        #region Properties

        #region String properties
        private string _encoderText;

        /// <summary>
        /// Holds one of two layouts, chosen in UpdateDisplay: a single line with the outer ring
        /// count under the encoder pulses label, or two CRLF-separated lines with the outer and
        /// inner ring counts.
        /// </summary>
        public string EncoderText
        {
            get { return _encoderText; }
            set { SetProperty(ref _encoderText, value); }
        }

        private string _innerRingText;

        public string InnerRingText
        {
            get { return _innerRingText; }
            set { SetProperty(ref _innerRingText, value); }
        }
        #endregion

        #region Color properties
        /// <summary>
        /// The increment, decrement and encoder button colors use a two-way map: Red when the input
        /// is IC_LOW and Green for any other state, IC_UNDEFINED included.
        /// </summary>
        private Brush _incrementBackColor;

        public Brush IncrementBackColor
        {
            get { return _incrementBackColor; }
            set { SetProperty(ref _incrementBackColor, value); }
        }

        private Brush _decrementBackColor;

        public Brush DecrementBackColor
        {
            get { return _decrementBackColor; }
            set { SetProperty(ref _decrementBackColor, value); }
        }

        private Brush _encoderButtonBackColor;

        public Brush EncoderButtonBackColor
        {
            get { return _encoderButtonBackColor; }
            set { SetProperty(ref _encoderButtonBackColor, value); }
        }

        /// <summary>
        /// Unlike the other colors, this one comes from a boolean rather than a circuit state. It
        /// is Blue while FalconGateBoomFlowing is true and Gray otherwise.
        /// </summary>
        private Brush _gateBoomBackColor;

        public Brush GateBoomBackColor
        {
            get { return _gateBoomBackColor; }
            set { SetProperty(ref _gateBoomBackColor, value); }
        }

        /// <summary>
        /// The four pilot valve colors come from PilotInputCircuitStateList entries 0 to 3, one
        /// index per property. They use a three-way map: Gray for IC_UNDEFINED, Red for IC_LOW and
        /// Green otherwise.
        /// </summary>
        private Brush _pilotBoomValve1Color;

        public Brush PilotBoomValve1Color
        {
            get { return _pilotBoomValve1Color; }
            set { SetProperty(ref _pilotBoomValve1Color, value); }
        }

        private Brush _pilotBoomValve2Color;

        public Brush PilotBoomValve2Color
        {
            get { return _pilotBoomValve2Color; }
            set { SetProperty(ref _pilotBoomValve2Color, value); }
        }

        private Brush _pilotBoomValve3Color;

        public Brush PilotBoomValve3Color
        {
            get { return _pilotBoomValve3Color; }
            set { SetProperty(ref _pilotBoomValve3Color, value); }
        }

        private Brush _pilotBoomValve4Color;

        public Brush PilotBoomValve4Color
        {
            get { return _pilotBoomValve4Color; }
            set { SetProperty(ref _pilotBoomValve4Color, value); }
        }

        /// <summary>
        /// The four feedback colors come from ValveFeedbackCircuitStateList entries 0 to 3, using
        /// the same Gray, Red and Green three-way map as the pilot valves.
        /// </summary>
        private Brush _valveFeedback1Color;

        public Brush ValveFeedback1Color
        {
            get { return _valveFeedback1Color; }
            set { SetProperty(ref _valveFeedback1Color, value); }
        }

        private Brush _valveFeedback2Color;

        public Brush ValveFeedback2Color
        {
            get { return _valveFeedback2Color; }
            set { SetProperty(ref _valveFeedback2Color, value); }
        }

        private Brush _valveFeedback3Color;

        public Brush ValveFeedback3Color
        {
            get { return _valveFeedback3Color; }
            set { SetProperty(ref _valveFeedback3Color, value); }
        }

        private Brush _valveFeedback4Color;

        public Brush ValveFeedback4Color
        {
            get { return _valveFeedback4Color; }
            set { SetProperty(ref _valveFeedback4Color, value); }
        }

        /// <summary>
        /// The COMIO1, COMInput1 and flowmeter colors read IOTestStatus directly and use the
        /// three-way map, so an undefined input shows Gray instead of Green.
        /// </summary>
        private Brush _cOMIO1InputColor;

        public Brush COMIO1InputColor
        {
            get { return _cOMIO1InputColor; }
            set { SetProperty(ref _cOMIO1InputColor, value); }
        }

        private Brush _cOMInput1Color;

        public Brush COMInput1Color
        {
            get { return _cOMInput1Color; }
            set { SetProperty(ref _cOMInput1Color, value); }
        }

        private Brush _flowmeterColor;

        public Brush FlowmeterColor
        {
            get { return _flowmeterColor; }
            set { SetProperty(ref _flowmeterColor, value); }
        }

        /// <summary>
        /// The five top hat colors use the two-way Red or Green map. They are always computed, even
        /// when TopHatVisibility hides the controls.
        /// </summary>
        private Brush _tH_UpColor;

        public Brush TH_UpColor
        {
            get { return _tH_UpColor; }
            set { SetProperty(ref _tH_UpColor, value); }
        }

        private Brush _tH_RightColor;

        public Brush TH_RightColor
        {
            get { return _tH_RightColor; }
            set { SetProperty(ref _tH_RightColor, value); }
        }

        private Brush _tH_DownColor;

        public Brush TH_DownColor
        {
            get { return _tH_DownColor; }
            set { SetProperty(ref _tH_DownColor, value); }
        }

        private Brush _tH_LeftColor;

        public Brush TH_LeftColor
        {
            get { return _tH_LeftColor; }
            set { SetProperty(ref _tH_LeftColor, value); }
        }

        private Brush _tH_CenterColor;

        public Brush TH_CenterColor
        {
            get { return _tH_CenterColor; }
            set { SetProperty(ref _tH_CenterColor, value); }
        }
        #endregion

        #region Visibility properties
        /// <summary>
        /// Shown under the same three-part condition that selects the two-ring encoder text, so the
        /// button and the inner ring count appear together.
        /// </summary>
        private Visibility _encoderButtonVisibility;

        public Visibility EncoderButtonVisibility
        {
            get { return _encoderButtonVisibility; }
            set { SetProperty(ref _encoderButtonVisibility, value); }
        }

        /// <summary>
        /// Depends only on the FalconPro unlock and is recomputed on every refresh.
        /// </summary>
        private Visibility _topHatVisibility;

        public Visibility TopHatVisibility
        {
            get { return _topHatVisibility; }
            set { SetProperty(ref _topHatVisibility, value); }
        }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here: the subscription is made first, then the initial UpdateDisplay call
        /// fills every brush, text and visibility property. Without that call the properties keep
        /// their defaults, such as null brushes, until the first event is published.
        /// </summary>
        public DiagnosticsIOTestViewModel()
        {
            // UpdateDisplay takes no argument, so each event only signals a refresh, and all
            // values are read again from MainControlService.
            EventAggregator.GetEvent<DiagnosticsIOTestViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }
        #endregion

        #region Methods
        private void IntializeCommands()
        {
        }

        /// <summary>
        /// Rebuilds every bound property from the current status in one pass. The sensing check
        /// comes first so that both the text choice and SetUIControlsVisibility see the flag as
        /// updated by this pass.
        /// </summary>
        private void UpdateDisplay()
        {
            // Determine Inner Ring Sensing
            if (MainControlService.CurrentStatus.IOTestStatus.InnerRingCount != 0 || MainControlService.CurrentStatus.IOTestStatus.EncoderButtonState == E_InputCircuitState.IC_LOW)
            {
                // A single pass is enough to latch the flag. For example, InnerRingCount 3 with
                // the button not low still sets it, because either condition alone qualifies.
                sensedDualEncoder = true;
            }

            // Basic Inputs
            IncrementBackColor = MainControlService.CurrentStatus.IOTestStatus.IncState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            // Only IC_LOW counts as active here. Any other state, including an undefined one,
            // shows Green.
            DecrementBackColor = MainControlService.CurrentStatus.IOTestStatus.DecState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            EncoderButtonBackColor = MainControlService.CurrentStatus.IOTestStatus.EncoderButtonState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            // TopHat Inputs
            TH_UpColor = MainControlService.CurrentStatus.IOTestStatus.TH_UpState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            TH_RightColor = MainControlService.CurrentStatus.IOTestStatus.TH_RightState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            TH_DownColor = MainControlService.CurrentStatus.IOTestStatus.TH_DownState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            TH_LeftColor = MainControlService.CurrentStatus.IOTestStatus.TH_LeftState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            TH_CenterColor = MainControlService.CurrentStatus.IOTestStatus.TH_CenterState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green;

            // Advanced Inputs
            GateBoomBackColor = MainControlService.CurrentStatus.FalconGateBoomFlowing
                ? GlobalBrushes.Blue : GlobalBrushes.Gray;

            // Each list is indexed at positions 0 to 3, so it must hold at least four entries or
            // indexing throws. For example, if entry 2 is IC_LOW, it is not IC_UNDEFINED, so the
            // inner test picks Red for PilotBoomValve3Color.
            PilotBoomValve1Color = MainControlService.CurrentStatus.PilotInputCircuitStateList[0] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.PilotInputCircuitStateList[0] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            PilotBoomValve2Color = MainControlService.CurrentStatus.PilotInputCircuitStateList[1] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.PilotInputCircuitStateList[1] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            PilotBoomValve3Color = MainControlService.CurrentStatus.PilotInputCircuitStateList[2] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.PilotInputCircuitStateList[2] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            PilotBoomValve4Color = MainControlService.CurrentStatus.PilotInputCircuitStateList[3] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.PilotInputCircuitStateList[3] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            // These follow the same pattern, reading the feedback list, so the same four-entry
            // requirement applies.
            ValveFeedback1Color = MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[0] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[0] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            ValveFeedback2Color = MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[1] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[1] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            ValveFeedback3Color = MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[2] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[2] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            ValveFeedback4Color = MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[3] == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.ValveFeedbackCircuitStateList[3] == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            COMIO1InputColor = MainControlService.CurrentStatus.IOTestStatus.COMIO1InputState == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.IOTestStatus.COMIO1InputState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            COMInput1Color = MainControlService.CurrentStatus.IOTestStatus.COMInput1State == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.IOTestStatus.COMInput1State == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            FlowmeterColor = MainControlService.CurrentStatus.IOTestStatus.FlowmeterInputState == E_InputCircuitState.IC_UNDEFINED
                ? GlobalBrushes.Gray : (MainControlService.CurrentStatus.IOTestStatus.FlowmeterInputState == E_InputCircuitState.IC_LOW
                ? GlobalBrushes.Red : GlobalBrushes.Green);

            // This condition must match the one in SetUIControlsVisibility. For example, with
            // FalconPro and DualEncoder both false, an inner count of 0, the button not low and an
            // outer count of 17, the else branch gives the translated encoder pulses label
            // followed by ": 17".
            if (sensedDualEncoder || MainControlService.AdvancedUnlocksModel.FalconPro || MainControlService.AdvancedVisibilityModel.DualEncoder)
            {
                // The translated labels are concatenated into the format string, and {0} and {1}
                // take the outer and inner ring counts in that order.
                EncoderText = string.Format(Languages.TranslationSource.Instance["DiagIO_Text_OuterRingPulses"]
                    + ": {0}\r\n"
                    + Languages.TranslationSource.Instance["DiagIO_Text_InnerRingPulses"] + ": {1}",
                    MainControlService.CurrentStatus.IOTestStatus.OuterRingCount,
                    MainControlService.CurrentStatus.IOTestStatus.InnerRingCount);
            }
            else
            {
                EncoderText = string.Format(Languages.TranslationSource.Instance["DiagIO_Text_EncoderPulses"] + ": {0}",
                    MainControlService.CurrentStatus.IOTestStatus.OuterRingCount);
            }

            // This runs last so that visibility uses the sensedDualEncoder value as updated in
            // this pass.
            SetUIControlsVisibility();
        }

        /// <summary>
        /// Called only at the end of UpdateDisplay, so visibility is refreshed on exactly the same
        /// events as the colors and text.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            // Collapsed, not Hidden, so the top hat controls take no layout space when FalconPro
            // is off.
            TopHatVisibility = MainControlService.AdvancedUnlocksModel.FalconPro ? Visibility.Visible : Visibility.Collapsed;
            EncoderButtonVisibility = (sensedDualEncoder || MainControlService.AdvancedUnlocksModel.FalconPro || MainControlService.AdvancedVisibilityModel.DualEncoder)
                ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion
    }
}
