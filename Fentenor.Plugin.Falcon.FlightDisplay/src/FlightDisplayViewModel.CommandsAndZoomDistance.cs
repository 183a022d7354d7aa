/*
 * Binds the flight display's buttons to handler methods and holds several of those handlers: the
 * extra button, the four simulator valves, the re-center button, a great-circle destination
 * calculation, a zoom-to-distance table and a firmware update run. Most handlers read and write
 * MainControlService.CurrentStatus, the state they share with the rest of the view model. The
 * update path runs UpdateFTDIOnDemand, then ExecuteFTDIUpdate, then DoCheckFTDIUpdateResult inside
 * the progress dialog, then FinishProcess on the dispatcher, with _executingFTDIUpdate and
 * _onDemandFTDIUpdate carried between these steps. Methods that use try/catch log the failure with
 * a timestamp and CODE_FILE and return a default instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.ProgressDialog;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
	public partial class FlightDisplayViewModel : CustomViewModelBase
	{
		/// <summary>
		/// Every command is a DelegateCommand with the same CanExecute predicate, so changing that
		/// predicate enables or disables every button at once. The command properties stay null
		/// until this method runs.
		/// </summary>
		private void IntializeCommands()
		{
			ReCenterAircraftCommand = new DelegateCommand(ReCenterAircraft, CanExecute);
			CenterMapCommand = new DelegateCommand(CenterMap, CanExecute);
			ShowHideLeftCommand = new DelegateCommand(ShowHideLeftMethod, CanExecute);
			ShowHideRightCommand = new DelegateCommand(ShowHideRightMethod, CanExecute);
			ShowHideSimulatorCommand = new DelegateCommand(ShowHideSimulatorMethod, CanExecute);
			HotKey0Command = new DelegateCommand(HotKey0Method, CanExecute);
			HotKey1Command = new DelegateCommand(HotKey1Method, CanExecute);
			HotKey2Command = new DelegateCommand(HotKey2Method, CanExecute);
			HotKey3Command = new DelegateCommand(HotKey3Method, CanExecute);
			HotKey4Command = new DelegateCommand(HotKey4Method, CanExecute);
			HotKey5Command = new DelegateCommand(HotKey5Method, CanExecute);
			HotKey6Command = new DelegateCommand(HotKey6Method, CanExecute);
			HotKeyPageHigherCommand = new DelegateCommand(HotKeyPageHigherMethod, CanExecute);
			HotKeyPageLowerCommand = new DelegateCommand(HotKeyPageLowerMethod, CanExecute);
			LeftButton0Command = new DelegateCommand(LeftButton0Method, CanExecute);
			LeftButton1Command = new DelegateCommand(LeftButton1Method, CanExecute);
			LeftButton2Command = new DelegateCommand(LeftButton2Method, CanExecute);
			LeftButton3Command = new DelegateCommand(LeftButton3Method, CanExecute);
			LeftButton4Command = new DelegateCommand(LeftButton4Method, CanExecute);
			LeftButton5Command = new DelegateCommand(LeftButton5Method, CanExecute);
			LeftButton6Command = new DelegateCommand(LeftButton6Method, CanExecute);
			LeftButton7Command = new DelegateCommand(LeftButton7Method, CanExecute);
			LeftButton8Command = new DelegateCommand(LeftButton8Method, CanExecute);
			LeftButton9Command = new DelegateCommand(LeftButton9Method, CanExecute);
			LeftButton10Command = new DelegateCommand(LeftButton10Method, CanExecute);
			LeftButton11Command = new DelegateCommand(LeftButton11Method, CanExecute);
			LeftButton12Command = new DelegateCommand(LeftButton12Method, CanExecute);
			LeftButton13Command = new DelegateCommand(LeftButton13Method, CanExecute);
			LeftButton14Command = new DelegateCommand(LeftButton14Method, CanExecute);
			LeftButton15Command = new DelegateCommand(LeftButton15Method, CanExecute);
			LeftButton16Command = new DelegateCommand(LeftButton16Method, CanExecute);
			LeftButton17Command = new DelegateCommand(LeftButton17Method, CanExecute);
			LeftButton18Command = new DelegateCommand(LeftButton18Method, CanExecute);
			LeftButton19Command = new DelegateCommand(LeftButton19Method, CanExecute);
			LeftCommand = new DelegateCommand(LeftMethod, CanExecute);
			NorthCommand = new DelegateCommand(NorthMethod, CanExecute);
			RightCommand = new DelegateCommand(RightMethod, CanExecute);
			WestCommand = new DelegateCommand(WestMethod, CanExecute);
			SouthCommand = new DelegateCommand(SouthMethod, CanExecute);
			EastCommand = new DelegateCommand(EastMethod, CanExecute);
			TurnLeftCommand = new DelegateCommand(TurnLeftMethod, CanExecute);
			TurnRightCommand = new DelegateCommand(TurnRightMethod, CanExecute);
			NoTurnCommand = new DelegateCommand(NoTurnMethod, CanExecute);
			ShiftLeftCommand = new DelegateCommand(ShiftLeftMethod, CanExecute);
			ReverseCommand = new DelegateCommand(ReverseMethod, CanExecute);
			ShiftRightCommand = new DelegateCommand(ShiftRightMethod, CanExecute);
			SpeedDownCommand = new DelegateCommand(SpeedDownMethod, CanExecute);
			PaintCommand = new DelegateCommand(PaintMethod, CanExecute);
			// The handler's name does not follow the command's name, so search for
			// SimAgLaserMethod when tracing this button.
			AgLaserCommand = new DelegateCommand(SimAgLaserMethod, CanExecute);
			SpeedUpCommand = new DelegateCommand(SpeedUpMethod, CanExecute);
			StopCommand = new DelegateCommand(StopMethod, CanExecute);
			GotoLatCommand = new DelegateCommand(GotoLatMethod, CanExecute);
			GotoLonCommand = new DelegateCommand(GotoLonMethod, CanExecute);
			AltUpCommand = new DelegateCommand(AltUpMethod, CanExecute);
			AltDownCommand = new DelegateCommand(AltDownMethod, CanExecute);
			BottomButton0Command = new DelegateCommand(BottomButton0Method, CanExecute);
			BottomButton1Command = new DelegateCommand(BottomButton1Method, CanExecute);
			BottomButton2Command = new DelegateCommand(BottomButton2Method, CanExecute);
			BottomButton3Command = new DelegateCommand(BottomButton3Method, CanExecute);
			FlightModeCommand = new DelegateCommand(FlightModeMethod, CanExecute);
			Valve1Command = new DelegateCommand(Valve1Method, CanExecute);
			Valve2Command = new DelegateCommand(Valve2Method, CanExecute);
			Valve3Command = new DelegateCommand(Valve3Method, CanExecute);
			Valve4Command = new DelegateCommand(Valve4Method, CanExecute);
			// This command opens a dialog through SetMarkDialog rather than through a ...Method
			// handler like the others.
			SetMarkCommand = new DelegateCommand(SetMarkDialog, CanExecute);
			ExtraButtonCommand = new DelegateCommand(ExtraButtonMethod, CanExecute);
		}

		/// <summary>
		/// The extra button does one of three jobs, in priority order: it ends an AIMMS capture in
		/// progress, it cancels obstacle-line dropping, or it moves the obstacle snooze one step
		/// further.
		/// </summary>
		private void ExtraButtonMethod()
		{
			// A capture counts as running in any state except Complete or Idle, so a press in any
			// other state takes this branch.
			if (base.MainControlService.CurrentStatus.AIMMSData.CaptureState != E_AIMMSLoggingForCaptureState.Complete && base.MainControlService.CurrentStatus.AIMMSData.CaptureState != E_AIMMSLoggingForCaptureState.Idle)
			{
				// Restores the current field's swath state to the one kept for after AIMMS. This
				// happens before the logging data is reset.
				base.MainControlService.CurrentStatus.Swathing.FieldSwathState[base.MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] = base.MainControlService.CurrentStatus.Swathing.AfterAIMMSSwathState;
				base.MainControlService.CurrentStatus.AIMMSData.ResetLoggingData();
				// Setting Complete makes the next press skip this branch, because Complete is one of
				// the two states that count as not capturing.
				base.MainControlService.CurrentStatus.AIMMSData.CaptureState = E_AIMMSLoggingForCaptureState.Complete;
				// The polygon is built after the state reaches Complete, so CreateAIMMSPolygon
				// sees a finished capture.
				this.CreateAIMMSPolygon();
			}
			else
			{
				// Cancelling obstacle-line dropping uses up the press, so the snooze state stays
				// as it is until the next press.
				if (base.MainControlService.CurrentStatus.DroppingObstacleLine != E_DroppingObstacleLine.None)
				{
					base.MainControlService.CurrentStatus.DroppingObstacleLine = E_DroppingObstacleLine.None;
				}
				else
				{
					// Each press lengthens the snooze: 30 s, then 60 s, then 300 s, and the next
					// press after that clears it to None. A press in any state not listed here,
					// such as None, changes nothing.
					switch (base.MainControlService.CurrentStatus.ObstacleSnoozeState)
					{
					case E_ObstacleSnoozeState.AwaitingSnooze30:
						// Click and end times are local time, UtcNow shifted by UTCOffset. Each
						// reads the clock on its own, so they can differ by a few ticks.
						base.MainControlService.CurrentStatus.ObstactleSnoozeClick = (DateTime.UtcNow + CurrentStatus.UTCOffset);
						// Example: a press at 10:00:00 local sets the end to 10:00:30 and arms the
						// 1-minute step for the next press.
						base.MainControlService.CurrentStatus.ObstactleSnoozeEnd = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddSeconds(30.0);
						base.MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.AwaitingSnooze1min;
						break;
					case E_ObstacleSnoozeState.AwaitingSnooze1min:
						base.MainControlService.CurrentStatus.ObstactleSnoozeClick = (DateTime.UtcNow + CurrentStatus.UTCOffset);
						base.MainControlService.CurrentStatus.ObstactleSnoozeEnd = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddSeconds(60.0);
						base.MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.AwaitingSnooze5min;
						break;
					case E_ObstacleSnoozeState.AwaitingSnooze5min:
						base.MainControlService.CurrentStatus.ObstactleSnoozeClick = (DateTime.UtcNow + CurrentStatus.UTCOffset);
						base.MainControlService.CurrentStatus.ObstactleSnoozeEnd = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddSeconds(300.0);
						base.MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.Snoozing;
						break;
					// A press while Snoozing ends the snooze without touching the click or end
					// times.
					case E_ObstacleSnoozeState.Snoozing:
						base.MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.None;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Each valve method toggles one simulator boom valve by index (Valve1 is index 0, Valve4
		/// is index 3). It reads the current input flow state and requests the opposite one through
		/// StatusChanges instead of writing the list directly.
		/// </summary>
		private void Valve1Method()
		{
			// Only OFF turns into ON, and any other state value is requested as OFF.
			// SimulatorInputFlowStateList must hold at least four entries.
			base.MainControlService.CurrentStatus.StatusChanges.FalconSimulatorBoomValve0InputFlowState.SetStatusChange((base.MainControlService.CurrentStatus.SimulatorInputFlowStateList[0] == E_BoomValveState.OFF) ? E_BoomValveState.ON : E_BoomValveState.OFF);
		}

		private void Valve2Method()
		{
			base.MainControlService.CurrentStatus.StatusChanges.FalconSimulatorBoomValve1InputFlowState.SetStatusChange((base.MainControlService.CurrentStatus.SimulatorInputFlowStateList[1] == E_BoomValveState.OFF) ? E_BoomValveState.ON : E_BoomValveState.OFF);
		}

		private void Valve3Method()
		{
			base.MainControlService.CurrentStatus.StatusChanges.FalconSimulatorBoomValve2InputFlowState.SetStatusChange((base.MainControlService.CurrentStatus.SimulatorInputFlowStateList[2] == E_BoomValveState.OFF) ? E_BoomValveState.ON : E_BoomValveState.OFF);
		}

		private void Valve4Method()
		{
			base.MainControlService.CurrentStatus.StatusChanges.FalconSimulatorBoomValve3InputFlowState.SetStatusChange((base.MainControlService.CurrentStatus.SimulatorInputFlowStateList[3] == E_BoomValveState.OFF) ? E_BoomValveState.ON : E_BoomValveState.OFF);
		}

		/// <summary>
		/// Hiding the button is done by re-centering the aircraft, so callers get the re-center
		/// behaviour, not just a visibility change.
		/// </summary>
		public void HideReCenterButton()
		{
			this.ReCenterAircraft();
		}

		/// <summary>
		/// Shows the re-center button when the map is moved by hand. It records the zoom target in
		/// effect at that moment and marks the motion as ZOOM.
		/// </summary>
		public void ShowReCenterButton()
		{
			string message;
			try
			{
				// The check reads MainControlService.CurrentScreenMotionState, but the write goes
				// to the local _screenMotion field, so the two can differ after this call.
				if (base.MainControlService.CurrentScreenMotionState != E_ScreenMotion.ZOOM)
				{
					this.ReCenterButtonVisibility = Visibility.Visible;
					// _previousZoomLevel holds the target zoom from before the move, for later use
					// by other members.
					this._previousZoomLevel = this._zoomLevelTarget;
					this._screenMotion = E_ScreenMotion.ZOOM;
				}
			}
			catch (Exception ex)
			{
				// A failure is only logged. The visibility and zoom fields may then be partly
				// updated.
				message = string.Format("{0} : Failed  : ShowReCenterButton [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				base.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
			}
		}

		/// <summary>
		/// Returns the point reached by travelling a great-circle distance from (lat1, lon1) on an
		/// initial bearing, with degrees in and degrees out. distance must be in the same unit as
		/// EarthsRadius.
		/// </summary>
		public ValueTuple<double, double> CalculateDestination(double lat1, double lon1, double distance, double bearing)
		{
			// These zeros are returned as (0, 0) if the calculation throws, and that value is a
			// real coordinate, not an error marker.
			double latitude = 0.0;
			double longitude = 0.0;
			try
			{
				double phi = TrackingData.DegreeToRadian(lat1);
				double lambda = TrackingData.DegreeToRadian(lon1);
				double alpha = TrackingData.DegreeToRadian(bearing);
				// distance / EarthsRadius is the angular distance in radians, and it is used in both
				// formulas.
				double phi2 = Math.Asin(Math.Sin(phi) * Math.Cos(distance / EarthsRadius) + Math.Cos(phi) * Math.Sin(distance / EarthsRadius) * Math.Cos(alpha));
				// Example: starting at (0, 0) with bearing 90 and distance EarthsRadius·π/2 gives
				// phi2 = asin(0) = 0 and lambda2 = atan2(1, 0) = π/2, so the result is (0, 90).
				double lambda2 = lambda + Math.Atan2(Math.Sin(alpha) * Math.Sin(distance / EarthsRadius) * Math.Cos(phi), Math.Cos(distance / EarthsRadius) - Math.Sin(phi) * Math.Sin(phi2));
				// Longitude is not normalized, so crossing the antimeridian can return a value
				// beyond ±180.
				latitude = TrackingData.RadianToDegree(phi2);
				longitude = TrackingData.RadianToDegree(lambda2);
			}
			catch (Exception ex)
			{
				this._logMessage = string.Format("{0} : Failed  : CalculateDestination [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				base.LoggingService.SaveLogFile(this._logMessage, string.Format("{0} : Exception : {1}.", this._logMessage, ex));
			}
			return new ValueTuple<double, double>(latitude, longitude);
		}

		/// <summary>
		/// Maps a map zoom level to a distance through fixed steps of a quarter of a zoom level,
		/// then returns 80% of that distance. Each whole zoom level has its own value, and the
		/// three quarter steps in between drop by equal amounts.
		/// </summary>
		private double GetDistanceByZoomLevel(double zoomLevel)
		{
			// This is the fallback for zoom levels above 22.0 and for NaN, because no comparison
			// below matches them. The fallback is also scaled by 0.8.
			double distance = this._shiftDistance;
			try
			{
				// The first branch whose bound is greater than or equal to the input is taken, so
				// any zoom level at or below 1.0, including negative ones, gives 8400000.
				if (zoomLevel <= 1.0)
				{
					distance = 8400000.0;
				}
				else if (zoomLevel <= 1.25)
				{
					distance = 7675000.0;
				}
				else if (zoomLevel <= 1.5)
				{
					distance = 6950000.0;
				}
				else if (zoomLevel <= 1.75)
				{
					distance = 6225000.0;
				}
				else if (zoomLevel <= 2.0)
				{
					distance = 5500000.0;
				}
				else if (zoomLevel <= 2.25)
				{
					distance = 4901000.0;
				}
				else if (zoomLevel <= 2.5)
				{
					distance = 4302000.0;
				}
				else if (zoomLevel <= 2.75)
				{
					distance = 3703000.0;
				}
				else if (zoomLevel <= 3.0)
				{
					distance = 3104000.0;
				}
				else if (zoomLevel <= 3.25)
				{
					distance = 2716000.0;
				}
				else if (zoomLevel <= 3.5)
				{
					distance = 2328000.0;
				}
				else if (zoomLevel <= 3.75)
				{
					distance = 1940000.0;
				}
				else if (zoomLevel <= 4.0)
				{
					distance = 1552000.0;
				}
				else if (zoomLevel <= 4.25)
				{
					distance = 1358000.0;
				}
				else if (zoomLevel <= 4.5)
				{
					distance = 1164000.0;
				}
				else if (zoomLevel <= 4.75)
				{
					distance = 970000.0;
				}
				else if (zoomLevel <= 5.0)
				{
					distance = 776000.0;
				}
				else if (zoomLevel <= 5.25)
				{
					distance = 679000.0;
				}
				else if (zoomLevel <= 5.5)
				{
					distance = 582000.0;
				}
				else if (zoomLevel <= 5.75)
				{
					distance = 485000.0;
				}
				else if (zoomLevel <= 6.0)
				{
					distance = 388000.0;
				}
				else if (zoomLevel <= 6.25)
				{
					distance = 339500.0;
				}
				else if (zoomLevel <= 6.5)
				{
					distance = 291000.0;
				}
				else if (zoomLevel <= 6.75)
				{
					distance = 242500.0;
				}
				else if (zoomLevel <= 7.0)
				{
					distance = 194000.0;
				}
				else if (zoomLevel <= 7.25)
				{
					distance = 169750.0;
				}
				else if (zoomLevel <= 7.5)
				{
					distance = 145500.0;
				}
				else if (zoomLevel <= 7.75)
				{
					distance = 121250.0;
				}
				else if (zoomLevel <= 8.0)
				{
					distance = 97000.0;
				}
				else if (zoomLevel <= 8.25)
				{
					distance = 84875.0;
				}
				else if (zoomLevel <= 8.5)
				{
					distance = 72750.0;
				}
				else if (zoomLevel <= 8.75)
				{
					distance = 60625.0;
				}
				else if (zoomLevel <= 9.0)
				{
					distance = 48500.0;
				}
				else if (zoomLevel <= 9.25)
				{
					distance = 42375.0;
				}
				else if (zoomLevel <= 9.5)
				{
					distance = 36250.0;
				}
				else if (zoomLevel <= 9.75)
				{
					distance = 30125.0;
				}
				else if (zoomLevel <= 10.0)
				{
					distance = 24000.0;
				}
				else if (zoomLevel <= 10.25)
				{
					distance = 20987.5;
				}
				else if (zoomLevel <= 10.5)
				{
					distance = 17975.0;
				}
				else if (zoomLevel <= 10.75)
				{
					distance = 14962.5;
				}
				else if (zoomLevel <= 11.0)
				{
					distance = 11950.0;
				}
				else if (zoomLevel <= 11.25)
				{
					distance = 10425.0;
				}
				else if (zoomLevel <= 11.5)
				{
					distance = 8900.0;
				}
				else if (zoomLevel <= 11.75)
				{
					distance = 7375.0;
				}
				else if (zoomLevel <= 12.0)
				{
					distance = 5850.0;
				}
				else if (zoomLevel <= 12.25)
				{
					distance = 5118.75;
				}
				else if (zoomLevel <= 12.5)
				{
					distance = 4387.5;
				}
				else if (zoomLevel <= 12.75)
				{
					distance = 3656.25;
				}
				else if (zoomLevel <= 13.0)
				{
					distance = 2925.0;
				}
				else if (zoomLevel <= 13.25)
				{
					distance = 2553.75;
				}
				else if (zoomLevel <= 13.5)
				{
					distance = 2182.5;
				}
				else if (zoomLevel <= 13.75)
				{
					distance = 1811.25;
				}
				else if (zoomLevel <= 14.0)
				{
					distance = 1440.0;
				}
				else if (zoomLevel <= 14.25)
				{
					distance = 1260.0;
				}
				else if (zoomLevel <= 14.5)
				{
					distance = 1080.0;
				}
				else if (zoomLevel <= 14.75)
				{
					distance = 900.0;
				}
				else if (zoomLevel <= 15.0)
				{
					distance = 720.0;
				}
				else if (zoomLevel <= 15.25)
				{
					distance = 628.75;
				}
				else if (zoomLevel <= 15.5)
				{
					distance = 537.5;
				}
				else if (zoomLevel <= 15.75)
				{
					distance = 446.25;
				}
				else if (zoomLevel <= 16.0)
				{
					distance = 355.0;
				}
				else if (zoomLevel <= 16.25)
				{
					distance = 310.5;
				}
				else if (zoomLevel <= 16.5)
				{
					distance = 266.0;
				}
				else if (zoomLevel <= 16.75)
				{
					distance = 221.5;
				}
				else if (zoomLevel <= 17.0)
				{
					distance = 177.0;
				}
				else if (zoomLevel <= 17.25)
				{
					distance = 154.375;
				}
				else if (zoomLevel <= 17.5)
				{
					distance = 131.75;
				}
				else if (zoomLevel <= 17.75)
				{
					distance = 109.125;
				}
				else if (zoomLevel <= 18.0)
				{
					distance = 86.5;
				}
				else if (zoomLevel <= 18.25)
				{
					distance = 75.75;
				}
				else if (zoomLevel <= 18.5)
				{
					distance = 65.0;
				}
				else if (zoomLevel <= 18.75)
				{
					distance = 54.25;
				}
				else if (zoomLevel <= 19.0)
				{
					distance = 43.5;
				}
				else if (zoomLevel <= 19.25)
				{
					distance = 37.9375;
				}
				else if (zoomLevel <= 19.5)
				{
					distance = 32.375;
				}
				else if (zoomLevel <= 19.75)
				{
					distance = 26.8125;
				}
				else if (zoomLevel <= 20.0)
				{
					distance = 21.25;
				}
				else if (zoomLevel <= 20.25)
				{
					distance = 18.6;
				}
				else if (zoomLevel <= 20.5)
				{
					distance = 15.95;
				}
				else if (zoomLevel <= 20.75)
				{
					distance = 13.3;
				}
				else if (zoomLevel <= 21.0)
				{
					distance = 10.65;
				}
				else if (zoomLevel <= 21.25)
				{
					distance = 9.3;
				}
				else if (zoomLevel <= 21.5)
				{
					distance = 7.95;
				}
				else if (zoomLevel <= 21.75)
				{
					distance = 6.6;
				}
				else if (zoomLevel <= 22.0)
				{
					// Example: 21.9 fails every bound up to 21.75 and matches here, so it returns
					// 5.25 · 0.8 = 4.2.
					distance = 5.25;
				}
			}
			catch (Exception ex)
			{
				string message = string.Format("{0} : Failed  : GetDistanceByZoomLevel [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				base.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
			}
			// Example: zoom 9.3 falls in the 9.5 bucket, so 36250 · 0.8 = 29000 is returned.
			return distance * 0.8;
		}

		/// <summary>
		/// Starts a firmware update on its own initiative when the configured FTDIVersion differs
		/// from the expected one and the updater executable is present.
		/// </summary>
		private void UpdateFTDIOnDemand()
		{
			try
			{
				// Equals is called on FTDIVersion, so a null version would throw here and be
				// logged.
				if (!base.ConfigManagerService.FTDIVersion.Equals("1.2.7"))
				{
					this._onDemandFTDIUpdate = true;
					this._ftdiDirectory = Path.Combine(new string[]
					{
						AppConstants.APP_PATH,
						"Files",
						"FTDI_KEEP"
					});
					// The updater executable must be in FTDI_KEEP under the application path.
					// Without it no update starts and the on-demand flag is cleared again.
					if (File.Exists(Path.Combine(this._ftdiDirectory, "dfu-util.exe")))
					{
						// While an update is already running, no second one is started. The
						// on-demand flag stays true and is cleared by that run's FinishProcess.
						if (!this._executingFTDIUpdate)
						{
							this.ExecuteFTDIUpdate();
						}
					}
					else
					{
						this._onDemandFTDIUpdate = false;
					}
				}
			}
			catch (Exception ex)
			{
				string message = string.Format("{0} : Failed  : UpdateFTDIOnDemand [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				base.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
			}
		}

		/// <summary>
		/// Starts the update under the progress dialog with DoCheckFTDIUpdateResult as its work,
		/// and marks an update as running before anything else happens.
		/// </summary>
		private void ExecuteFTDIUpdate()
		{
			try
			{
				// Set first, so a repeated UpdateFTDIOnDemand cannot start a second run while this
				// one is starting.
				this._executingFTDIUpdate = true;
				ProgressDialogOptions progressDialogOptions = new ProgressDialogOptions();
				progressDialogOptions.WindowTitle = StringTextClass.Caption_FTDIUpdating;
				base.ProgressDialogService.Execute(delegate()
				{
					this.DoCheckFTDIUpdateResult();
				}, progressDialogOptions, base.ConfigManagerService.MainWindow);
				// This pause blocks the calling thread for 700 ms after Execute returns.
				Thread.Sleep(700);
			}
			catch (Exception ex)
			{
				string message = string.Format("{0} : Failed  : ExecuteFTDIUpdate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				base.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
				// The flag is cleared only on failure. On success, DoCheckFTDIUpdateResult clears
				// it when it finishes.
				this._executingFTDIUpdate = false;
			}
		}

		/// <summary>
		/// Runs the updater as a hidden process, waits up to about 40 seconds for it to end, stores
		/// the outcome in FTDIUpdateSuccess, and queues FinishProcess on the UI thread.
		/// </summary>
		private void DoCheckFTDIUpdateResult()
		{
			string message = string.Empty;
			try
			{
				string fileName = Path.Combine(this._ftdiDirectory, "dfu-util.exe");
				if (File.Exists(fileName))
				{
					// The flag is set to false before launching, so any reader sees failure until
					// the wait below ends.
					base.ConfigManagerService.FTDIUpdateSuccess = false;
					// The firmware image is taken from the same directory as the executable. Its
					// path is quoted so spaces in APP_PATH do not split the argument.
					string arguments = string.Format("-a 0 -d 0403:6033 -v -l -D \"{0}\"", Path.Combine(this._ftdiDirectory, "FT900CommunicationBridgeDFU.bin"));
					Process.Start(new ProcessStartInfo(fileName)
					{
						WindowStyle = ProcessWindowStyle.Hidden,
						Arguments = arguments
					});
					bool updateSucceeded = true;
					string processName = "dfu-util.exe".Replace(".exe", string.Empty);
					int sequence = 1;
					// The wait watches every process with that name, not just the one started
					// here. If the process ends before the first check, the loop never runs and
					// the result is success.
					while (Process.GetProcessesByName(processName).Length != 0)
					{
						string detail = string.Format("Check [{0}] process is running sequence: {1}.", processName, sequence.ToString());
						message = string.Format("{0} : Success : DoCheckFTDIUpdateResult: [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, detail);
						base.LoggingService.SaveLogFile(message, string.Empty);
						Thread.Sleep(1000);
						sequence++;
						// After 40 one-second checks the wait gives up and records failure. The
						// exit code is never read, so success only means the process ended within
						// the limit.
						if (sequence > 40)
						{
							detail = string.Format("{0} process is running more than 40 seconds.", processName);
							message = string.Format("{0} : Failed  : DoCheckFTDIUpdateResult: [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, detail);
							base.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, detail));
							updateSucceeded = false;
							break;
						}
					}
					base.ConfigManagerService.FTDIUpdateSuccess = updateSucceeded;
					// Waits five more seconds before closing the dialog. This happens on the
					// worker thread, not the UI thread.
					Thread.Sleep(5000);
					// FinishProcess closes a window and can show a dialog, so it is sent to the UI
					// thread at Send priority.
					Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(delegate()
					{
						FinishProcess();
					}));
				}
				// Reached even when the executable is missing. In that case FinishProcess is never
				// queued, so _onDemandFTDIUpdate keeps its value.
				this._executingFTDIUpdate = false;
			}
			catch (Exception ex)
			{
				message = string.Format("{0} : Failed  : DoCheckFTDIUpdateResult [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				base.LoggingService.SaveLogFile(message, string.Format("{0} : Exception : {1}.", message, ex));
				this._executingFTDIUpdate = false;
			}

			// Runs on the UI thread after the update. It closes the progress window and then picks
			// the follow-up from the success flag and whether the update was on demand.
			void FinishProcess()
			{
				base.ProgressDialogService.CloseProgressWindow();
				// On failure, an on-demand update has no follow-up and only its flag is reset;
				// any other update still reports completion and shows the failure dialog.
				if (base.ConfigManagerService.FTDIUpdateSuccess || !this._onDemandFTDIUpdate)
				{
					if (this._onDemandFTDIUpdate)
					{
						this.CheckFTDIUpdateResult();
					}
					else
					{
						base.MainControlService.UpdateFTDIFirmwareComplete();
						// The message text depends on FTDIUpdateSuccess, so a failed update that
						// was not on demand still reaches this point and shows the failure
						// message.
						MessageDialogInputData messageDialogInputData = new MessageDialogInputData(base.ConfigManagerService.FTDIUpdateSuccess ? StringTextClass.FTDIUpdateSuccessMsg : StringTextClass.FTDIUpdateFailedMsg, E_MessageDialogButtons.OK, "", false, false, E_MessageDialogType.UPDATE_FTDI_FIRMWARE_RESULT);
						base.ShowMessageDialog(E_MessageDialogType.SIMPLE, messageDialogInputData, E_FlightMode.FLIGHT_VIEWING, null);
					}
				}
				// Always cleared, so a later run counts as on demand only if UpdateFTDIOnDemand
				// sets the flag again.
				this._onDemandFTDIUpdate = false;
			}
		}
	}
}
