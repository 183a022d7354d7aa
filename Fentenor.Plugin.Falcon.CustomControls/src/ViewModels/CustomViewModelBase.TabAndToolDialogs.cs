/*
 * Opens MahApps Metro dialogs for tabbed dropdown, fractional, calculator, text-list and Canadian
 * legal land input, and applies the user's choice to shared MainControlService models and status.
 * Each method builds a view and its view model, gives the view model a callback that runs when the
 * dialog closes, sets the view's DataContext and then requests the dialog through
 * DialogCoordinator without awaiting it. On close, most callbacks hide the dialog first and then,
 * unless Cancel is set, switch on the dialog type to write a value and fire the matching change
 * notification or action flag. Some choices chain into a further dialog, such as waypoint creation
 * leading to a coordinate, legal land or point type dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
	public partial class CustomViewModelBase : ViewModelBase
	{
		#region Dialogs

		#region Selection Dialogs

		protected void ShowSelectionTabDialog(E_SelectionTabDialogType dialogType, string Title, string selectedValue, ObservableCollection<ObservableCollection<string>> itemList, ObservableCollection<string> headerList)
		{
			var inputDialog = new DropdownSelectionTabsDialog();
			// The lambda closes over inputDialog, so the callback hides exactly the instance shown
			// by this call.
			var viewModel = new DropdownSelectionTabsDialogViewModel(Title, selectedValue, itemList, headerList,
				async (instance) =>
				{
					// Hiding comes first and its failures are ignored, so the selection is still
					// applied even if the hide throws.
					try { await DialogCoordinator.HideMetroDialogAsync(this, inputDialog); }
					catch { }

					if (!instance.Cancel)
					{
						switch (dialogType)
						{
							case E_SelectionTabDialogType.AppFlowControlRateTargetStyle2:
								// SelectedData holds a thirty-seconds fraction as text and is
								// converted to a numeric level before being stored on the active
								// product.
								MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().GateLevel = FractionalConversionClass.ThirtySecondStringToValue(instance.SelectedData);
								MainControlService.ApplicationDryGateSingleProfileModel.ActiveProduct().Source = E_ProfileSource.Aircraft;
								MainControlService.ApplicationDryGateSingleProfileModel.ActiveProfile().SetLastEditedDate();
								// Marking the source and the profile's edited date before this
								// call means the change notification carries the updated values.
								MainControlService.ApplicationDryGateSingleProfilesChange(MainControlService.ApplicationDryGateSingleProfileModel, true);
								break;

							case E_SelectionTabDialogType.GateSingleOpen:
								MainControlService.ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds = FractionalConversionClass.ThirtySecondStringToValue(instance.SelectedData);
								MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel, false, true);
								break;

							case E_SelectionTabDialogType.GotoWaypoint:
								// A result of 0 means the selected text equals the translated
								// default waypoint entry, which starts a new waypoint from the
								// current tracked position.
								if (string.Compare(TranslationSource.Instance["Dialog_Default_Waypoint"], instance.SelectedData) == 0)
								{
									MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.LatitudeLongitudeMetric;
									MainControlService.CurrentStatus.NewWaypointLatitude.Value = MainControlService.CurrentStatus.TrackingData.Latitude.Value;
									MainControlService.CurrentStatus.NewWaypointLongitude.Value = MainControlService.CurrentStatus.TrackingData.Longitude.Value;

									// The fourth argument is true only when the copied latitude's
									// user value is positive, for example 51.2 gives true and
									// -33.9 gives false.
									var inputData = new CoordinateDialogInputData(MainControlService.CurrentStatus.NewWaypointLatitude, MainControlService.DisplayUnitSystemModel.LatLonFormat, true, MainControlService.CurrentStatus.NewWaypointLatitude.UserValue > 0, false);
									ShowCoordinateInputDialog(E_CoordinateDialogType.WaypointLatitudeLongitudeMetric, inputData, -1);
								}
								else if (string.Compare("New Canadian Legal Land WP", instance.SelectedData) == 0)
								{
									// This state is set before the legal land dialog opens because
									// that dialog's close handler only moves on to point type
									// selection while the state is CanadianEntry.
									MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.CanadianEntry;
									ShowCanadianLegalLand(false, false);
								}
								else if (string.Compare("Go To New Canadian Legal Land", instance.SelectedData) == 0)
								{
									// No waypoint state is set here, so the legal land close
									// handler asks for a point type only if the state was already
									// CanadianEntry.
									ShowCanadianLegalLand(true, false);
								}
								else
								{
									var foundItem = false;
									// Recent legal land entries are matched as a single space
									// followed by the entry's ToString text. The loop does not
									// stop at a match, so if several entries match, the last one
									// is the copy that stays in CurrentStatus.
									for (var i = 0; i < MainControlService.MappingGeneralPinsModel.RecentCanadianList.Count; i++)
									{
										if (string.Compare(" " + MainControlService.MappingGeneralPinsModel.RecentCanadianList[i].ToString(), instance.SelectedData) == 0)
										{
											foundItem = true;
											MainControlService.CurrentStatus.CanadianLegalLandDescription = CanadianLegalLandDescription.Copy(MainControlService.MappingGeneralPinsModel.RecentCanadianList[i]);

											MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.ToLatLon));

											MainControlService.ReloadPushPinsRequired = true;
										}
									}

									if (foundItem)
									{
										// This break leaves the switch, so a recent legal land
										// match skips the general pin search and the
										// MappingGeneralPinsChange call below.
										break;
									}

									// General pins are matched on PinDescription with no leading
									// space, and the first match wins.
									for (var i = 0; i < MainControlService.MappingGeneralPinsModel.GeneralPinList.Count; i++)
									{
										if (string.Compare(MainControlService.MappingGeneralPinsModel.GeneralPinList[i].PinDescription, instance.SelectedData) == 0)
										{
											MainControlService.MappingGeneralPinsModel.CurrentPinIndex = i;
											MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.Waypoint));
											MainControlService.ReloadPushPinsRequired = true;
											foundItem = true;
											break;
										}
									}

									if (!foundItem)
									{
										// If nothing matched, the current pin is cleared to -1,
										// and the change below is still raised.
										MainControlService.MappingGeneralPinsModel.CurrentPinIndex = -1;
									}

									MainControlService.MappingGeneralPinsChange(MainControlService.MappingGeneralPinsModel, true);
								}
								break;

							case E_SelectionTabDialogType.FalconPointObstacleType:
								// This relies on SelectedFalconPointObstacle being a valid index
								// into FalconObstacleList when the dialog closes.
								MainControlService.MappingObstaclesModel.FalconObstacleList[MainControlService.CurrentStatus.SelectedFalconPointObstacle].PointObstacleType = GetPointObstacleType(instance.SelectedData);
								MainControlService.MappingObstaclesChange(MainControlService.MappingObstaclesModel, true);
								break;

							case E_SelectionTabDialogType.DeviceGIUSBASSet:
                                MainControlService.CurrentStatus.GIUStatus.UpdatingSBASPRN = GetGPSUpdateSBASPRNEnum(instance.SelectedData);

								// The command text combines the system type name taken from GIU
								// status with the chosen PRN enum written as its integer value.
								var tempstring = string.Format("SBASCONTROL ENABLE {0} {1}", MainControlService.CurrentStatus.GIUStatus.UpdatingSBASSystemType.ToName(), (int)MainControlService.CurrentStatus.GIUStatus.UpdatingSBASPRN);
								// The old command is cleared, then the new one is copied in one
								// character at a time. This has to happen before the write flag,
								// send state and action flag below are set, so the action sees the
								// full command.
								MainControlService.CurrentStatus.GIUStatus.CommandString.Clear();
								foreach (char ch in tempstring)
								{
									MainControlService.CurrentStatus.GIUStatus.CommandString.Add(ch);
								}
								MainControlService.CurrentStatus.GIUStatus.CommandWrite = true;
								MainControlService.CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.S0_Send;
								MainControlService.CurrentStatus.DoActions.GIU_NovatelAction.SetActionNeeded();
								break;

							case E_SelectionTabDialogType.DeviceGIUTracking:
								// The same text-to-PRN parser used for SBAS also reads the
								// tracking PRN choice.
								MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVPRN = GetGPSUpdateSBASPRNEnum(instance.SelectedData);

								var conVals = ConvertToObservableCollection(new List<string>()
								{
									E_TrackSVCondition.NS.ToName(),
									E_TrackSVCondition.NotTracked.ToName(),
									E_TrackSVCondition.Acquired.ToName(),
									E_TrackSVCondition.Tracked.ToName(),
								}, true);

								string titleStr = "";

								// An Any PRN gives a title covering all PRNs of the constellation;
								// any other PRN is named on its own.
								if (MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVPRN == E_NovatelPRN.Any)
                                {
									// All
									titleStr = string.Format("All PRN for {0} Set Condition", MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVConstellation.ToName());
                                } 
								else
                                {
									// single
									titleStr = string.Format("{0} for {1} Set Condition", MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVPRN.ToName(), MainControlService.CurrentStatus.GIUStatus.UpdatingTrackSVConstellation.ToName());
                                }

								// No condition is set here; it is applied when this second
								// selection dialog closes under the DeviceGIUTrackSVSet type.
								ShowSelectionDialog(E_SelectionDialogType.DeviceGIUTrackSVSet, titleStr, "", conVals, -1, 3, true, false);
								break;
						}
					}
				});

			inputDialog.DataContext = viewModel;

			// Show the dialog
			try
			{
				// The call is not awaited, so the method returns once the dialog is requested and
				// the selection is handled later in the callback.
				DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
			}
			catch (Exception ex)
			{
				// The log timestamp is local time, built as UTC now plus the status UTC offset.
				var tempstr = string.Format("{0} : Failed  : ShowSelectionTabDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				LoggingService.SaveLogFile(tempstr, string.Format("{0} : Exception : {1}.", tempstr, ex.ToString()));
			}
		}

		protected void ShowCalculator()
		{
			var inputDialog = new CalculatorDialog();
			var viewModel = new CalculatorDialogViewModel(
				async (instance) =>
				{
					// The calculator callback only hides the dialog and writes no result back.
					try { await DialogCoordinator.HideMetroDialogAsync(this, inputDialog); }
					catch { }
				});

			inputDialog.DataContext = viewModel;

			// Show the dialog
			try
			{
				DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
			}
			catch (Exception ex)
			{
				var tempstr = string.Format("{0} : Failed  : ShowCalculator {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				LoggingService.SaveLogFile(tempstr, string.Format("{0} : Exception : {1}.", tempstr, ex.ToString()));
			}
		}

		protected void ShowTextListDialog(string title, List<string> stringList)
		{
			var itemList = ConvertToObservableCollection(stringList, false);

			var inputDialog = new TextListDialog();
			var viewModel = new TextListDialogViewModel(new TextListDialogInputData(title, itemList),
				async (instance) =>
				{
					// Unlike the other callbacks, a failed hide here is logged rather than
					// ignored.
					try { await DialogCoordinator.HideMetroDialogAsync(this, inputDialog); }
					catch (Exception ex)
					{
						var tempstr = string.Format("{0} : Failed  : HideMetroDialogAsync {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
						LoggingService.SaveLogFile(tempstr, string.Format("{0} : Exception : {1}.", tempstr, ex.ToString()));
					}
				});

			inputDialog.DataContext = viewModel;

			// Show the dialog
			try
			{
				DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
			}
			catch (Exception ex)
			{
				var tempstr = string.Format("{0} : Failed  : ShowTextListDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				LoggingService.SaveLogFile(tempstr, string.Format("{0} : Exception : {1}.", tempstr, ex.ToString()));
			}
		}

		protected void ShowCanadianLegalLand(bool ShowGoto, bool ShowCreateWP)
		{
			var inputDialog = new CanadianLegalLandDialog();
			var viewModel = new CanadianLegalLandDialogViewModel(ShowGoto, ShowCreateWP,
				async (instance) =>
				{
					try { await DialogCoordinator.HideMetroDialogAsync(this, inputDialog); }
					catch { }
                    

					// After a confirmed legal land entry started from the new waypoint path, the
					// flow moves on to choosing the pin type.
					if (!instance.Cancel && MainControlService.CurrentStatus.NewWaypointState == E_NewWaypointState.CanadianEntry)
                    {
						// The state advances to CanadianType before the next dialog opens, so that
						// dialog's handler sees the new stage.
						MainControlService.CurrentStatus.NewWaypointState = E_NewWaypointState.CanadianType;

						var itemList = ConvertToObservableCollection(new List<string>()
						{
							E_PinType.GeneralPin.ToName(),
							E_PinType.Waypoint.ToName(),
							E_PinType.Marker.ToName()
						}, true);

						// The three options are listed in the order general pin, waypoint, marker.
						ShowSelectionDialog(E_SelectionDialogType.PointTypeSelect, TranslationSource.Instance["Mapping_Text_WaypointType"], "", itemList, -1, 3, true, true);
					}
				});

			inputDialog.DataContext = viewModel;

			// Show the dialog
			try
			{
				DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
			}
			catch (Exception ex)
			{
				var tempstr = string.Format("{0} : Failed  : ShowCanadianLegalLand {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				LoggingService.SaveLogFile(tempstr, string.Format("{0} : Exception : {1}.", tempstr, ex.ToString()));
			}
		}
        #endregion Selection Dialogs

        protected void ShowFractionalTabDialog(E_FractionalTabDialogType dialogType, string Title, E_FractionalControlMinFraction MinFraction, int Selection, int minOption, int maxOption)
        {
            var inputDialog = new DropdownFractionalTabsDialog();
            var viewModel = new DropdownFractionalTabsDialogViewModel(Title, Selection, MinFraction, minOption, maxOption,
                async (instance) =>
                {
                    try { await DialogCoordinator.HideMetroDialogAsync(this, inputDialog); }
                    catch { }

                    if (!instance.Cancel)
                    {
                        switch (dialogType)
                        {
                            case E_FractionalTabDialogType.AppFlowControlRateSensitivity:
                                // SelectedData is an integer count of thirty-seconds and is cast
                                // straight to the fraction enum.
                                MainControlService.ApplicationFlowControlDryGateModel.AdjustLevel = (E_FractionalsThirtySeconds)instance.SelectedData;
                                MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel, false, true);
                                break;

                            case E_FractionalTabDialogType.DevicesDryGateMin:
                                MainControlService.DevicesElectricGateSetupModel.GateMinOpLevel_thirtysecond = (uint)instance.SelectedData;
                                // A new minimum clears the acknowledged flag for the gate limits
                                // before the setup change is sent, so the earlier acknowledgement
                                // no longer counts for the new values.
                                MainControlService.CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimAckd = false;
                                MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel, true);
                                break;

                            case E_FractionalTabDialogType.DevicesDryGateMax:
                                MainControlService.DevicesElectricGateSetupModel.GateMaxOpLevel_thirtysecond = (uint)instance.SelectedData;
                                MainControlService.CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimAckd = false;
                                MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel, true);
                                break;

                            case E_FractionalTabDialogType.DevicesDryGateSensitivity:
                                // The deadband change leaves the acknowledged flag unchanged,
                                // unlike the min and max cases.
                                MainControlService.DevicesElectricGateSetupModel.NoJamDeadband_thirtysecond = (uint)instance.SelectedData;
                                MainControlService.DevicesElectricGateSetupChange(MainControlService.DevicesElectricGateSetupModel, true);
                                break;

                            case E_FractionalTabDialogType.IntelliFlowDryGateMin:
                                // For the IntelliFlow gate, no setting is written locally; the new
                                // limits go out as a queued action. The list keeps the maximum
                                // first, so a current max of 20 and a chosen min of 4 give [20,
                                // 4].
                                var listNewMin = new List<uint>();
                                listNewMin.Add(MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxOpLevel_thirtysecond);
                                listNewMin.Add((uint)instance.SelectedData);
                                MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateOpLimits.SetActionNeeded(listNewMin);
                                break;

                            case E_FractionalTabDialogType.IntelliFlowDryGateMax:
                                // The new max goes first and the current min second, matching the
                                // order in the min case, so a chosen max of 24 and a current min
                                // of 4 give [24, 4].
                                var listNewMax = new List<uint>();
                                listNewMax.Add((uint)instance.SelectedData);
                                listNewMax.Add(MainControlService.CurrentStatus.IntelliFlowStatus.GateSettings.GateMinOpLevel_thirtysecond);
                                MainControlService.CurrentStatus.DoActions.CAN_FlowControlSendNewGateOpLimits.SetActionNeeded(listNewMax);
                                break;

                            case E_FractionalTabDialogType.AppFlowControlMax:
                                // Here the integer selection is stored directly, while the
                                // GateSingleOpen case above converts a text fraction into the same
                                // field.
                                MainControlService.ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds = instance.SelectedData;
                                MainControlService.ApplicationFlowControlDryGateChange(MainControlService.ApplicationFlowControlDryGateModel, false, true);
                                break;
                        }
                    }
                });

            inputDialog.DataContext = viewModel;

            // Show the dialog
            try
            {
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                var tempstr = string.Format("{0} : Failed  : ShowFractionalTabDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(tempstr, string.Format("{0} : Exception : {1}.", tempstr, ex.ToString()));
            }
        }

        /// <summary>
        /// This overload hands the closed dialog to HandleDialogSubmission, which hides it and
        /// applies the choice to the slot number of the setting named by dialogType.
        /// </summary>
        protected void ShowSelectionTabDialog(E_SelectionTabDialogType dialogType, int number, string Title, string selectedValue, ObservableCollection<ObservableCollection<string>> itemList, ObservableCollection<string> headerList)
        {
            var inputDialog = new DropdownSelectionTabsDialog();
            // Unlike the other overload, this callback is not async and passes the dialog, type
            // and slot number to the shared submission handler.
            var viewModel = new DropdownSelectionTabsDialogViewModel(Title, selectedValue, itemList, headerList,
                (instance) => HandleDialogSubmission(instance, inputDialog, dialogType, number));

            inputDialog.DataContext = viewModel;

            // Show the dialog
            try
            {
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                var tempstr = string.Format("{0} : Failed  : ShowSelectionTabDialog {1}.", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                LoggingService.SaveLogFile(tempstr, string.Format("{0} : Exception : {1}.", tempstr, ex.ToString()));
            }
        }
        #endregion Dialog Selection
    }
}
