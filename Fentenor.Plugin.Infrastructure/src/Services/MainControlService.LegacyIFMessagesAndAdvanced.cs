/*
 * Turns incoming device messages into status-change notifications, and carries out the unit's
 * maintenance tasks: saving settings and unlock models, creating and clearing log databases,
 * verifying a cloud PIN, applying offline software updates, and moving setup profiles in and out.
 * The legacy IntelliFlow version reply spans several packets, so its partial text and expected
 * sequence number live in CurrentStatus.LegacyIntelliFlowStatus between calls. The laser handler
 * keeps a rolling window in CurrentStatus.AgLaserData. Offline updates run in a fixed order:
 * ExtractSoftwareUpdates unpacks the archive into Versions/OfflineUpdates, ExecuteSoftwareUpdates
 * reads AzurePlugins.json back from that folder, and CleanUpExtractSoftwareUpdates removes the
 * extracted files. Failures are caught, written to the log service and, where a bool is returned,
 * reported as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Fentenor.Model;

namespace Fentenor.Plugin.Infrastructure.Services
{
	public partial class MainControlService : Interfaces.IMainControlService
	{
		#region - Class Event Methods Region -

		#region - IntelliFlow Event Methods -

		/// <summary>
		/// Builds the version text from several packets. Byte 1 carries a sequence number and bytes
		/// 2 to 7 carry up to six ASCII characters. A line feed ends the text, which is then split
		/// into firmware version and date-time.
		/// </summary>
		void ReceiveLegacyIF_Version_Method(byte[] b)
		{
			try
			{
				// Only the next expected packet is accepted: byte 1 must equal the pointer plus
				// 33. With the pointer at -1 the first packet must carry 32 and moves the pointer
				// to 0, so the next one must carry 33. Out-of-sequence packets are ignored. A
				// packet shorter than two bytes throws into the catch below.
				if (b[1] == (CurrentStatus.LegacyIntelliFlowStatus.VersionMessagePointer + 32 + 1))
				{
					CurrentStatus.LegacyIntelliFlowStatus.VersionMessagePointer++;
					for (int i = 2; i < 8; i++)
					{
						// A packet shorter than eight bytes resets the sequence to -1 and drops
						// all text gathered so far, so the next message must start again from the
						// first packet.
						if (b.Length <= i)
						{
							CurrentStatus.LegacyIntelliFlowStatus.VersionMessagePointer = -1;
							CurrentStatus.LegacyIntelliFlowStatus.VersionMessage = "";
							break;
						}
						else if (b[i] != 10)
						{
							CurrentStatus.LegacyIntelliFlowStatus.VersionMessage += Encoding.ASCII.GetString(b, i, 1);
						}
						else
						{
							// The text must have more than two characters before its first comma
							// to be published. For "V1.0, build" the comma is at 4, giving version
							// "V1.0". The date-time part starts two characters after the comma, so
							// "build" skips the comma and the space.
							int commaPosition = CurrentStatus.LegacyIntelliFlowStatus.VersionMessage.IndexOf(',');

							if (commaPosition > 2)
							{
								var newStatus = new Model.LegacyIntelliFlowStatus();
								newStatus.FirmwwareVersion = CurrentStatus.LegacyIntelliFlowStatus.VersionMessage.Substring(0, commaPosition);
								newStatus.FirmwwareDateTime = CurrentStatus.LegacyIntelliFlowStatus.VersionMessage.Substring(commaPosition + 2);
								CurrentStatus.StatusChanges.LegacyIntelliFlow_VersionAck.SetStatusChange(newStatus);
							}
							// The state is reset after every line feed, whether or not a status
							// was published, so the next packet must start the sequence again.
							CurrentStatus.LegacyIntelliFlowStatus.VersionMessage = "";
							CurrentStatus.LegacyIntelliFlowStatus.VersionMessagePointer = -1;
						}
					}
				}
			}
			catch (Exception ex)
			{
				_loggingService.LogMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed   : ReceiveLegacyIF_Version_Method [{Model.CurrentStatus.SessionID}].";
				_loggingService.ErrorMessage = $"{_loggingService.LogMessage} : Exception : {ex.ToString()}.";
			}
			finally
			{
				// Runs on every call, including ignored packets, so the log file is saved whether
				// or not anything was written.
				_loggingService.SaveLogFile();
			}
		}

		void ReceiveLegacyIF_OpenAck_Method(byte[] b)
		{

		}

		void ReceiveLegacyIF_CloseAck_Method(byte[] b)
		{

		}

		void ReceiveLegacyIF_TurnsOffAck_Method()
		{
			// Carries no data; raising the status change is the whole acknowledgement.
			CurrentStatus.StatusChanges.LegacyIntelliFlow_TurnsOffAck.SetStatusChange();
		}

		void ReceiveLegacyIF_TurnsOnAck_Method(byte[] b)
		{
			// At least two payload bytes are needed. Bytes from index 2 onward are decoded one
			// ASCII character at a time into the swath text, so a packet whose bytes 2 and 3 are
			// '1' and '2' publishes "12". Packets of three bytes or fewer publish nothing.
			if (b.Length > 3)
			{
				string swath = "";
				for (int i = 2; i < b.Length; i++)
				{
					swath += Encoding.ASCII.GetString(b, i, 1);
				}

				CurrentStatus.StatusChanges.LegacyIntelliFlow_TurnsOnAck.SetStatusChange(swath);
			}
		}

		void ReceiveLegacyIF_GotoADAck_Method(byte[] b)
		{

		}

		void ReceiveAirRepairHeartbeatMethod()
		{
			CurrentStatus.StatusChanges.AirRepairHeartbeat.SetStatusChange();
		}


		#endregion

		/// <summary>
		/// Publishes a rolling average of the latest five laser readings, skipping readings of 998
		/// or more. Example: a window of 10, 12, 999, 14, 999 averages the three valid values to
		/// 12. If no reading in the window is valid, the height is set to 999 and the laser is
		/// marked Dead.
		/// </summary>
		void ReceiveFalconuPAgLaser(float foot)
		{
			Model.AgLaserData data = new Model.AgLaserData();
			data.LastAgLaser = DateTime.UtcNow + Model.CurrentStatus.UTCOffset;
			data.Alive = Enums.E_AliveState.Alive;

			// Adding before trimming keeps the window at five readings at most: the sixth reading
			// pushes out the oldest.
			CurrentStatus.AgLaserData.AgLaserList.Add(foot);

			if (CurrentStatus.AgLaserData.AgLaserList.Count > 5)
				CurrentStatus.AgLaserData.AgLaserList.RemoveAt(0);

			int counter = 0;
			double value = 0;
			foreach (double l in CurrentStatus.AgLaserData.AgLaserList)
			{
				if (l < 998)
				{
					counter++;
					value += l;
				}
			}

			// Leaving the sum undivided when nothing is valid avoids dividing by zero. 999 then
			// stands in as the height for a laser with no usable reading.
			if (counter > 0)
			{
				value /= counter;
			}
			else
			{
				value = 999;
				data.Alive = Enums.E_AliveState.Dead;
			}

			data.RawHeight.Value = value;

			CurrentStatus.StatusChanges.FalconAgLaserInput.SetStatusChange(data);
		}

		/// <summary>
		/// Decodes one status byte into gate, mode and speed flags using the PositionFlags masks.
		/// Each call counts as a heartbeat, so HeartBeating is always set to true.
		/// </summary>
		void ReceiveTranslandFireII(byte b)
		{
			Model.TranslandFireIIData data = new Model.TranslandFireIIData();
			data.LastHeartbeat = DateTime.UtcNow + Model.CurrentStatus.UTCOffset;
			data.HeartBeating = true;
			data.GateOpen = (b & Model.TranslandFireIIData.PositionFlags.GateOpen) > 0;
			// The Level bits are shifted down by two so the masked value becomes the enum number;
			// a masked value of 8, for example, becomes level 2.
			data.GateLevel = (Enums.E_TranslandFireIILevel)((b & Model.TranslandFireIIData.PositionFlags.Level) >> 2);
			data.AutoMode = (b & Model.TranslandFireIIData.PositionFlags.Auto) > 0;
			data.GPSSpeed = (b & Model.TranslandFireIIData.PositionFlags.GPSSpeed) > 0;
			data.ReflectedGPSSpeed = (b & Model.TranslandFireIIData.PositionFlags.ReflectedGPSSpeed) > 0;
			CurrentStatus.StatusChanges.FalconTranslandFireIIInput.SetStatusChange(data);
		}

		/// <summary>
		/// Writes each settings model to its own PCSim binary file. The name string, not the
		/// property name, sets the file name, so DevicesAgLaserModel goes to "AgLaserModel".
		/// </summary>
		public void ExportPCSimSetupProfiles()
		{
			// All exports share one try block, so the first export that throws stops every export
			// after it. Only that failure is logged.
			try
			{
				AdvancedSettingsModel.ToPCSimBinaryFile("AdvancedSettingsModel");
				AdvancedUnlocksModel.ToPCSimBinaryFile("AdvancedUnlocksModel");
				AdvancedVisibilityModel.ToPCSimBinaryFile("AdvancedVisibilityModel");
				ApplicationBoomDispersalModel.ToPCSimBinaryFile("ApplicationBoomDispersalModel");
				ApplicationDryGateSingleProfileModel.ToPCSimBinaryFile("ApplicationDryGateSingleProfileModel");
				ApplicationFlowControlDryGateModel.ToPCSimBinaryFile("ApplicationFlowControlDryGateModel");
				ApplicationFlowControlDryMeteredModel.ToPCSimBinaryFile("ApplicationFlowControlDryMeteredModel");
				ApplicationFlowControlLiquidDualModel.ToPCSimBinaryFile("ApplicationFlowControlLiquidDualModel");
				ApplicationFlowControlLiquidModel.ToPCSimBinaryFile("ApplicationFlowControlLiquidModel");
				ApplicationFlowControlFireModel.ToPCSimBinaryFile("ApplicationFlowControlFireModel");
				ApplicationOffsetModel.ToPCSimBinaryFile("ApplicationOffsetModel");
				ApplicationGateDispersalModel.ToPCSimBinaryFile("ApplicationGateDispersalModel");
				ApplicationMeteredDispersalModel.ToPCSimBinaryFile("ApplicationMeteredDispersalModel");
				ApplicationHopperModel.ToPCSimBinaryFile("ApplicationHopperModel");
				DevicesLiquidAdvancedModel.ToPCSimBinaryFile("DevicesLiquidAdvancedModel");
				ApplicationFlowControlModel.ToPCSimBinaryFile("ApplicationFlowControlModel");
				DevicesAgLaserModel.ToPCSimBinaryFile("AgLaserModel");
				DevicesAIMMSModel.ToPCSimBinaryFile("AIMMSModel");
				DevicesMicronairModel.ToPCSimBinaryFile("MicronairModel");
				DevicesBoomsModel.ToPCSimBinaryFile("DevicesBoomsModel");
				DevicesCOMPortModel.ToPCSimBinaryFile("COMPortDevicesModel");
				DevicesAircraftSetupModel.ToPCSimBinaryFile("DevicesAircraftSetupModel");
				DevicesLastIF2_3SettingsModel.ToPCSimBinaryFile("DevicesLastIF2_3SettingsModel");
				DevicesFalconAdvancedModel.ToPCSimBinaryFile("DevicesFalconAdvancedModel");
				DevicesLiquidAccessoriesModel.ToPCSimBinaryFile("DevicesLiquidAccessoriesModel");
				DevicesInitialGateSetupModel.ToPCSimBinaryFile("DevicesInitialGateSetupModel");
				DevicesElectricGateSetupModel.ToPCSimBinaryFile("DevicesElectricGateSetupModel");
				DevicesMeterateSetupModel.ToPCSimBinaryFile("DevicesMeterateSetupModel");
				DevicesSpreaderModel.ToPCSimBinaryFile("DevicesSpreaderModel");
				DevicesLiquidControllerModel.ToPCSimBinaryFile("LiquidControllerModel");
				DevicesInputModel.ToPCSimBinaryFile("DevicesInputModel");
				DevicesOutputModel.ToPCSimBinaryFile("DevicesOutputModel");
				DisplayLanguageModel.ToPCSimBinaryFile("DisplayedLanguageModel");
				DisplayUnitSystemModel.ToPCSimBinaryFile("DisplayUnitSystemModel");
				DisplayHotKeysModel.ToPCSimBinaryFile("HotKeysModel");
				DisplayControlModel.ToPCSimBinaryFile("ScreenControlModel");
				DisplayDisplaysModel.ToPCSimBinaryFile("ScreenDisplaysModel");
				DataSetupModel.ToPCSimBinaryFile("DataSetupModel");
				JobsSetupModel.ToPCSimBinaryFile("JobsSetupModel");
				LightbarDisplaysModel.ToPCSimBinaryFile("LightbarDisplaysModel");
				LightbarSetupModel.ToPCSimBinaryFile("LightbarSetupModel");
				MappingADSBControlModel.ToPCSimBinaryFile("MapppingADSBControlModel");
				MappingGeneralPinsModel.ToPCSimBinaryFile("MappingGeneralPinsModel");
				MappingObstaclesModel.ToPCSimBinaryFile("MappingObstaclesModel");
				GPSIMUSetupModel.ToPCSimBinaryFile("GPSIMUSetupModel");
				MappingSetupModel.ToPCSimBinaryFile("MappingSetupModel");
				PatternSwathPatternModel.ToPCSimBinaryFile("PatternSwathPatternModel");
				PatternSwathSwathModel.ToPCSimBinaryFile("PatternSwathSwathModel");
				RetentionItemsModel.ToPCSimBinaryFile("RetentionItemsModel");
			}
			catch (Exception ex)
			{
				string entry = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : ExportPCSimSetupProfiles [{CODE_FILE}].";
				_loggingService.SaveLogFile(entry, $"{entry} : Exception : {ex.ToString()}.");
			}
		}

		/// <summary>
		///  This method will create a new log database, save the new 
		/// database information and write it to the active log database file
		/// </summary>
		/// <returns>success of the operation</returns>
		public bool CreateLogDataDatabase()
		{
			// A new database is created, registered and then written to ActiveLogDataDB.json, in
			// that order; false is returned if the save fails or any step throws.
			bool success = false;
			try
			{
				// The new sequence is one more than the active database's, so an active sequence
				// of 4 produces the name "FentenorLogData_5".
				int nextSequence = (_falconDataService.ActiveLogDataDB.Sequence) + 1;
				string newLogDataDBName = string.Format("{0}_{1}", "FentenorLogData", nextSequence);
				FenteNor.Repository.Migrations.DatabaseInitializer.InitializeFentenorLogDataDatabase(_configManagerService.Environment, newLogDataDBName);

				Model.DatabaseObject newLogDataDB = new Model.DatabaseObject { ActiveState = Enums.E_ActiveState.Active, Sequence = nextSequence, DatabaseName = newLogDataDBName };
				success = new FenteNor.Repository.DatabaseObjectRepository().SaveData(newLogDataDB);

				// The JSON pointer file is written only after the repository save succeeds, so a
				// failed save leaves the previous active database named in the file.
				if (success)
				{
					string path = Path.Combine(Plugin.Infrastructure.Constants.AppConstants.APP_PATH, "Files", "ActiveLogDataDB.json");
					newLogDataDB.ToJsonFile(path);
				}
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed   : CreateLogDataDatabase [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}

			return success;
		}

		/// <summary>
		///  This method will delete all databases
		///  and will clean up the files and database data associated with this APP
		/// </summary>
		/// <returns>success of the operation</returns>
		public bool ClearAllJobsAndLogData()
		{
			bool successful = false;
			try
			{
				// Nothing is deleted unless ServiceStopped returns true; otherwise the method
				// returns false without changing anything.
				if (ServiceStopped())
				{
					// Databases are deleted first, then files and stored data are cleaned up, and
					// the updating flag is cleared last. An exception partway leaves the earlier
					// steps done and returns false.
					foreach (string d in _falconDataService.DatabaseNameList)
					{
						FenteNor.Repository.Migrations.DatabaseInitializer.DeleteDatabase(d);
					}

					FactoryResetFilesCleanup();
					FactoryResetDatabaseDataCleanup();
					SetPluginUpdatingFlag("false");
					successful = true;
				}
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed   : ClearAllJobsAndLogData [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}

			return successful;
		}

		public void AircraftSettingsChange(Model.Aircraft data, bool saveData)
		{
			try
			{
				// The in-memory model is replaced before the save, so it keeps the new data even
				// if the save throws. The view update event is published only when the save
				// succeeds or is skipped.
				AircraftModel = data;
				if (saveData) _falconDataService.SaveAircraftSettings(data);
				_eventAggregator.GetEvent<Events.UnitSettingsViewUpdateEvent>().Publish();
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : AircraftSettingsChange [{data}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
		}

		/// <summary>
		/// Turns each unlock record into a flag on AdvancedUnlocksModel. Time-limited unlocks are
		/// on only while their expiration date is later than the current local time. FalconPro and
		/// NoFalconPro set the flag directly, whatever the date. If a type appears more than once,
		/// the last record wins. Unrecognised types are skipped and do not count as a change.
		/// </summary>
		public void UpdateAdvancedUnlocksModel(List<Model.CompanyUnlock> unlockList)
		{
			try
			{
				bool changed = false;

				foreach (Model.CompanyUnlock unlock in unlockList)
				{
					if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.Cloud))
					{
						AdvancedUnlocksModel.FentenorCloud = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.AIMMS2030))
					{
						AdvancedUnlocksModel.AIMMS = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.AutoDispersal))
					{
						AdvancedUnlocksModel.AutoDispersal = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.DAAM))
					{
						AdvancedUnlocksModel.DAMM = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.PMap))
					{
						AdvancedUnlocksModel.PrescriptionMaps = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.NoFalconPro))
					{
						AdvancedUnlocksModel.FalconPro = false;
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.FalconPro))
					{
						AdvancedUnlocksModel.FalconPro = true;
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.Capstan))
					{
						AdvancedUnlocksModel.ControllerCapstan = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.DynanavController))
					{
						AdvancedUnlocksModel.ControllerDynaNavGate = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.AirRepairGate))
					{
						AdvancedUnlocksModel.AirRepairGate = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.FentenorAIMMS))
					{
						AdvancedUnlocksModel.FentenorAIMMS = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.PartialBoom))
					{
						AdvancedUnlocksModel.PartialBoom = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
					else if (unlock.UnlockTypeId.Equals((int)Enums.E_UnlockType.CLLD))
					{
						AdvancedUnlocksModel.CanadianLegalLand = unlock.ExpirationDate > (DateTime.UtcNow + Model.CurrentStatus.UTCOffset);
						changed = true;
					}
				}
				// changed is passed as saveData, so any recognised unlock both updates the model
				// and saves it.
				if (changed) AdvancedUnlocksChange(AdvancedUnlocksModel, changed);
				// The upload status is loaded whenever the cloud unlock is on, even when this call
				// changed nothing.
				if (AdvancedUnlocksModel.FentenorCloud) LoadLogDataUploadStatus();
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : UpdateAdvancedUnlocksModel [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
		}

		/// <summary>
		/// The model is assigned before the optional save, then the AdvancedSettings change flag is
		/// raised so that observers can reload. An exception in the save skips the flag.
		/// </summary>
		public void AdvancedSettingsChange(Model.AdvancedSettingsModel data, bool saveData)
		{
			try
			{
				AdvancedSettingsModel = data;
				if (saveData) _falconDataService.SaveAdvancedSettings(data);
				CurrentStatus.ModelChanges.AdvancedSettings.SetModelChanged();
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : AdvanceSettingsChange [{data}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
		}

		/// <summary>
		/// Same order as AdvancedSettingsChange: assign, optionally save, raise the AdvancedUnlocks
		/// change flag, then record a success message.
		/// </summary>
		public void AdvancedUnlocksChange(Model.AdvancedUnlocksModel data, bool saveData)
		{
			try
			{
				AdvancedUnlocksModel = data;
				if (saveData) _falconDataService.SaveAdvancedUnlocks(data);
				CurrentStatus.ModelChanges.AdvancedUnlocks.SetModelChanged();
				_loggingService.LogMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Success  : AdvanceUnlockChange [{data}].";
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : AdvanceUnlockChange [{data}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
		}

		public void AdvancedVisibilityChange(Model.AdvancedVisibilityModel data, bool saveData)
		{
			try
			{
				AdvancedVisibilityModel = data;
				if (saveData) _falconDataService.SaveAdvancedVisibility(data);
				CurrentStatus.ModelChanges.AdvancedVisibility.SetModelChanged();
				_loggingService.LogMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Success  : AdvanceUnlockChange [{data}].";
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : AdvanceUnlockChange [{data}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
			finally
			{
				// Saves the log after every visibility change, including the success message set
				// in the try block.
				_loggingService.SaveLogFile();
			}
		}

		public void AdvancedSpecificConstructorMethod()
		{
		}

		/// <summary>
		/// Returns true only if the cloud accepts the PIN for this unit and the local unlock record
		/// is then updated. PINVerifyRequired is cleared only after both succeed. Any exception,
		/// such as the cloud being unreachable, returns false.
		/// </summary>
		public bool VerifyPIN(int pin)
		{
			bool verified = false;
			try
			{
				CloudAPIEngine.CloudApiEngine cApiEng = new CloudAPIEngine.CloudApiEngine(_configManagerService.FentenorCloudUrl, _configManagerService.LoggingFilePath);
				verified = cApiEng.VerifyPINToFentenorCloud(Unit.Id, pin.ToString());
				if (verified)
				{
					verified = _falconDataService.UpdateFentenorCloudUnlock(Unit.Id, pin.ToString());
					if (verified) PINVerifyRequired = false;
				}
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : VerifyPIN [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
			return verified;
		}

		public bool ExtractSoftwareUpdates(string zipPath)
		{
			bool successful = false;
			try
			{
				bool success = true;
				string softwareUpdatePath = Path.Combine(_appPath, "Versions", "OfflineUpdates");
				if (!Directory.Exists(softwareUpdatePath)) Directory.CreateDirectory(softwareUpdatePath);
				string softwareUpdateRoot = Path.GetFullPath(softwareUpdatePath);
				// The trailing separator stops the prefix check below from also matching a sibling
				// folder whose name begins with "OfflineUpdates".
				if (!softwareUpdateRoot.EndsWith(Path.DirectorySeparatorChar.ToString())) softwareUpdateRoot += Path.DirectorySeparatorChar;

				bool pluginListPresent = false;
				List<Model.PluginObject> plugins = null;
				using (ZipArchive archive = ZipFile.OpenRead(zipPath))
				{
					foreach (ZipArchiveEntry entry in archive.Entries)
					{
						try
						{
							// Each entry's path is fully resolved before the check, so an entry
							// such as "../x" that climbs out of the update folder fails the prefix
							// test and stops extraction.
							string destPath = Path.GetFullPath(Path.Combine(softwareUpdatePath, entry.FullName));
							if (!destPath.StartsWith(softwareUpdateRoot, StringComparison.OrdinalIgnoreCase))
								throw new IOException($"Entry [{entry.FullName}] is outside of the update folder.");
							entry.ExtractToFile(destPath, overwrite: true);
							// Only an entry named exactly "AzurePlugins.json" at the archive root
							// is read as the plugin list. The match is case-sensitive.
							if (entry.FullName.Equals("AzurePlugins.json"))
							{
								plugins = new List<Model.PluginObject>().FromJsonFile<List<Model.PluginObject>>(destPath);
								pluginListPresent = true;
							}
						}
						catch (Exception ex)
						{
							string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : Extracting Software File [{entry.FullName}].";
							_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
							success = false;
							break;
						}
					}
				}

				// The result is true only if every entry was extracted and the plugin list was
				// present. The offline version comes from the first plugin in the list, so an
				// empty list throws into the outer catch and returns false.
				if (success && pluginListPresent)
				{
					OfflineUpdateVersion = plugins.First().Version;
					successful = true;
				}
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : ExtractSoftwareUpdates [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}

			return successful;
		}

		/// <summary>
		/// Reads the plugin list that ExtractSoftwareUpdates left in the OfflineUpdates folder. A
		/// rollback version is created before anything is copied, and the copy is skipped if the
		/// rollback fails.
		/// </summary>
		public bool ExecuteSoftwareUpdates()
		{
			bool successful = false;
			try
			{
				string softwareUpdatePath = Path.Combine(_appPath, "Versions", "OfflineUpdates");
				string pluginListPath = Path.Combine(_appPath, "Versions", "OfflineUpdates", "AzurePlugins.json");
				List<Model.PluginObject> plugins = new List<Model.PluginObject>().FromJsonFile<List<Model.PluginObject>>(pluginListPath);

				bool success = CreateRollbackVersion(plugins);
				if (success)
				{
					success = CopyPluginsForUpdate(plugins, softwareUpdatePath);
					if (success) successful = true;
				}
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : ExecuteSoftwareUpdates [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
			return successful;
		}

		public void CleanUpExtractSoftwareUpdates()
		{
			try
			{
				string softwareUpdatePath = Path.Combine(_appPath, "Versions", "OfflineUpdates");
				DirectoryInfo di = new DirectoryInfo(softwareUpdatePath);
				// Only files directly in the update folder are deleted; subfolders and their
				// contents stay. A missing folder throws and is logged.
				foreach (FileInfo f1 in di.EnumerateFiles())
				{
					f1.Delete();
				}
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : CleanUpExtractSoftwareUpdates [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}
		}

		public bool ExportFalconSetupProfiles(string exportPath)
		{
			bool successful = false;
			try
			{
				List<Model.SetupProfile> setupProfiles = _falconDataService.GetSetupProfileList();
				// The file name carries the local date as a two-digit year, month and day, so two
				// exports to the same folder on the same day write to the same file name.
				string setupProfilesPath = Path.Combine(exportPath, $"SetupProfiles_{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset).ToString("yyMMdd")}.fcprofile");
				setupProfiles.ToBinaryFile(setupProfilesPath);
				successful = true;
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : ExportFalconSetupProfiles [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}

			return successful;
		}

		public bool ImportFalconSetupProfiles(string importPath)
		{
			bool successful = false;
			try
			{
				// Each imported profile gets a new Id and this unit's Id, so it is saved as a new
				// record owned by this unit. Any AdvancedUnlocks profile has its data replaced
				// with this unit's current unlocks, so the file's unlock values are not stored.
				List<Model.SetupProfile> setupProfiles = new List<Model.SetupProfile>().FromBinaryFile<List<Model.SetupProfile>>(importPath);
				if (setupProfiles != null && setupProfiles.Count > 0)
				{
					foreach (Model.SetupProfile item in setupProfiles)
					{
						item.Id = Guid.NewGuid();
						item.UnitId = Unit.Id;

						if (item.ProfileType == Enums.E_ProfileType.AdvancedUnlocks) item.JsonData = AdvancedUnlocksModel.ToBinaryString();
					}
				}

				// The save runs even when the file held no profiles; its result becomes the return
				// value.
				successful = _falconDataService.SaveSetupProfiles(setupProfiles);
			}
			catch (Exception ex)
			{
				string logMessage = $"{(DateTime.UtcNow + Model.CurrentStatus.UTCOffset)} : Failed  : ImportFalconSetupProfiles [{CODE_FILE}].";
				_loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex.ToString()}.");
			}

			return successful;
		}
		#endregion
	}
}
