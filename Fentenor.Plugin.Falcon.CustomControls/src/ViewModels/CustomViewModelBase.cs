/*
 * Provides dialog helpers for view models that derive from this class. Each method builds a metro
 * dialog and its view model, sets the view model as the dialog's DataContext, and shows the dialog
 * through DialogCoordinator. The view model gets a callback that first hides the dialog and then
 * acts on what the user entered, either by publishing the outcome on the EventAggregator or by
 * showing a follow-up message. A failure when showing a dialog is written through LoggingService
 * rather than thrown to the caller.
 */
using MahApps.Metro.Controls.Dialogs;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
  public partial class CustomViewModelBase : ViewModelBase
  {
    /// <summary>
    /// File tag put into the log messages of the changelog and search helpers; the PIN and unlock
    /// helpers repeat the same text as a literal.
    /// </summary>
    private const string CODE_FILE = "CustomViewModelBase.cs";

    public CustomViewModelBase()
    {
    }

    /// <summary>
    /// Builds plain changelog text from versionList and shows it in a left-aligned message dialog
    /// with no buttons.
    /// </summary>
    protected void ShowChangelog(string name, List<VersionInfo> versionList)
    {
      string heading = Languages.TranslationSource.Instance["Diag_Button_Changelog"];
      // A null name leaves the heading as just the translated label.
      if (name != null)
        heading = heading + ": " + name;
      string text = heading + "\r\n\r\n";
      // A null list yields only the heading followed by a blank line.
      if (versionList != null)
      {
        // Walks the list from its last entry to its first, so the entry at index 0 is printed at
        // the bottom.
        for (int index = versionList.Count - 1; index >= 0; --index)
        {
          VersionInfo versionInfo = versionList[index];
          text = text + versionInfo.ToString() + "\r\n";
          for (int changeNoteIndex = 0; changeNoteIndex < versionInfo.ChangeNotes.Count; ++changeNoteIndex)
          {
            text = text + " • " + versionInfo.ChangeNotes[changeNoteIndex];
            // Adds a line break after every note except the very last note of the whole text, so
            // the dialog text has no trailing newline. For example, versions A (notes a1, a2) and
            // B (note b1) give "B, • b1, blank line, A, • a1, • a2", ending without a break.
            if (index > 0 || changeNoteIndex < versionInfo.ChangeNotes.Count - 1)
              text += "\r\n";
          }
          // A blank line separates versions, but none follows the final one.
          if (index > 0)
            text += "\r\n";
        }
      }
      MessageDialog dialog = new MessageDialog();
      // The callback only closes the dialog, because this dialog returns no data.
      MessageDialogViewModel viewModel = new MessageDialogViewModel(new MessageDialogInputData(text, E_MessageDialogButtons.NONE, "", false, false, E_MessageDialogType.MESSAGEDIALOG)
      {
        TextAlignment = TextAlignment.Left
      }, async instance =>
      {
        // Exceptions from hiding are swallowed, so closing never throws out of the callback.
        try
        {
          await this.DialogCoordinator.HideMetroDialogAsync(this, dialog, null);
        }
        catch
        {
        }
      });
      dialog.DataContext = viewModel;
      try
      {
        // The show call is not awaited, so the method returns as soon as the dialog has been
        // started.
        this.DialogCoordinator.ShowMetroDialogAsync(this, dialog, null);
      }
      catch (Exception ex)
      {
        // The timestamp is UTC shifted by CurrentStatus.UTCOffset. The logged detail includes the
        // dialog text, which helps to identify which changelog failed.
        string message = string.Format("{0} : Failed  : ShowChangelog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
        this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}. Message: [{2}]", message, ex.ToString(), viewModel.MessageBoxText));
      }
    }

    /// <summary>
    /// Shows a fixed, built-in changelog in the same dialog style as the overload above, without
    /// reading version data.
    /// </summary>
    protected void ShowChangelog()
    {
      string text = Languages.TranslationSource.Instance["Diag_Button_Changelog"] + "\r\n\r\n" + "1.12.2.0\r\n • AB Line Up for Screen Orientation now works as intended\r\n • Added ability to Import/Export Dry Profiles\r\n • Added an input to Ignore Partner ADS-B callsign\r\n • Added Auto Zoom toggle and Hotkey with Min and Max options\r\n • Added Flex pattern\r\n • Added Hotkey to Calculate Liquid Cal Factor Correction and Update the Cal Factor\r\n • Added Hotkey to Enable/Disable Auto Dispersal\r\n • Added Hotkey to Import/Export Job\r\n • Added Hotkey to list Unapplied Swaths\r\n • Added Hotkey to toggle Show/Hide Polygon Labels\r\n • Added IF2/3 Boom Pressure and Standard Deviation and Swath Heading to updated L8\r\n • Added Load Area display counter\r\n • Added Multi Back-to-Back pattern\r\n • Added Obstacles including from imported FAA data\r\n • Added option for an on-screen Virtual Lightbar\r\n • Added Search and Column # options to Polygon Selection\r\n • Added Swath Volume/Weight display counter\r\n • Added toggles to Always Show/Hide Waypoints\r\n • Added visual map menu for Go To Poly selection\r\n • Added visual map menu for Logged Pattern selection\r\n • Allow for renaming of imported Job if the Job Name already exists\r\n • Allow Keeping or Resetting Trim when appropriate\r\n • Fixed bug with encoder knob failing after navigating to certain menus\r\n • Improvements to menus and visuals\r\n • Increased speed of Encoder Knob Dimming\r\n • Marks now display an Arrow to show Heading\r\n • Moving Map now displays name of Guidance Destination\r\n • Performance Enhancements\r\n • Polygon Color can now be changed\r\n • Polygon Selection and Moving Map now show Polygon Area\r\n • The Falcon software now automatically opens on start";
      MessageDialog dialog = new MessageDialog();
      MessageDialogViewModel viewModel = new MessageDialogViewModel(new MessageDialogInputData(text, E_MessageDialogButtons.NONE, "", false, false, E_MessageDialogType.MESSAGEDIALOG)
      {
        TextAlignment = TextAlignment.Left
      }, async instance =>
      {
        try
        {
          await this.DialogCoordinator.HideMetroDialogAsync(this, dialog, null);
        }
        catch
        {
        }
      });
      dialog.DataContext = viewModel;
      try
      {
        this.DialogCoordinator.ShowMetroDialogAsync(this, dialog, null);
      }
      catch (Exception ex)
      {
        string message = string.Format("{0} : Failed  : ShowChangelog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
        this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}. Message: [{2}]", message, ex.ToString(), viewModel.MessageBoxText));
      }
    }

    /// <summary>
    /// Opens the search dialog with no preselected value.
    /// </summary>
    protected void ShowSearchDialog(E_SearchDialogType inputType, ObservableCollection<string> itemList)
    {
      this.ShowSearchDialog(inputType, null, itemList);
    }

    /// <summary>
    /// Shows a string search over itemList. inputType selects which event receives the result once
    /// the user confirms.
    /// </summary>
    protected void ShowSearchDialog(
      E_SearchDialogType inputType,
      string selectedValue,
      ObservableCollection<string> itemList)
    {
      StringSearchDialog dialog = new StringSearchDialog();
      StringSearchDialogViewModel viewModel = new StringSearchDialogViewModel(new StringDialogSearchData(selectedValue, itemList), async instance =>
      {
        try
        {
          // The dialog is hidden before the result is handled, and a failed hide does not stop the
          // publish that follows.
          await this.DialogCoordinator.HideMetroDialogAsync(this, dialog, null);
        }
        catch
        {
        }
        // When the user cancels, nothing is published.
        if (instance.Cancel)
          return;
        // Publishes the single selected item when one exists; otherwise it publishes the result
        // list string, so subscribers must handle either shape.
        object selectedData = instance.SelectedData != null ? instance.SelectedData : instance.ResultListString;
        // Search types that have no case here close the dialog without publishing anything.
        switch (inputType)
        {
          case E_SearchDialogType.POLYGONSDELETE:
            this.EventAggregator.GetEvent<SearchResultDeleteUpdateEvent>().Publish(selectedData);
            break;
          case E_SearchDialogType.POLYGONSRESTORE:
            this.EventAggregator.GetEvent<SearchResultRestoreUpdateEvent>().Publish(selectedData);
            break;
          case E_SearchDialogType.PolygonSelection:
            this.EventAggregator.GetEvent<SearchResultPolygonUpdateEvent>().Publish(selectedData);
            break;
        }
      });
      dialog.DataContext = viewModel;
      try
      {
        this.DialogCoordinator.ShowMetroDialogAsync(this, dialog, null);
      }
      catch (Exception ex)
      {
        string message = string.Format("{0} : Failed  : ShowSearchDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
        this.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex.ToString()));
      }
    }

    /// <summary>
    /// Asks for a PIN and reports the outcome in a follow-up message dialog.
    /// </summary>
    protected void ShowPINVerifyDialog(PINVerifyDialogInputData inputData)
    {
      PINVerifyDialog inputDialog = new PINVerifyDialog();
      PINVerifyDialogViewModel viewModel = new PINVerifyDialogViewModel(inputData, (Action<PINVerifyDialogViewModel>) (async instance =>
      {
        try
        {
          await this.DialogCoordinator.HideMetroDialogAsync((object) this, (BaseMetroDialog) inputDialog, (MetroDialogSettings) null);
        }
        catch
        {
        }
        if (instance.Cancel)
          return;
        // The default is the invalid-PIN message. Only a successful verification below replaces
        // it.
        string str = Languages.TranslationSource.Instance["Dialog_Message_InvalidPIN"];
        try
        {
          // Non-numeric input makes the conversion throw. The empty catch keeps the invalid
          // message, and the finally block still shows it.
          int pin = Convert.ToInt32(instance.PINInput);
          // Only four-digit values from 1000 to 9999 reach VerifyPIN, because the && checks stop
          // early. For example, 0123 parses to 123 and is rejected without calling the service.
          if (pin >= 1000 && pin <= 9999 && this.MainControlService.VerifyPIN(pin))
          {
            str = Languages.TranslationSource.Instance["Dialog_Message_CloudServiceVerified"];
            // On success, subscribers are told to refresh the advanced view before the
            // confirmation is shown.
            this.EventAggregator.GetEvent<AdvancedViewUpdateEvent>().Publish();
          }
        }
        catch
        {
        }
        finally
        {
          // Runs on every path that was not cancelled, so the user always sees either the verified
          // message or the invalid-PIN message.
          this.EventAggregator.GetEvent<Infrastructure.Events.ShowDialog>().Publish((object) new MessageDialogInputData(str, E_MessageDialogButtons.NONE, "", false, false, E_MessageDialogType.MESSAGEDIALOG)
          {
            MessageDialogType = E_MessageDialogType.MESSAGEDIALOG
          });
        }
      }));
      ((FrameworkElement) inputDialog).DataContext = (object) viewModel;
      try
      {
        MetroDialogSettings settings = (MetroDialogSettings) null;
        this.DialogCoordinator.ShowMetroDialogAsync((object) this, (BaseMetroDialog) inputDialog, settings);
      }
      catch (Exception ex)
      {
        string str = string.Format("{0} : Failed  : ShowPINVerifyDialog {1}.", (object) (DateTime.UtcNow + CurrentStatus.UTCOffset), (object) "CustomViewModelBase.cs");
        this.LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", (object) str, (object) ex.ToString()));
      }
    }

    /// <summary>
    /// Collects a four-part unlock code, decodes it against the current unit, and shows the outcome
    /// as a message.
    /// </summary>
    protected void ShowFalconUnlockDialog(FalconUnlockDialogInputData inputData)
    {
      FalconUnlockDialog inputDialog = new FalconUnlockDialog();
      FalconUnlockDialogViewModel viewModel = new FalconUnlockDialogViewModel(inputData, (Action<FalconUnlockDialogViewModel>) (async instance =>
      {
        try
        {
          await this.DialogCoordinator.HideMetroDialogAsync((object) this, (BaseMetroDialog) inputDialog, (MetroDialogSettings) null);
        }
        catch
        {
        }
        if (instance.Cancel)
          return;
        // Joins the four inputs with hyphens in entry order. For example, the parts AB, CD, EF and
        // GH give "AB-CD-EF-GH".
        string unlockCode = $"{instance.FirstCodeInput}-{instance.SecondCodeInput}-{instance.ThirdCodeInput}-{instance.ForthCodeInput}";
        // Decoding uses the unit's Id, so the same code can give a different result on another
        // unit.
        FalconUnlockCode falconUnlock = FalconUnlockManager.DecodeFalconUnlock(((BaseObject) this.MainControlService.Unit).Id, unlockCode);
        // The message text comes from the decode result. Unlike the PIN flow, this step has no try
        // block, so an exception from decoding ends the callback without showing a message.
        this.EventAggregator.GetEvent<Infrastructure.Events.ShowDialog>().Publish((object) new MessageDialogInputData(this.GetMessageFromUnlock(falconUnlock), E_MessageDialogButtons.NONE, "", false, false, E_MessageDialogType.MESSAGEDIALOG)
        {
          MessageDialogType = E_MessageDialogType.MESSAGEDIALOG
        });
      }));
      ((FrameworkElement) inputDialog).DataContext = (object) viewModel;
      try
      {
        MetroDialogSettings settings = (MetroDialogSettings) null;
        this.DialogCoordinator.ShowMetroDialogAsync((object) this, (BaseMetroDialog) inputDialog, settings);
      }
      catch (Exception ex)
      {
        string str = string.Format("{0} : Failed  : ShowFalconUnlockDialog {1}.", (object) (DateTime.UtcNow + CurrentStatus.UTCOffset), (object) "CustomViewModelBase.cs");
        this.LoggingService.SaveLogFile(str, string.Format("{0} : Exception : {1}.", (object) str, (object) ex.ToString()));
      }
    }
  }
}
