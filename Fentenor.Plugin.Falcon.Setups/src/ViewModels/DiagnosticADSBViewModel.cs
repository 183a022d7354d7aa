/*
 * Builds a text diagnostics page for ADS-B receiver data that switches between a status summary
 * and a listing of current contacts. Two update events and two page commands all lead into
 * UpdateDisplay. UpdateDisplay reads the shared MainControlService.CurrentStatus snapshot,
 * rebuilds HeaderText and DiagnosticText from translated labels, and then sets the data area's
 * visibility. The selected page is kept in _CurrentDisplay: the commands set it before refreshing,
 * and a lost heartbeat forces it back to Status. Button highlight brushes are applied through the
 * dispatcher, so they follow _CurrentDisplay as it stands when the queued work runs.
 */
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
  public class DiagnosticADSBViewModel : CustomViewModelBase
  {
    /// <summary>
    /// Pages the view can show; Status is the first member, so it is the enum's default value.
    /// </summary>
    private enum E_CurrentDisplay
    {
      Status,
      CurrentTracks,
    }

    /// <summary>
    /// Currently selected page, starting as Status by default; written by the page commands and by
    /// the no-heartbeat branch, read when building text and when coloring buttons.
    /// </summary>
    private E_CurrentDisplay _CurrentDisplay;

    public DiagnosticADSBViewModel()
    {
      // The ADS-B and cloud update events both call the same refresh, so a publication of either
      // one rebuilds the whole page.
      EventAggregator.GetEvent<DiagnosticsADSBViewUpdateEvent>().Subscribe(UpdateDisplay);
      EventAggregator.GetEvent<DiagnosticsCloudViewUpdateEvent>().Subscribe(UpdateDisplay);
      IntializeCommands();
      // Initial refresh so the header, text and visibility are filled in before the first event
      // arrives.
      UpdateDisplay();
    }

    #region ------------------- public properties --------------------

    private string _headerText;
    public string HeaderText
    {
      get => _headerText;
      set => SetProperty(ref _headerText, value);
    }

    private string _diagnosticText;
    public string DiagnosticText
    {
      get => _diagnosticText;
      set => SetProperty(ref _diagnosticText, value);
    }

    /// <summary>
    /// Bound visibility of the ADS-B data area, set from the heartbeat state at the end of every
    /// refresh.
    /// </summary>
    private Visibility _ADSBDataVisibility;
    public Visibility ADSBDataVisibility
    {
      get => _ADSBDataVisibility;
      set => SetProperty(ref _ADSBDataVisibility, value);
    }

    private Brush _showStatusBackground;
    public Brush ShowStatusBackground
    {
      get => _showStatusBackground;
      set => SetProperty(ref _showStatusBackground, value);
    }

    private Brush _showCurrentTracksBackground;
    public Brush ShowCurrentTracksBackground
    {
      get => _showCurrentTracksBackground;
      set => SetProperty(ref _showCurrentTracksBackground, value);
    }
    #endregion ------------------- public properties --------------------

    #region Command, delegates

    public ICommand ShowStatusCommand { get; private set; }
    public ICommand ShowCurrentTracksCommand { get; private set; }
    public ICommand ResetCommand { get; private set; }

    /// <summary>
    /// All three commands use SetupsGlobalMethods.CanExecute as their enable condition.
    /// </summary>
    private void IntializeCommands()
    {
      ShowStatusCommand = new DelegateCommand(ShowStatusMethod, SetupsGlobalMethods.CanExecute);
      ShowCurrentTracksCommand = new DelegateCommand(ShowCurrentTracksMethod, SetupsGlobalMethods.CanExecute);
      ResetCommand = new DelegateCommand(ResetMethod, SetupsGlobalMethods.CanExecute);
    }

    /// <summary>
    /// Selects the page and then refreshes; if there is no heartbeat, the refresh puts the
    /// selection back to Status.
    /// </summary>
    private void ShowStatusMethod()
    {
      _CurrentDisplay = E_CurrentDisplay.Status;
      UpdateDisplay();
    }

    private void ShowCurrentTracksMethod()
    {
      _CurrentDisplay = E_CurrentDisplay.CurrentTracks;
      UpdateDisplay();
    }

    private void ResetMethod()
    {
    }
    #endregion Command, delegates

    #region --------------- private methods ----------------------

    private void UpdateDisplay()
    {
      // BeginInvoke queues the brush update and returns at once, so the queued action reads
      // _CurrentDisplay when it runs, not when it is queued; a reset to Status further down can
      // therefore already be reflected in the colors.
      Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
      {
        UpdateButtonColorsInvoked();
      }));

      // The heartbeat flag decides between building page text and showing only the no-heartbeat
      // header with empty text.
      if (MainControlService.CurrentStatus.ADSBStatus.HeartBeating)
      {
        // Text is rebuilt from scratch on each refresh, so nothing from the previous page carries
        // over.
        string text = "";
        switch (_CurrentDisplay)
        {
          case E_CurrentDisplay.Status:
            HeaderText = TranslationSource.Instance["DiagADSB_Label_ADSBStatus"];
            // The X format prints an integral Status in hexadecimal, e.g. 26 shows as 1A.
            text += string.Format(TranslationSource.Instance["DiagADSB_Label_Status"] + ": {0:X}\r\n", MainControlService.CurrentStatus.ADSBStatus.Status);
            text += string.Format(TranslationSource.Instance["DiagADSB_Label_LastPacketTime"] + ": {0}\r\n", MainControlService.CurrentStatus.ADSBStatus.LastHeartbeat.ToLongTimeString());
            text += string.Format(TranslationSource.Instance["DiagADSB_Label_Uplinks"] + ": {0}\r\n", MainControlService.CurrentStatus.ADSBStatus.UpLinksReceived);
            text += string.Format(TranslationSource.Instance["DiagADSB_Label_Reports"] + ": {0}\r\n", MainControlService.CurrentStatus.ADSBStatus.ReportsReceived);
            break;

          case E_CurrentDisplay.CurrentTracks:
            HeaderText = TranslationSource.Instance["DiagADSB_Label_ADSBContacts"];
            // An empty contact list produces the single translated no-contacts message instead of
            // contact blocks.
            if (MainControlService.CurrentStatus.ADSBContactList.Count > 0)
            {
              // Each contact becomes a block made of an unindented call sign line followed by
              // tab-indented detail lines; blocks come out in the dictionary's enumeration order.
              foreach (ADSBContact ADSBContact in MainControlService.CurrentStatus.ADSBContactList.Values)
              {
                text += string.Format("{0}\r\n", ADSBContact.CallSign);
                text += "\t" + ADSBContact.ReceptionTime.ToLongTimeString() + "\r\n";
                // F2 gives two decimals, e.g. a state of 1 and an angle of 12.345 print as
                // "1.00/12.35".
                text += string.Format("\t" + TranslationSource.Instance["DiagADSB_Label_WarningStateAngle"] + " {0:F2}/{1:F2}\r\n", ADSBContact.WarningState, ADSBContact.WarningAngle);
                // Position, altitude and ground speed each check a validity flag and print a "---"
                // placeholder with the invalid label when it is not set; heading and vertical
                // speed are printed without any check.
                if (ADSBContact.LatLonValid)
                {
                  text += "\t" + ADSBContact.Latitude.FormattedText(E_FormattedTextSeparators.None) + "\r\n";
                  text += "\t" + ADSBContact.Longitude.FormattedText(E_FormattedTextSeparators.None) + "\r\n";
                }
                else
                {
                  text += "\t" + TranslationSource.Instance["Global_Text_Latitude"] + " = --- " + TranslationSource.Instance["DiagADSB_Label_ADSBInvalid"] + "\r\n";
                  text += "\t" + TranslationSource.Instance["Global_Text_Longitude"] + " = --- " + TranslationSource.Instance["DiagADSB_Label_ADSBInvalid"] + "\r\n";
                }
                if (ADSBContact.AltitudeValid)
                {
                  text += "\t" + ADSBContact.Altitude.FormattedText(E_FormattedTextSeparators.None) + "\r\n";
                }
                else
                {
                  text += "\t" + TranslationSource.Instance["Global_Text_Altitude"] + " = --- " + TranslationSource.Instance["DiagADSB_Label_ADSBInvalid"] + "\r\n";
                }
                text += "\t" + ADSBContact.Heading.FormattedText(E_FormattedTextSeparators.None) + "\r\n";
                if (ADSBContact.GroundSpeedValid)
                {
                  text += "\t" + ADSBContact.GroundSpeed.FormattedText(E_FormattedTextSeparators.None) + "\r\n";
                }
                else
                {
                  text += "\t" + TranslationSource.Instance["Global_Text_GroundSpeed"] + " = --- " + TranslationSource.Instance["DiagADSB_Label_ADSBInvalid"] + "\r\n";
                }

                text += "\t" + ADSBContact.VerticalSpeed.FormattedText(E_FormattedTextSeparators.None) + "\r\n";
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_Alert"] + ": {0}\r\n", ADSBContact.Alert);
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_TrackValidity"] + ": {0}\r\n", ADSBContact.TrackValiditiy.ToName());
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_Extrapolated"] + ": {0}\r\n", ADSBContact.ReportUpdated.ToName());
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_AirborneGround"] + ": {0}\r\n", ADSBContact.AirborneGround.ToName());
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_Integrity"] + ": {0}\r\n", ADSBContact.Integrity.ToName());
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_Accuracy"] + ": {0}\r\n", ADSBContact.Accuracy.ToName());
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_Emitter"] + ": {0}\r\n", ADSBContact.EmitterCategory.ToName());
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_PriorityCode"] + ": {0}\r\n", ADSBContact.EmergencyPriorityCode.ToName());
                // Target identity and participant address share one line, separated by two spaces.
                text += "\t" + string.Format(TranslationSource.Instance["DiagADSB_Label_TI"] + ": {0}  " + TranslationSource.Instance["DiagADSB_Label_Address"] + ": {1}\r\n", ADSBContact.TargetIdentity.ToString(), ADSBContact.ParticipantAddress.ToString());
                // Raw bytes print in hex as rows of 8, 8, 8 and 4 (indices 0 to 27), so a non-null
                // array must hold at least 28 bytes or indexing throws; X has no zero padding, so
                // 0x0A prints as "A".
                if (ADSBContact.RawBytes != null)
                {
                  text += string.Format("\t{0:X} {1:X} {2:X} {3:X} {4:X} {5:X} {6:X} {7:X}\r\n", ADSBContact.RawBytes[0], ADSBContact.RawBytes[1], ADSBContact.RawBytes[2], ADSBContact.RawBytes[3], ADSBContact.RawBytes[4], ADSBContact.RawBytes[5], ADSBContact.RawBytes[6], ADSBContact.RawBytes[7]);
                  text += string.Format("\t{0:X} {1:X} {2:X} {3:X} {4:X} {5:X} {6:X} {7:X}\r\n", ADSBContact.RawBytes[8], ADSBContact.RawBytes[9], ADSBContact.RawBytes[10], ADSBContact.RawBytes[11], ADSBContact.RawBytes[12], ADSBContact.RawBytes[13], ADSBContact.RawBytes[14], ADSBContact.RawBytes[15]);
                  text += string.Format("\t{0:X} {1:X} {2:X} {3:X} {4:X} {5:X} {6:X} {7:X}\r\n", ADSBContact.RawBytes[16], ADSBContact.RawBytes[17], ADSBContact.RawBytes[18], ADSBContact.RawBytes[19], ADSBContact.RawBytes[20], ADSBContact.RawBytes[21], ADSBContact.RawBytes[22], ADSBContact.RawBytes[23]);
                  text += string.Format("\t{0:X} {1:X} {2:X} {3:X}\r\n", ADSBContact.RawBytes[24], ADSBContact.RawBytes[25], ADSBContact.RawBytes[26], ADSBContact.RawBytes[27]);
                }
              }
            }
            else
            {
              text += TranslationSource.Instance["DiagADSB_Label_ADSBNoContacts"];
            }
            break;
        }
        // Assigned once after the whole string is built, so the view gets a single change
        // notification per refresh.
        DiagnosticText = text;
      }
      else
      {
        // Resetting to Status means the status page is shown first once the heartbeat comes back.
        _CurrentDisplay = E_CurrentDisplay.Status;
        HeaderText = TranslationSource.Instance["DiagADSB_Label_ADSBNoHeartbeat"];
        DiagnosticText = "";
      }
      // Visibility is set last and re-reads the heartbeat flag rather than reusing the earlier
      // check.
      SetUIControlsVisibility();
    }
    /// <summary>
    /// Gives the selected brush to exactly one of the two page buttons and the default brush to the
    /// other.
    /// </summary>
    private void UpdateButtonColorsInvoked()
    {
      ShowStatusBackground = (_CurrentDisplay == E_CurrentDisplay.Status) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
      ShowCurrentTracksBackground = (_CurrentDisplay == E_CurrentDisplay.CurrentTracks) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
    }

    private void SetUIControlsVisibility()
    {
      // Collapsed also removes the area from layout, whereas Hidden would keep its space.
      ADSBDataVisibility = MainControlService.CurrentStatus.ADSBStatus.HeartBeating ? Visibility.Visible : Visibility.Collapsed;
    }

    #endregion --------------- private methods ----------------------
  }
}
