/*
 * Shows the flying-speed threshold from the shared advanced settings model as text, and lets the
 * user open a numeric input dialog to change it. The constructor subscribes UpdateDisplay to
 * AdvancedSettingsViewUpdateEvent, builds the command, and then fills the display once. The text
 * is therefore re-read from MainControlService.AdvancedSettingsModel when the view model is built
 * and again each time the event is published. This class never writes the threshold back itself.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// This class implements all the business logic for the "AdvancedSettingsUserControl.xaml" file.
    /// </summary>
    internal class AdvancedSettingsViewModel : CustomViewModelBase
    {
        #region Private Fields       

        private string _flightSpeedDisplay;

        #endregion

        #region Public Properties
        /// <summary>
        /// Bound display text for the threshold; SetProperty raises a change notification only when
        /// the new string differs from the stored one.
        /// </summary>
        public string FlightSpeedDisplay
        {
            get { return this._flightSpeedDisplay; }
            set { SetProperty(ref this._flightSpeedDisplay, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// To Intialize Properties with defult values.
        /// </summary>
        public AdvancedSettingsViewModel()
        {
            // Without this subscription the text would keep the value it had when the view model
            // was built, even after the model's threshold changes.
            this.EventAggregator.GetEvent<AdvancedSettingsViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        #endregion

        #region ICommands

        public ICommand FlightSpeedCommand { get; private set; }
        #endregion

        #region Private Methods

        /// <summary>
        /// To initialize commands 
        /// </summary>
        private void IntializeCommands()
        {
            this.FlightSpeedCommand = new DelegateCommand(ShowFlightSpeedInput, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// This method is responsible to show flight speed
        /// </summary>
        private void ShowFlightSpeedInput()
        {
            // The numeric dialog is seeded with the current threshold, so it opens showing the
            // value already in effect.
            NumericDialogInputData numericData = new NumericDialogInputData(MainControlService.AdvancedSettingsModel.FlyingSpeedThreshold);
            ShowNumericInputDialog(E_NumericDialogType.FlightSpeedThreshold, numericData, -1);
        }

        /// <summary>
        /// This method updates the UI Display.
        /// </summary>
        private void UpdateDisplay()
        {
            this.FlightSpeedDisplay = MainControlService.AdvancedSettingsModel.FlyingSpeedThreshold.FormattedText(E_FormattedTextSeparators.SPACE);
            SetUIControlsVisibility();
        }

        private void SetUIControlsVisibility()
        {
        }
        #endregion
    }
}
