/*
 * Reads and updates Unit records through FentenorDataContext. It joins units with their aircraft
 * and pilots, lists units lacking given unlock types, changes a unit's company and aircraft links,
 * and soft-deletes units. Every method except Exist catches all exceptions, passes the exception
 * text with the user and machine name to CaptureErrorLog, and returns its default: an empty or
 * partial list, or false. SaveUnitAircraftLog upserts a log row, then calls AircraftLogRepository
 * to deactivate the aircraft's earlier active log.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using Fentenor.Enums;
using Fentenor.Model;

namespace FenteNor.Repository
{
    public class UnitRepository:BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Source tag passed as the first argument of every CaptureErrorLog call here.
        /// </summary>
        private const string CODE_FILE = "UnitRepository";

        /// <summary>
        /// Runs separate aircraft and pilot lookups for each unit, producing at most one row per
        /// company unit; a missing pilot gives an empty PilotName rather than dropping the row.
        /// </summary>
        public List<GetFilesModel> LoadGetFilesModelByCompany(Guid companyId)
        {
            List<GetFilesModel> model = new List<GetFilesModel>();
            try
            {
                // Guid.Empty in AircraftId marks a unit with no aircraft attached, so such units
                // never reach the result.
                List<Unit> unitList = DataContext.Units.Where(a => a.CompanyId.Equals(companyId) && !a.AircraftId.Equals(Guid.Empty)).ToList();
                foreach (Unit unit in unitList)
                {
                    Aircraft aircraft = DataContext.Aircrafts.Where(a => a.Id.Equals(unit.AircraftId)).FirstOrDefault();
                    // A unit whose AircraftId matches no aircraft row is skipped without logging.
                    if (aircraft != null)
                    {
                        Pilot pilot = DataContext.Pilots.Where(a => a.Id.Equals(aircraft.PilotId)).FirstOrDefault();
                        model.Add(new GetFilesModel()
                        {
                            AircraftId = aircraft.Id,
                            TailNumber = aircraft.TailNumber,
                            PilotName = pilot != null ? pilot.PilotName : string.Empty,
                            UnitId = unit.Id,
                            SerialNumber = unit.SerialNumber
                        });
                    }
                }
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }

            // Sorting sits after the catch, so rows collected before a failure are still returned
            // ordered by TailNumber.
            return model.OrderBy(a => a.TailNumber).ToList();
        }

        public bool IsUnitLinkToCloud()
        {
            bool result = false;
            try
            {
                // True as soon as any unit row exists, whatever its company or ActiveState; a
                // query failure also yields false.
                result = DataContext.Units.Any();
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }

            return result;
        }

        public List<Unit> LoadAll()
        {
            List<Unit> modelList = new List<Unit>();
            try
            {
                // No ActiveState filter, so units marked Deleted by Delete are included.
                modelList = DataContext.Units.OrderBy(a => a.UnitTypeId).ThenBy(a => a.SerialNumber).ToList();
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }

            return modelList;
        }

        /// <summary>
        /// Returns units whose type id exists in UnitTypes and which hold none of the requested
        /// unlock types. Example: with the list {2}, a unit holding an unlock of type 2 is
        /// excluded, while one holding only type 3 is returned. An empty list excludes nothing.
        /// </summary>
        public List<Unit> LoadFlowTypeUnit(List<int> unlockTypeIdList)
        {
            List<Unit> modelList = new List<Unit>();
            try
            {
                List<int> unitTypeIdList = DataContext.UnitTypes.Select(a => a.Id).ToList();
                // Ids of units that already carry any requested unlock; they are filtered out in
                // the next query.
                List<Guid> unitList = DataContext.CompanyUnlocks.Where(a => unitTypeIdList.Contains(a.Unit.UnitTypeId) && unlockTypeIdList.Contains(a.UnlockTypeId)).Select(a => a.Unit.Id).ToList();
                modelList = DataContext.Units.Where(a => !unitList.Contains(a.Id) && unitTypeIdList.Contains(a.UnitTypeId)).OrderBy(a => a.UnitTypeId).ThenBy(a => a.SerialNumber).ToList();
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }

            return modelList;
        }

        /// <summary>
        /// Same three queries as LoadFlowTypeUnit, so both return identical lists for the same
        /// input.
        /// </summary>
        public List<Unit> LoadUnitTypeUnit(List<int> unlockTypeIdList)
        {
            List<Unit> modelList = new List<Unit>();
            try
            {
                List<int> unitTypeIdList = DataContext.UnitTypes.Select(a => a.Id).ToList();
                List<Guid> unitList = DataContext.CompanyUnlocks.Where(a => unitTypeIdList.Contains(a.Unit.UnitTypeId) && unlockTypeIdList.Contains(a.UnlockTypeId)).Select(a => a.Unit.Id).ToList();
                modelList = DataContext.Units.Where(a => !unitList.Contains(a.Id) && unitTypeIdList.Contains(a.UnitTypeId)).OrderBy(a => a.UnitTypeId).ThenBy(a => a.SerialNumber).ToList();
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }

            return modelList;
        }

        /// <summary>
        /// Unlike the other methods there is no try/catch, so database errors reach the caller.
        /// </summary>
        public bool Exist(Guid id)
        {
            return DataContext.Units.Any(a => a.Id.Equals(id));
        }

        /// <summary>
        /// Upserts a log matched on AircraftId, UnitId and LogFileName together. The out id starts
        /// as the incoming Id and becomes the existing row's Id when a match is found.
        /// </summary>
        public bool SaveUnitAircraftLog(UnitAircraftLog modifiedData, out Guid unitAircraftLogId)
        {
            bool result = false;
            unitAircraftLogId = modifiedData.Id;
            try
            {
                UnitAircraftLog unitAircraftLog = DataContext.UnitAircraftLogs.Where(a => a.AircraftId.Equals(modifiedData.AircraftId) && a.UnitId.Equals(modifiedData.UnitId) && a.LogFileName.Equals(modifiedData.LogFileName)).FirstOrDefault();
                if (unitAircraftLog != null)
                {
                    // Only these five fields are copied; other columns on the existing row keep
                    // their stored values.
                    unitAircraftLog.ActiveState = modifiedData.ActiveState;
                    unitAircraftLog.LogFile = modifiedData.LogFile;
                    unitAircraftLog.UploadedDate = modifiedData.UploadedDate;
                    unitAircraftLog.LastModified = modifiedData.LastModified;
                    unitAircraftLog.LastModifiedBy = modifiedData.LastModifiedBy;
                    DataContext.UnitAircraftLogs.AddOrUpdate(unitAircraftLog);
                    unitAircraftLogId = unitAircraftLog.Id;
                }
                else
                {
                    DataContext.UnitAircraftLogs.AddOrUpdate(modifiedData);
                }
                
                // Persists the log before the deactivation call, which receives the id of the log
                // to keep active.
                DataContext.SaveChanges();
                // If this call throws, the log save has already been committed but the method
                // still returns false.
                new AircraftLogRepository().DeactivatePreviousActiveLog(unitAircraftLogId, modifiedData.AircraftId);
                result = true;
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns false when no unit has the id; otherwise it links the aircraft and stamps
        /// LastModified.
        /// </summary>
        public bool UnitToAircraftSave(Guid unitId, Guid aircraftId)
        {
            bool result = false;
            try
            {
                Unit unit = DataContext.Units.Where(a => a.Id.Equals(unitId)).FirstOrDefault();
                if (unit != null)
                {
                    unit.AircraftId = aircraftId;
                    // The stored time is UTC shifted by CurrentStatus.UTCOffset, not plain UTC.
                    unit.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    Save(unit);
                    result = true;
                }
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }
            return result;
        }

        /// <summary>
        /// Save runs whether or not a unit was found, and the method returns true whenever Save
        /// does not throw.
        /// </summary>
        public bool AssignCompanyToUnit(Guid unitId, Guid companyId)
        {
            bool result = false;
            try
            {
                Unit unit = DataContext.Units.Where(a => a.Id.Equals(unitId)).FirstOrDefault();
                if (unit != null)
                {
                    unit.CompanyId = companyId;
                }
                Save(unit);
                result = true;
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }
            return result;
        }

        /// <summary>
        /// Also clears AircraftId, so the unit no longer appears in LoadGetFilesModelByCompany.
        /// Returns true even when no unit matched.
        /// </summary>
        public bool RemoveCompanyFromUnit(Guid unitId)
        {
            bool result = false;
            try
            {
                Unit unit = DataContext.Units.Where(a => a.Id.Equals(unitId)).FirstOrDefault();
                if (unit != null)
                {
                    unit.CompanyId = Guid.Empty;
                    unit.AircraftId = Guid.Empty;
                    Save(unit);
                }
                result = true;
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }
            return result;
        }

        /// <summary>
        /// Only the first unit linked to the aircraft is detached; any further units sharing that
        /// AircraftId keep it. Returns true when none match.
        /// </summary>
        public bool RemoveAircraftFromUnit(Guid aircraftId)
        {
            bool result = false;
            try
            {
                Unit unit = DataContext.Units.Where(a => a.AircraftId.Equals(aircraftId)).FirstOrDefault();
                if (unit != null)
                {
                    unit.AircraftId = Guid.Empty;
                    Save(unit);
                }
                result = true;
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }
            return result;
        }

        public bool Delete(Guid unitId)
        {
            bool result = false;
            try
            {
                Unit unit = DataContext.Units.Where(a => a.Id.Equals(unitId)).FirstOrDefault();
                unit.ActiveState = E_ActiveState.Deleted;
                Save(unit);
                result = true;
            }
            catch (Exception exception)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exception.ToString());
            }
            return result;
        }
    }
}
