using EntityFramework.MemoryJoin;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteNor.Repository
{
    /// <summary>
    /// class LogDataRepository
    /// implements the dbContext to pull LogData information
    /// </summary>
    public partial class LogDataRepository : BaseLogDataRepository
    {

        #region Calibration Group

        /// <summary>
        /// Load the target flow data
        /// </summary>
		/// <param name="logDataId"></param>
		/// <returns></returns>
        private List<FlowTargetData> LoadTargetData(Guid logDataId)
        {
			// list to populate
			List<FlowTargetData> list = new List<FlowTargetData>();

			// wrap in a try catch
			try
			{
				// temp list for target data
				var targetTemp = new[] { new { LogDataId = logDataId } };
				// MemoryJoin turns the one-row local list into a queryable the database can join
				// against, so this join filters by logDataId on the server.
				var localTemp = DataContext.FromLocalList(targetTemp);

				// Anonymous projection first, because LINQ to Entities cannot construct a mapped
				// entity type inside a query. Objects built after ToList are plain instances the
				// context does not track.
				list = (
						from p in DataContext.FlowTargetDatas
						join q in localTemp on
						   new { p.LogDataId } equals new { q.LogDataId }
						select new
						{
							// Only these columns are read; a FlowTargetData property not listed
							// here stays at its default.
							p.BaseRate,
							p.FilterTolerance,
							p.TargetArea,
							p.Id,
							p.DataIndex,
							p.LogDataId,
							p.MeterCalculation
						}
					)
				   .ToList()
				   .Select(p => new FlowTargetData
				   {
					   BaseRate = p.BaseRate,
					   FilterTolerance = p.FilterTolerance,
					   TargetArea = p.TargetArea,
					   Id = p.Id,
					   DataIndex = p.DataIndex,
					   LogDataId = p.LogDataId,
					   MeterCalculation = p.MeterCalculation
				   })
				   .ToList();


			}
			catch (Exception ex)
			{
				// The error is logged and not rethrown, so the caller gets the empty list and
				// cannot tell a failure from a log with no rows.
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			};

			// return list
			return list.OrderBy(a => a.DataIndex).ToList();
		}


        /// <summary>
        /// Load the applied flow data
        /// </summary>
		/// <param name="logDataId"></param>
		/// <returns></returns>
        private List<FlowAppliedData> LoadAppliedData(Guid logDataId)
        {
			// list to populate
			List<FlowAppliedData> list = new List<FlowAppliedData>();

			// wrap in a try catch
			try
			{
				// temp list for target data
				var targetTemp = new[] { new { LogDataId = logDataId } };
				// One row holding logDataId, joined below to keep only this log's applied rows.
				var localTemp = DataContext.FromLocalList(targetTemp);

				// Same two-stage shape as LoadTargetData: anonymous projection in SQL, then
				// mapping to FlowAppliedData in memory.
				list = (
						from p in DataContext.FlowAppliedDatas
						join q in localTemp on
						   new { p.LogDataId } equals new { q.LogDataId }
						select new
						{
							p.AppliedArea,
							p.AppliedRate,
							p.Id,
							p.DataIndex,
							p.LogDataId,
							p.ValvePosition
						}
					)
				   .ToList()
				   .Select(p => new FlowAppliedData
				   {
					   AppliedArea = p.AppliedArea,
					   AppliedRate = p.AppliedRate,
					   Id = p.Id,
					   DataIndex = p.DataIndex,
					   LogDataId = p.LogDataId,
					   ValvePosition = p.ValvePosition
				   })
				   .ToList();


			}
			catch (Exception ex)
			{
				// Swallowed here; the sort below then runs on the still-empty list.
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			};

			// return list
			return list.OrderBy(a => a.DataIndex).ToList();
		}


        #endregion Calibration Group


        #region Swath Data Group

		/// <summary>
		/// Load the swath data
		/// </summary>
		/// <param name="logDataId"></param>
		/// <returns></returns>
		private List<SwathData> LoadSwathData(Guid logDataId)
		{
			// list to populate
			List<SwathData> list = new List<SwathData>();

			// wrap in a try catch
			try
			{
				// temp list for target data
				var targetTemp = new[] { new { LogDataId = logDataId } };
				var localTemp = DataContext.FromLocalList(targetTemp);

				// Sorting by DataIndex happens in memory after the fetch, not in SQL, and also
				// runs on the empty result after a failure.
				list = (
						from p in DataContext.SwathDatas
						join q in localTemp on
						   new { p.LogDataId } equals new { q.LogDataId }
						select new
						{
							p.SwathNumber,
							p.SwathWidth,
							p.Id,
							p.DataIndex,
							p.LogDataId
						}
					)
				   .ToList()
				   .Select(p => new SwathData
				   {
					   SwathNumber = p.SwathNumber,
					   SwathWidth = p.SwathWidth,
					   Id = p.Id,
					   DataIndex = p.DataIndex,
					   LogDataId = p.LogDataId
				   })
				   .ToList();


			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			};

			// return list
			return list.OrderBy(a => a.DataIndex).ToList();
		}


		#endregion Swath Group


	}
}
