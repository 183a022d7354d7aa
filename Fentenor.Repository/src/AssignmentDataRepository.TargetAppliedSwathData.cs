/*
 * Reads the target, applied and swath rows recorded for one log file and returns each set sorted
 * by DataIndex. All three loaders work the same way. A one-key local list is joined against the
 * table to filter it, and the selected columns are fetched into an anonymous type. Those rows are
 * then copied into new model objects in memory. Each loader catches any exception, passes it to
 * CaptureErrorLog and returns an empty list, so a caller cannot tell a failure from a log with no
 * rows.
 */
using EntityFramework.MemoryJoin;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace FenteNor.Repository
{
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Loads the target data related to a log file.
        /// </summary>
        /// <param name="logDataId">The unique identifier for a log file.</param>
        /// <returns>A list of target data</returns>
        private List<FlowTargetData> LoadTargetData(Guid logDataId)
        {
            // Set up front so that a failed query still returns an empty list rather than null.
            List<FlowTargetData> results = new List<FlowTargetData>();
            try
            {
                // FromLocalList turns this one-element key list into a queryable that
                // EntityFramework.MemoryJoin can join in SQL, so the join below filters the table
                // to the single LogDataId.
                var keys = new[] { new { LogDataId = logDataId } };
                var joiner = this.DataContext.FromLocalList(keys);
                // The inner ToList runs the query against the database. The outer select then
                // builds FlowTargetData instances in memory, because LINQ to Entities cannot
                // construct a mapped entity type inside a query.
                results = (from p in (from p in this.DataContext.FlowTargetDatas
                                 join q in joiner on new { p.LogDataId } equals new { LogDataId = q.LogDataId }
                                 select new
                                 {
                                     // Only these columns are fetched. Any other FlowTargetData
                                     // property keeps its default value on the returned objects.
                                     p.BaseRate,
                                     p.FilterTolerance,
                                     p.TargetArea,
                                     p.Id,
                                     p.DataIndex,
                                     p.LogDataId,
                                     p.MeterCalculation,
                                 }).ToList()
                      select new FlowTargetData()
                      {
                          BaseRate = p.BaseRate,
                          FilterTolerance = p.FilterTolerance,
                          TargetArea = p.TargetArea,
                          Id = p.Id,
                          DataIndex = p.DataIndex,
                          LogDataId = p.LogDataId,
                          MeterCalculation = p.MeterCalculation
                      }).ToList();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Because the assignment to results happens
                // only after the query fully succeeds, results is still the empty list here.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // The query has no ORDER BY, so sorting happens here in memory. OrderBy is stable, so
            // rows with equal DataIndex keep the order the database returned them in.
            return results.OrderBy(a => a.DataIndex).ToList();
        }

        /// <summary>
        /// Loads the applied data related to a log file.
        /// </summary>
        /// <param name="logDataId">The unique identifier for a log file.</param>
        /// <returns>A list of applied data.</returns>
        private List<FlowAppliedData> LoadAppliedData(Guid logDataId)
        {
            // Empty on failure, as in LoadTargetData.
            List<FlowAppliedData> results = new List<FlowAppliedData>();
            try
            {
                var keys = new[] { new { LogDataId = logDataId } };
                var joiner = this.DataContext.FromLocalList(keys);
                // This uses the same join-then-materialize pattern as LoadTargetData, applied to
                // FlowAppliedDatas.
                results = (from p in (from p in this.DataContext.FlowAppliedDatas
                                 join q in joiner on new { p.LogDataId } equals new { LogDataId = q.LogDataId }
                                 select new
                                 {
                                     // This is the same column subset that the mapping below
                                     // copies. Unselected properties stay at their defaults.
                                     p.AppliedArea,
                                     p.AppliedRate,
                                     p.Id,
                                     p.DataIndex,
                                     p.LogDataId,
                                     p.ValvePosition,
                                 }).ToList()
                      select new FlowAppliedData()
                      {
                          AppliedArea = p.AppliedArea,
                          AppliedRate = p.AppliedRate,
                          Id = p.Id,
                          DataIndex = p.DataIndex,
                          LogDataId = p.LogDataId,
                          ValvePosition = p.ValvePosition,
                      }).ToList();
            }

            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // The result is sorted by DataIndex in memory, so it can be lined up index for index
            // with the target data of the same log.
            return results.OrderBy(a => a.DataIndex).ToList();
        }

        /// <summary>
        /// Loads the swath data related to a log file.
        /// </summary>
        /// <param name="logDataId">The unique identifier for a log file.</param>
        /// <returns>A list of swath data.</returns>
        private List<SwathData> LoadSwathData(Guid logDataId)
        {
            List<SwathData> results = new List<SwathData>();
            try
            {

                var keys = new[] { new { LogDataId = logDataId } };
                var joiner = this.DataContext.FromLocalList(keys);
                // This uses the same pattern again, for SwathDatas. Only SwathNumber, SwathWidth
                // and the key and index columns are loaded.
                results = (from p in (from p in this.DataContext.SwathDatas
                                 join q in joiner on new { p.LogDataId } equals new { LogDataId = q.LogDataId }
                                 select new
                                 {
                                     p.SwathNumber,
                                     p.SwathWidth,
                                     p.Id,
                                     p.DataIndex,
                                     p.LogDataId,
                                 }).ToList()
                      select new SwathData()
                      {
                          SwathNumber = p.SwathNumber,
                          SwathWidth = p.SwathWidth,
                          Id = p.Id,
                          DataIndex = p.DataIndex,
                          LogDataId = p.LogDataId,
                      }).ToList();
            }

            catch (Exception ex)
            {
                // After a failure the caller receives an empty swath list, with no signal beyond
                // the error log.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return results.OrderBy(a => a.DataIndex).ToList();
        }
    }
}
