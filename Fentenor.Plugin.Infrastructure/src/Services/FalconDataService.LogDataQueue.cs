/*
 * Buffers incoming sensor log records in per-type in-memory queues and writes them to the log
 * database in batches keyed by the GPS record's DataIndex. Each Add…ToQueue method appends one
 * record to its queue; three of them merge into an already queued record instead. Most also write
 * a trace line when _saveDataInfoToFile is set. ProcessSaveLogData then drains a fixed number of
 * GPS records, pulls every other queue up to the highest GPS index drained, and hands the
 * resulting LogData to SaveLogData. SaveLastLogDataSet flushes what remains and replaces every
 * queue. The same partial class also keeps the list of which database holds each log, rebuilds
 * ApplicationData from serialized profiles and polls database sizes on a five‑minute timer.
 */
namespace Fentenor.Plugin.Infrastructure.Services
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Threading;
	using Unity;
	using Prism.Events;
	using Fentenor.Model;
	using Fentenor.Enums;
	using Fentenor.Plugin.Infrastructure.Interfaces;
	using FenteNor.Repository;

	public partial class FalconDataService : IFalconDataService
	{
		/// <summary>
		/// Enqueues an AIMMS record with no merge and no trace line; ProcessSaveLogData later
		/// drains it once its DataIndex is at or below the batch's highest GPS index.
		/// </summary>
		private void AddAIMMSDataToQueue(AIMMSLogData data)
		{
			try
			{
				_aimmsLogDataQueue.Enqueue(data);
			}
			catch (Exception ex)
			{
				// Failures are logged, not rethrown, so a bad record is dropped while the caller
				// carries on; the timestamp is UtcNow shifted by CurrentStatus.UTCOffset, the same
				// pattern used by every handler in this class.
				var logMessage = string.Format("{0} : Failed  : AddAIMMSDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Merges repeated applied-flow readings for the same DataIndex into one queued record
		/// instead of queuing a duplicate.
		/// </summary>
		private void AddAppliedDataToQueue(FlowAppliedData data)
		{
			try
			{
				var addData = true;
				if (_flowAppliedDataQueue.Count > 0)
				{
					// Peek returns the oldest queued item, not the newest, so a merge happens only
					// when the front record shares the DataIndex. Example: with the queue holding
					// indexes 5 and 6, a new index‑5 record updates the front object in place,
					// while a new index‑6 record is enqueued again as a second entry.
					var appliedData = _flowAppliedDataQueue.Peek();
					if (appliedData.DataIndex.Equals(data.DataIndex))
					{
						appliedData.AppliedArea = data.AppliedArea;
						appliedData.AppliedRate = data.AppliedRate;
						appliedData.ValvePosition = data.ValvePosition;
						addData = false;
					}
				}

				// The trace line below is written whether the record was merged or enqueued.
				if (addData)
				{
					_flowAppliedDataQueue.Enqueue(data);
				}

				if (_saveDataInfoToFile)
				{
					// The hh specifier gives a 12-hour clock with no AM/PM marker, so a morning
					// and an evening entry can show the same time.
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : FlowAppliedData [DataIndex:{1} AppliedRate:{2} ValvePosition:{3}].",
						DateTime.UtcNow + CurrentStatus.UTCOffset, data.DataIndex, data.AppliedRate, data.ValvePosition);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddAppliedDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Enqueues a boom pressure record as is; the trace line lists the index and both pressure
		/// values.
		/// </summary>
		private void AddBoomPressureDataToQueue(BoomPressureData data)
		{
			try
			{
				_boomPressureDataQueue.Enqueue(data);

				if (_saveDataInfoToFile)
				{
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : BoomPressureData [DataIndex:{1} PrimaryBoomPressure:{2} DualBoomPressure:{3}].",
						DateTime.UtcNow + CurrentStatus.UTCOffset, data.DataIndex, data.PrimaryBoomPressure, data.DualBoomPressure);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddBoomPressureDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		private void AddDryFlowDataToQueue(DryFlowData data)
		{
			try
			{
				_dryFlowDataQueue.Enqueue(data);

				if (_saveDataInfoToFile)
				{
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : DryFlowData [DataIndex:{1} GateLevel:{2} EncoderPosition:{3}].",
						DateTime.UtcNow + CurrentStatus.UTCOffset, data.DataIndex, data.GateLevel, data.EncoderPosition);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddDryFlowDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		private void AddGPSDataToQueue(GPSData data)
		{
			try
			{
				_gpsDataQueue.Enqueue(data);

				if (_saveDataInfoToFile)
				{
					// Unlike the other trace lines, this one is stamped with the record's own
					// CreatedDate rather than the current offset time.
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : GPSData [DataIndex:{1} Lat:{2} Long:{3} Speed:{4}].",
						data.CreatedDate, data.DataIndex, data.Latitude, data.Longitude, data.Speed);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddGPSDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		private void AddGPSStatusDataToQueue(GPSStatusData data)
		{
			try
			{
				_gpsStatusDataQueue.Enqueue(data);

				if (_saveDataInfoToFile)
				{
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : GPSStatusData [DataIndex:{1} DGPS:{2} GDOP:{3} AIMMSGPS:{4}].",
						DateTime.UtcNow + CurrentStatus.UTCOffset, data.DataIndex, data.DGPS, data.GDOP, data.AIMMSGPS);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddGPSStatusDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Unlike the applied and target queues, this merge searches the whole queue, matching on
		/// both DataIndex and ProfileType.
		/// </summary>
		private void AddLogSettingProfileToQueue(LogSettingProfile data)
		{
			try
			{
				var profileData = default(LogSettingProfile);
				var addData = true;
				if (_logSettingProfileQueue.Count > 0)
				{
					// Two profiles with the same DataIndex but different ProfileType are both
					// kept; a repeat of an existing pair only updates IsLegacyData and
					// SerializedData on the queued object.
					profileData = _logSettingProfileQueue.Where(a => a.DataIndex.Equals(data.DataIndex) && a.ProfileType == data.ProfileType).FirstOrDefault();
					if (profileData != null)
					{
						profileData.IsLegacyData = data.IsLegacyData;
						profileData.SerializedData = data.SerializedData;
						addData = false;
					}
				}

				if (addData)
				{
					_logSettingProfileQueue.Enqueue(data);
				}

				if (_saveDataInfoToFile)
				{
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : LogSettingProfile [DataIndex:{1} ProfileType:{2}].",
						DateTime.UtcNow + CurrentStatus.UTCOffset, data.DataIndex, data.ProfileType);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddLogSettingProfileToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		private void AddMicronairDataToQueue(MicronairLogData data)
		{
			try
			{
				_micronairDataQueue.Enqueue(data);
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddMicronairDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		private void AddSwathDataToQueue(SwathData data)
		{
			try
			{
				_swathDataQueue.Enqueue(data);

				if (_saveDataInfoToFile)
				{
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : SwathData [DataIndex:{1} SwathNumber:{2} SwathWidth:{3}].",
						DateTime.UtcNow + CurrentStatus.UTCOffset, data.DataIndex, data.SwathNumber, data.SwathWidth);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddSwathDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Works like AddAppliedDataToQueue: only the front record of the queue is compared, and a
		/// match has its five target fields overwritten in place.
		/// </summary>
		private void AddTargetDataToQueue(FlowTargetData data)
		{
			try
			{
				var addData = true;
				if (_flowTargetDataQueue.Count > 0)
				{
					var targetData = _flowTargetDataQueue.Peek();
					if (targetData.DataIndex.Equals(data.DataIndex))
					{
						targetData.BaseRate = data.BaseRate;
						targetData.BoomFlags = data.BoomFlags;
						targetData.FilterTolerance = data.FilterTolerance;
						targetData.MeterCalculation = data.MeterCalculation;
						targetData.TargetArea = data.TargetArea;
						addData = false;
					}
				}

				if (addData)
				{
					_flowTargetDataQueue.Enqueue(data);
				}

				if (_saveDataInfoToFile)
				{
					var tmpData = string.Format("{0:MM/dd/yyyy hh:mm:ss.ffff} : FlowTargetData [DataIndex:{1} BaseRate: {2} MeterCalculation: {3} BoomFlags: {4}].",
						DateTime.UtcNow + CurrentStatus.UTCOffset, data.DataIndex, data.BaseRate, data.MeterCalculation, data.BoomFlags);
					SaveDataInfoToFile(tmpData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : AddTargetDataToQueue [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Resolves which database holds a given log; when the id is not in LogDataDatabaseList,
		/// the active logging database's name is returned instead.
		/// </summary>
		private string GetDatabaseNameByLogDataId(Guid logDataId)
		{
			var databaseName = string.Empty;
			try
			{
				var targetData = LogDataDatabaseList.Where(a => a.LogDataId.Equals(logDataId)).FirstOrDefault();
				if (targetData != null)
				{
					databaseName = targetData.DatabaseName;
				}
				else
				{
					databaseName = ActiveLogDataDB.DatabaseName;
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : GetDatabaseNameByLogDataId [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}

			return databaseName;
		}

		/// <summary>
		/// Records or updates the mapping from a log id to the database it was written in,
		/// persisting it through DatabaseObjectRepository.
		/// </summary>
		private void SetLogDataDatabaseList(Guid logDataId, Guid assignmentDataId, Guid appDataId, bool isPreset)
		{
			try
			{
				var targetData = LogDataDatabaseList.Where(a => a.LogDataId.Equals(logDataId)).FirstOrDefault();
				if (targetData == null)
				{
					// A new entry is tied to the currently active logging database; a preset job
					// starts as PendingUpload with a warning text, and any other job starts as
					// UploadCompleted.
					targetData = new LogDataDatabase()
					{
						ApplicationDataId = appDataId,
						AssignmentDataId = assignmentDataId,
						DatabaseId = ActiveLogDataDB.Id,
						DatabaseName = ActiveLogDataDB.DatabaseName,
						LogDataId = logDataId,
						DataSyncState = isPreset ? E_DataSyncState.PendingUpload : E_DataSyncState.UploadCompleted,
						WarningMessage = isPreset ? "Preset Job" : string.Empty,
					};

					var _databaseObjectRepository = new DatabaseObjectRepository();
					_databaseObjectRepository.SaveLogDataDatabase(targetData);

					LogDataDatabaseList.Add(targetData);
					// New entries are also added to the in-memory list and written out as JSON to
					// _logDataDatabaseFilePath; the update path below writes only to the
					// repository.
					LogDataDatabaseList.ToJsonFile(_logDataDatabaseFilePath);
				}
				else
				{
					// An existing entry takes the new application and assignment ids only when it
					// already carries a non-empty assignment id; the sync state and timestamp are
					// refreshed in either case.
					if (!targetData.AssignmentDataId.Equals(Guid.Empty))
					{
						targetData.ApplicationDataId = appDataId;
						targetData.AssignmentDataId = assignmentDataId;
					}

					targetData.DataSyncState = isPreset ? E_DataSyncState.PendingUpload : E_DataSyncState.UploadCompleted;
					targetData.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;

					var _databaseObjectRepository = new DatabaseObjectRepository();
					_databaseObjectRepository.SaveLogDataDatabase(targetData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : SetLogDataDatabaseList [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Reloads both the database list and the log-to-database list from the repository, each
		/// through its own repository instance.
		/// </summary>
		private void GetLogDataDatabaseList()
		{
			try
			{
				DatabaseNameList = new DatabaseObjectRepository().GetDatabaseList();
				LogDataDatabaseList = new DatabaseObjectRepository().GetLogDataDatabaseList();
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : GetLogDataDatabaseList [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
				// A load failure starts a database check and repair, unless one is already flagged
				// as running by _checkAndRepairingDatabase.
				if (!_checkAndRepairingDatabase)
					CheckAndRepairDatabaseAsync();
			}
		}

		/// <summary>
		/// Fills the typed members of an ApplicationData from its serialized profile list, choosing
		/// the target member by ProfileType. Profile types not named here are ignored, and a later
		/// profile of the same type overwrites an earlier one. An exception aborts the loop, so the
		/// profiles after the failing one are not applied.
		/// </summary>
		public void SetApplicationDataProfile(ApplicationData applicationData)
		{
			try
			{
				foreach (var appDataProfile in applicationData.ApplicationDataProfileList)
				{
					if (appDataProfile.ProfileType == E_ApplicationDataProfileType.BasePMHData)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.PMHData = appDataProfile.SerializedData.FromBinaryString<GeneralPMHData>();
						// PMH data stored with a DBVersion below 1 has four timing and rate fields
						// replaced by copies of the defaults from a fresh GeneralPMHData, and is
						// then marked as version 1.
						if (applicationData.PMHData.DBVersion < 1)
						{
							var newPMHData = new GeneralPMHData();
							applicationData.PMHData.BaseSpeed = newPMHData.BaseSpeed.Copy();
							applicationData.PMHData.GateEdgeOffLeadTime = newPMHData.GateEdgeOffLeadTime.Copy();
							applicationData.PMHData.GateEdgeOnLeadTime = newPMHData.GateEdgeOnLeadTime.Copy();
							applicationData.PMHData.FDGConstantRate = newPMHData.FDGConstantRate.Copy();
							applicationData.PMHData.DBVersion = 1;
						}
						// Any other version, for example 2, is forced to 1 without touching its
						// fields.
						if (applicationData.PMHData.DBVersion != 1)
						{
							applicationData.PMHData.DBVersion = 1;
						}
					}
					else if (appDataProfile.ProfileType == E_ApplicationDataProfileType.CautionList)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.CautionPolygonList = appDataProfile.SerializedData.FromBinaryString<List<Caution>>();
					}
					else if (appDataProfile.ProfileType == E_ApplicationDataProfileType.Completion)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.Completion = appDataProfile.SerializedData.FromBinaryString<Completion>();
					}
					else if (appDataProfile.ProfileType == E_ApplicationDataProfileType.KeepOutList)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.CautionPolygonList = appDataProfile.SerializedData.FromBinaryString<List<Caution>>();
					}
					else if (appDataProfile.ProfileType == E_ApplicationDataProfileType.PolygonList)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.PolygonList = appDataProfile.SerializedData.FromBinaryString<List<Polygon>>();
					}
					else if (appDataProfile.ProfileType == E_ApplicationDataProfileType.PrescriptionList)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.PrescriptionList = appDataProfile.SerializedData.FromBinaryString<List<Prescription>>();
					}
					else if (appDataProfile.ProfileType == E_ApplicationDataProfileType.Product)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.Product = appDataProfile.SerializedData.FromBinaryString<Product>();
					}
					else if (appDataProfile.ProfileType == E_ApplicationDataProfileType.TmpSwathingList)
					{
						if (!string.IsNullOrEmpty(appDataProfile.SerializedData))
							applicationData.TmpSwathingList = appDataProfile.SerializedData.FromBinaryString<List<Swathing>>();
					}
				}
			}
			catch (Exception ex)
			{
				_logMessage = string.Format("{0} : Failed  : SetApplicationDataProfile [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Replaces any running size timer with a new one; the old one is stopped first so it no
		/// longer ticks alongside the new one.
		/// </summary>
		private void InitializeDatabaseSizeTimer()
		{
			try
			{
				if (_databaseSizeTimer != null)
				{
					_databaseSizeTimer.Stop();
				}

				// A DispatcherTimer raises Tick on the dispatcher thread of the thread that
				// created it, every five minutes here.
				_databaseSizeTimer = new DispatcherTimer()
				{
					Interval = TimeSpan.FromMinutes(5),
				};

				_databaseSizeTimer.Tick += DatabaseSizeTimerTick;
				_databaseSizeTimer.Start();
			}
			catch (Exception ex)
			{
				_logMessage = string.Format("{0} : Failed  : InitializeDatabaseSizeTimer [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
			}
		}

		private void DatabaseSizeTimerTick(object sender, EventArgs e)
		{
			// The size queries run on a thread-pool task so the dispatcher thread that raised the
			// tick is not blocked.
			Task.Run(() => GetAllDatabaseSize());
		}

		/// <summary>
		/// Queries the main and log-data database sizes, wrapped in optional thread logging.
		/// </summary>
		private void GetAllDatabaseSize()
		{
			var startTheadLog = 0;
			// The call counter is captured before it is incremented, so Start and Stop log the
			// same call number.
			var funcCall = callGADBS;
			try
			{
				// ### ThreadLog Start ###
				if (CurrentStatus.TemporaryLogAll)
				{
					callGADBS++;
					// StartThreadLog sets startTheadLog through its out parameter; the finally
					// block stops the thread log when TemporaryLogAll is on or a start value was
					// recorded.
					LoggingService.StartThreadLog(out startTheadLog, funcCall, "GetAllDatabaseSize", CODE_FILE, true);
				}
				// ##### End #####

				GetMainDBSize();
				GetLogDataDBSize();
			}
			catch (Exception ex)
			{
				_logMessage = string.Format("{0} : Failed  : GetAllDatabaseSize [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
			}
			finally
			{
				// ### ThreadLog Stop ###
				if (CurrentStatus.TemporaryLogAll || startTheadLog != 0)
					LoggingService.StopThreadLog(startTheadLog, funcCall, "GetAllDatabaseSize", CODE_FILE, true);
				// ##### End #####
			}
		}

		/// <summary>
		/// Writes one assembled LogData to the database named by CurrentLoggingDBName, doing
		/// nothing in PC simulator mode.
		/// </summary>
		private bool SaveLogData(LogData logData)
		{
			var startTheadLog = 0;
			var funcCall = callSLD;
			var saveStatus = false;
			try
			{
				// ### ThreadLog Start ###
				if (CurrentStatus.TemporaryLogAll)
				{
					callSLD++;
					LoggingService.StartThreadLog(out startTheadLog, funcCall, "SaveLogData", CODE_FILE, true);
				}
				// ##### End #####

				if (!_configManagerService.PCSimulatorMode)
				{
					// A new repository is created for each call, so a save running on a background
					// task does not share a repository instance with another save.
					var _logDataRepository = new LogDataRepository(_configManagerService.Environment, CurrentLoggingDBName);
					_logDataRepository.SaveLogData(logData);
				}
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : SaveLogData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
				// A failed save triggers a database check and repair, unless one is already
				// flagged as running.
				if (!_checkAndRepairingDatabase)
					CheckAndRepairDatabaseAsync();
			}
			finally
			{
				// ### ThreadLog Stop ###
				if (CurrentStatus.TemporaryLogAll || startTheadLog != 0)
					LoggingService.StopThreadLog(startTheadLog, funcCall, "SaveLogData", CODE_FILE, true);
				// ##### End #####
			}
			return saveStatus;
		}

		/// <summary>
		/// Builds one batch from the queues and saves it, either on a background task or inline.
		/// saveThreshold sets how many GPS records are taken; every other queue is drained up to
		/// the highest GPS DataIndex in that batch.
		/// </summary>
		private void ProcessSaveLogData(LogData logData, int saveThreshold, bool useThreading)
		{
			var startTheadLog = 0;
			var funcCall = callPSLD;
			try
			{
				// ### ThreadLog Start ###
				if (CurrentStatus.TemporaryLogAll)
				{
					callPSLD++;
					LoggingService.StartThreadLog(out startTheadLog, funcCall, "ProcessSaveLogData", CODE_FILE, true);
				}
				// ##### End #####

				if (_configManagerService.PCSimulatorMode)
					return;

				// Every list on logData is replaced, so a LogData object passed in again holds
				// only this batch, not earlier ones.
				logData.AgLaserLogDataList = new List<AgLaserLogData>();
				logData.AIMMSLogDataList = new List<AIMMSLogData>();
				logData.BoomPressureDataDataList = new List<BoomPressureData>();
				logData.DryFlowDataDataList = new List<DryFlowData>();
				logData.FlowAppliedDataList = new List<FlowAppliedData>();
				logData.FlowTargetDataList = new List<FlowTargetData>();
				logData.GPSDataList = new List<GPSData>();
				logData.GPSStatusDataList = new List<GPSStatusData>();
				logData.LogSettingProfileList = new List<LogSettingProfile>();
				logData.MicronairDataList = new List<MicronairLogData>();
				logData.SwathDataList = new List<SwathData>();

				// Dequeue throws when the GPS queue holds fewer than saveThreshold records, and
				// that exception is caught and logged below. GPS records already dequeued at that
				// point do not reach the database.
				for (var i = 0; i < saveThreshold; i++)
				{
					logData.GPSDataList.Add(_gpsDataQueue.Dequeue());
				}

				// Max throws on an empty sequence, so a saveThreshold of zero also ends in the
				// catch block.
				var gpsDataIndex = logData.GPSDataList.Max(a => a.DataIndex);
				// Each queue is read only from its front and stops at the first record past the
				// limit. Example: with GPS indexes 10, 11 and 12 the limit is 12, so a swath queue
				// holding 9, 12 and 13 gives up 9 and 12 and keeps 13 for the next batch.
				while (_agLaserDataQueue.Count > 0
					&& _agLaserDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.AgLaserLogDataList.Add(_agLaserDataQueue.Dequeue());
				}

				while (_aimmsLogDataQueue.Count > 0
					&& _aimmsLogDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.AIMMSLogDataList.Add(_aimmsLogDataQueue.Dequeue());
				}

				while (_boomPressureDataQueue.Count > 0
					&& _boomPressureDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.BoomPressureDataDataList.Add(_boomPressureDataQueue.Dequeue());
				}

				while (_dryFlowDataQueue.Count > 0
					&& _dryFlowDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.DryFlowDataDataList.Add(_dryFlowDataQueue.Dequeue());
				}

				while (_flowAppliedDataQueue.Count > 0
					&& _flowAppliedDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.FlowAppliedDataList.Add(_flowAppliedDataQueue.Dequeue());
				}

				while (_flowTargetDataQueue.Count > 0
					&& _flowTargetDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.FlowTargetDataList.Add(_flowTargetDataQueue.Dequeue());
				}

				while (_gpsStatusDataQueue.Count > 0
					&& _gpsStatusDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.GPSStatusDataList.Add(_gpsStatusDataQueue.Dequeue());
				}

				while (_logSettingProfileQueue.Count > 0
					&& _logSettingProfileQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.LogSettingProfileList.Add(_logSettingProfileQueue.Dequeue());
				}

				while (_micronairDataQueue.Count > 0
					&& _micronairDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.MicronairDataList.Add(_micronairDataQueue.Dequeue());
				}

				while (_swathDataQueue.Count > 0
					&& _swathDataQueue.First().DataIndex <= gpsDataIndex)
				{
					logData.SwathDataList.Add(_swathDataQueue.Dequeue());
				}

				// With threading, the save runs on a thread-pool task and the result returned by
				// SaveLogData is discarded; without it, the save completes before this method
				// returns.
				if (useThreading)
				{
					Task.Run(() => SaveLogData(logData));
				}
				else
				{
					SaveLogData(logData);
				}
			}
			catch (Exception ex)
			{
				_logMessage = string.Format("{0} : Failed  : ProcessSaveLogData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
			}
			finally
			{
				// ### ThreadLog Stop ###
				if (CurrentStatus.TemporaryLogAll || startTheadLog != 0)
					LoggingService.StopThreadLog(startTheadLog, funcCall, "ProcessSaveLogData", CODE_FILE, true);
				// ##### End #####
			}
		}

		/// <summary>
		/// Flushes every record still queued into the active log of the previous assignment's first
		/// task and first application, then starts all queues empty.
		/// </summary>
		private void SaveLastLogDataSet()
		{
			try
			{
				if (_configManagerService.PCSimulatorMode)
					return;

				if (_gpsDataQueue.Count > 0)
				{
					// The whole remaining GPS count is used as the threshold and the save runs
					// inline, so the data is written before the queues are replaced below.
					ProcessSaveLogData(_previousAssignmentData.TaskList[0].ApplicationList[0].LogList.Where(a => a.IsActive).FirstOrDefault(), _gpsDataQueue.Count, false);
				}

				// If the lookup above throws, for example because _previousAssignmentData is null,
				// the catch block is reached and these queue resets are skipped.
				_gpsDataQueue = new Queue<GPSData>();
				_agLaserDataQueue = new Queue<AgLaserLogData>();
				_aimmsLogDataQueue = new Queue<AIMMSLogData>();
				_boomPressureDataQueue = new Queue<BoomPressureData>();
				_dryFlowDataQueue = new Queue<DryFlowData>();
				_flowAppliedDataQueue = new Queue<FlowAppliedData>();
				_flowTargetDataQueue = new Queue<FlowTargetData>();
				_gpsStatusDataQueue = new Queue<GPSStatusData>();
				_logSettingProfileQueue = new Queue<LogSettingProfile>();
				_micronairDataQueue = new Queue<MicronairLogData>();
				_swathDataQueue = new Queue<SwathData>();
				// Clearing the previous assignment means a second call has no log to flush into.
				_previousAssignmentData = null;
			}
			catch (Exception ex)
			{
				var logMessage = string.Format("{0} : Failed  : SaveLastLogDataSet [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
				_loggingService.SaveLogFile(logMessage, string.Format("{0} : Exception : {1}.", logMessage, ex.ToString()));
			}
		}

		/// <summary>
		/// Copies a list of strings into an ObservableCollection, replacing each null entry with an
		/// empty string.
		/// </summary>
		public static ObservableCollection<string> ConvertToObservableCollection(List<string> stringlist, bool sort = true)
		{
			var tmpObservableCollection = new ObservableCollection<string>();

			// Sorting reorders the caller's list in place, and the default string comparer places
			// null entries first.
			if (sort)
				stringlist.Sort();

			foreach (var s in stringlist)
			{
				if (s == null)
				{
					tmpObservableCollection.Add("");
				}
				else
				{
					tmpObservableCollection.Add(s);
				}
			}
			return tmpObservableCollection;
		}
	}
}
