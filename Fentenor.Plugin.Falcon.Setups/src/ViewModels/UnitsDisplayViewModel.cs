/*
 * Backs a settings screen that shows which display units are in force and lets the user pick them.
 * UpdateDisplay reads MainControlService.DisplayUnitSystemModel and turns it into bindable
 * strings. When the overriding setting is Custom, it fills one button text per quantity from that
 * quantity's own setting and shows the custom set. Otherwise it fills a label and a unit text per
 * quantity from the single overriding setting and shows the standard set. Each command builds a
 * list of choices, finds the current choice's text and passes both to ShowSelectionDialog with its
 * own dialog-type key. The commands never call UpdateDisplay themselves, so the shown text changes
 * only at construction or when DisplayUnitDisplayViewUpdateEvent is published.
 */
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// Holds only display strings and two visibilities; every unit setting it shows or preselects
    /// is read from MainControlService.DisplayUnitSystemModel at the moment of use, so nothing here
    /// caches the model's values between updates.
    /// </summary>
    public class UnitsDisplayViewModel : CustomViewModelBase
    {
        #region Properties
        /// <summary>
        /// Header text for the overall unit choice, rewritten on every UpdateDisplay call.
        /// </summary>
        private string _unitSystemOverride;
        /// <summary>
        /// In custom mode it holds a translated label alone. In any other mode it holds "&lt;all
        /// units text&gt;: &lt;system name&gt;", for example the translated all-units text followed
        /// by ": Metric".
        /// </summary>
        public string UnitSystemOverride
        {
            get { return _unitSystemOverride; }
            set { SetProperty(ref _unitSystemOverride, value); }
        }

        /// <summary>
        /// Drives whether the per-quantity buttons are shown; only UpdateDisplay writes it,
        /// choosing Visible in custom mode and Collapsed otherwise.
        /// </summary>
        private Visibility _customUnitsVisibility;
        public Visibility CustomUnitsVisibility
        {
            get { return _customUnitsVisibility; }
            // The standard visibility is derived here rather than set separately, so the two
            // groups are always opposite after this setter runs. Visible gives Standard Collapsed,
            // while Collapsed or Hidden both give Standard Visible. It is written on every set,
            // even when SetProperty sees no change.
            set { SetProperty(ref _customUnitsVisibility, value); StandardUnitsVisibility = value == Visibility.Visible ?  Visibility.Collapsed : Visibility.Visible; }
        }

        private Visibility _standardUnitsVisibility;
        /// <summary>
        /// Written in this file only through the CustomUnitsVisibility setter; setting it directly
        /// would break the pairing until CustomUnitsVisibility is set again.
        /// </summary>
        public Visibility StandardUnitsVisibility
        {
            get { return _standardUnitsVisibility; }
            set { SetProperty(ref _standardUnitsVisibility, value); }
        }

        /// <summary>
        /// Each quantity has three strings: a ...BtnText written only in custom mode, and a label
        /// plus a ...Units text written only in single-system mode. The visibility pair decides
        /// which set the view shows, so the hidden set may hold stale text from an earlier mode.
        /// </summary>
        private string _unitSystemAreaBtnText;
        public string UnitSystemAreaBtnText
        {
            get { return _unitSystemAreaBtnText; }
            set { SetProperty(ref _unitSystemAreaBtnText, value); }
        }

        /// <summary>
        /// Single-system label for area, set to the area type name followed by ": " with the unit
        /// kept apart in UnitSystemAreaUnits.
        /// </summary>
        private string _unitSystemArea;
        public string UnitSystemArea
        {
            get { return _unitSystemArea; }
            set { SetProperty(ref _unitSystemArea, value); }
        }

        /// <summary>
        /// Unit description for area in single-system mode; Standard and Speed both give the
        /// Standard description.
        /// </summary>
        private string _unitSystemAreaUnits;
        public string UnitSystemAreaUnits
        {
            get { return _unitSystemAreaUnits; }
            set { SetProperty(ref _unitSystemAreaUnits, value); }
        }

        private string _unitSystemDryApplicationRateBtnText;
        public string UnitSystemDryApplicationRateBtnText
        {
            get { return _unitSystemDryApplicationRateBtnText; }
            set { SetProperty(ref _unitSystemDryApplicationRateBtnText, value); }
        }

        private string _unitSystemDryApplicationRate;
        public string UnitSystemDryApplicationRate
        {
            get { return _unitSystemDryApplicationRate; }
            set { SetProperty(ref _unitSystemDryApplicationRate, value); }
        }

        private string _unitSystemDryApplicationRateUnits;
        public string UnitSystemDryApplicationRateUnits
        {
            get { return _unitSystemDryApplicationRateUnits; }
            set { SetProperty(ref _unitSystemDryApplicationRateUnits, value); }
        }

        /// <summary>
        /// In custom mode this text uses the DryApplicationRate description. The single-system
        /// units text below it comes from the DryFlowRate description instead.
        /// </summary>
        private string _unitSystemDryRateBtnText;
        public string UnitSystemDryRateBtnText
        {
            get { return _unitSystemDryRateBtnText; }
            set { SetProperty(ref _unitSystemDryRateBtnText, value); }
        }

        private string _unitSystemDryRate;
        public string UnitSystemDryRate
        {
            get { return _unitSystemDryRate; }
            set { SetProperty(ref _unitSystemDryRate, value); }
        }

        private string _unitSystemDryRateUnits;
        public string UnitSystemDryRateUnits
        {
            get { return _unitSystemDryRateUnits; }
            set { SetProperty(ref _unitSystemDryRateUnits, value); }
        }

        private string _unitSystemDryWeightBtnText;
        public string UnitSystemDryWeightBtnText
        {
            get { return _unitSystemDryWeightBtnText; }
            set { SetProperty(ref _unitSystemDryWeightBtnText, value); }
        }

        private string _unitSystemDryWeight;
        public string UnitSystemDryWeight
        {
            get { return _unitSystemDryWeight; }
            set { SetProperty(ref _unitSystemDryWeight, value); }
        }

        private string _unitSystemDryWeightUnits;
        public string UnitSystemDryWeightUnits
        {
            get { return _unitSystemDryWeightUnits; }
            set { SetProperty(ref _unitSystemDryWeightUnits, value); }
        }

        private string _unitSystemDryDensityBtnText;
        public string UnitSystemDryDensityBtnText
        {
            get { return _unitSystemDryDensityBtnText; }
            set { SetProperty(ref _unitSystemDryDensityBtnText, value); }
        }

        private string _unitSystemDryDensity;
        public string UnitSystemDryDensity
        {
            get { return _unitSystemDryDensity; }
            set { SetProperty(ref _unitSystemDryDensity, value); }
        }

        private string _unitSystemDryDensityUnits;
        public string UnitSystemDryDensityUnits
        {
            get { return _unitSystemDryDensityUnits; }
            set { SetProperty(ref _unitSystemDryDensityUnits, value); }
        }

        /// <summary>
        /// The length strings are built from the LengthLong value type and the model's
        /// UnitSystemLengthLong setting.
        /// </summary>
        private string _unitSystemLengthBtnText;
        public string UnitSystemLengthBtnText
        {
            get { return _unitSystemLengthBtnText; }
            set { SetProperty(ref _unitSystemLengthBtnText, value); }
        }

        private string _unitSystemLength;
        public string UnitSystemLength
        {
            get { return _unitSystemLength; }
            set { SetProperty(ref _unitSystemLength, value); }
        }

        private string _unitSystemLengthUnits;
        public string UnitSystemLengthUnits
        {
            get { return _unitSystemLengthUnits; }
            set { SetProperty(ref _unitSystemLengthUnits, value); }
        }

        /// <summary>
        /// Unlike most quantities, the liquid-rate label comes from a translation key rather than
        /// the enum name. Its units use the LiquidApplicationRate description.
        /// </summary>
        private string _unitSystemLiquidRateBtnText;
        public string UnitSystemLiquidRateBtnText
        {
            get { return _unitSystemLiquidRateBtnText; }
            set { SetProperty(ref _unitSystemLiquidRateBtnText, value); }
        }

        private string _unitSystemLiquidRate;
        public string UnitSystemLiquidRate
        {
            get { return _unitSystemLiquidRate; }
            set { SetProperty(ref _unitSystemLiquidRate, value); }
        }

        private string _unitSystemLiquidRateUnits;
        public string UnitSystemLiquidRateUnits
        {
            get { return _unitSystemLiquidRateUnits; }
            set { SetProperty(ref _unitSystemLiquidRateUnits, value); }
        }

        private string _unitSystemLiquidVolumeBtnText;
        public string UnitSystemLiquidVolumeBtnText
        {
            get { return _unitSystemLiquidVolumeBtnText; }
            set { SetProperty(ref _unitSystemLiquidVolumeBtnText, value); }
        }

        private string _unitSystemLiquidVolume;
        public string UnitSystemLiquidVolume
        {
            get { return _unitSystemLiquidVolume; }
            set { SetProperty(ref _unitSystemLiquidVolume, value); }
        }

        private string _unitSystemLiquidVolumeUnits;
        public string UnitSystemLiquidVolumeUnits
        {
            get { return _unitSystemLiquidVolumeUnits; }
            set { SetProperty(ref _unitSystemLiquidVolumeUnits, value); }
        }

        /// <summary>
        /// Speed is the one quantity whose strings have three possible unit descriptions: Standard,
        /// Metric and Speed.
        /// </summary>
        private string _unitSystemSpeedBtnText;
        public string UnitSystemSpeedBtnText
        {
            get { return _unitSystemSpeedBtnText; }
            set { SetProperty(ref _unitSystemSpeedBtnText, value); }
        }

        private string _unitSystemSpeed;
        public string UnitSystemSpeed
        {
            get { return _unitSystemSpeed; }
            set { SetProperty(ref _unitSystemSpeed, value); }
        }

        private string _unitSystemSpeedUnits;
        public string UnitSystemSpeedUnits
        {
            get { return _unitSystemSpeedUnits; }
            set { SetProperty(ref _unitSystemSpeedUnits, value); }
        }

        /// <summary>
        /// Temperature follows the two-choice pattern, with Speed treated as Standard.
        /// </summary>
        private string _unitSystemTemperatureBtnText;
        public string UnitSystemTemperatureBtnText
        {
            get { return _unitSystemTemperatureBtnText; }
            set { SetProperty(ref _unitSystemTemperatureBtnText, value); }
        }

        private string _unitSystemTemperature;
        public string UnitSystemTemperature
        {
            get { return _unitSystemTemperature; }
            set { SetProperty(ref _unitSystemTemperature, value); }
        }

        private string _unitSystemTemperatureUnits;
        public string UnitSystemTemperatureUnits
        {
            get { return _unitSystemTemperatureUnits; }
            set { SetProperty(ref _unitSystemTemperatureUnits, value); }
        }

        /// <summary>
        /// Built from a literal "Waypoint Format: " prefix and the enum name of the model's
        /// LatLonFormat. Unlike the other labels, the prefix is not taken from TranslationSource.
        /// </summary>
        private string _latLonFormatText;
        public string LatLonFormatText
        {
            get { return _latLonFormatText; }
            set { SetProperty(ref _latLonFormatText, value); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The order is subscribe, create commands, then fill the text once. After construction,
        /// the view has non-null commands and text even if the update event is never published.
        /// </summary>
        public UnitsDisplayViewModel(IDialogCoordinator dialogCoordinator)
        {
            // With Prism's default Subscribe overload the subscription holds this view model
            // weakly and runs UpdateDisplay on the publishing thread. A publisher off the UI
            // thread therefore sets the bound properties from that thread.
            EventAggregator.GetEvent<DisplayUnitDisplayViewUpdateEvent>().Subscribe(UpdateDisplay);

            // The command properties have private setters that raise no change notification, so
            // they must be assigned here, before any view binds to them.
            IntializeCommands();

            // Fills every display string from the current model, because the event may not be
            // published before the view first appears.
            UpdateDisplay();
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each command wraps a handler that opens a selection dialog. All of them share
        /// SetupsGlobalMethods.CanExecute, and nothing in this class raises CanExecuteChanged for
        /// them.
        /// </summary>
        public ICommand UnitSystemOverrideCommand { get; private set; }

        public ICommand UnitSystemCommandArea { get; private set; }

        public ICommand UnitSystemCommandDryRate { get; private set; }

        public ICommand UnitSystemCommandDryWeight { get; private set; }

        public ICommand UnitSystemCommandDryDensity { get; private set; }

        public ICommand UnitSystemCommandLength { get; private set; }

        public ICommand UnitSystemCommandLiquidRate { get; private set; }

        public ICommand UnitSystemCommandLiquidVolume { get; private set; }

        public ICommand UnitSystemCommandSpeed { get; private set; }

        public ICommand UnitSystemCommandTemperature { get; private set; }

        public ICommand LatLonFormatCommand { get; private set; }
        #endregion

        #region Command Methods
        /// <summary>
        /// Pairs each handler with the same CanExecute delegate. Any command added to the view must
        /// be assigned here, because assigning it later would not notify bindings.
        /// </summary>
        private void IntializeCommands()
        {
            UnitSystemOverrideCommand = new DelegateCommand(UnitSystemOverrideMethod, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandArea = new DelegateCommand(UnitSystemMethodArea, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandDryRate = new DelegateCommand(UnitSystemMethodDryRate, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandDryWeight = new DelegateCommand(UnitSystemMethodDryWeight, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandDryDensity = new DelegateCommand(UnitSystemMethodDryDensity, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandLength = new DelegateCommand(UnitSystemMethodLength, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandLiquidRate = new DelegateCommand(UnitSystemMethodLiquidRate, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandLiquidVolume = new DelegateCommand(UnitSystemMethodLiquidVolume, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandSpeed = new DelegateCommand(UnitSystemMethodSpeed, SetupsGlobalMethods.CanExecute);

            UnitSystemCommandTemperature = new DelegateCommand(UnitSystemMethodTemperature, SetupsGlobalMethods.CanExecute);

            LatLonFormatCommand = new DelegateCommand(LatLonFormatMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Offers the three waypoint formats in a fixed order: Degrees, DegreesMinutes,
        /// DegreesMinutesSeconds.
        /// </summary>
        private void LatLonFormatMethod()
        {
            // Built directly as an ObservableCollection, while the unit handlers build a List and
            // convert it with SetupsGlobalMethods.ConvertToObservableCollection.
            var latlonFormatList = new ObservableCollection<string>();

            latlonFormatList.Add(E_LatLonFormat.Degrees.ToName());

            latlonFormatList.Add(E_LatLonFormat.DegreesMinutes.ToName());

            latlonFormatList.Add(E_LatLonFormat.DegreesMinutesSeconds.ToName());

            // The list entries and the preselected value both come from ToName on E_LatLonFormat,
            // so the current format's text matches one of the listed entries.
            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.LatLonFormat.ToName();

            // The DisplayUnitsLatLonFormat dialog type is what tells this selection apart from the
            // others that share ShowSelectionDialog.
            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsLatLonFormat, TranslationSource.Instance["Dialog_Title_WaypointFormat"], selectedItemDesc, latlonFormatList, -1, 3);
        }

        /// <summary>
        /// Lists four systems, Custom included. Custom is the value UpdateDisplay tests for when it
        /// chooses per-quantity buttons over single-system labels.
        /// </summary>
        private void UnitSystemOverrideMethod()
        {
            // Order is Standard, Metric, Speed, Custom, each as its enum name.
            var unitSystemTypes = new List<string>
            {
                E_UnitSystem.Standard.ToName(),
                E_UnitSystem.Metric.ToName(),
                E_UnitSystem.Speed.ToName(),
                E_UnitSystem.Custom.ToName()
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(unitSystemTypes);

            // The preselected text is the enum name of the overriding setting, in the same form as
            // the list entries.
            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsOverridingSetting, TranslationSource.Instance["Dialog_Title_AllUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// Lists the area unit descriptions for Standard then Metric. Area has no Speed entry here,
        /// matching UpdateDisplay, which shows the Standard description when the area setting is
        /// Speed.
        /// </summary>
        private void UnitSystemMethodArea()
        {
            var unitSystemTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Area, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Area, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(unitSystemTypes);

            // The preselected text is the enum name of the model's area setting, while the listed
            // entries are unit descriptions from GetDisplayUnitSystemDescription.
            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemArea.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsArea, TranslationSource.Instance["Dialog_Title_AreaUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// Choices are the DryApplicationRate descriptions for Standard then Metric. The current
        /// value is read from the model's UnitSystemDryApplicationRate.
        /// </summary>
        private void UnitSystemMethodDryRate()
        {
            var dryRateTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryApplicationRate, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryApplicationRate, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(dryRateTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemDryApplicationRate.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsDryRate, TranslationSource.Instance["Dialog_Title_DryRateUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// Same two-choice pattern for dry weight, using the DryWeight value type and the model's
        /// UnitSystemDryWeight.
        /// </summary>
        private void UnitSystemMethodDryWeight()
        {
            var dryWeightTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryWeight, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryWeight, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(dryWeightTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemDryWeight.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsDryWeight, TranslationSource.Instance["Dialog_Title_DryWeightUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// Two-choice pattern for dry density; the local list name is shared with the dry-weight
        /// handler, but the entries are DryDensity descriptions.
        /// </summary>
        private void UnitSystemMethodDryDensity()
        {
            var dryWeightTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryDensity, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryDensity, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(dryWeightTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemDryDensity.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsDryDensity, TranslationSource.Instance["Dialog_Title_DryDensityUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// Length choices use the LengthLong value type, and the preselection uses the model's
        /// UnitSystemLengthLong.
        /// </summary>
        private void UnitSystemMethodLength()
        {
            var lengthTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LengthLong, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LengthLong, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(lengthTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemLengthLong.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsLength, TranslationSource.Instance["Dialog_Title_LengthUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// The listed descriptions are for the LiquidFlowRate value type. The preselected value and
        /// UpdateDisplay's button text both use the model's UnitSystemLiquidApplicationRate, with
        /// UpdateDisplay showing the LiquidApplicationRate description.
        /// </summary>
        private void UnitSystemMethodLiquidRate()
        {
            var liquidRateTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidFlowRate, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidFlowRate, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(liquidRateTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemLiquidApplicationRate.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsLiquidRate, TranslationSource.Instance["Dialog_Title_LiquidRateUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// Two-choice pattern for liquid volume, using the LiquidVolume value type and the model's
        /// UnitSystemLiquidVolume.
        /// </summary>
        private void UnitSystemMethodLiquidVolume()
        {
            var liquidVolumeTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidVolume, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidVolume, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(liquidVolumeTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemLiquidVolume.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsLiquidVolume, TranslationSource.Instance["Dialog_Title_LiquidVolumeUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// The only per-quantity dialog with three entries: Standard, Metric and Speed
        /// descriptions, in that order.
        /// </summary>
        private void UnitSystemMethodSpeed()
        {
            var speedTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Metric),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Speed)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(speedTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemSpeed.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsSpeed, TranslationSource.Instance["Dialog_Title_SpeedUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }

        /// <summary>
        /// Two-choice pattern for temperature; Speed is not offered, and UpdateDisplay shows it as
        /// Standard.
        /// </summary>
        private void UnitSystemMethodTemperature()
        {
            var temperatureTypes = new List<string>
            {
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Temperature, E_UnitSystem.Standard),
                DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Temperature, E_UnitSystem.Metric)
            };

            var enumTypes = SetupsGlobalMethods.ConvertToObservableCollection(temperatureTypes);

            var selectedItemDesc = MainControlService.DisplayUnitSystemModel.UnitSystemTemperature.ToName();

            ShowSelectionDialog(E_SelectionDialogType.DisplayUnitsTemperature, TranslationSource.Instance["Dialog_Title_TemperatureUnitType"], selectedItemDesc, enumTypes, -1, 3);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds every display string from the model. It runs from the constructor and from the
        /// update event. It branches once on the overriding setting, then runs one switch per
        /// quantity. Each switch writes a property only for the cases it lists, so any unlisted
        /// value leaves that property's previous text in place.
        /// </summary>
        private void UpdateDisplay()
        {
            SetUIControlsVisibility();

            // Recomputed on every update in both modes, because the waypoint format is independent
            // of the unit-system choice.
            LatLonFormatText = $"Waypoint Format: {MainControlService.DisplayUnitSystemModel.LatLonFormat.ToName()}";

            // Custom means each quantity follows its own setting. Any other overriding value
            // applies one system to all quantities.
            if (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting == E_UnitSystem.Custom)
            {
                UnitSystemOverride = TranslationSource.Instance["UnitsDisplay_Label_CustomUnits"];

                // Setting this to Visible also collapses the standard group through the property
                // setter.
                CustomUnitsVisibility = Visibility.Visible;

                // Speed falls through to Standard because area has no speed-specific unit. For
                // example, an area setting of Speed gives "Area: " plus the Standard area
                // description. A per-quantity value of Custom matches no case and keeps the old
                // button text.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemArea)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemAreaBtnText = $"{E_ValueUnitTypes.Area.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Area, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemAreaBtnText = $"{E_ValueUnitTypes.Area.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Area, E_UnitSystem.Metric)}";
                        break;
                }

                // Reads the model's UnitSystemDryApplicationRate and writes
                // UnitSystemDryRateBtnText, labelled with the translated dry-rate text.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemDryApplicationRate)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemDryRateBtnText = $"{TranslationSource.Instance["UnitsDisplay_Text_DryRate"]}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryApplicationRate, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemDryRateBtnText = $"{TranslationSource.Instance["UnitsDisplay_Text_DryRate"]}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryApplicationRate, E_UnitSystem.Metric)}";
                        break;
                }

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemDryWeight)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemDryWeightBtnText = $"{E_ValueUnitTypes.DryWeight.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryWeight, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemDryWeightBtnText = $"{E_ValueUnitTypes.DryWeight.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryWeight, E_UnitSystem.Metric)}";
                        break;
                }

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemDryDensity)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemDryDensityBtnText = $"{E_ValueUnitTypes.DryDensity.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryDensity, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemDryDensityBtnText = $"{E_ValueUnitTypes.DryDensity.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryDensity, E_UnitSystem.Metric)}";
                        break;
                }

                // The length button follows the model's UnitSystemLengthLong, with Speed shown as
                // Standard.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemLengthLong)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemLengthBtnText = $"{E_ValueUnitTypes.LengthLong.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LengthLong, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemLengthBtnText = $"{E_ValueUnitTypes.LengthLong.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LengthLong, E_UnitSystem.Metric)}";
                        break;
                }

                // The label comes from the liquid-rate translation key, and the unit from the
                // LiquidApplicationRate description.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemLiquidApplicationRate)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemLiquidRateBtnText = $"{TranslationSource.Instance["UnitsDisplay_Text_LiquidRate"]}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidApplicationRate, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemLiquidRateBtnText = $"{TranslationSource.Instance["UnitsDisplay_Text_LiquidRate"]}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidApplicationRate, E_UnitSystem.Metric)}";
                        break;
                }

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemLiquidVolume)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemLiquidVolumeBtnText = $"{E_ValueUnitTypes.LiquidVolume.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidVolume, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemLiquidVolumeBtnText = $"{E_ValueUnitTypes.LiquidVolume.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidVolume, E_UnitSystem.Metric)}";
                        break;
                }

                // The only switch in this branch with its own Speed case, so a speed setting of
                // Speed shows the Speed description rather than the Standard one.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemSpeed)
                {
                    case E_UnitSystem.Standard:
                        UnitSystemSpeedBtnText = $"{E_ValueUnitTypes.Speed.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemSpeedBtnText = $"{E_ValueUnitTypes.Speed.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Metric)}";
                        break;

                    case E_UnitSystem.Speed:
                        UnitSystemSpeedBtnText = $"{E_ValueUnitTypes.Speed.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Speed)}";
                        break;
                }

                // Temperature maps Speed to Standard, like the other two-choice quantities.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemTemperature)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemTemperatureBtnText = $"{E_ValueUnitTypes.Temperature.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Temperature, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemTemperatureBtnText = $"{E_ValueUnitTypes.Temperature.ToName()}: {DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Temperature, E_UnitSystem.Metric)}";
                        break;
                }
            }
            else
            {
                // Shows the chosen system's enum name after the translated all-units text, for
                // example "<all units>: Standard".
                UnitSystemOverride = $"{TranslationSource.Instance["UnitsDisplay_Text_AllUnits"]}: {MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting.ToName()}";

                // Collapsing the custom group makes the standard group Visible through the
                // property setter.
                CustomUnitsVisibility = Visibility.Collapsed;

                // The label ends in ": " and the unit text goes into a separate property. The view
                // can then show them side by side, for example "Area: " and the Standard area
                // description.
                UnitSystemArea = $"{E_ValueUnitTypes.Area.ToName()}: ";

                // Every switch in this branch tests the overriding setting, not the per-quantity
                // settings. Custom cannot reach here, so Standard, Metric and Speed are the cases
                // handled, with Speed mapped to Standard for every quantity except speed.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemAreaUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Area, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemAreaUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Area, E_UnitSystem.Metric)}";
                        break;
                }

                // Uses the translated dry-rate label, as the custom branch does.
                UnitSystemDryRate = $"{TranslationSource.Instance["UnitsDisplay_Text_DryRate"]}: ";

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        // Here the units come from the DryFlowRate description, whereas the custom
                        // branch uses DryApplicationRate.
                        UnitSystemDryRateUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryFlowRate, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemDryRateUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryFlowRate, E_UnitSystem.Metric)}";
                        break;
                }

                UnitSystemDryWeight = $"{E_ValueUnitTypes.DryWeight.ToName()}: ";

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemDryWeightUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryWeight, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemDryWeightUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryWeight, E_UnitSystem.Metric)}";
                        break;
                }

                UnitSystemDryDensity = $"{E_ValueUnitTypes.DryDensity.ToName()}: ";

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemDryDensityUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryDensity, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemDryDensityUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.DryDensity, E_UnitSystem.Metric)}";
                        break;
                }

                // The length label and units use the LengthLong value type, matching the custom
                // branch.
                UnitSystemLength = $"{E_ValueUnitTypes.LengthLong.ToName()}: ";

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemLengthUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LengthLong, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemLengthUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LengthLong, E_UnitSystem.Metric)}";
                        break;
                }

                // Units use the LiquidApplicationRate description, the same value type as the
                // custom-mode button.
                UnitSystemLiquidRate = $"{TranslationSource.Instance["UnitsDisplay_Text_LiquidRate"]}: ";

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemLiquidRateUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidApplicationRate, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemLiquidRateUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidApplicationRate, E_UnitSystem.Metric)}";
                        break;
                }

                UnitSystemLiquidVolume = $"{E_ValueUnitTypes.LiquidVolume.ToName()}: ";

                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemLiquidVolumeUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidVolume, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemLiquidVolumeUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.LiquidVolume, E_UnitSystem.Metric)}";
                        break;
                }

                UnitSystemSpeed = $"{E_ValueUnitTypes.Speed.ToName()}: ";

                // With an overriding setting of Speed, speed shows the Speed description, while
                // every other quantity shows its Standard description.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                        UnitSystemSpeedUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemSpeedUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Metric)}";
                        break;

                    case E_UnitSystem.Speed:
                        UnitSystemSpeedUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Speed, E_UnitSystem.Speed)}";
                        break;
                }

                UnitSystemTemperature = $"{E_ValueUnitTypes.Temperature.ToName()}: ";

                // The last quantity; temperature, like the others except speed, shows Standard for
                // both the Standard and Speed overriding settings.
                switch (MainControlService.DisplayUnitSystemModel.UnitSystemOverridingSetting)
                {
                    case E_UnitSystem.Standard:
                    case E_UnitSystem.Speed:
                        UnitSystemTemperatureUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Temperature, E_UnitSystem.Standard)}";
                        break;

                    case E_UnitSystem.Metric:
                        UnitSystemTemperatureUnits = $"{DisplayUnitSystemModel.GetDisplayUnitSystemDescription(E_ValueUnitTypes.Temperature, E_UnitSystem.Metric)}";
                        break;
                }
            }
        }

        private void SetUIControlsVisibility()
        {

        }
        #endregion
    }
}
