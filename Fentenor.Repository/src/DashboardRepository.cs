/*
 * Builds a Dashboard of counts for one company, taken mostly from active rows of its aircraft,
 * jobs, users and pilots. Units are counted differently for one fixed company id. The active
 * aircraft count combines unit logs with assignment log data. An exception part-way leaves the
 * remaining counts at their defaults.
 */
using System;
using System.Linq;
using Fentenor.Model;
using System.Collections.Generic;

namespace FenteNor.Repository
{
	public class DashboardRepository : BaseRepository<FentenorDataContext>
	{
		private const string CODE_FILE = "DashboardRepository";

		public Dashboard Load(Guid companyId)
		{
			Dashboard result = new Dashboard();

			try
			{
		


				result.AircraftCount = DataContext.Aircrafts.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Count();
				result.JobCount = DataContext.Jobs.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Count();
				result.ActiveAircraftCount = GetActiveAircraftCount(companyId);

				result.UserCount = DataContext.CompanyUsers.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Count();

				// For this one company id, every Unit row is counted and PilotCount is left unset.
				if (companyId.Equals(new System.Guid("25991269-35da-4453-979f-d4b3d06c989f")))
				{
					result.UnitCount = DataContext.Units.ToList().Count;
				}				
				else
				{
					// Other companies count their CompanyUnlocks rows with UnlockTypeId 1.
					result.UnitCount = DataContext.CompanyUnlocks.Where(a => a.CompanyId.Equals(companyId) && a.UnlockTypeId.Equals(1)).ToList().Count;
					result.PilotCount = DataContext.Pilots.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Count();
				}

			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}

		/// <summary>
		/// The result sums active UnitAircraftLogs rows that match the company's active aircraft
		/// and their units, plus one per aircraft with a non-empty active log data id. An aircraft
		/// found in both sources adds two. For example, two matching logs and one aircraft with log
		/// data give 3.
		/// </summary>
		private int GetActiveAircraftCount(Guid companyId)
		{
			int result = 0;

			try
			{
				List<System.Guid> aircraftIdList = DataContext.Aircrafts.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Select(a => a.Id).ToList();
				// The id lists feed the Contains filters of the next query. Empty lists make that
				// query count zero.
				List<System.Guid> unitIdList = DataContext.Units.Where(a => aircraftIdList.Contains(a.AircraftId)).Select(a => a.Id).ToList();

				result = DataContext.UnitAircraftLogs.Where(a => aircraftIdList.Contains(a.AircraftId) && unitIdList.Contains(a.UnitId) && a.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Count();

				foreach (System.Guid aircraftId in aircraftIdList)
				{
					if (!new AssignmentDataRepository().GetActiveLogDataIdByAircraft(aircraftId).Equals(Guid.Empty))
					{
						result++;
					}
				}

			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}
	}
}
