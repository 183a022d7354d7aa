/*
 * Shows the lightbar settings as bindable text and gives each setting a command that opens an
 * input dialog for it. Numeric settings hand their current model value, wrapped in
 * NumericDialogInputData, to ShowNumericInputDialog along with a dialog type that identifies the
 * setting. Enum settings build a list of option names, take the current value's name and a
 * translated title, and hand them to ShowSelectionDialog. The command handlers never write the
 * model or the text properties; only UpdateDisplay does that, reading
 * MainControlService.LightbarSetupModel. UpdateDisplay runs once at construction and again each
 * time LightbarSetupViewUpdateEvent is published.
 */
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Languages;
using Fentenor.Model;
using System.Collections.ObjectModel;
using Fentenor.Plugin.Falcon.EventManager;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
  class LightbarSetupViewModel : CustomViewModelBase
  {
    /// <summary>
    /// The subscription is made before the first UpdateDisplay call, so later refresh requests are
    /// handled. The first call fills every text property, so bindings never start out with null
    /// text.
    /// </summary>
    public LightbarSetupViewModel(IDialogCoordinator dialogCoordinator)
    {
      // The handler takes no arguments, so each publish simply re-reads the whole model rather
      // than applying a single change.
      EventAggregator.GetEvent<LightbarSetupViewUpdateEvent>().Subscribe(UpdateDisplay);
      IntializeCommands();

      UpdateDisplay();
    }
    private string _matrixBrightnessText;
    /// <summary>
    /// Each text property goes through SetProperty so the bound view is notified whenever
    /// UpdateDisplay assigns a new string.
    /// </summary>
    public string MatrixBrightnessText
    {
      get { return _matrixBrightnessText; }
      set { SetProperty(ref _matrixBrightnessText, value); }
    }
    /// <summary>
    /// The command properties have private setters and are assigned once, in IntializeCommands,
    /// during construction.
    /// </summary>
    public ICommand MatrixBrightnessCommand { get; private set; }
    private string _guidanceBrightnessText;
    public string GuidanceBrightnessText
    {
      get { return _guidanceBrightnessText; }
      set { SetProperty(ref _guidanceBrightnessText, value); }
    }
    /// <summary>
    /// Pairs with GuidanceBrightnessText and edits LightbarRGBBrightnessPercent. The view binds to
    /// it under this exact name.
    /// </summary>
    public ICommand GuidancePrightnessCommand { get; private set; }
    private string _smileColorProfileText;
    public string SmileColorProfileText
    {
      get { return _smileColorProfileText; }
      set { SetProperty(ref _smileColorProfileText, value); }
    }
    public ICommand SmileColorProfileCommand { get; private set; }
    private string _smileHoldTimeText;
    public string SmileHoldTimeText
    {
      get { return _smileHoldTimeText; }
      set { SetProperty(ref _smileHoldTimeText, value); }
    }
    public ICommand SmileHoldTimeCommand { get; private set; }
    private string _warningLEDColorText;
    public string WarningLEDColorText
    {
      get { return _warningLEDColorText; }
      set { SetProperty(ref _warningLEDColorText, value); }
    }
    public ICommand WarningLEDColorCommand { get; private set; }
    private string _warningZoopWidthText;
    public string WarningZoopWidthText
    {
      get { return _warningZoopWidthText; }
      set { SetProperty(ref _warningZoopWidthText, value); }
    }
    public ICommand WarningZoopWidthCommand { get; private set; }
    private string _warningZoopTimeText;
    public string WarningZoopTimeText
    {
      get { return _warningZoopTimeText; }
      set { SetProperty(ref _warningZoopTimeText, value); }
    }
    public ICommand WarningZoopTimeCommand { get; private set; }
    private string _warningBlinkTicksText;
    public string WarningBlinkTicksText
    {
      get { return _warningBlinkTicksText; }
      set { SetProperty(ref _warningBlinkTicksText, value); }
    }
    public ICommand WarningBlinkTicksCommand { get; private set; }
    private string _doubleSprayText;
    public string DoubleSprayText
    {
      get { return _doubleSprayText; }
      set { SetProperty(ref _doubleSprayText, value); }
    }
    public ICommand DoubleSprayCommand { get; private set; }
    /// <summary>
    /// All nine commands share SetupsGlobalMethods.CanExecute as their predicate, so they are
    /// enabled or disabled together.
    /// </summary>
    private void IntializeCommands()
    {
      MatrixBrightnessCommand = new DelegateCommand(ShowMatrixBrightnessInput, SetupsGlobalMethods.CanExecute);
      GuidancePrightnessCommand = new DelegateCommand(ShowGuidanceBrightnessInput, SetupsGlobalMethods.CanExecute);
      SmileColorProfileCommand = new DelegateCommand(SmileColorProfileMethod, SetupsGlobalMethods.CanExecute);
      SmileHoldTimeCommand = new DelegateCommand(SmileHoldTimeMethod, SetupsGlobalMethods.CanExecute);
      WarningLEDColorCommand = new DelegateCommand(WarningLEDColorMethod, SetupsGlobalMethods.CanExecute);
      WarningZoopWidthCommand = new DelegateCommand(WarningZoopWidthMethod, SetupsGlobalMethods.CanExecute);
      WarningZoopTimeCommand = new DelegateCommand(WarningZoopTimeMethod, SetupsGlobalMethods.CanExecute);
      WarningBlinkTicksCommand = new DelegateCommand(WarningBlinkTicksMethod, SetupsGlobalMethods.CanExecute);
      DoubleSprayCommand = new DelegateCommand(DoubleSprayMethod, SetupsGlobalMethods.CanExecute);
    }
    /// <summary>
    /// Offers four blink patterns in a fixed order: Sequential, Zoop, WhoopMa, WhooHaa. For
    /// example, if the model's DoubleSprayPattern is Zoop, CurrentSelection is Zoop's name, which
    /// sits at index 1 of enumValues before conversion.
    /// </summary>
    private void DoubleSprayMethod()
    {
      List<string> enumValues = new List<string>();
      enumValues.Add(E_BlinkPattern.Sequential.ToName());
      enumValues.Add(E_BlinkPattern.Zoop.ToName());
      enumValues.Add(E_BlinkPattern.WhoopMa.ToName());
      enumValues.Add(E_BlinkPattern.WhooHaa.ToName());
      ObservableCollection<string> selectionList = SetupsGlobalMethods.ConvertToObservableCollection(enumValues, true);
      // The current selection is compared by its display name, so it must match the name produced
      // by ToName for one of the listed options.
      string CurrentSelection = MainControlService.LightbarSetupModel.DoubleSprayPattern.ToName();
      ShowSelectionDialog(E_SelectionDialogType.LightbarDoubleSprayBlinkPattern, TranslationSource.Instance["Dialog_Title_DoubleSprayBlink"], CurrentSelection, selectionList);
    }

    /// <summary>
    /// Only InputBased is listed, so the dialog always offers a single choice.
    /// </summary>
    private void SmileColorProfileMethod()
    {
      List<string> enumValues = new List<string>();
      enumValues.Add(E_LightbarSmileColorProfile.InputBased.ToName());
      ObservableCollection<string> selectionList = SetupsGlobalMethods.ConvertToObservableCollection(enumValues, true);
      string CurrentSelection = MainControlService.LightbarSetupModel.SmileColorProfile.ToName();
      ShowSelectionDialog(E_SelectionDialogType.LightbarSmileColorProfile, TranslationSource.Instance["Dialog_Title_SmileColorProfile"], CurrentSelection, selectionList);
    }

    /// <summary>
    /// Offers Red, Amber, Yellow and White for the warning colour, with the current
    /// ADSBWarningColor preselected by name.
    /// </summary>
    private void WarningLEDColorMethod()
    {
      List<string> enumValues = new List<string>();
      enumValues.Add(E_LightbarL8RGBColor.Red.ToName());
      enumValues.Add(E_LightbarL8RGBColor.Amber.ToName());
      enumValues.Add(E_LightbarL8RGBColor.Yellow.ToName());
      enumValues.Add(E_LightbarL8RGBColor.White.ToName());
      ObservableCollection<string> selectionList = SetupsGlobalMethods.ConvertToObservableCollection(enumValues, true);
      string CurrentSelection = MainControlService.LightbarSetupModel.ADSBWarningColor.ToName();
      ShowSelectionDialog(E_SelectionDialogType.LightbarWarningColor, TranslationSource.Instance["Dialog_Title_CircleWarningColor"], CurrentSelection, selectionList);
    }

    private void WarningZoopWidthMethod()
    {
      // Unlike the other numeric dialogs, this one passes a second, empty string argument to
      // NumericDialogInputData.
      NumericDialogInputData myInput = new NumericDialogInputData(MainControlService.LightbarSetupModel.ZoopWidth, "");
      ShowNumericInputDialog(E_NumericDialogType.LightbarWarningZoopWidth, myInput);
    }
    private void SmileHoldTimeMethod()
    {
      NumericDialogInputData myInput = new NumericDialogInputData(MainControlService.LightbarSetupModel.SmileHoldtime);
      ShowNumericInputDialog(E_NumericDialogType.LightbarSmileHoldTime, myInput);
    }
    private void WarningZoopTimeMethod()
    {
      NumericDialogInputData myInput = new NumericDialogInputData(MainControlService.LightbarSetupModel.ZoopTime);
      ShowNumericInputDialog(E_NumericDialogType.LightbarWarningZoopTime, myInput);
    }
    private void WarningBlinkTicksMethod()
    {
      NumericDialogInputData myInput = new NumericDialogInputData(MainControlService.LightbarSetupModel.BlinkTicks);
      ShowNumericInputDialog(E_NumericDialogType.LightbarWarningBlinkTicks, myInput);
    }
    private void ShowMatrixBrightnessInput()
    {
      // The dialog type tells the shared numeric dialog which model field the entered value
      // belongs to.
      NumericDialogInputData myInput = new NumericDialogInputData(MainControlService.LightbarSetupModel.LightbarMatrixBrightnessPercent);
      ShowNumericInputDialog(E_NumericDialogType.LightbarMatrixBrightness, myInput);
    }
    private void ShowGuidanceBrightnessInput()
    {
      NumericDialogInputData myInput = new NumericDialogInputData(MainControlService.LightbarSetupModel.LightbarRGBBrightnessPercent);
      ShowNumericInputDialog(E_NumericDialogType.LightbarGuidanceBrightness, myInput);
    }
    /// <summary>
    /// Numeric values are formatted by their own FormattedText method. Enum values use ToName, and
    /// two of them get a translated label prefix. For example, the colour text becomes the
    /// translated "LightbarSetup_Text_WarningColor" string, then ": ", then the colour name.
    /// </summary>
    private void UpdateDisplay()
    {
      MatrixBrightnessText = MainControlService.LightbarSetupModel.LightbarMatrixBrightnessPercent.FormattedText();
      GuidanceBrightnessText = MainControlService.LightbarSetupModel.LightbarRGBBrightnessPercent.FormattedText();

      // The translation lookup runs on every refresh, so the prefix follows whatever
      // TranslationSource returns at that moment.
      SmileColorProfileText = TranslationSource.Instance["LightbarSetup_Text_ColorProfile"] + ": " + MainControlService.LightbarSetupModel.SmileColorProfile.ToName();
      SmileHoldTimeText = MainControlService.LightbarSetupModel.SmileHoldtime.FormattedText();

      WarningLEDColorText = TranslationSource.Instance["LightbarSetup_Text_WarningColor"] + ": " + MainControlService.LightbarSetupModel.ADSBWarningColor.ToName();
      WarningZoopWidthText = MainControlService.LightbarSetupModel.ZoopWidth.FormattedText();
      WarningZoopTimeText = MainControlService.LightbarSetupModel.ZoopTime.FormattedText();
      WarningBlinkTicksText = MainControlService.LightbarSetupModel.BlinkTicks.FormattedText();
      // DoubleSprayText has no label prefix, unlike the other two enum texts.
      DoubleSprayText = MainControlService.LightbarSetupModel.DoubleSprayPattern.ToName();
      SetUIControlsVisibility();
    }
    private void SetUIControlsVisibility()
    {
    }
  }
}
