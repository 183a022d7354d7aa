/*
 * Turns a lightbar text-display selector into the short string shown in one lightbar field,
 * reading live values through MainControlService each time it is called. Most cases branch first
 * on the active flow mode (liquid, dry gate, dry metered, fire) and then on the configured flow
 * controller, so that the matching status object supplies the value. When the mode, controller or
 * device heartbeat does not fit, a case returns a placeholder instead of a number. Formatting is
 * left to the value objects' FormattedValueOnlyText/FormattedValueText methods and to
 * FractionalConversionClass. The method keeps no state between calls and assigns no member, so
 * each call reflects only the current status.
 */
#region USING
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System;
#endregion

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
  public partial class FlightDisplayViewModel : CustomViewModelBase
  {
    /// <summary>
    /// Returns the text for lightbar field TD. Every case returns directly, so the order of the
    /// cases does not matter, and any selector without a case reaches the default and gets "-".
    /// Placeholders are not uniform: most cases use a spaced " - ", some use a bare "-", and a few
    /// return an empty string. Code that compares the returned text must allow for all three.
    /// </summary>
    private string GetLBText(Fentenor.Enums.E_LightbarTextDisplay TD)
    {
      switch (TD)
      {
        // Applied liquid rate. The status object is chosen by the liquid flow controller alone;
        // unlike the target-rate case below, the flow mode is not checked here.
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationRateLiquidPrimary:
          // IntelliFlow and eIntelliFlow share one branch and read the primary liquid status. The
          // legacy and the eFalconLiquid controllers each have their own status object. Every
          // branch passes the current Applying flag together with false.
          switch (base.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
          {
            case Fentenor.Enums.E_FlowController.IntelliFlow:
            case Fentenor.Enums.E_FlowController.eIntelliFlow:
              return base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryAppliedRate(base.MainControlService.CurrentStatus.Applying, false);
            case Fentenor.Enums.E_FlowController.eLegacyIntelliFlowV1:
              return base.MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayAppliedRate(base.MainControlService.CurrentStatus.Applying, false);
            case Fentenor.Enums.E_FlowController.eFalconLiquid:
              return base.MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayAppliedRate(base.MainControlService.CurrentStatus.Applying, false);
          }
          // Any other liquid controller falls through to an empty string rather than a dash
          // placeholder.
          return "";
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationRateTargetLiquidPrimary:
          // The target rate is shown only in eLiquid mode. eLiquidByRPM is a different enum value,
          // so in that mode this field shows " - ".
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eLiquid ? base.MainControlService.GetDisplayTargetApplicationRate(false) : " - ";
        // One selector serves two modes. Dry gate mode shows the last preparation's target, and
        // dry metered mode shows a metered rate; any other combination gets " - ".
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationRateTargetDryGate:
          // && binds tighter than ||, so the controller test reads as IsTL() ||
          // (eDirectChannelController && eUSCOPacifcNorthwestAg). The target must also be above
          // zero. For example, a direct-channel controller with a metric flow type fails this
          // test. It then fails the metered test as well, because the mode is eDryGate, and the
          // field shows " - ".
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate && (base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL() || base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eDirectChannelController && base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eUSCOPacifcNorthwestAg) && base.MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value > 0.0)
            return base.MainControlService.CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.FormattedValueOnlyText("");
          // In dry metered mode the value is shown only with the eAgLaserServo controller and an
          // active state of eMA_On. The calculated rate is used under eMC_Auto control, and the
          // user-entered rate is used for any other control setting.
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryMeterate && base.MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered == Fentenor.Enums.E_FlowController.eAgLaserServo && base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == Fentenor.Enums.E_MeterateActiveState.eMA_On)
            return base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateControl == Fentenor.Enums.E_MeterateControl.eMC_Auto ? base.MainControlService.ApplicationFlowControlDryMeteredModel.CalculatedApplicationRateDryMetered.FormattedValueOnlyText("") : base.MainControlService.ApplicationFlowControlDryMeteredModel.UserApplicationRateDryMetered.FormattedValueOnlyText("");
          return " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationMeteredTargetTachRPM:
          // The tach RPM target needs all three conditions: dry metered mode, active state eMA_On,
          // and Applying true. If any one fails, the field shows " - ". For example, when the
          // state is on but the aircraft is not applying, the field shows " - ".
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryMeterate ? (base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState != Fentenor.Enums.E_MeterateActiveState.eMA_On || !base.MainControlService.CurrentStatus.Applying ? " - " : base.MainControlService.CurrentStatus.CurrentMeterateTachRPMTarget.FormattedValueOnlyText("")) : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationMeteredTargetRotorRPM:
          // Same gating as the tach case, but it reads the rotor RPM target from CurrentStatus.
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryMeterate ? (base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState != Fentenor.Enums.E_MeterateActiveState.eMA_On || !base.MainControlService.CurrentStatus.Applying ? " - " : base.MainControlService.CurrentStatus.CurrentMeterateRotorRPMTarget.FormattedValueOnlyText("")) : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDTapeSpeed:
          // The tape speed comes from GetDryMeteredBaseSpeed(). Unlike the RPM targets, it does
          // not require Applying: an active state of eMA_On in dry metered mode is enough.
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryMeterate ? (base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == Fentenor.Enums.E_MeterateActiveState.eMA_On ? base.MainControlService.GetDryMeteredBaseSpeed().FormattedValueOnlyText("") : " - ") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationMeteredEverySpeed:
          // The every-speed value is gated the same way as the tape speed and comes from
          // GetDryMeteredEverySpeed().
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryMeterate ? (base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == Fentenor.Enums.E_MeterateActiveState.eMA_On ? base.MainControlService.GetDryMeteredEverySpeed().FormattedValueOnlyText("") : " - ") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationMeteredActive:
          // Reports the active state, not MeterateControl. Outside dry metered mode the result is
          // "N/A". With eMA_On the result is "Auto", and any other state gives "Manl".
          return base.MainControlService.ApplicationFlowControlModel.FlowMode != Fentenor.Enums.E_FlowMode.eDryMeterate ? "N/A" : (base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState != Fentenor.Enums.E_MeterateActiveState.eMA_On ? "Manl" : "Auto");
        case Fentenor.Enums.E_LightbarTextDisplay.ApplicationMeteredMotorControlVoltage:
          // The motor control voltage is gated like the tape speed: dry metered mode with eMA_On,
          // otherwise " - ".
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryMeterate ? (base.MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == Fentenor.Enums.E_MeterateActiveState.eMA_On ? base.MainControlService.CurrentStatus.CurrentMeterateVoltage.FormattedValueOnlyText("") : " - ") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDMiles:
          // Retained total area for the active mode. Only eLiquid, eDryGate and eDryMeterate have
          // totals here; eLiquidByRPM and eFIRECASTER fall to " - ".
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.RetentionItemsModel.TotalAreaLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.TotalAreaDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.TotalAreaDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDDayMiles:
          // Daily area follows the same mode split as the total area, reading the Daily* retention
          // items.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.RetentionItemsModel.DailyAreaLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.DailyAreaDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.DailyAreaDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDLoadAcres:
          // Per-load area follows the same mode split, reading the Load* retention items.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.RetentionItemsModel.LoadAreaLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.LoadAreaDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.LoadAreaDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFieldMiles:
          // Pattern area comes from the swathing state and does not depend on the flow mode.
          return base.MainControlService.CurrentStatus.Swathing.PatternArea.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDJobDistance:
          // Job area is likewise independent of the flow mode.
          return base.MainControlService.CurrentStatus.JobArea.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.TimeTotal:
          // Total time follows the same three-mode split as the areas; other modes show " - ".
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.RetentionItemsModel.TotalTimeLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.TotalTimeDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.TotalTimeDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.TimeDaily:
          // Daily time follows the same three-mode split, reading the Daily*Time retention items.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.RetentionItemsModel.DailyTimeLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.DailyTimeDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.DailyTimeDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFieldTime:
          // Pattern time comes from the swathing state, with no mode check.
          return base.MainControlService.CurrentStatus.Swathing.PatternTime.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.TimeJob:
          // Job time comes from CurrentStatus, with no mode check.
          return base.MainControlService.CurrentStatus.JobTime.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.DistanceToEdge:
          // Only a strictly positive distance is shown. A value of zero or below shows " - ", so a
          // zero distance never appears as "0".
          return base.MainControlService.CurrentStatus.DistanceToEdge.Value > 0.0 ? base.MainControlService.CurrentStatus.DistanceToEdge.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.TimeToEdge:
          // The time-to-edge value follows the same rule: anything not above zero shows " - ".
          return base.MainControlService.CurrentStatus.TimeToEdge.Value > 0.0 ? base.MainControlService.CurrentStatus.TimeToEdge.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDEstFlowRate:
          // Outside dry gate mode, the field shows the estimated-rate label and short unit joined
          // around " - ", rather than a bare placeholder. In dry gate mode it shows "-" while not
          // applying. While applying, it shows the last dry gate preparation's estimated flow
          // rate.
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate ? (!base.MainControlService.CurrentStatus.Applying ? "-" : (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate ? base.MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.FormattedValueOnlyText("") : (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryMeterate ? base.MainControlService.CurrentStatus.EstimatedFlowRateMeterate.FormattedValueOnlyText("") : "-"))) : base.MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.TextLabel + " - " + base.MainControlService.CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.ShortUnit;
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFlowRate:
          // Liquid flow rate, dispatched on the liquid controller exactly like the applied-rate
          // case and with no flow-mode check. An unmatched controller returns an empty string.
          switch (base.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
          {
            case Fentenor.Enums.E_FlowController.IntelliFlow:
            case Fentenor.Enums.E_FlowController.eIntelliFlow:
              return base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryFlowRate(base.MainControlService.CurrentStatus.Applying, false);
            case Fentenor.Enums.E_FlowController.eLegacyIntelliFlowV1:
              return base.MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayFlowRate(base.MainControlService.CurrentStatus.Applying, false);
            case Fentenor.Enums.E_FlowController.eFalconLiquid:
              return base.MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayFlowRate(base.MainControlService.CurrentStatus.Applying, false);
          }
          return "";
        case Fentenor.Enums.E_LightbarTextDisplay.GPSMSLAltitude:
          // Height from the tracking data, shown without a mode or heartbeat check.
          return base.MainControlService.CurrentStatus.TrackingData.Height.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.GPSHeading:
          // The heading is whatever RecentHeadingAverage returns for the configured
          // ConfigManagerService.TrackingInput.
          return base.MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(this.ConfigManagerService.TrackingInput).FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDTAS:
          // eLTDTAS shows the value of RecentGroundSpeedAverage for the same TrackingInput
          // setting.
          return base.MainControlService.CurrentStatus.TrackingData.RecentGroundSpeedAverage(this.ConfigManagerService.TrackingInput).FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFlowDegrees:
          // Valve or encoder position is shown only in eLiquid mode. Every miss in this case
          // returns a bare "-", not " - ".
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eLiquid)
          {
            switch (base.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
            {
              case Fentenor.Enums.E_FlowController.IntelliFlow:
              case Fentenor.Enums.E_FlowController.eIntelliFlow:
                // IntelliFlow and eIntelliFlow require IntelliFlowConnected(), while the legacy
                // controller tests its HeartBeating flag instead. Each shows its CurrentEncoder.
                return !base.MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected() ? "-" : base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.FormattedValueText();
              case Fentenor.Enums.E_FlowController.eLegacyIntelliFlowV1:
                return !base.MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating ? "-" : base.MainControlService.CurrentStatus.LegacyIntelliFlowStatus.CurrentEncoder.FormattedValueText();
              case Fentenor.Enums.E_FlowController.eFalconLiquid:
                // The Falcon position is shown only while UserValue is below 254.0; 254 or more
                // gives "-". FalconFlowDegrees then picks the degrees value over the raw position.
                // For example, with UserValue 120 and FalconFlowDegrees false,
                // ValvePositionCurrent is shown.
                return base.MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrent.UserValue < 254.0 ? (!base.MainControlService.DevicesLiquidControllerModel.FalconFlowDegrees ? base.MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrent.FormattedValueText("") : base.MainControlService.CurrentStatus.FalconLiquidStatus.ValvePositionCurrentDegrees.FormattedValueText("")) : "-";
            }
            // Reached for liquid controllers other than the three handled above.
            return "-";
          }
          // Reached for any mode other than eLiquid.
          return "-";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDDryGateDegrees:
          // Outside dry gate mode the field shows " - ". Inside it, the first test is the negation
          // of "controller is eIntelliFlowDryGate or IntelliFlow, and IntelliFlow is connected".
          // When that combined condition holds, the IntelliFlow dry encoder is shown. Otherwise a
          // connected eTLElectricGate shows its own encoder, and anything else shows " - ".
          // Example: an IntelliFlow controller that is disconnected fails both tests and shows " -
          // ".
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate ? ((base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate != Fentenor.Enums.E_FlowController.eIntelliFlowDryGate && base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate != Fentenor.Enums.E_FlowController.IntelliFlow || !base.MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected()) ? (base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eTLElectricGate && base.MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == Fentenor.Enums.E_TLEGHeartbeatingStatus.eTLEG_Connected ? base.MainControlService.CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.FormattedValueOnlyText("") : " - ") : base.MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.FormattedValueText()) : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDEstDryGateDegrees:
          // Same selection as the dry gate degrees case above. The only difference is that the TL
          // electric gate branch formats with FormattedValueText("") instead of
          // FormattedValueOnlyText("").
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate ? ((base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate != Fentenor.Enums.E_FlowController.eIntelliFlowDryGate && base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate != Fentenor.Enums.E_FlowController.IntelliFlow || !base.MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected()) ? (base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eTLElectricGate && base.MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == Fentenor.Enums.E_TLEGHeartbeatingStatus.eTLEG_Connected ? base.MainControlService.CurrentStatus.TLElectricGateStatus.DryEncoderCurrent.FormattedValueText("") : " - ") : base.MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.DryEncoderCurrent.FormattedValueText()) : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFieldNo:
          // This guard must come before the swath number call, because that call dereferences
          // SelectedSwathLine for HasPaint(). With no selected line, the field shows the same
          // "→A|B" marker as the eLBSNH_DrivingToPacking flag.
          if (base.MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine == null)
            return "→A|B";
          // These initial values are overwritten, because FieldCurrentSwathNumberText assigns all
          // three out parameters.
          Fentenor.Enums.E_LightBarSwathNumberHeader DesiredHeaderFlags1 = Fentenor.Enums.E_LightBarSwathNumberHeader.None;
          int BackgroundColor1 = 0;
          int TextColor1 = 0;
          // The final true argument is the only input that differs from the eLTDFieldNo2 case,
          // which passes false. The returned text is used only when the header flag is not one of
          // the named markers.
          string swathNumberText = base.MainControlService.FieldCurrentSwathNumberText(base.MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), base.MainControlService.CurrentStatus.Swathing.CurrentFieldNumber, out DesiredHeaderFlags1, out BackgroundColor1, out TextColor1, true);
          Fentenor.Enums.E_LightBarSwathNumberHeader lightBarSwathNumberHeader1 = DesiredHeaderFlags1;
          // Each named header flag maps to a fixed marker string. For example,
          // eLBSNH_OffsetAndEndPacking gives "_A|B'" and eLBSNH_A gives "A|B". None, or any other
          // flag, returns the swath number text from the call.
          switch (lightBarSwathNumberHeader1)
          {
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_A:
              return "A|B";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_DrivingToPacking:
              return "→A|B";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_EndsWithPackingLine:
              return "A|B'";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_Offset1:
              return "_A|B";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_OffsetAndEndPacking:
              return "_A|B'";
            default:
              return swathNumberText;
          }
        case Fentenor.Enums.E_LightbarTextDisplay.SwathWidth:
          // Actual swath width from GetActualSwathWidth(false), with no mode check.
          return base.MainControlService.GetActualSwathWidth(false).FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDSoftwareRev:
          // The software revision field always returns an empty string.
          return "";
        case Fentenor.Enums.E_LightbarTextDisplay.AgLaserHeight:
          // GetDisplayAgLaserHeight returns a tuple, and only its second item is used as the field
          // text.
          return base.MainControlService.GetDisplayAgLaserHeight(false, false).Item2;
        case Fentenor.Enums.E_LightbarTextDisplay.GPSSatelliteCount:
          // The satellite count uses FormattedValueText() rather than the value-only form.
          return base.MainControlService.CurrentStatus.TrackingData.NumSats.FormattedValueText();
        case Fentenor.Enums.E_LightbarTextDisplay.Time:
          // Local time is built as DateTime.UtcNow plus CurrentStatus.UTCOffset; this reads
          // CurrentStatus directly rather than through MainControlService. eTF_h_mm selects
          // "h:mm", a 12-hour clock with no leading zero and no AM/PM. Any other format selects
          // the 24-hour "HH:mm". Example: 14:05 UTC with an offset of -5 hours shows "9:05" or
          // "09:05" respectively.
          return base.MainControlService.LightbarDisplaysModel.ActiveDisplay().TimeFormat != Fentenor.Enums.E_LightbarTimeFormat.eTF_h_mm ? (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("HH:mm") : (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("h:mm");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDActualCrossTrack:
          // Cross-track error from the swathing results, shown without a guard.
          return base.MainControlService.CurrentStatus.SwathingResults.CrossTrackError.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDActualOffTarget:
          // The off-target value is read from SwathingResults.AOIError.
          return base.MainControlService.CurrentStatus.SwathingResults.AOIError.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFlowAC:
          // This one selector shows two different quantities. While applying, it shows the liquid
          // applied rate chosen by controller; an unmatched controller gives " - " here, not an
          // empty string. While not applying, it shows the pattern area instead.
          if (base.MainControlService.CurrentStatus.Applying)
          {
            switch (base.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid)
            {
              case Fentenor.Enums.E_FlowController.IntelliFlow:
              case Fentenor.Enums.E_FlowController.eIntelliFlow:
                return base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.GetDisplayPrimaryAppliedRate(base.MainControlService.CurrentStatus.Applying, false);
              case Fentenor.Enums.E_FlowController.eLegacyIntelliFlowV1:
                return base.MainControlService.CurrentStatus.LegacyIntelliFlowStatus.GetDisplayAppliedRate(base.MainControlService.CurrentStatus.Applying, false);
              case Fentenor.Enums.E_FlowController.eFalconLiquid:
                return base.MainControlService.CurrentStatus.FalconLiquidStatus.GetDisplayAppliedRate(base.MainControlService.CurrentStatus.Applying, false);
            }
            return " - ";
          }
          return base.MainControlService.CurrentStatus.Swathing.PatternArea.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFieldNo2:
          // Same as eLTDFieldNo, including the null guard and the marker mapping.
          if (base.MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine == null)
            return "→A|B";
          int BackgroundColor2 = 0;
          int TextColor2 = 0;
          Fentenor.Enums.E_LightBarSwathNumberHeader DesiredHeaderFlags2 = Fentenor.Enums.E_LightBarSwathNumberHeader.None;
          // Passes false as the final argument where eLTDFieldNo passes true, so the default swath
          // text can differ between the two fields.
          string text = base.MainControlService.FieldCurrentSwathNumberText(base.MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine.HasPaint(), base.MainControlService.CurrentStatus.Swathing.CurrentFieldNumber, out DesiredHeaderFlags2, out BackgroundColor2, out TextColor2, false);
          Fentenor.Enums.E_LightBarSwathNumberHeader lightBarSwathNumberHeader2 = DesiredHeaderFlags2;
          // The header flags map to the same marker strings as in eLTDFieldNo; any other flag
          // returns this call's text.
          switch (lightBarSwathNumberHeader2)
          {
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_A:
              return "A|B";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_DrivingToPacking:
              return "→A|B";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_EndsWithPackingLine:
              return "A|B'";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_Offset1:
              return "_A|B";
            case Fentenor.Enums.E_LightBarSwathNumberHeader.eLBSNH_OffsetAndEndPacking:
              return "_A|B'";
            default:
              return text;
          }
        case Fentenor.Enums.E_LightbarTextDisplay.GuidanceDistance:
          // The guidance distance, time and bearing cases read CurrentStatus.Direction and show
          // each value without a guard.
          return base.MainControlService.CurrentStatus.Direction.GuidanceDistance.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.GuidanceTime:
          return base.MainControlService.CurrentStatus.Direction.GuidanceTime.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.GuidanceBearing:
          return base.MainControlService.CurrentStatus.Direction.GuidanceBearing.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDRequestedRate:
          // The requested rate shows the last preparation's BaseSpeed, but only in dry gate mode
          // with a controller for which FlowControllerDryGateIsTL() is true.
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate && base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL() ? base.MainControlService.CurrentStatus.LastDryGatePreparation.BaseSpeed.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDEveryAppKg:
          // Gated the same way as the requested rate, this case shows the last preparation's
          // EverySpeed.
          return base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate && base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL() ? base.MainControlService.CurrentStatus.LastDryGatePreparation.EverySpeed.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDLoad:
          // Current hopper load. eLiquid and eLiquidByRPM share the liquid load, unlike the area
          // and time cases, which give eLiquidByRPM " - ".
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
            case Fentenor.Enums.E_FlowMode.eLiquidByRPM:
              return base.MainControlService.ApplicationHopperModel.CurrentHopperLoadLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.ApplicationHopperModel.CurrentHopperLoadDry.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.ApplicationHopperModel.CurrentHopperLoadMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.DailyLoads:
          // Daily load counts also cover eFIRECASTER, which has its own counter. These use
          // FormattedValueText() rather than the value-only form used for areas and times.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
            case Fentenor.Enums.E_FlowMode.eLiquidByRPM:
              return base.MainControlService.RetentionItemsModel.DailyLoadsLiquid.FormattedValueText();
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.DailyLoadsDryGate.FormattedValueText();
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.DailyLoadsDryMetered.FormattedValueText();
            case Fentenor.Enums.E_FlowMode.eFIRECASTER:
              return base.MainControlService.RetentionItemsModel.DailyLoadsFire.FormattedValueText();
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.TotalLoads:
          // Total load counts follow the same four-way mode split as the daily counts.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
            case Fentenor.Enums.E_FlowMode.eLiquidByRPM:
              return base.MainControlService.RetentionItemsModel.TotalLoadsLiquid.FormattedValueText();
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.TotalLoadsDryGate.FormattedValueText();
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.TotalLoadsDryMetered.FormattedValueText();
            case Fentenor.Enums.E_FlowMode.eFIRECASTER:
              return base.MainControlService.RetentionItemsModel.TotalLoadsFire.FormattedValueText();
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSInstantaneousWindSource:
          // Each of the nine AIMMS cases is gated on AIMMSData.HeartBeating(), which is a method
          // call here rather than a flag. Without a heartbeat the field shows " - ". The wind
          // source and speed also come from method calls, while the rest read properties.
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.AIMMSWindInstantaneousSource().FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSInstantaneousWindSpeed:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.AIMMSWindInstantaneousSpeed().FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSOutsideAirTemperature:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.Temperature.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSRelativeHumidity:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.RelativeHumidity.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSBarometricPressure:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.BarometricPressure.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSTrueAirSpeed:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.TrueAirspeed.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSSideslipAngle:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.SideSlipAngle.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSAOAPressureDifferential:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.AOAPressureDifferential.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.AIMMSSideslipDifferential:
          return base.MainControlService.CurrentStatus.AIMMSData.HeartBeating() ? base.MainControlService.CurrentStatus.AIMMSData.SideSlipDifferential.FormattedValueOnlyText("") : " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_1:
          // Micronair_n reads AtomizerData[n-1]; for example, Micronair_3 reads index 2. The value
          // is shown only in a liquid flow mode, with a boom present whose control is
          // eBC_MicronAir, and with a Micronair heartbeat. HasBoom() is tested before ActiveBoom()
          // inside the short-circuiting ||, so ActiveBoom() is never called when there is no boom.
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[0].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_2:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[1].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_3:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[2].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_4:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[3].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_5:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[4].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_6:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[5].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_7:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[6].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_8:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[7].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_9:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[8].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.Micronair_10:
          return !base.MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() || !base.MainControlService.DevicesBoomsModel.HasBoom() || base.MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl != Fentenor.Enums.E_BoomControl.eBC_MicronAir ? " - " : (!base.MainControlService.CurrentStatus.MicronairData.HeartBeating ? " - " : base.MainControlService.CurrentStatus.MicronairData.AtomizerData[9].FormattedValueOnlyText(""));
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDDryGateOpening:
          // The dry gate opening is meaningful only in dry gate mode. Every other mode shows " - "
          // before any controller is examined.
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode != Fentenor.Enums.E_FlowMode.eDryGate)
            return " - ";
          // IntelliFlow-type controllers with a metric ton or kilo flow type add IntelliFlow's
          // manual trim steps to the prepared opening, which is counted in thirty-seconds. No
          // positivity check applies here, so a zero opening still shows the trim alone. Example:
          // an opening of 12 plus a trim of 2 passes 14 to ThirtySecondValueToString.
          if ((base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eIntelliFlowDryGate || base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.IntelliFlow) && (base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eMetricTon || base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eMetricKilo))
            return FractionalConversionClass.ThirtySecondValueToString(base.MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + base.MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps);
          // With the eUSCOPacifcNorthwestAg flow type, the opening is shown only when the prepared
          // opening is above zero. A zero opening falls through the remaining tests to " - ".
          if ((base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eIntelliFlowDryGate || base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.IntelliFlow) && base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eUSCOPacifcNorthwestAg && base.MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
            return FractionalConversionClass.ThirtySecondValueToString(base.MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + base.MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps);
          // The TL electric gate mirrors the IntelliFlow rules but adds the trim steps from
          // TLElectricGateStatus.
          if (base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eTLElectricGate && (base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eMetricTon || base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eMetricKilo))
            return FractionalConversionClass.ThirtySecondValueToString(base.MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + base.MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps);
          // The TL electric gate with eUSCOPacifcNorthwestAg likewise needs a positive prepared
          // opening.
          if (base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eTLElectricGate && base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eUSCOPacifcNorthwestAg && base.MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds > 0)
            return FractionalConversionClass.ThirtySecondValueToString(base.MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds + base.MainControlService.CurrentStatus.TLElectricGateStatus.ManualTrimSteps);
          // For a direct-channel controller, only the eUSCOPacifcNorthwestAg flow type shows a
          // value: the prepared opening with no trim added. Metric types and any other controller
          // show " - ".
          return base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate != Fentenor.Enums.E_FlowController.eDirectChannelController ? " - " : (base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eMetricTon || base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eMetricKilo ? " - " : (base.MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == Fentenor.Enums.E_FlowType.eUSCOPacifcNorthwestAg ? FractionalConversionClass.ThirtySecondValueToString(base.MainControlService.CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds) : " - "));
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDDryGateOpeningWithDecimal:
          // The opening is derived live from the encoder. In dry gate mode, a TL electric gate
          // uses a thirty-seconds reading and any other controller uses a sixteenths reading.
          // Outside dry gate mode, only a connected TL electric gate shows a value.
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eDryGate)
          {
            // A TL electric gate that is not connected skips the IntelliFlow branch and ends at
            // the final " - ".
            if (base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eTLElectricGate)
            {
              if (base.MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == Fentenor.Enums.E_TLEGHeartbeatingStatus.eTLEG_Connected)
              {
                // The encoder value is decoded as follows: below -1 shows " - ", -1 shows "Ltch",
                // 0 shows "Soft", and any positive n is formatted as n-1 thirty-seconds. Example:
                // 9 passes 8 to ThirtySecondValueToString.
                int thirtySecondFromEncoder = base.MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();
                if (thirtySecondFromEncoder < -1)
                  return " - ";
                return thirtySecondFromEncoder < 0 ? "Ltch" : (thirtySecondFromEncoder == 0 ? "Soft" : FractionalConversionClass.ThirtySecondValueToString(thirtySecondFromEncoder - 1));
              }
            }
            else if (base.MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
            {
              // This branch requires only IntelliFlowConnected(), not a particular controller. It
              // applies the same decoding but in sixteenths, so a reading of 5 passes 4 to
              // SixteenthValueToString.
              int sixteenthFromEncoder = base.MainControlService.GetDryGateLevelSixteenthFromEncoder();
              return sixteenthFromEncoder < -1 ? " - " : (sixteenthFromEncoder < 0 ? "Ltch" : (sixteenthFromEncoder == 0 ? "Soft" : FractionalConversionClass.SixteenthValueToString(sixteenthFromEncoder - 1)));
            }
          }
          else if (base.MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == Fentenor.Enums.E_FlowController.eTLElectricGate && base.MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == Fentenor.Enums.E_TLEGHeartbeatingStatus.eTLEG_Connected)
          {
            // Reached outside dry gate mode when the configured dry gate controller is a connected
            // eTLElectricGate. The same thirty-seconds decoding applies as inside dry gate mode.
            int electricThirtySecondFromEncoder = base.MainControlService.GetElectricDryGateLevelThirtySecondFromEncoder();
            if (electricThirtySecondFromEncoder < -1)
              return " - ";
            return electricThirtySecondFromEncoder < 0 ? "Ltch" : (electricThirtySecondFromEncoder == 0 ? "Soft" : FractionalConversionClass.ThirtySecondValueToString(electricThirtySecondFromEncoder - 1));
          }
          return " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDGateLevel:
          // The gate level applies only in eFIRECASTER mode and needs the TranslandFireIIData
          // heartbeat. In auto mode it shows the gate level's name; otherwise it shows "Mnl".
          // Every other mode shows " - ".
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eFIRECASTER)
            return base.MainControlService.CurrentStatus.TranslandFireIIData.HeartBeating ? (base.MainControlService.CurrentStatus.TranslandFireIIData.AutoMode ? base.MainControlService.CurrentStatus.TranslandFireIIData.GateLevel.ToName(false, true) : "Mnl") : " - ";
          return " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.LiquidPressurePrimaryBoom:
          // Primary boom pressure depends only on the IntelliFlow heartbeat and the transducer
          // error flag. Neither the flow mode nor the controller is checked, and either failure
          // shows " - ".
          return !base.MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating || base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressureTransducerError ? " - " : base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryPressure.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDStandardDeviation:
          // The standard deviation is shown only in eLiquid mode. IntelliFlow and eIntelliFlow
          // read the primary liquid status, and eFalconLiquid reads its own status. Each branch
          // requires that status object's heartbeat.
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eLiquid && (base.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == Fentenor.Enums.E_FlowController.eIntelliFlow || base.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == Fentenor.Enums.E_FlowController.IntelliFlow))
            return base.MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating ? base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryStandardDeviation.FormattedValueOnlyText("") : " - ";
          if (base.MainControlService.ApplicationFlowControlModel.FlowMode == Fentenor.Enums.E_FlowMode.eLiquid && base.MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == Fentenor.Enums.E_FlowController.eFalconLiquid)
            return base.MainControlService.CurrentStatus.FalconLiquidStatus.HeartBeating ? base.MainControlService.CurrentStatus.FalconLiquidStatus.StandardDeviation.FormattedValueOnlyText("") : " - ";
          return " - ";
        case Fentenor.Enums.E_LightbarTextDisplay.eLTDFieldStandardDeviation:
          // The field's swath-line list is indexed by CurrentFieldNumber before anything else is
          // checked. An empty list or a missing selected line shows " - ". Otherwise the value
          // comes from the IntelliFlow primary status, whatever controller is configured.
          return base.MainControlService.CurrentStatus.Swathing.FieldSwathLines[base.MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count <= 0 || base.MainControlService.CurrentStatus.SwathingResults.SelectedSwathLine == null ? " - " : base.MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryStandardDeviation.FormattedValueOnlyText("");
        case Fentenor.Enums.E_LightbarTextDisplay.DailyVolumeWeight:
          // Liquid modes report volume and dry modes report weight. The daily figures come from
          // the retention items; eLiquidByRPM and other modes show " - ".
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.RetentionItemsModel.DailyVolumeLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.DailyWeightDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.DailyWeightDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.JobVolumeWeight:
          // The job figures come from CurrentStatus rather than the retention items, with the same
          // three-mode split.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.CurrentStatus.JobLiquidVolume.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.CurrentStatus.JobDryGateWeight.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.CurrentStatus.JobDryMeteredWeight.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.PatternVolumeWeight:
          // The pattern figures come from the swathing state, again split by the three modes.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.CurrentStatus.Swathing.PatternLiquidVolume.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.CurrentStatus.Swathing.PatternDryGateWeight.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.CurrentStatus.Swathing.PatternDryMeteredWeight.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.TotalVolumeWeight:
          // The totals come from the retention items, matching the split used for the daily
          // figures.
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.RetentionItemsModel.TotalVolumeLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.RetentionItemsModel.TotalWeightDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.RetentionItemsModel.TotalWeightDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        case Fentenor.Enums.E_LightbarTextDisplay.SwathVolumeWeight:
          // The per-swath figures come from CurrentStatus; any mode other than the three handled
          // shows " - ".
          switch (base.MainControlService.ApplicationFlowControlModel.FlowMode)
          {
            case Fentenor.Enums.E_FlowMode.eLiquid:
              return base.MainControlService.CurrentStatus.SwathVolumeLiquid.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryGate:
              return base.MainControlService.CurrentStatus.SwathWeightDryGate.FormattedValueOnlyText("");
            case Fentenor.Enums.E_FlowMode.eDryMeterate:
              return base.MainControlService.CurrentStatus.SwathWeightDryMetered.FormattedValueOnlyText("");
            default:
              return " - ";
          }
        default:
          // An unhandled selector returns a bare "-", not the spaced " - " that most cases use.
          return "-";
      }
    }
  }
}
