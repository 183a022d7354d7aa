/*
 * Repository over the log-data database catalogue: DatabaseObject rows name the databases, and
 * LogDataDatabase rows track each log record's sync state and upload priority. The SaveData and
 * DeActivateDatabase pair works to keep one DatabaseObject Active at a time, and
 * GetActiveLogDataDB reads the first Active one. Log-data records are upserted either by Id
 * (UpdateLogDataDatabase) or by LogDataId (SaveLogDataDatabase), and SaveLogDataDatabaseRecords
 * marks a batch as uploaded. Every method catches and logs its own exceptions, so callers see
 * false, null or an empty list instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;
using Fentenor.Model;

namespace FenteNor.Repository
{
	public class DatabaseObjectRepository : BaseRepository<FentenorDataContext>
	{
		#region Members

		private const string CODE_FILE = "DatabaseObjectRepository";

		#endregion

		/// <summary>
		/// Returns records whose sync state is LocalDbOnly or Error. The result is an empty list
		/// when none match or the query fails.
		/// </summary>
		public List<LogDataDatabase> GetActiveLogDataDatabaseList()
		{
			var logDataDatabaseList = new List<LogDataDatabase>();
			try
			{
				var tmp = DataContext.LogDataDatabases.Where(a => a.DataSyncState == E_DataSyncState.LocalDbOnly
																	|| a.DataSyncState == E_DataSyncState.Error).ToList();
				if (tmp != null && tmp.Count > 0)
					logDataDatabaseList = tmp;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return logDataDatabaseList;
		}
		public List<LogDataDatabase> GetLogDataDatabaseList()
		{
			var logDataDatabaseList = new List<LogDataDatabase>();
			try
			{
				var tmp = DataContext.LogDataDatabases.ToList();
				if (tmp != null && tmp.Count > 0)
					logDataDatabaseList = tmp;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return logDataDatabaseList;
		}

		public List<string> GetDatabaseList()
		{
			var dbList = new List<string>();
			try
			{
				var tmp = DataContext.DatabaseObjects.Select(a => a.DatabaseName).ToList();
				if (tmp != null)
					dbList = tmp;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return dbList;
		}

		/// <summary>
		/// Returns the first Active DatabaseObject. The result is null both when none is active and
		/// when the query throws.
		/// </summary>
		public DatabaseObject GetActiveLogDataDB()
		{
			DatabaseObject activeDb = null;
			try
			{
				var tmp = DataContext.DatabaseObjects.Where(a => a.ActiveState == E_ActiveState.Active).FirstOrDefault();
				if (tmp != null)
					activeDb = tmp;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return activeDb;
		}

		/// <summary>
		/// Looks up the record by Id and stamps LastModified with the current offset time. Returns
		/// true even when no record matched and nothing was saved.
		/// </summary>
		public bool UpdateLogDataDatabase(LogDataDatabase logDataDatabase)
		{
			var result = false;
			try
			{
				var data = DataContext.LogDataDatabases.Where(a => a.Id.Equals(logDataDatabase.Id)).FirstOrDefault();
				if (data != null)
				{
					data.DataSyncState = logDataDatabase.DataSyncState;
					data.DataUploadPriority = logDataDatabase.DataUploadPriority;
					data.WarningMessage = logDataDatabase.WarningMessage;
					data.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
					Save(data);
				}
				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
				result = false;
			}
			return result;
		}

		public bool SaveLogDataDatabase(LogDataDatabase modifiedData)
		{
			var result = false;
			try
			{
				// Matches on LogDataId, not Id. An existing row takes its LastModified from the
				// incoming model rather than being stamped with the current time.
				var data = DataContext.LogDataDatabases.Where(a => a.LogDataId.Equals(modifiedData.LogDataId)).FirstOrDefault();
				if (data != null)
				{
					data.ApplicationDataId = modifiedData.ApplicationDataId;
					data.AssignmentDataId = modifiedData.AssignmentDataId;
					data.DataSyncState = modifiedData.DataSyncState;
					data.DataUploadPriority = modifiedData.DataUploadPriority;
					data.LastModified = modifiedData.LastModified;
				}
				else
					data = modifiedData;

				Save(data);
				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
				result = false;
			}
			return result;
		}

		public bool SaveLogDataDatabaseRecords(List<LogDataDatabase> dataList)
		{
			bool result = false;
			try
			{
				// All DatabaseObjects are loaded once and matched by name in memory, so the loop
				// makes no query per record.
				var databaseObjects = DataContext.DatabaseObjects.ToList();

				foreach (var dbData in dataList)
				{
					var dbObject = databaseObjects.Where(a => a.DatabaseName.Equals(dbData.DatabaseName)).FirstOrDefault();
					// Records whose DatabaseName matches no DatabaseObject are skipped silently,
					// and the method still returns true.
					if (dbObject != null)
					{
						if (!dbData.DatabaseId.Equals(dbObject.Id))
						{
							dbData.DatabaseId = dbObject.Id;
						}
						// Each matched record is marked UploadCompleted with DoNotUpload priority
						// before it is saved. An exception stops the loop, so records already
						// passed to Save stay saved and the rest are left unsaved.
						dbData.DataSyncState = E_DataSyncState.UploadCompleted;
						dbData.DataUploadPriority = E_DataUploadPriority.DoNotUpload;

						Save(dbData);
					}
				}
				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}

		public bool SaveData(DatabaseObject databaseObject)
		{
			bool result = false;
			try
			{
				var data = DataContext.DatabaseObjects.Where(a => a.Id.Equals(databaseObject.Id)).FirstOrDefault();
				if (data != null)
				{
					data.ActiveState = databaseObject.ActiveState;
					Save(data);
				}
				else
					Save(databaseObject);

				// Runs after the save. When the saved object is Active, one other Active object is
				// switched to InActive.
				if (databaseObject.ActiveState == E_ActiveState.Active)
					DeActivateDatabase(databaseObject.Id);

				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}
		public bool DeActivateDatabase(Guid activeId)
		{
			bool result = false;
			try
			{
				// Only the first other Active object found is deactivated. If several others are
				// active, the rest stay Active.
				var dbObj = DataContext.DatabaseObjects.Where(a => a.ActiveState == E_ActiveState.Active
																	 && !a.Id.Equals(activeId)).FirstOrDefault();
				if (dbObj != null)
				{
					dbObj.ActiveState = E_ActiveState.InActive;
					Save(dbObj);
				}
				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}
		/// <summary>
		/// Returns the existing object with this name, or creates and saves a new one. The Sequence
		/// is the number after the first underscore; for example, "LogData_3_x" splits into
		/// ["LogData","3","x"], which gives Sequence 3.
		/// </summary>
		public DatabaseObject SaveDatabaseObject(string databaseName, E_ActiveState activeState)
		{
			var result = new DatabaseObject();
			try
			{
				result = DataContext.DatabaseObjects.Where(a => a.DatabaseName.Equals(databaseName)).FirstOrDefault();
				if (result == null)
				{
					// A name with no underscore, or with a non-numeric second part, throws inside
					// this block. The exception is logged and the method returns null, because
					// result was already set to null by the lookup. If the lookup itself throws,
					// the initial empty DatabaseObject is returned instead.
					string[] dbNameparts = databaseName.Split('_');

					result = new DatabaseObject()
					{
						DatabaseName = databaseName,
						Id = Guid.NewGuid(),
						Sequence = Convert.ToInt32(dbNameparts[1]),
						ActiveState = activeState,
					};
					Save(result);
				}

			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}

		public bool DeleteLogDataDatabaseLocal(Guid dataId)
		{
			var result = false;
			try
			{
				Delete<LogDataDatabase>(a => a.Id.Equals(dataId));
				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}
	}
}
