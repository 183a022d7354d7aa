/*
 * Holds the coordinate dialog's editable state. The constructor splits the incoming signed value
 * into unsigned degrees, minutes and seconds for the chosen format, and InputData joins them back
 * with the hemisphere each time it is read. The hemisphere command flips IsPositive, which also
 * refreshes HemisphereText. OK, Back and Cancel first set the Back and Cancel flags and then close
 * through CloseDialog, which makes the previous view active and runs the owner's close handler, so
 * the handler reads the final flags and value.
 */
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Coordinate dialog state. The value is edited as unsigned parts in the chosen format
    /// (degrees; degrees and minutes; or degrees, minutes and seconds) plus a hemisphere, and
    /// InputData gives it back as signed decimal degrees (south and west negative). The owner
    /// reads InputData, Back and Cancel in the close handler.
    /// </summary>
    public class CoordinateInputDialogViewModel : ViewModelBase
    {
        private string _textLabel;
        public string TextLabel
        {
            get { return _textLabel; }
            set { SetProperty(ref _textLabel, value); }
        }

        private double _degrees;
        public double Degrees
        {
            get { return _degrees; }
            set { SetProperty(ref _degrees, value); }
        }

        private double _minutes;
        public double Minutes
        {
            get { return _minutes; }
            set { SetProperty(ref _minutes, value); }
        }

        private double _seconds;
        public double Seconds
        {
            get { return _seconds; }
            set { SetProperty(ref _seconds, value); }
        }

        private bool _isPositive;
        public bool IsPositive
        {
            get { return _isPositive; }
            set
            {
                SetProperty(ref _isPositive, value);
                // HemisphereText has no field of its own, so a change of IsPositive must announce
                // it as well; otherwise the N/S or E/W label would keep its old text after the
                // hemisphere command.
                OnPropertyChanged(nameof(HemisphereText));
            }
        }

        /// <summary>
        /// N or S for a latitude, E or W for a longitude.
        /// </summary>
        public string HemisphereText
        {
            // Example: a latitude with IsPositive false shows S, and a longitude with IsPositive
            // true shows E.
            get { return _isLatitude ? (_isPositive ? "N" : "S") : (_isPositive ? "E" : "W"); }
        }

        public E_LatLonFormat LatLonFormat { get; private set; }

        public Visibility DegreesVisibility { get; private set; }
        public Visibility DegreesMinutesVisibility { get; private set; }
        public Visibility DegreesMinutesSecondsVisibility { get; private set; }
        public Visibility BackVisibility { get; private set; }
        public KeyboardState KeyboardType { get; private set; }

        /// <summary>
        /// The entry as signed decimal degrees.
        /// </summary>
        public double InputData
        {
            // This is worked out anew on each read and is never raised as changed. Example:
            // DegreesMinutes, not positive, 97 and 30.6 give -97.51.
            get { return CoordinateDialogInputData.ToDecimalDegrees(LatLonFormat, _isPositive, _degrees, _minutes, _seconds); }
        }

        private bool _back;
        public bool Back
        {
            get { return _back; }
            set { SetProperty(ref _back, value); }
        }

        private bool _cancel;
        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }

        private readonly bool _isLatitude;

        public CoordinateInputDialogViewModel(CoordinateDialogInputData inputData, Action<CoordinateInputDialogViewModel> closeHandler)
        {
            TextLabel = inputData.TextLabel;
            // _isLatitude is set before IsPositive so that the HemisphereText change raised by the
            // IsPositive setter already reads the right axis.
            _isLatitude = inputData.IsLatitude;
            LatLonFormat = inputData.LatLonFormat;
            IsPositive = inputData.IsPositive;

            // LatLonFormat must be set first because the split depends on it. In the plain degrees
            // format the whole value, fraction included, goes to Degrees: 45.25 gives 45.25, 0, 0.
            double[] parts = CoordinateDialogInputData.FromDecimalDegrees(LatLonFormat, inputData.InputData);
            Degrees = parts[0];
            Minutes = parts[1];
            Seconds = parts[2];

            DegreesMinutesVisibility = LatLonFormat == E_LatLonFormat.DegreesMinutes ? Visibility.Visible : Visibility.Collapsed;
            DegreesMinutesSecondsVisibility = LatLonFormat == E_LatLonFormat.DegreesMinutesSeconds ? Visibility.Visible : Visibility.Collapsed;
            // Exactly one of the three entry layouts is visible. Degrees shows whenever the format
            // is neither degrees-minutes nor degrees-minutes-seconds.
            DegreesVisibility = DegreesMinutesVisibility == Visibility.Visible || DegreesMinutesSecondsVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            BackVisibility = inputData.ShowBack ? Visibility.Visible : Visibility.Collapsed;
            KeyboardType = KeyboardState.NumericCustom;
            Back = false;
            Cancel = false;

            // CloseCommand only runs the owner's handler; OK, Back and Cancel reach it through
            // CloseDialog after setting their flags.
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            OKCommand = new SimpleCommand { ExecuteDelegate = o => OKClick() };
            BackCommand = new SimpleCommand { ExecuteDelegate = o => BackClick() };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => CancelClick() };
            HemisphereCommand = new SimpleCommand { ExecuteDelegate = o => IsPositive = !IsPositive };
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand BackCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand HemisphereCommand { get; private set; }

        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        private void OKClick()
        {
            // OK leaves Back as it is, which stays false unless Back was pressed.
            Cancel = false;
            CloseDialog();
        }

        private void BackClick()
        {
            // Back is not a cancel: the owner's handling of the answer checks Back and steps back.
            Back = true;
            Cancel = false;
            CloseDialog();
        }

        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();
        }
    }
}
