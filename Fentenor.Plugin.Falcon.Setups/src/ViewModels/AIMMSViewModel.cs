/*
 * Runs a setup screen with four on/off modes (wind verify, flight calibration, flight data display
 * and diagnostic), each started and stopped by a command that flips its flag and calls
 * UpdateDisplay. UpdateDisplay rebuilds every button text and visibility from the four flags, so
 * the flags are the single source of truth for the layout; it also runs on each
 * DevicesInputViewUpdateEvent. Two DispatcherTimers poll MainControlService tracking data: a
 * half-second one fills the flight data values, and a one-second one drives the wind verify as two
 * ten-step countdowns ending in a results view. Each timer is created on its first start and
 * reused afterwards.
 */
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// AIMMS View Model.
    /// </summary>
    public class AIMMSViewModel : CustomViewModelBase
    {
        #region Private Properties

        /// <summary>
        /// Ticks left in the current wind verify phase; ExecuteWindVerify decrements it once per
        /// tick, and it is set back to 10 when phase 2 begins and in StopWindVerifyTimer.
        /// </summary>
        private int _windVerifyCounter = 10;
        /// <summary>
        /// Wind verify phase, 1 or 2; SetUIControlsVisibility shows the top text only from phase 2,
        /// and StopWindVerifyTimer returns it to 1.
        /// </summary>
        private int _windVerifyStep = 1;
        /// <summary>
        /// Each mode flag is flipped only by its command handler and read by UpdateDisplay and the
        /// tick handlers.
        /// </summary>
        private bool _windVerifyActive;
        private bool _flightCalibrationActive;
        private bool _flightDataDisplayActive;
        private bool _diagnosticActive;
        /// <summary>
        /// Each timer gets its Tick handler once, when first created, so restarting a stopped timer
        /// never adds a second handler.
        /// </summary>
        private DispatcherTimer _windVerifyTimer, _flightDataTimer;
        /// <summary>
        /// Appended to every log message so failures can be traced to this view model.
        /// </summary>
        private const string CODE_FILE = "AIMMSViewModel.cs";

        #endregion Private Properties

        #region Bindable Properties        
        /// <summary>
        /// Filled by FlightDataTimer_Tick while the flight data display is active.
        /// </summary>
        private double _pitch, _yaw, _roll, _airSpeed, _airSpeedMPH;
        private Visibility _flightDataDisplayVisibility;       
        /// <summary>
        /// Altitude and Altitude1 hold the tracked height divided by 10, while AltitudeText holds
        /// it unscaled; all are rounded to two decimals.
        /// </summary>
        private double _altitude, _altitude1, _altitudeText, _heading;
        private Visibility _windVerifyResultsVisibility;
        private Visibility _windVerifyStepsVisibility;
        private Visibility _windVerifyTopTextVisibility;
        private Visibility _windVerifyVisibility;
        private Visibility _windVerifyBtnVisibility;
        private string _windVerifyTopText;
        private string _windVerifyText;
        private string _windVerifyBtnText;
        private Visibility _flightCalibrationBtnVisibility;
        private string _flightCalibrationBtnText;
        private Visibility _flightDisplayBtnVisibility;
        private string _flightDisplayBtnText;
        private Visibility _diagnosticBtnVisibility;
        private string _diagnosticBtnText;
        /// <summary>
        /// SetProperty stores the value and raises change notification only when it differs, so
        /// timer ticks that repeat a reading do not refresh the view.
        /// </summary>
        public double Pitch
        {
            get => _pitch;
            set => SetProperty(ref _pitch, value);
        }
        public double Yaw
        {
            get => _yaw;
            set => SetProperty(ref _yaw, value);
        }
        public double Roll
        {
            get => _roll;
            set => SetProperty(ref _roll, value);
        }
        public double AirSpeed
        {
            get => _airSpeed;
            set => SetProperty(ref _airSpeed, value);
        }
        public double AirSpeedMPH
        {
            get => _airSpeedMPH;
            set => SetProperty(ref _airSpeedMPH, value);
        }
        public Visibility FlightDataDisplayVisibility
        {
            get => _flightDataDisplayVisibility;
            set => SetProperty(ref _flightDataDisplayVisibility, value);
        }
        public double Altitude
        {
            get => _altitude;
            set => SetProperty(ref _altitude, value);
        }
        public double Altitude1
        {
            get => _altitude1;
            set => SetProperty(ref _altitude1, value);
        }
        public double AltitudeText
        {
            get => _altitudeText;
            set => SetProperty(ref _altitudeText, value);
        }
        public double Heading
        {
            get => _heading;
            set => SetProperty(ref _heading, value);
        }
        public Visibility WindVerifyResultsVisibility
        {
            get => _windVerifyResultsVisibility;
            set => SetProperty(ref _windVerifyResultsVisibility, value);
        }
        public Visibility WindVerifyStepsVisibility
        {
            get => _windVerifyStepsVisibility;
            set => SetProperty(ref _windVerifyStepsVisibility, value);
        }
        public Visibility WindVerifyTopTextVisibility
        {
            get => _windVerifyTopTextVisibility;
            set => SetProperty(ref _windVerifyTopTextVisibility, value);
        }
        public Visibility WindVerifyVisibility
        {
            get => _windVerifyVisibility;
            set => SetProperty(ref _windVerifyVisibility, value);
        }
        public Visibility WindVerifyBtnVisibility
        {
            get => _windVerifyBtnVisibility;
            set => SetProperty(ref _windVerifyBtnVisibility, value);
        }
        public string WindVerifyTopText
        {
            get => _windVerifyTopText;
            set => SetProperty(ref _windVerifyTopText, value);
        }
        public string WindVerifyText
        {
            get => _windVerifyText;
            set => SetProperty(ref _windVerifyText, value);
        }
        public string WindVerifyBtnText
        {
            get => _windVerifyBtnText;
            set => SetProperty(ref _windVerifyBtnText, value);
        }
        public Visibility FlightCalibrationBtnVisibility
        {
            get => _flightCalibrationBtnVisibility;
            set => SetProperty(ref _flightCalibrationBtnVisibility, value);
        }
        public string FlightCalibrationBtnText
        {
            get => _flightCalibrationBtnText;
            set => SetProperty(ref _flightCalibrationBtnText, value);
        }
        public Visibility FlightDisplayBtnVisibility
        {
            get => _flightDisplayBtnVisibility;
            set => SetProperty(ref _flightDisplayBtnVisibility, value);
        }
        public string FlightDisplayBtnText
        {
            get => _flightDisplayBtnText;
            set => SetProperty(ref _flightDisplayBtnText, value);
        }
        public Visibility DiagnosticBtnVisibility
        {
            get => _diagnosticBtnVisibility;
            set => SetProperty(ref _diagnosticBtnVisibility, value);
        }
        public string DiagnosticBtnText
        {
            get => _diagnosticBtnText;
            set => SetProperty(ref _diagnosticBtnText, value);
        }

        #endregion Bindable Properties
        /// <summary>
        /// Absolute heading change between the last two distinct headings seen by
        /// FlightDataTimer_Tick; Yaw is this value times 5.
        /// </summary>
        private double _rollAvg;
        /// <summary>
        /// Last distinct heading seen by FlightDataTimer_Tick; it starts at 0, which the tick
        /// treats as "no previous reading".
        /// </summary>
        private double _previousHeading;

        #region Constructor
        /// <summary>
        /// AIMMS View Model Constructor.
        /// </summary>
        public AIMMSViewModel()
        {
            // Device input updates from elsewhere re-run UpdateDisplay so button texts and
            // visibility stay current.
            EventAggregator.GetEvent<DevicesInputViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            // With all flags false this sets every button to its Start text, shows all four
            // buttons and publishes that the application menu is enabled.
            UpdateDisplay();
        }
        #endregion Constructor

        /// <summary>
        /// Start/Stop Wind Verify command.
        /// </summary>
        public ICommand StartStopWindVerifyCommand { get; private set; }

        /// <summary>
        /// Start/Stop Flight Calibration command.
        /// </summary>
        public ICommand StartStopFlightCalibrationCommand { get; private set; }

        /// <summary>
        /// Start/Stop Flight Data Display command.
        /// </summary>
        public ICommand StartStopFlightDataDisplayCommand { get; private set; }

        /// <summary>
        /// Start/Stop Diagnostic command.
        /// </summary>
        public ICommand StartStopDiagnosticCommand { get; private set; }

        /// <summary>
        /// Intialize the commands.
        /// </summary>
        private void IntializeCommands()
        {
            // All four commands share the same CanExecute predicate, so they are enabled or
            // disabled together.
            StartStopWindVerifyCommand = new DelegateCommand(InitializeWindVerifyProcess, SetupsGlobalMethods.CanExecute);
            StartStopFlightCalibrationCommand = new DelegateCommand(InitializeFlightCalibrationProcess, SetupsGlobalMethods.CanExecute);
            StartStopFlightDataDisplayCommand = new DelegateCommand(InitializeFlightDataDisplayProcess, SetupsGlobalMethods.CanExecute);
            StartStopDiagnosticCommand = new DelegateCommand(InitializeDiagnosticProcess, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Initialize the diagnostic process.
        /// </summary>
        private void InitializeDiagnosticProcess()
        {
            try
            {
                // Diagnostic has no timer or data of its own; toggling only changes the button
                // text and which buttons are visible.
                _diagnosticActive = !_diagnosticActive;
                UpdateDisplay();                                
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.Now} : Failed  : InitializeDiagnosticProcess [{CODE_FILE}].";
                LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Initizialize the flight data display process.
        /// </summary>
        private void InitializeFlightDataDisplayProcess()
        {
            try
            {
                // The flag is flipped before UpdateDisplay so the button text and panel visibility
                // already reflect the new state.
                _flightDataDisplayActive = !_flightDataDisplayActive;
                UpdateDisplay();
                if (_flightDataDisplayActive)
                {
                    // The first start creates and starts the timer; later starts reuse it and only
                    // call Start when it is not already running.
                    if (_flightDataTimer == null)
                    {
                        _flightDataTimer = new DispatcherTimer();
                        _flightDataTimer.Interval = TimeSpan.FromSeconds(0.5);
                        _flightDataTimer.Tick += FlightDataTimer_Tick;
                        _flightDataTimer.Start();
                    }

                    else if (_flightDataTimer != null && !_flightDataTimer.IsEnabled)
                        _flightDataTimer.Start();
                }

                else
                {
                    // Stopping keeps the timer object for reuse, and the bound values keep their
                    // last readings.
                    StopFlightDataTimer();                    
                }                
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.Now} : Failed  : InitializeFlightDataDisplayProcess [{CODE_FILE}].";
                LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Stop the flight data timer.
        /// </summary>
        private void StopFlightDataTimer()
        {
            if (_flightDataTimer != null)
            {
                _flightDataTimer.Stop();                
            }
        }        

        /// <summary>
        /// Raised when the flight data timer is initialized and the tick method has been called.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event handler.</param>
        private void FlightDataTimer_Tick(object sender, EventArgs e)
        {
            // Ticks only update values while the display is active.
            if (_flightDataDisplayActive)
            {                                           
                // AirSpeed is the simulated ground speed times 0.868976 rounded to a whole number,
                // while AirSpeedMPH is the same value unscaled; for 100 this gives AirSpeed 87
                // (from 86.8976) and AirSpeedMPH 100.
                AirSpeed = Math.Round(MainControlService.CurrentStatus.TrackingData.CalculatedGroundSpeedSim.UserValue * 0.868976, 0);
                AirSpeedMPH = Math.Round(MainControlService.CurrentStatus.TrackingData.CalculatedGroundSpeedSim.UserValue, 0);
                Heading = Math.Round(MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue, 2);

                // Roll comes from the sign of the heading change since the last distinct heading:
                // no change gives 0, an increase gives -10 and a decrease gives +10; for example
                // 90 then 95.5 gives -10.
                if (Heading.Equals(_previousHeading))
                    Roll = 0.0;

                else if (Heading - _previousHeading >= 0.0)
                    Roll = -10.0;

                else if (Heading - _previousHeading < 0.0)
                    Roll = 10.0;

                // _previousHeading moves only when the heading changes, and _rollAvg is recomputed
                // only when a previous heading exists (greater than 0); for example 90 then 95.5
                // sets _rollAvg to 5.5 and Yaw to 27.5, and Yaw keeps that value on later ticks
                // with no change.
                if (!Heading.Equals(_previousHeading))
                {
                    if (_previousHeading > 0.0)
                        _rollAvg = Math.Abs(_previousHeading - Heading);

                    _previousHeading = Heading;
                }

                // Height is scaled down by 10 and rounded, so 1234 becomes 123.4.
                Altitude1 = Math.Round(MainControlService.CurrentStatus.TrackingData.Height.UserValue / 10, 2);
                Yaw = _rollAvg * 5.0;
            }
        }

        /// <summary>
        /// Initialize the flight calibration process.
        /// </summary>
        private void InitializeFlightCalibrationProcess()
        {
            try
            {
                _flightCalibrationActive = !_flightCalibrationActive;
                UpdateDisplay();
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.Now} : Failed  : InitializeFlightCalibrationProcess [{CODE_FILE}].";
                LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Initialize the wind verify process.
        /// </summary>
        private void InitializeWindVerifyProcess()
        {
            try
            {
                _windVerifyActive = !_windVerifyActive;
                // The counter here is 10 on a fresh start, because StopWindVerifyTimer resets it,
                // so the first text shows the full countdown.
                WindVerifyText = _windVerifyActive ? string.Format(TranslationSource.Instance["AIMMS_Text_MaintainAltitudeHeading"], _windVerifyCounter) : string.Empty;
                UpdateDisplay();
                if (_windVerifyActive)
                {
                    // Each start shows the step panel and hides any results left from the previous
                    // run.
                    WindVerifyStepsVisibility = Visibility.Visible;
                    WindVerifyResultsVisibility = Visibility.Collapsed;
                    if (_windVerifyTimer == null)
                    {
                        _windVerifyTimer = new DispatcherTimer();
                        _windVerifyTimer.Interval = TimeSpan.FromSeconds(1.0); // Changed to 1 second for progress update then execute.
                        _windVerifyTimer.Tick += WindVerifyTimer_Tick;                        
                        _windVerifyTimer.Start();
                    }

                    else if (_windVerifyTimer != null && !_windVerifyTimer.IsEnabled)
                        _windVerifyTimer.Start();
                }
                
                else
                {
                    // Stopping mid-run hides both panels, and StopWindVerifyTimer resets the step
                    // and counter so the next start begins again at phase 1 with 10.
                    WindVerifyStepsVisibility = Visibility.Collapsed;
                    WindVerifyResultsVisibility = Visibility.Collapsed;
                    StopWindVerifyTimer();
                }                
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.Now} : Failed  : InitializeWindVerifyProcess [{CODE_FILE}].";
                LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Stop the wind verify timer.
        /// </summary>
        private void StopWindVerifyTimer()
        {
            // Also runs when a wind verify completes; the active flag stays set then, so the
            // results remain on screen with the Stop text until the command is run again.
            if (_windVerifyTimer != null)
            {
                _windVerifyTimer.Stop();                
            }

            _windVerifyStep = 1;
            _windVerifyCounter = 10;
            WindVerifyText = string.Empty;
        }

        /// <summary>
        /// Raised when the wind verify timer is initialized and the tick method has been called.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event handler.</param>
        private void WindVerifyTimer_Tick(object sender, EventArgs e)
        {
            // A full run with step 1 and counter 10 goes like this: ticks 1 to 10 each run
            // ExecuteWindVerify, counting 10 down to 0. Tick 11 switches to phase 2, resets the
            // counter to 10, runs one step and shows the turn prompt. Ticks 12 to 20 count down to
            // 0, and tick 21 shows the results and stops, so a run takes about 21 seconds.
            if (_windVerifyActive)
            {
                // The counter seen here is the value left by the previous tick's
                // ExecuteWindVerify. That call is not awaited and decrements about 0.1 s after its
                // tick, well within the one-second interval.
                if (_windVerifyCounter.Equals(0))
                {
                    if (_windVerifyStep.Equals(1))
                    {
                        _windVerifyStep = 2;
                        _windVerifyCounter = 10;
                        ExecuteWindVerify();
                        WindVerifyTopText = TranslationSource.Instance["AIMMS_Text_Turn180Deg"];
                        WindVerifyTopTextVisibility = Visibility.Visible;
                    }

                    else
                    {
                        WindVerifyTopText = TranslationSource.Instance["AIMMS_Text_Results"];
                        WindVerifyStepsVisibility = Visibility.Collapsed;
                        WindVerifyResultsVisibility = Visibility.Visible;
                        StopWindVerifyTimer();
                    }
                }
                
                else
                    ExecuteWindVerify();
            }
        }

        /// <summary>
        /// Update the wind verify text with async await.
        /// </summary>
        /// <returns>A task of string.</returns>
        private async Task<string> UpdateWindVerifyTextAsync()
        {
            string returnData = string.Empty;
            try
            {
                // ConfigureAwait(false) lets the formatting run off the UI thread; the result is
                // assigned to the bound property back in ExecuteWindVerify.
                await Task.Delay(TimeSpan.FromSeconds(0.1)).ConfigureAwait(false);
                // The counter is read before ExecuteWindVerify decrements it, so phase 1 displays
                // 10 down to 1.
                returnData = string.Format(TranslationSource.Instance["AIMMS_Text_MaintainAltitudeHeading"], _windVerifyCounter);
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.Now} : Failed  : UpdateWindVerifyTextAsync [{CODE_FILE}].";
                LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }

            // On failure an empty string is returned, which clears WindVerifyText rather than
            // leaving stale text.
            return returnData;
        }

        /// <summary>
        /// Execute the wind verify.
        /// </summary>
        private async void ExecuteWindVerify()
        {
            // As an async void method it cannot pass exceptions to the tick handler, so every
            // failure is caught and logged here. Its await resumes on the dispatcher context of
            // the calling tick, so the bound properties are set on the UI thread.
            try
            {
                WindVerifyText = await UpdateWindVerifyTextAsync();
                Heading = Math.Round(MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue, 2);
                // Altitude is height divided by 10 and AltitudeText is height unscaled, each
                // rounded to two decimals; 1234.567 gives 123.46 and 1234.57.
                Altitude = Math.Round(MainControlService.CurrentStatus.TrackingData.Height.UserValue / 10.0, 2);
                AltitudeText = Math.Round(MainControlService.CurrentStatus.TrackingData.Height.UserValue, 2);
                // The decrement comes last, after the text and readings are updated, which is what
                // the tick handler's zero check relies on.
                _windVerifyCounter--;
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.Now} : Failed  : ExecuteWindVerify [{CODE_FILE}].";
                LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Update the display.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                // Each button shows its Stop text while its mode is active and its Start text
                // otherwise, using translated strings.
                WindVerifyBtnText = _windVerifyActive ? TranslationSource.Instance["AIMMS_Text_StopWindVerify"] : TranslationSource.Instance["AIMMS_Text_StartWindVerify"];
                FlightCalibrationBtnText = _flightCalibrationActive ? TranslationSource.Instance["AIMMS_Text_StopFlightCalibration"] : TranslationSource.Instance["AIMMS_Text_StartFlightCalibration"];
                FlightDisplayBtnText = _flightDataDisplayActive ? TranslationSource.Instance["AIMMS_Text_StopFlightDataDisplay"] : TranslationSource.Instance["AIMMS_Text_StartFlightDataDisplay"];
                DiagnosticBtnText = _diagnosticActive ? TranslationSource.Instance["AIMMS_Text_StopDiagnosticSetup"] : TranslationSource.Instance["AIMMS_Text_StartDiagnosticSetup"];
                SetUIControlsVisibility();
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.Now} : Failed  : UpdateDisplay [{CODE_FILE}].";
                LoggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
        }

        /// <summary>
        /// Set the UI controls visibility.
        /// </summary>
        private void SetUIControlsVisibility()
        {
            // While any mode is active only the buttons of active modes stay visible, and the
            // application menu is disabled only when wind verify is active. With every mode off
            // all four buttons return and the menu is re-enabled, which is published on every call
            // in that state.
            if (_windVerifyActive || _flightCalibrationActive || _flightDataDisplayActive || _diagnosticActive)
            {
                WindVerifyBtnVisibility = _windVerifyActive ? Visibility.Visible : Visibility.Collapsed;
                FlightCalibrationBtnVisibility = _flightCalibrationActive ? Visibility.Visible : Visibility.Collapsed;
                FlightDisplayBtnVisibility = _flightDataDisplayActive ? Visibility.Visible : Visibility.Collapsed;
                DiagnosticBtnVisibility = _diagnosticActive ? Visibility.Visible : Visibility.Collapsed;
                if (_windVerifyActive)                
                    EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(false);                
            }

            else
            {
                WindVerifyBtnVisibility = Visibility.Visible;
                FlightCalibrationBtnVisibility = Visibility.Visible;
                FlightDisplayBtnVisibility = Visibility.Visible;
                DiagnosticBtnVisibility = Visibility.Visible;
                EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(true);
            }
            WindVerifyVisibility = _windVerifyActive ? Visibility.Visible : Visibility.Collapsed;
            // The top text is shown only in phase 2, when the turn prompt or results are
            // displayed.
            WindVerifyTopTextVisibility = _windVerifyStep >= 2 ? Visibility.Visible : Visibility.Collapsed;
            FlightDataDisplayVisibility = _flightDataDisplayActive ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
