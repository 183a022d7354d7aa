/*
 * Copies dry gate settings and state from the shared CurrentStatus into a dry gate status, then
 * queues it to be saved. It also handles a pending change of the dispersal sensor by updating the
 * boom-flowing flag, flagging follow-up updates and views, and queuing a save. Exceptions are
 * logged with a timestamp and not rethrown.
 */
#region Using Statements

using System;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Model;
using Fentenor.Enums;
	                                                                
#endregion Using Statements

namespace Fentenor.Plugin.Infrastructure.Services
{
	public partial class MainControlService : IMainControlService
	{
		#region Private Functions

        private void SetDryGateStatus(DryGateStatus dryGateStatus)
		{
            try
            {
                // Set some variables from current status
                dryGateStatus.GateClosedPosition = CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition;
                dryGateStatus.CPUUpTime = CurrentStatus.IntelliFlowStatus.UpHours;
                dryGateStatus.MachineState = CurrentStatus.IntelliFlowStatus.MachineState;
                dryGateStatus.DryGateControl = CurrentStatus.IntelliFlowStatus.DryGateStatus.DryGateControl;
                dryGateStatus.ClosedLevel = CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value;

                // A current encoder value equal to 65535 or below zero is replaced by
                // _previousDryEncoder before the save is queued.
                if ((dryGateStatus.DryEncoderCurrent.Value.Equals(65535)) || (dryGateStatus.DryEncoderCurrent.Value < 0)) dryGateStatus.DryEncoderCurrent.Value = _previousDryEncoder;

                // The queued status carries any encoder value substituted above.
                CurrentStatus.DoActions.SaveDryGateSetting.SetActionNeeded(dryGateStatus);
            }
            catch (Exception e)
            {
                // The timestamp is UTC shifted by CurrentStatus.UTCOffset.
                string logText = string.Format("{0} : Failed  : SetDryGateStatus [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logText, string.Format("{0} : Exception : {1}.", logText, e.ToString()));
            }
		}

		private void FalconDispersalSensorStatusChanged(FunctionsToRun functionsToRun)
		{
			// Nothing happens unless a sensor change is pending.
			if (CurrentStatus.StatusChanges.FalconDispersalSensor.StatusChanged)
			{ 
				try 
				{
					// The sensor data is inverted, so a false reading sets the boom flowing flag
					// to true.
					CurrentStatus.FalconGateBoomFlowing = !(CurrentStatus.StatusChanges.FalconDispersalSensor.GetDataAndClearStatusChanged());

					// These flags ask the caller to run the flow control and general status
					// updates.
					functionsToRun.RunUpdateFlowControl = true;
					functionsToRun.RunUpdateGeneralStatus = true;

					// Set all flow control screens for update
					CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
					CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
					CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
					CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.SetViewNeedsUpdate();
					CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.SetViewNeedsUpdate();

					// A save is queued only on a transition: a new value of true after false saves
					// true and records it, and a repeated true saves nothing.
					if (!CurrentStatus.FalconGateBoomFlowing.Equals(_previousFalconGateBoomFlowing))
					{
						_previousFalconGateBoomFlowing = CurrentStatus.FalconGateBoomFlowing;
						CurrentStatus.DoActions.SaveFalconBoomSwitch.SetActionNeeded(CurrentStatus.FalconGateBoomFlowing);
					}
				}
				catch (Exception e)
				{
					string logText = string.Format("{0} : Failed  : FalconDispersalSensorStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
					_loggingService.SaveLogFile(logText, string.Format("{0} : Exception : {1}.", logText, e.ToString()));
				}
			}
		}

		#endregion Private Functions

	}
}
