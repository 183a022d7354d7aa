/*
 * Hosts the lightbar screen, which switches between a display subview and a setup subview by name,
 * and sizes the two menu button captions to fit. ShowViewCommand passes its string parameter to
 * ConfigManagerService and sets one subview Visible and the other Collapsed.
 * ReturnToMainSetupCommand forwards its parameter on ReturnToMainSetupEvent. The menu-enabled
 * event stores the flag in MenuButtonsEnabled and then refreshes, which resets both button error
 * brushes to transparent.
 */
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
  public class LightbarViewModel : CustomViewModelBase
  {
    /// <summary>
    /// Construction order: subscribe to events, store the dialog coordinator, create the commands,
    /// open the display subview, fit the caption fonts, then refresh.
    /// </summary>
    public LightbarViewModel(IDialogCoordinator dialogCoordinator)
    {
      EventAggregator.GetEvent<LightbarViewUpdateEvent>().Subscribe(UpdateDisplay);
      EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);
      _dialogCoordinator = dialogCoordinator;
      IntializeCommands();
      // The start-up view is the display subview, so the setup subview begins Collapsed.
      ShowViewMethod("Lightbar Display");
      // Each font size is measured from the literal caption text, so these strings must match the
      // button captions for the fit to hold.
      DisplayButtonFontSize = SetFontsize("Lightbar Display");
      SetupButtonFontSize = SetFontsize("Lightbar Setup");
      UpdateDisplay();
    }

    private readonly IDialogCoordinator _dialogCoordinator;

    private Visibility _lightbarDisplayVisibility;
    public Visibility LightbarDisplayVisibility
    {
      get { return _lightbarDisplayVisibility; }
      set { SetProperty(ref _lightbarDisplayVisibility, value); }
    }
    private Brush _lightbarDisplayButtonErrorColor;
    public Brush LightbarDisplayButtonErrorColor
    {
      get { return _lightbarDisplayButtonErrorColor; }
      set { SetProperty(ref _lightbarDisplayButtonErrorColor, value); }
    }
    private Visibility _lightbarSetupVisibility;
    public Visibility LightbarSetupVisibility
    {
      get { return _lightbarSetupVisibility; }
      set { SetProperty(ref _lightbarSetupVisibility, value); }
    }
    private Brush _lightbarSetupButtonErrorColor;
    public Brush LightbarSetupButtonErrorColor
    {
      get { return _lightbarSetupButtonErrorColor; }
      set { SetProperty(ref _lightbarSetupButtonErrorColor, value); }
    }
    public ICommand ShowViewCommand { get; private set; }
    public ICommand ReturnToMainSetupCommand { get; private set; }

    /// <summary>
    /// Starts as true, so the menu buttons are usable until an ApplicationMenuEnabledCommand event
    /// says otherwise.
    /// </summary>
    private bool _menuButtonsEnabled = true;
    public bool MenuButtonsEnabled
    {
      get { return _menuButtonsEnabled; }
      set { SetProperty(ref _menuButtonsEnabled, value); }
    }
    private float _displayButtonFontSize;
    public float DisplayButtonFontSize
    {
      get { return _displayButtonFontSize;}
      set { SetProperty(ref _displayButtonFontSize, value); }
    }
    private float _setupButtonFontSize;
    public float SetupButtonFontSize
    {
      get { return _setupButtonFontSize;}
      set { SetProperty(ref _setupButtonFontSize, value); }
    }

    public List<MenuItemCommand> BaudRateCommands { get; private set; } = new List<MenuItemCommand>();

    private void IntializeCommands()
    {
      // Both commands are typed on string and receive the button's command parameter as the view
      // name.
      ShowViewCommand = new DelegateCommand<string>(ShowViewMethod, SetupsGlobalMethods.CanExecute);
      ReturnToMainSetupCommand = new DelegateCommand<string>(ReturnToMainSetup, SetupsGlobalMethods.CanExecute);
    }
    private void ShowViewMethod(string parameter)
    {
      ConfigManagerService.SetActiveView(parameter, true);
      // The comparison is exact and case-sensitive. Any string other than the two names collapses
      // both subviews.
      LightbarDisplayVisibility = parameter.Equals("Lightbar Display") ? Visibility.Visible : Visibility.Collapsed;
      LightbarSetupVisibility = parameter.Equals("Lightbar Setup") ? Visibility.Visible : Visibility.Collapsed;
    }
    private void ReturnToMainSetup(string parameter)
    {
      // The parameter received from the view is published unchanged.
      EventAggregator.GetEvent<ReturnToMainSetupEvent>().Publish(parameter);
    }
    private void UpdateDisplay()
    {
      SetUIControlsVisibility();
      SetUIErrorVisibility();

    }
    /// <summary>
    /// Shrinks a font size until the caption fits the menu button width. It starts at the maximum
    /// and steps down by 0.5 until the measured width fits or the size is no longer above the
    /// minimum. For example, starting at 14 with text that first fits at 12.5, the loop runs three
    /// times and returns 12.5.
    /// </summary>
    private float SetFontsize(string text)
    {
      float fontSize = SetupsGlobal.CONST_BUTTON_MAX_FONT_SIZE;
      // The TextBox is never shown. It only supplies the default font family, style, weight,
      // stretch and foreground used for measuring.
      TextBox testTextBox = new TextBox();
      testTextBox.Width = SetupsGlobal.CONST_LEFT_MENU_BUTTON_TEXT_WIDTH;
      testTextBox.FontSize = fontSize;
      testTextBox.Text = text;
      // PixelsPerDip makes the measured width follow the display scaling rather than assuming 96
      // DPI.
      var dpiInfo = VisualTreeHelper.GetDpi(testTextBox);
      // No maximum width is set on the FormattedText, so Width is the single-line width of the
      // whole caption.
      var formattedText = new FormattedText(testTextBox.Text,
        CultureInfo.CurrentCulture,
        FlowDirection.LeftToRight,
        new Typeface(testTextBox.FontFamily, testTextBox.FontStyle, testTextBox.FontWeight,
                     testTextBox.FontStretch),
        fontSize,
        testTextBox.Foreground,
        dpiInfo.PixelsPerDip);

      while (formattedText.Width > testTextBox.Width && fontSize > SetupsGlobal.CONST_BUTTON_MIN_FONT_SIZE)
      {
        fontSize -= 0.5f;
        // The size is fixed when a FormattedText is constructed, so each step builds a new one to
        // measure again.
        formattedText = new FormattedText(testTextBox.Text,
          CultureInfo.CurrentCulture,
          FlowDirection.LeftToRight,
                                        new Typeface(testTextBox.FontFamily, testTextBox.FontStyle, testTextBox.FontWeight,
            testTextBox.FontStretch),
              fontSize,
              testTextBox.Foreground,
              dpiInfo.PixelsPerDip);
      }
      return fontSize;
    }


    private void SetUIControlsVisibility()
    {
    }
    /// <summary>
    /// Both menu button error brushes are reset to transparent on every refresh.
    /// </summary>
    private void SetUIErrorVisibility()
    {
      LightbarSetupButtonErrorColor = Brushes.Transparent;
      LightbarDisplayButtonErrorColor = Brushes.Transparent;
    }

    /// <summary>
    /// After storing the flag, the display is refreshed so the error brushes are reapplied.
    /// </summary>
    private void ReceiveMenuEnabledEvent(bool _pEnabled)
    {
      MenuButtonsEnabled = _pEnabled;
      this.UpdateDisplay();
    }
  }
}
