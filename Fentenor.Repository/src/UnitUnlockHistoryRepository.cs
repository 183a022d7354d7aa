/*
 * Records when unlocks are assigned to and removed from units, as UnitUnlockHistory rows with
 * assigned and unassigned dates. Assigning always inserts a new row. Removing closes the one open
 * row (UnassignedDate null) for the unlock and unit, so a history row stays open from assignment
 * until removal.
 */
using Fentenor.Model;
using System;
using System.Linq;

namespace FenteNor.Repository
{
	public class UnitUnlockHistoryRepository : BaseRepository<FentenorDataContext>
	{
		#region Members

		private const string CODE_FILE = "UnitUnlockHistoryRepository";

		#endregion

		public bool SaveAssignUnlockHistory(UnlockToUnit model, int unlockTypeId, Guid unlockId)
		{
			bool result = false;
			try
			{
				// All three timestamps are the current UTC time plus CurrentStatus.UTCOffset. Each
				// is computed separately, so they can differ by a few ticks.
				var history = new UnitUnlockHistory
				{
					UnitId = model.UnitId,
					CompanyId = model.CompanyId,
					UnlockTypeId = unlockTypeId,
					UnlockId = unlockId,
					AssignedDate = DateTime.UtcNow + CurrentStatus.UTCOffset,
					LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset,
					CreatedDate = DateTime.UtcNow + CurrentStatus.UTCOffset
				};

				Save(history);
				result = true;

			}
			catch (Exception ex)
			{

				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}

		public bool RemoveUnlockHistory(CompanyUnlock model)
		{
			var result = false;
			try
			{
				// model.Unit must be set, because its Id is read to build the query. Only a row
				// still open is matched.
				var history = DataContext.UnitUnlockHistories.Where(a => a.UnlockId.Equals(model.Id)
																		&& a.UnitId.Equals(model.Unit.Id)
																		&& a.UnassignedDate == null).FirstOrDefault();
				if(history != null)
				{
					history.UnassignedDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
					history.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
					Save(history);
				}
				// Returns true also when no open history row exists, so removing twice succeeds.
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
