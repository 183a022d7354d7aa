/*
 * Decides which hot keys are enabled and which panels, hot key slots, simulator valve controls and
 * light bar show on the flight display, and runs the per-update pass that tracks painting and
 * schedules background redraws. CurrentStatusUpdateEventAsync is that pass. It opens a paint track
 * when MainControlService.Applying() turns true. When applying stops, it hands the finished track
 * to the paint cache. It then starts polyline visibility and convex hull work in the background,
 * but only while the matching busy flags are clear. SetConvexHull groups historic paint polylines
 * into clusters through a coarse grid and builds one hull per cluster in parallel with a
 * stack-based angular scan. It swaps the results into a bound collection on the UI dispatcher and
 * clears both busy flags in its finally block. HotKeyEnable, SetUIControlsVisibility and
 * SetConvexHull log exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Device.Location;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using MapControl;

using Prism.Commands;

using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Services;
using Fentenor.Plugin.Falcon.FlightDisplay.Views;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.Windows.Shell;
using System.Windows.Controls.Primitives;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
  #region FLIGHTDISPLAYVIEWMODEL

  public partial class FlightDisplayViewModel : CustomViewModelBase
  {
    #region METHODS

    #region HotKeyEnable

    /// <summary>
    /// Reports whether the hot key in slot index of the active page should be enabled. enable
    /// starts true, so a hot key with no case here stays enabled. If any lookup throws, the
    /// exception is logged and enable keeps its last value, which is normally that initial true.
    /// </summary>
    private Boolean HotKeyEnable(Int32 index)
    {
      Boolean enable = true;

      try
      {
        // Reads the hot key from the active page of the active paged set; SetUIControlsVisibility
        // reads slots 0 through 6 of the same page.
        E_Hotkeys hotkey = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[index];

        switch (hotkey)
        {
          case E_Hotkeys.AUTODISPERSAL:
          {
            // Auto dispersal needs its unlock first. After that it is enabled only when the
            // controller for the current flow mode is AUTOMATIC, and any other flow mode, NURSE
            // included, falls to default and disables it.
            if (!MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked())
              enable = false;
            else
              switch (MainControlService.ApplicationFlowControlModel.FlowMode)
              {
                case E_FlowMode.LIQUID:
                  enable = (MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.AUTOMATIC);
                  break;
                case E_FlowMode.DRYGATE:
                  enable = (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AUTOMATIC);
                  break;
                case E_FlowMode.DryMetered:
                  enable = (MainControlService.ApplicationFlowControlDryMeteredModel.FlowTypeDryMetered == E_FlowType.AUTOMATIC);
                  break;
                default:
                  enable = false;
                  break;
              }
          }
          break;
          case E_Hotkeys.AUTODRIVE:
          {
            // Enabled for every assigned job except the one whose Id equals this fixed Guid.
            enable = (MainControlService.JobsAssignmentData.Id !=
                      new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0"));
          }
          break;
          case E_Hotkeys.CLEARSWATH:
          {
            // The state is looked up for the current field number. Any state not listed below
            // leaves enable at its initial true.
            switch (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber])
            {
              case E_SwathState.NONE_STATE:
              case E_SwathState.ACTIVE_STATE:
                enable = true;
                break;
              case E_SwathState.INITIALIZED_STATE:
              case E_SwathState.DONE_STATE:
              case E_SwathState.GENERATED_OPTIMAL_LINE_STATE:
                enable = false;
                break;
            }
          }
          break;
          case E_Hotkeys.EVERYTHINGONOFF:
          {
            // Disabled only while the current pattern is DEFINEDAB3.
            enable = MainControlService.CurrentStatus.Swathing.CurrentPattern != E_PatternType.DEFINEDAB3;
          }
          break;
          case E_Hotkeys.GOTOHOME:
          {
            enable = MainControlService.MappingGeneralPinsModel.HasHome();
          }
          break;

          case E_Hotkeys.ADDTIMEDVIGNETTE:
          {
            // CurrentPolygons is checked first so ActiveInclusionPolyCount is only called when
            // polygons exist; at least one active inclusion polygon is required.
            enable = MainControlService.CurrentStatus.Polygons.CurrentPolygons != null
                   && MainControlService.CurrentStatus.Polygons.ActiveInclusionPolyCount() > 0;
          }
          break;
          case E_Hotkeys.UNDOTIMEDVIGNETTE:
          {
            // Every condition must hold. A live AUTO_LIVE wind source only counts while AIMMS data
            // is heartbeating, so losing the heartbeat disables the key even with everything else
            // met.
            enable = MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] != E_SwathState.DONE_STATE
                && MainControlService.AdvancedUnlocksModel.IsAIMMS()
                && MainControlService.ApplicationOffsetModel.Enabled
                && !MainControlService.CurrentStatus.ApplicationOffsetData.Applied
                && (MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.SETPOINT
                || (MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.AUTO_LIVE && MainControlService.CurrentStatus.AIMMSData.HeartBeating()))
                && MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode();
          }
          break;
          case E_Hotkeys.SKIPTIMEDVIGNETTE:
          {
            E_PatternType patternType = MainControlService.CurrentStatus.Swathing.CurrentPattern;

            // CIRCLE1 is the only pattern that blocks skipping; for any other pattern the key
            // stays enabled until the application offset is applied.
            Boolean isNonSkipPattern = (patternType == E_PatternType.CIRCLE1);
            enable = !MainControlService.CurrentStatus.ApplicationOffsetData.Applied && !isNonSkipPattern;
          }
          break;
          case E_Hotkeys.DECREASEFLOWRATE:
          {
            // Enabled only in DRYGATE mode and only when FlowControllerDryGateIsTL returns true.
            enable = (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DRYGATE &&
                      MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL());
          }
          break;
          case E_Hotkeys.STOPFLOW:
          {
            // LIQUID and NURSE both read the liquid flow model. The key needs the auto dispersal
            // unlock and either automatic flow with boom auto dispersal on, or manual flow; after
            // that, at least one deviation tolerance must be enabled. Example: liquid, manual
            // flow, swath tolerance off and AOI tolerance on gives enabled. Flow modes without a
            // case keep true.
            switch (MainControlService.ApplicationFlowControlModel.FlowMode)
            {
              case E_FlowMode.LIQUID:
              case E_FlowMode.NURSE:
              {
                if (MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() &&
                    ((MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.AUTOMATIC &&
                     MainControlService.ApplicationBoomDispersalModel.AutoDispersal) ||
                    MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.MANUAL))
                {
                  enable = (MainControlService.ApplicationBoomDispersalModel.SwathDeviationToleranceEnable ||
                           MainControlService.ApplicationBoomDispersalModel.AOIDeviationToleranceEnable);
                }
                else
                  enable = false;
              }
              break;
              case E_FlowMode.DRYGATE:
              {
                // Same rule as the liquid case, but read from the dry gate flow model and the gate
                // dispersal model.
                if (MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked() &&
                    ((MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.AUTOMATIC &&
                     MainControlService.ApplicationGateDispersalModel.AutoDispersal) ||
                    MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.MANUAL))
                {
                  enable = (MainControlService.ApplicationGateDispersalModel.SwathDeviationToleranceEnable ||
                           MainControlService.ApplicationGateDispersalModel.AOIDeviationToleranceEnable);
                }
                else
                  enable = false;
              }
              break;
              case E_FlowMode.DryMetered:
              {
                // DryMetered mode never enables this key.
                enable = false;
              }
              break;
            }
          }
          break;
          case E_Hotkeys.ADDPOINTOBSTACLE:
          {
            // Needs obstacle warnings on and the point obstacle list active; line obstacles below
            // follow the same pattern with the line list.
            enable = (MainControlService.MappingObstaclesModel.WarningActive &&
                      MainControlService.MappingObstaclesModel.FalconPointObstacleListActive);
          }
          break;
          case E_Hotkeys.ADDLINEOBSTACLE:
          {
            enable = (MainControlService.MappingObstaclesModel.WarningActive &&
                      MainControlService.MappingObstaclesModel.FalconLineObstacleListActive);
          }
          break;
          case E_Hotkeys.ADDOUTAGE:
          {
            // Same guard as ADDTIMEDVIGNETTE: polygons must exist and include at least one active
            // inclusion polygon.
            enable = MainControlService.CurrentStatus.Polygons.CurrentPolygons != null
                   && MainControlService.CurrentStatus.Polygons.ActiveInclusionPolyCount() > 0;
          }
          break;
          case E_Hotkeys.ENABLE_CONTROL:
          {
            // Requires liquid flow mode and a configured boom.
            enable = (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode()
                   && MainControlService.DevicesBoomsModel.HasBoom());
          }
          break;
        }
      }
      catch (Exception ex)
      {
        // The timestamp is UTC shifted by the status offset, and CODE_FILE tags the source in the
        // log entry.
        String logInformation = String.Format("{0} : Failed  : HotKeyEnable [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
        LoggingService.SaveLogFile(logInformation, String.Format("{0} : Exception : {1}.", logInformation, ex.ToString()));
      }

      return enable;
    }

    #endregion

    #region SetUIControlsVisibility

    /// <summary>
    /// Recomputes the display's visibility and brush properties from current settings and returns a
    /// timing trace. The trace stays empty unless LogAllFunctions is set; in that case each
    /// checkpoint, tagged 0 to 3, appends the milliseconds elapsed since the start. On an exception
    /// it logs and returns whatever trace was gathered before the failure.
    /// </summary>
    private String SetUIControlsVisibility()
    {
      String LogInformation = "";
      try
      {
        DateTime tmpStartTimeStamp = DateTime.UtcNow + CurrentStatus.UTCOffset;

        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
          LogInformation += String.Format("\t\tSetUIControlsVisibility\r\n");

        // The arrow and the panel are always opposite, so the arrow shows exactly when the left
        // panel is collapsed.
        LeftSideArrow1Visibility = (MainControlService.DisplayDisplaysModel.LeftPanelVisible ? Visibility.Collapsed : Visibility.Visible);
        LeftPanelVisibility = (MainControlService.DisplayDisplaysModel.LeftPanelVisible ? Visibility.Visible : Visibility.Collapsed);

        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
          LogInformation += String.Format("\t\t0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - tmpStartTimeStamp).TotalMilliseconds);

        SimulatorPanelVisibility = (ConfigManagerService.SimulatorPanelVisible ? Visibility.Visible : Visibility.Collapsed);
        // The simulator buttons only appear with simulator tracking input. The left one shows
        // while the simulator panel is visible and the right one while it is hidden, so at most
        // one is shown.
        SimulatorLeftButtonVisibility = (ConfigManagerService.TrackingInput == E_TrackingInputSelection.SIMULATOR && ConfigManagerService.SimulatorPanelVisible) ? Visibility.Visible : Visibility.Collapsed;
        SimulatorRightButtonVisibility = (ConfigManagerService.TrackingInput == E_TrackingInputSelection.SIMULATOR && !ConfigManagerService.SimulatorPanelVisible) ? Visibility.Visible : Visibility.Collapsed;

        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
          LogInformation += String.Format("\t\t1 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - tmpStartTimeStamp).TotalMilliseconds);

        // Without a hot key paged set, the right panel collapses and every slot is hidden;
        // RightSideArrow1Visibility keeps its previous value in that branch.
        if (MainControlService.DisplayHotKeysModel.HasHotKeyPagedSet())
        {

          RightSideArrow1Visibility = (MainControlService.DisplayHotKeysModel.HotKeysPanelVisible ? Visibility.Collapsed : Visibility.Visible);
          RightPanelVisibility = (MainControlService.DisplayHotKeysModel.HotKeysPanelVisible ? Visibility.Visible : Visibility.Collapsed);

          // Slots use Hidden rather than Collapsed, so a NONE slot still keeps its space in the
          // layout.
          HotKey0Visibility = (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[0] != E_Hotkeys.NONE ? Visibility.Visible : Visibility.Hidden);
          HotKey1Visibility = (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[1] != E_Hotkeys.NONE ? Visibility.Visible : Visibility.Hidden);
          HotKey2Visibility = (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[2] != E_Hotkeys.NONE ? Visibility.Visible : Visibility.Hidden);
          HotKey3Visibility = (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[3] != E_Hotkeys.NONE ? Visibility.Visible : Visibility.Hidden);
          HotKey4Visibility = (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[4] != E_Hotkeys.NONE ? Visibility.Visible : Visibility.Hidden);
          HotKey5Visibility = (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[5] != E_Hotkeys.NONE ? Visibility.Visible : Visibility.Hidden);
          HotKey6Visibility = (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[6] != E_Hotkeys.NONE ? Visibility.Visible : Visibility.Hidden);
        }
        else
        {
          RightPanelVisibility = Visibility.Collapsed;
          HotKey0Visibility = Visibility.Hidden;
          HotKey1Visibility = Visibility.Hidden;
          HotKey2Visibility = Visibility.Hidden;
          HotKey3Visibility = Visibility.Hidden;
          HotKey4Visibility = Visibility.Hidden;
          HotKey5Visibility = Visibility.Hidden;
          HotKey6Visibility = Visibility.Hidden;
        }

        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
          LogInformation += String.Format("\t\t2 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - tmpStartTimeStamp).TotalMilliseconds);

        // Valve properties are only updated in simulator mode; otherwise they keep whatever values
        // they had before.
        if (ConfigManagerService.TrackingInput == E_TrackingInputSelection.SIMULATOR)
        {
          // The valve block needs liquid flow, the partial boom unlock, a boom, and MSDSWITCH boom
          // control on the active boom.
          if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.LIQUID
            && MainControlService.AdvancedUnlocksModel.PartialBoomUnlocked()
            && MainControlService.DevicesBoomsModel.HasBoom()
            && MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.MSDSWITCH)
          {
            ValveControlsVisibility = Visibility.Visible;

            // Valve 1 is always shown with the block. Valves 2 and 3 show at profile counts of at
            // least 2 and 3, and valve 4 only at exactly 4. Example: a count of 3 shows valves 1
            // to 3 and hides valve 4. All four backgrounds read SimulatorInputFlowStateList[0..3]
            // whatever the count, so a shorter list throws into the catch block.
            Valve1Background = MainControlService.CurrentStatus.SimulatorInputFlowStateList[0] == E_BoomValveState.ON ? GlobalBrushes.Blue : GlobalBrushes.Gray;
            Valve2Background = MainControlService.CurrentStatus.SimulatorInputFlowStateList[1] == E_BoomValveState.ON ? GlobalBrushes.Blue : GlobalBrushes.Gray;
            Valve2Visibility = (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList.Count >= 2 ? Visibility.Visible : Visibility.Hidden);
            Valve3Background = MainControlService.CurrentStatus.SimulatorInputFlowStateList[2] == E_BoomValveState.ON ? GlobalBrushes.Blue : GlobalBrushes.Gray;
            Valve3Visibility = (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList.Count >= 3 ? Visibility.Visible : Visibility.Hidden);
            Valve4Background = MainControlService.CurrentStatus.SimulatorInputFlowStateList[3] == E_BoomValveState.ON ? GlobalBrushes.Blue : GlobalBrushes.Gray;
            Valve4Visibility = (MainControlService.DevicesBoomsModel.ActiveBoom().BoomValveProfileList.Count == 4 ? Visibility.Visible : Visibility.Hidden);
          }
          else
            ValveControlsVisibility = Visibility.Collapsed;
        }

        AltitudeVisibility = (MainControlService.MappingObstaclesModel.WarningActive ? Visibility.Visible : Visibility.Collapsed);

        // On shows the virtual light bar whenever a display exists. Auto shows it only when the
        // physical light bar is not heartbeating and a display exists.
        switch (MainControlService.LightbarSetupModel.VirtualLightbar)
        {
          case E_LightbarVirtual.Off:
            VirtualLightBarVisibility = Visibility.Collapsed;
            break;
          case E_LightbarVirtual.On:
            VirtualLightBarVisibility = (MainControlService.LightbarDisplaysModel.HasDisplay() ? Visibility.Visible : Visibility.Collapsed);
            break;
          case E_LightbarVirtual.Auto:
            VirtualLightBarVisibility = (MainControlService.CurrentStatus.LightbarStatus.HeartBeating ? Visibility.Collapsed : (MainControlService.LightbarDisplaysModel.HasDisplay() ? Visibility.Visible : Visibility.Collapsed));
            break;
        }

        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
          LogInformation += String.Format("\t\t3 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - tmpStartTimeStamp).TotalMilliseconds);
      }
      catch (Exception ex)
      {
        String logInformation = String.Format("{0} : Failed  : SetUIControlsVisibility [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
        LoggingService.SaveLogFile(logInformation, String.Format("{0} : Exception : {1}.", logInformation, ex.ToString()));
      }

      return LogInformation;
    }

    #endregion

    #region CurrentStatusUpdateEvent

    /// <summary>
    /// Runs one status update pass. It detects start and end of applying, hands finished paint data
    /// to the cache, launches background polyline and hull work when idle, then refreshes tracking
    /// information and the display. tmpCallIndex is captured before callCSUEA is incremented, and
    /// the counter only advances while logging is on.
    /// </summary>
    private void CurrentStatusUpdateEventAsync()
    {
      Int32 tmpThreadID = 0, tmpCallIndex = callCSUEA;

      try
      {
        Boolean logThread = CurrentStatus.TemporaryLogAll;
        if (logThread)
        {
          callCSUEA++;

          LoggingService.StartThreadLog(out tmpThreadID, tmpCallIndex,
            "CurrentStatusUpdateEventAsync", CODE_FILE, true);
        }

        Boolean tmpPaintTrack = MainControlService.Applying();

        // Rising edge of applying: starts a fresh paint track by resetting _paintDataList and
        // adding an empty Polyline to RealTimePaintLines.
        if (tmpPaintTrack && !_lastPaint)
        {
          _lastPaint = true;
          if (_paintDataList == null)
            _paintDataList = new System.Collections.Generic.List<PaintData>();
          else
            _paintDataList.Clear();

          RealTimePaintLines.Add(new Polyline());
        }
        else if (!tmpPaintTrack && _lastPaint && _currentAppliedData.Count > 0)
        {
          // On the falling edge, more than 1000 points go through the queue on a background task
          // and set paintDataCacheTask; nulls are skipped there. Example: 1500 points take the
          // queue path, while 800 are cached here on the calling thread.
          if (_currentAppliedData.Count > 1000)
          {
            paintDataCacheTask = true;
            foreach (var data in _currentAppliedData.Where(d => d != null))
              currentAppliedDataQue.Enqueue(data);
            // The task is not awaited, so this pass continues while the queue is processed.
            _ = Task.Run(() => AddRecentPaintDataCacheQueue(currentAppliedDataQue));

          }
          else
          {
            // A copy is passed because _currentAppliedData is cleared right after this branch.
            // Real-time lines are cleared only when no background cache task has been flagged.
            AddRecentPaintDataCache(new List<GPSData>(_currentAppliedData));

            if (!paintDataCacheTask)
              RealTimePaintLines.Clear();
          }
          _currentAppliedData.Clear();
        }

        // Stored after both branches so the next pass compares against this pass's applying state.
        _lastPaint = tmpPaintTrack;

        // The busy flag stops overlapping runs; SetConvexHull's finally block also clears this
        // flag.
        if (!SetPolylineVisibilityAsyc)
        {
          RunSetPolylineVisibilityInBackground(false);
        }

        if (!SetConvexVisibilityAsyc)
        {
          // A hull rebuild needs the target zoom at or below the cache zoom, and either a change
          // in the historic line count since the last rebuild or an empty hull while lines exist.
          // The count is recorded before launch so the same count does not trigger again, and
          // ToList hands the background a snapshot.
          if ((_zoomLevelTarget <= _cacheZoomLevel && countConvexHistPaintLines1 != HistPaintLines1.Count) ||
              (_zoomLevelTarget <= _cacheZoomLevel && SetConvexVisibilityAsyc == false && (visibleConvexHull.Count == 0 && HistPaintLines1.Count != 0)))
          {
            countConvexHistPaintLines1 = HistPaintLines1.Count;
            SetConvexHullInBackground(HistPaintLines1.ToList(), visibleConvexHull, 0);
          }
        }

        // RefreshTrackingInformation runs inline, on this thread, unless its busy flag is set.
        if (!SetRefreshTrackingInformationAsyc)
          RefreshTrackingInformation();

        UpdateDisplay();
      }
      finally
      {
        // The thread log is closed when logging is still on or when StartThreadLog produced an ID.
        if (CurrentStatus.TemporaryLogAll || tmpThreadID != 0)
          LoggingService.StopThreadLog(tmpThreadID, tmpCallIndex,
            "CurrentStatusUpdateEventAsync", CODE_FILE, true);
      }
    }

    #endregion

    #region SetPolylineVisibility

    /// <summary>
    /// async void: the caller gets nothing to await, and control returns as soon as the work is
    /// queued on the thread pool.
    /// </summary>
    public async void RunSetPolylineVisibilityInBackground(Boolean bypass)
    {
      await Task.Run(async () => await SetPolylineVisibility(bypass));
    }

    #endregion

    /// <summary>
    /// Same fire-and-forget wrapper as above, used to run SetConvexHull off the calling thread.
    /// </summary>
    public async void SetConvexHullInBackground(List<Polyline> filteredPolylines, ObservableCollection<Polyline> polyConvexHull, int type)
    {
      await Task.Run(async () => await SetConvexHull(filteredPolylines, polyConvexHull, type));
    }

    #region SetPolylineVisibility

    /// <summary>
    /// Projects the point onto the segment in raw latitude and longitude values, clamping t to 0..1
    /// so points past either end measure to the nearest endpoint, then measures with
    /// HaversineDistance. Example: segment (0,0) to (0,2) and point (1,1) give a squared length of
    /// 4, t = 2/4 = 0.5, projection (0,1). A zero-length segment measures to its start.
    /// </summary>
    private double DistanceFromPointToLineSegment(double pointLat, double pointLon,
                                                    double lineStartLat, double lineStartLon,
                                                    double lineEndLat, double lineEndLon)
    {
      double lineLengthSquared = (lineEndLon - lineStartLon) * (lineEndLon - lineStartLon) +
                                  (lineEndLat - lineStartLat) * (lineEndLat - lineStartLat);

      if (lineLengthSquared == 0)
        return HaversineDistance(pointLat, pointLon, lineStartLat, lineStartLon);

      double t = ((pointLon - lineStartLon) * (lineEndLon - lineStartLon) + (pointLat - lineStartLat) * (lineEndLat - lineStartLat)) / lineLengthSquared;

      t = Math.Max(0, Math.Min(1, t));

      double projectionLon = lineStartLon + t * (lineEndLon - lineStartLon);
      double projectionLat = lineStartLat + t * (lineEndLat - lineStartLat);

      return HaversineDistance(pointLat, pointLon, projectionLat, projectionLon);
    }


    #endregion

    #region ConvexHull

    /// <summary>
    /// Runs synchronously and returns a completed task. With type 1, polylines with fewer than
    /// CAPTURE_INT_COUNT locations skip clustering and are appended unchanged after the hulls.
    /// polyConvexHull is replaced only if every step succeeds.
    /// </summary>
    private Task SetConvexHull(List<Polyline> filteredPolyline, ObservableCollection<Polyline> polyConvexHull, int type)
    {
      Int32 tmpThreadID = 0, tmpCallIndex = callSCH;

      try
      {
        Boolean logThread = CurrentStatus.TemporaryLogAll;
        if (logThread)
        {
          callSCH++;

          LoggingService.StartThreadLog(out tmpThreadID, tmpCallIndex,
            "SetConvexHull", CODE_FILE, true);
        }
        SetConvexVisibilityAsyc = true;

        // The same value serves as the grid cell size and as the closeness threshold passed to
        // ArePolylinesClose.
        double CAPTURE_RANGE = 1207.005;
        // Records the target zoom that this hull pass was built for.
        _zoomLevelTargetPrevious = _zoomLevelTarget;

        double lineSegmentThreshold = CAPTURE_RANGE;


        // grid maps a cell index to the polylines whose centers fall in it, and polylineToCluster
        // lets a matched neighbour lead straight to its cluster.
        List<List<Polyline>> clusters = new List<List<Polyline>>();
        Dictionary<(int gridLatIndex, int gridLonIndex), List<Polyline>> grid = new Dictionary<(int, int), List<Polyline>>();
        Dictionary<Polyline, List<Polyline>> polylineToCluster = new Dictionary<Polyline, List<Polyline>>();
        List<Polyline> SimplePolylines = new List<Polyline>();
        foreach (Polyline polyline in filteredPolyline)
        {
          if (type == 1 && polyline.Locations.Count < CAPTURE_INT_COUNT) //simple polyline
          {
            SimplePolylines.Add(polyline);
          }
          else
          {
            // A polyline with no locations gives a null center, so the next line throws and the
            // pass ends in the catch block with polyConvexHull untouched.
            Location center = GetPolylineCenter(polyline);
            // The int cast truncates toward zero, so any coordinate whose magnitude is below the
            // cell size lands in index 0 on either side of zero.
            var gridKey = ((int)(center.Latitude / lineSegmentThreshold), (int)(center.Longitude / lineSegmentThreshold));

            if (!grid.TryGetValue(gridKey, out List<Polyline> gridList))
            {
              gridList = new List<Polyline>();
              grid[gridKey] = gridList;
            }

            List<Polyline> cluster = null;
            // Only polylines already in the same cell are compared, and the first close one
            // decides the cluster; neighbouring cells are not searched.
            foreach (Polyline p in gridList)
            {
              if (ArePolylinesClose(p, polyline, lineSegmentThreshold))
              {
                cluster = polylineToCluster[p];
                break;
              }
            }

            // With no close neighbour, the polyline starts a new cluster of its own.
            if (cluster == null)
            {
              cluster = new List<Polyline>();
              clusters.Add(cluster);
            }

            cluster.Add(polyline);
            polylineToCluster[polyline] = cluster;

            gridList.Add(polyline);
          }
        }

        // Each cluster becomes one hull, built in parallel. A cluster with fewer than 3 points
        // keeps its points as they are, since ConvexHull throws for such input.
        var newPolylines = clusters.AsParallel().Select(cluster =>
        {
          var allPoints = cluster.SelectMany(p => p.Locations).ToList();
          var convexHullPoints = allPoints.Count < 3 ? allPoints : ConvexHull(allPoints);
          return new Polyline { Locations = new LocationCollection(convexHullPoints) };
        }).ToList();


        // polyConvexHull is changed on the UI thread. Invoke waits for that, so the finally block
        // runs only after the swap.
        System.Windows.Application.Current.Dispatcher.Invoke(() =>
        {
          polyConvexHull.Clear();
          foreach (var polyline in newPolylines)
          {
            polyConvexHull.Add(polyline);
          }

          if (type == 1)
          {
            foreach (Polyline polyline in SimplePolylines)
            {
              // Polyline equality is by reference and hulls are new objects, so this check only
              // skips a polyline added earlier in this same loop.
              if (!polyConvexHull.Contains(polyline))
              {
                polyConvexHull.Add(polyline);
              }
            }
          }
        });
      }
      catch (Exception ex)
      {
        String logInformation = String.Format("{0} : Failed  : SetConvexHull [{1}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), CODE_FILE);
        LoggingService.SaveLogFile(logInformation, String.Format("{0} : Exception : {1}", logInformation, ex));
      }
      finally
      {
        // Both flags are cleared even after a failure, so the next update pass may start polyline
        // and hull work again.
        SetConvexVisibilityAsyc = false;
        SetPolylineVisibilityAsyc = false;

        if (CurrentStatus.TemporaryLogAll || tmpThreadID != 0)
          LoggingService.StopThreadLog(tmpThreadID, tmpCallIndex,
            "SetConvexHull", CODE_FILE, true);
      }
      return Task.CompletedTask;
    }


    /// <summary>
    /// Returns the plain mean of latitudes and longitudes, or null for a missing or empty location
    /// list.
    /// </summary>
    private Location GetPolylineCenter(Polyline polyline)
    {
      if (polyline?.Locations == null || polyline.Locations.Count == 0)
        return null;

      double latitude = polyline.Locations.Average(loc => loc.Latitude);
      double longitude = polyline.Locations.Average(loc => loc.Longitude);

      return new Location { Latitude = latitude, Longitude = longitude };
    }

    /// <summary>
    /// Both tests must pass: the bounding boxes, widened by the threshold on every side, must
    /// overlap, and the centers must be closer than the threshold by
    /// CalculateDistanceBetweenLocations.
    /// </summary>
    private bool ArePolylinesClose(Polyline poly1, Polyline poly2, double thresholdMeters)
    {
      var box1 = GetBoundingBox(poly1.Locations);
      var box2 = GetBoundingBox(poly2.Locations);

      if (box1.maxLat + thresholdMeters < box2.minLat || box1.minLat - thresholdMeters > box2.maxLat ||
          box1.maxLon + thresholdMeters < box2.minLon || box1.minLon - thresholdMeters > box2.maxLon)
      {
        return false;
      }

      Location center1 = GetPolylineCenter(poly1);
      Location center2 = GetPolylineCenter(poly2);

      return CalculateDistanceBetweenLocations(center1, center2) < thresholdMeters;
    }

    /// <summary>
    /// An empty sequence returns MaxValue minimums and MinValue maximums, and such a box fails the
    /// overlap test in ArePolylinesClose, so an empty polyline never counts as close.
    /// </summary>
    private (double minLat, double maxLat, double minLon, double maxLon) GetBoundingBox(IEnumerable<Location> locations)
    {
      double minLat = double.MaxValue, maxLat = double.MinValue;
      double minLon = double.MaxValue, maxLon = double.MinValue;

      foreach (var loc in locations)
      {
        if (loc.Latitude < minLat) minLat = loc.Latitude;
        if (loc.Latitude > maxLat) maxLat = loc.Latitude;
        if (loc.Longitude < minLon) minLon = loc.Longitude;
        if (loc.Longitude > maxLon) maxLon = loc.Longitude;
      }

      return (minLat, maxLat, minLon, maxLon);
    }


    /// <summary>
    /// Builds the hull with a stack-based angular scan. The pivot is the point with the lowest
    /// latitude, with ties broken by the lowest longitude. Input with fewer than 3 points throws;
    /// SetConvexHull avoids that by keeping such clusters unchanged.
    /// </summary>
    List<Location> ConvexHull(List<Location> points)
    {
      if (points == null || points.Count < 3)
        throw new ArgumentException("At least 3 points are required to compute a convex hull.");

      var startPoint = points.OrderBy(p => p.Latitude).ThenBy(p => p.Longitude).First();

      // The pivot comes first. The other points are sorted by angle around the pivot, with equal
      // angles ordered by distance, so nearer collinear points come first.
      var sortedPoints = points.OrderBy(p => ReferenceEquals(p, startPoint) ? 0 : 1)
                               .ThenBy(p => Math.Atan2(p.Longitude - startPoint.Longitude, p.Latitude - startPoint.Latitude))
                               .ThenBy(p => Distance(startPoint, p)).ToList();

      // The pivot and the first sorted point seed the stack; each later point is checked against
      // the two points on top.
      var stack = new Stack<Location>();
      stack.Push(sortedPoints[0]);
      stack.Push(sortedPoints[1]);

      for (int i = 2; i < sortedPoints.Count; i++)
      {
        // The top is popped and, while CrossProduct of the point below it, the top and the new
        // point is zero or negative, dropped. Collinear points are therefore removed too. The last
        // survivor is pushed back before the new point.
        Location top = stack.Pop();
        while (stack.Count > 0 && CrossProduct(stack.Peek(), top, sortedPoints[i]) <= 0)
        {
          top = stack.Pop();
        }
        stack.Push(top);
        stack.Push(sortedPoints[i]);
      }
      // Enumerating a Stack goes from top to bottom, so the hull comes out in reverse push order:
      // last point first and the pivot last.
      return new List<Location>(stack);
    }
    #endregion

    #endregion
  }

  #endregion
}
