/*
 * Reads and changes CompanyUnlock rows through the DataContext inherited from BaseRepository. It
 * covers cloud unlock reports, lookups by company or unit, PIN activation, and assigning unlocks
 * to or removing them from units. The current time is always taken as DateTime.UtcNow plus
 * CurrentStatus.UTCOffset, and that same shifted clock is compared with ExpirationDate and written
 * to LastModified. Most methods wrap their work in a try block, pass any exception to
 * CaptureErrorLog with CODE_FILE, and return a default (empty list, false, Guid.Empty or null)
 * instead of throwing. Assigning and removing also call UnitRepository,
 * UnitUnlockHistoryRepository, AircraftJobRepository and AssignmentDataRepository, each through a
 * new instance.
 */
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security.Cryptography;

namespace FenteNor.Repository
{
    /// <summary>
    /// Repository for company unlocks; all queries go through the DataContext supplied by
    /// BaseRepository&lt;FentenorDataContext&gt;, and Save and Delete are the base class helpers.
    /// </summary>
    public class CompanyUnlockRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Passed as the first argument to every CaptureErrorLog call here, so logged errors can be
        /// traced to this class.
        /// </summary>
        private const string CODE_FILE = "CompanyUnlockRepository";

        #region Cloud Operations

        /// <summary>
        /// Builds one CloudCustomer per company email that holds at least one cloud unlock expiring
        /// now or later. The customer's Id is the Id of the first unlock found for that email.
        /// </summary>
        public List<CloudCustomer> GetCloudCustomerList()
        {
            List<CloudCustomer> cloudCustomerList = new List<CloudCustomer>();
            CloudCustomer customer = null;

            try
            {
                // The expiry test is inclusive, so an unlock whose ExpirationDate equals the
                // shifted current time still counts.
                List<CompanyUnlock> unlockList = DataContext.CompanyUnlocks.Where(a => (a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock) && a.ExpirationDate >= (DateTime.UtcNow + CurrentStatus.UTCOffset))).ToList();

                if (unlockList != null && unlockList.Count > 0)
                {
                    foreach (CompanyUnlock unlock in unlockList)
                    {
                        customer = new CloudCustomer()
                        {
                            Id = unlock.Id,
                        };

                        // The company is looked up separately for each unlock, so a company with
                        // many unlocks is queried many times.
                        Company com = DataContext.Companies.Where(a => a.Id.Equals(unlock.CompanyId)).FirstOrDefault();
                        if (com != null)
                        {
                            customer.Company = com.Name;
                            customer.Email = com.Email;
                        }

                        // Customers with a blank or whitespace-only email are dropped, and the
                        // exact, case-sensitive email match keeps only the first unlock per
                        // company email. Because only non-blank emails are added, a.Email in the
                        // Exists check is never null.
                        if ((!string.IsNullOrEmpty(customer.Email?.Trim())) && (!cloudCustomerList.Exists(a => a.Email.Equals(customer.Email))))
                            cloudCustomerList.Add(customer);
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // If an exception occurs partway through, the customers added before it are still
            // returned.
            return cloudCustomerList;
        } //END - Method GetCloudCustomerList

        /// <summary>
        /// Returns cloud unlocks that expire within the next 30 days, but only on the reminder days
        /// 1, 5, 15 and 30 before expiry. Each entry is enriched with company, unit serial, tail
        /// number and pilot.
        /// </summary>
        public List<CloudUnlockExpiring> GetExpiredCloudUnlockList()
        {
            List<CloudUnlockExpiring> retList = new List<CloudUnlockExpiring>();

            try
            {
                // Upper bound of the window; the lower bound in the query is the shifted current
                // time, so already-expired unlocks are excluded.
                DateTime expiredDate = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddDays(30);
                 
                // Include(a => a.Unit) loads the unit in the same query, so unlock.Unit can be
                // read below without another lookup.
                List<CompanyUnlock> unlockList = DataContext.CompanyUnlocks.Where(a => (a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock) && a.ExpirationDate <= expiredDate && a.ExpirationDate >= (DateTime.UtcNow + CurrentStatus.UTCOffset))).Include(a => a.Unit).ToList();

                if (unlockList != null && unlockList.Count > 0)
                {
                    foreach (CompanyUnlock unlock in unlockList)
                    {
                        // TimeSpan.Days truncates, so one is added to count the current partial
                        // day. For example, 4 days 6 hours left gives Days = 4 and daysLeft = 5,
                        // and 2 hours left gives Days = 0 and daysLeft = 1.
                        int daysLeft = (unlock.ExpirationDate - (DateTime.UtcNow + CurrentStatus.UTCOffset)).Days + 1;

                        // Only these four values produce a row, so an unlock appears on at most
                        // four separate days as it nears expiry, assuming one call per day.
                        if (daysLeft.Equals(1) || daysLeft.Equals(5) || daysLeft.Equals(15) || daysLeft.Equals(30))
                        {
                            CloudUnlockExpiring model = new CloudUnlockExpiring()
                            {
                                Id = unlock.Id,
                                ProductNumber = unlock.OrderNumber,
                                ExpiredDate = unlock.ExpirationDate,
                                DaysLeft = daysLeft,
                            };

                            Company com = DataContext.Companies.Where(a => a.Id.Equals(unlock.CompanyId)).FirstOrDefault();
                            if (com != null)
                            {
                                model.Company = com.Name;
                                model.Email = com.Email;
                            }

                            if (unlock.Unit != null)
                            {
                                // A unit without an aircraft contributes nothing, not even its
                                // serial number. Aircraft and pilot are each reached only through
                                // a non-empty Guid and a row that exists.
                                if (!unlock.Unit.AircraftId.Equals(Guid.Empty))
                                {
                                    model.SerialNumber = unlock.Unit.SerialNumber;

                                    Aircraft ac = DataContext.Aircrafts.Where(a => a.Id.Equals(unlock.Unit.AircraftId)).FirstOrDefault();
                                    if (ac != null)
                                    {
                                        model.TailNumber = ac.TailNumber;

                                        if (!ac.PilotId.Equals(Guid.Empty))
                                        {
                                            Pilot pl = DataContext.Pilots.Where(a => a.Id.Equals(ac.PilotId)).FirstOrDefault();
                                            if (pl != null)
                                                model.Pilot = pl.PilotName;
                                        }
                                    }
                                }
                            }

                            retList.Add(model);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retList;
        } //END - Method GetExpiredCloudUnlockList

        /// <summary>
        /// Lists every cloud unlock regardless of expiry or ActiveState, mapped to CloudUnlock with
        /// its PIN and, where possible, unit, aircraft and pilot details.
        /// </summary>
        public List<CloudUnlock> GetCloudUnlockList()
        {
            List<CloudUnlock> cloudUnlockList = new List<CloudUnlock>();
            CloudUnlock cloudUnlock = null;

            try
            {
                List<CompanyUnlock> unlockList = DataContext.CompanyUnlocks.Where(a => a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock)).Include(a => a.Unit).ToList();

                if (unlockList != null && unlockList.Count > 0)
                {
                    foreach (CompanyUnlock unlock in unlockList)
                    {
                        cloudUnlock = new CloudUnlock()
                        {
                            Id = unlock.Id,
                            ActiveState = unlock.ActiveState,
                            CompanyId = unlock.CompanyId,
                            ExpiredDate = unlock.ExpirationDate,
                            PIN = unlock.PIN,
                        };

                        if (unlock.Unit != null)
                        {
                            // UnitId and SerialNumber are filled only when the unit has an
                            // aircraft, so an assigned unit with no aircraft leaves both unset in
                            // the result.
                            if (!unlock.Unit.AircraftId.Equals(Guid.Empty))
                            {
                                cloudUnlock.UnitId = unlock.Unit.Id;
                                cloudUnlock.SerialNumber = unlock.Unit.SerialNumber;

                                Aircraft ac = DataContext.Aircrafts.Where(a => a.Id.Equals(unlock.Unit.AircraftId)).FirstOrDefault();
                                if (ac != null)
                                {
                                    cloudUnlock.AircraftId = ac.Id;
                                    cloudUnlock.TailNumber = ac.TailNumber;

                                    if (!ac.PilotId.Equals(Guid.Empty))
                                    {
                                        Pilot pl = DataContext.Pilots.Where(a => a.Id.Equals(ac.PilotId)).FirstOrDefault();
                                        if (pl != null)
                                            cloudUnlock.Pilot = pl.PilotName;
                                    }
                                }
                            }
                        }

                        // Every cloud unlock row is added, even those with no unit.
                        cloudUnlockList.Add(cloudUnlock);
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return cloudUnlockList;
        } //END - Method GetCloudUnlockList

        #endregion Cloud Operations


        /// <summary>
        /// Returns the unlock types offered for selection, sorted by TypeName, with the types in
        /// excludeList left out.
        /// </summary>
        public List<UnlockType> GetUnlockTypeList()
        {
            List<UnlockType> unlockTypeList = new List<UnlockType>();

            try
            {
                List<int> excludeList = new List<int>()
                {
                    (int)UnlockTypes.CloudTestUnlock,
                    (int)UnlockTypes.CloudDemoUnlock,
                    (int)UnlockTypes.PILOT,         //Deprecated
                    (int)UnlockTypes.BASE_UNIT,     //Deprecated

                    (int)UnlockTypes.None,
                    (int)UnlockTypes.ModuleUnlockA1,
                    (int)UnlockTypes.ModuleUnlockR1,
                    (int)UnlockTypes.ModuleUnlockV1,
                    (int)UnlockTypes.ModuleUnlockV2M,
                };

                // excludeList.Contains is used inside the query, so Entity Framework turns it into
                // an IN filter on the database.
                unlockTypeList = DataContext.UnlockTypes.Where(a => !excludeList.Contains(a.Id)).OrderBy(a => a.TypeName).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return unlockTypeList;
        } //END - Method GetUnlockTypeList

        /// <summary>
        /// Returns the unlocks attached to one unit. When expiredOnly is true, the filter keeps
        /// only rows whose SupportType is Maintenance; no expiration date is compared.
        /// </summary>
        public List<CompanyUnlock> GetUnitUnlockList(Guid unitId, bool expiredOnly)
        { 
            // Starts as null rather than an empty list, so callers get null when the query throws
            // and must check for it.
            List<CompanyUnlock> retList = null;

            try
            {
                if (expiredOnly)
                    retList = DataContext.CompanyUnlocks.Where(a => a.Unit.Id.Equals(unitId) && a.SupportType.Equals(E_SupportType.Maintenance)).ToList();
                else
                    retList = DataContext.CompanyUnlocks.Where(a => a.Unit.Id.Equals(unitId)).ToList();
            }
            catch (System.Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retList;
        } //END - Method GetUnitUnlockList

        /// <summary>
        /// True when any cloud unlock still has a null PIN.
        /// </summary>
        public bool CloudUnlockVerificationRequired()
        {
            bool retVal = false;

            try
            {
                // Only a null PIN matches here; RemoveUnlockFromUnit writes string.Empty, so
                // unlocks reset that way are not counted.
                retVal = DataContext.CompanyUnlocks.Any(a => a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock) && a.PIN == null);
            }
            catch (System.Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method CloudUnlockVerificationRequired

        /// <summary>
        /// Returns the company of a cloud unlock and, through the ref parameter, the aircraft of
        /// the most recent AircraftAssignment.
        /// </summary>
        public Guid GetCompanyIdFromUnlock(ref Guid aircraftId)
        {
            Guid retCompanyId = Guid.Empty;

            try
            {
                // aircraftId is set to the AircraftId of the assignment with the latest
                // CreatedDate, or Guid.Empty when the table is empty. It is assigned before the
                // unlock query, so it keeps this value even if that query throws.
                aircraftId = (DataContext.AircraftAssignments.Count() > 0) ? DataContext.AircraftAssignments.OrderByDescending(a => a.CreatedDate).FirstOrDefault().AircraftId : Guid.Empty;

                // FirstOrDefault without an OrderBy returns whichever cloud unlock row the
                // database yields first. If there are none, Guid.Empty is returned.
                CompanyUnlock cu = DataContext.CompanyUnlocks.Where(a => a.UnlockTypeId == (int)UnlockTypes.CloudUnlock).FirstOrDefault();

                if (cu != null)
                    retCompanyId = cu.CompanyId;
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retCompanyId;
        } //END - Method GetCompanyIdFromUnlock

        /// <summary>
        /// True as soon as any row of the three listed types exists. No unit, company, state or
        /// expiration date is checked.
        /// </summary>
        public bool IsUnitAuthorized()
        {
            bool retVal = false;

            try
            {
                retVal = DataContext.CompanyUnlocks.Any(a => a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock)
                        || a.UnlockTypeId.Equals((int)UnlockTypes.ProcessingLicenseTopcon)
                        || a.UnlockTypeId.Equals((int)UnlockTypes.ProcessingLicenseTrimble));

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method IsUnitAuthorized 

        /// <summary>
        /// Two-step check. First, the company must exist with ActiveState A. Then some unlock on
        /// the unit must carry the given PIN, be active and expire strictly after the shifted
        /// current time.
        /// </summary>
        public bool IsActiveCloudUnit(Guid companyId, Guid unitId, string Pin)
        {
            bool retVal = false;

            try
            {
                retVal = DataContext.Companies.Any(a => a.Id.Equals(companyId) && a.ActiveState.Equals(E_ActiveState.A));

                // The second query runs only when the company check passed. companyId plays no
                // part in it; it matches by unit, PIN, state and expiry only.
                if (retVal)
                    retVal = DataContext.CompanyUnlocks.Any(a => a.Unit.Id.Equals(unitId) 
                            && a.PIN.Equals(Pin)
                            && a.ActiveState.Equals(E_ActiveState.A)
                            && (a.ExpirationDate > (DateTime.UtcNow + CurrentStatus.UTCOffset)));

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method IsActiveCloudUnit

        /// <summary>
        /// Loads unlocks with their units, ordered by order number, then unlock type, then unit
        /// serial number.
        /// </summary>
        public List<CompanyUnlock> Load(Guid companyId)
        {
            List<CompanyUnlock> unlockList = new List<CompanyUnlock>();

            try
            {
                // Guid.Empty acts as "all companies". It returns every unlock that has a unit and
                // a non-empty CompanyId, while a real companyId also returns that company's
                // unassigned unlocks.
                if (companyId.Equals(Guid.Empty))
                    unlockList = DataContext.CompanyUnlocks.Where(a => !a.CompanyId.Equals(companyId) && (a.Unit != null)).Include(a => a.Unit).OrderBy(a => a.OrderNumber).ThenBy(a => a.UnlockTypeId).ThenBy(a => a.Unit.SerialNumber).ToList();
                else
                    unlockList = DataContext.CompanyUnlocks.Where(a => a.CompanyId.Equals(companyId)).Include(a => a.Unit).OrderBy(a => a.OrderNumber).ThenBy(a => a.UnlockTypeId).ThenBy(a => a.Unit.SerialNumber).ToList();
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return unlockList;
        } //END - Method Load

        /// <summary>
        /// Convenience overload for callers that do not need to know whether the lookup failed; the
        /// error flag is discarded.
        /// </summary>
        public CompanyUnlock LoadCloudUnlock(Guid unitId, bool activeOnly = false)
        {
            bool tempVal;
            return LoadCloudUnlock(unitId, activeOnly, out tempVal);
        } //END - Method LoadCloudUnlock
        /// <summary>
        /// Finds the first cloud unlock on the unit, optionally only an active one, and copies the
        /// aircraft tail number and pilot name onto the returned entity.
        /// </summary>
        public CompanyUnlock LoadCloudUnlock(Guid unitId, bool activeOnly, out bool hasError)
        {
            CompanyUnlock returnData = null;
            hasError = false;
            // Logged in place of the user name so an error entry shows which unit was requested.
            string processDescription = string.Format("UnitId: {0}", unitId.ToString());

            try
            {
                if (activeOnly)
                    returnData = DataContext.CompanyUnlocks.Where(a => a.Unit.Id.Equals(unitId) && a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock) && a.ActiveState.Equals(E_ActiveState.A)).Include(a => a.Unit).FirstOrDefault();
                else
                    returnData = DataContext.CompanyUnlocks.Where(a => a.Unit.Id.Equals(unitId) && a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock)).Include(a => a.Unit).FirstOrDefault();

                if (returnData != null)
                {
                    if (returnData.Unit != null)
                    {
                        if (!returnData.Unit.AircraftId.Equals(Guid.Empty))
                        {
                            Aircraft ac = DataContext.Aircrafts.Where(a => a.Id.Equals(returnData.Unit.AircraftId)).FirstOrDefault();

                            if (ac != null)
                            {
                                returnData.TailNumber = ac.TailNumber;

                                if (!ac.PilotId.Equals(Guid.Empty))
                                {
                                    Pilot pl = DataContext.Pilots.Where(a => a.Id.Equals(ac.PilotId)).FirstOrDefault();
                                    if (pl != null)
                                        returnData.Pilot = pl.PilotName;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Lets callers tell a failed lookup (null with hasError true) from a unit that has
                // no cloud unlock (null with hasError false).
                hasError = true;
                CaptureErrorLog(CODE_FILE, processDescription, Environment.MachineName, ex.ToString());
            }

            return returnData;
        } //END - Method LoadCloudUnlock

        /// <summary>
        /// Stores an unlock together with its unit. First it deletes any existing unit with the
        /// same Id and any with the same serial number, so the saved unit does not collide with an
        /// older row.
        /// </summary>
        public bool SaveAuthorizeUnit(CompanyUnlock unlock)
        {
            bool retVal = false;

            try
            {
                // Both deletes run before Save. A unit matching by Id and another matching by
                // serial are removed separately. If unlock.Unit is null, the exception is logged
                // and false is returned.
                if (DataContext.Units.Any(a => a.Id.Equals(unlock.Unit.Id)))
                {
                    UnitRepository repU = new UnitRepository();
                    repU.Delete<Unit>(a => a.Id.Equals(unlock.Unit.Id));
                }

                if (DataContext.Units.Any(a => a.SerialNumber.Equals(unlock.Unit.SerialNumber)))
                {
                    UnitRepository repU = new UnitRepository();
                    repU.Delete<Unit>(a => a.SerialNumber.Equals(unlock.Unit.SerialNumber));
                }

                Save(unlock);

                retVal = true;
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method SaveAuthorizeUnit

        /// <summary>
        /// Marks the first unlock on the unit whose PIN matches as active and returns it, or null
        /// if nothing matches. No unlock type is checked.
        /// </summary>
        public CompanyUnlock ActivateCloudUnlock(Guid unitId, string Pin)
        {
            // This lookup runs before the try block, so an exception from it reaches the caller
            // instead of CaptureErrorLog.
            CompanyUnlock model = DataContext.CompanyUnlocks.Where(a => a.Unit.Id.Equals(unitId) && a.PIN.Equals(Pin)).Include(a => a.Unit).FirstOrDefault();

            try
            {
                if (model != null)

                {
                    model.ActiveState = E_ActiveState.A;
                    Save(model);
                }
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return model;
        } //END - Method ActivateCloudUnlock

        /// <summary>
        /// Sets the first cloud unlock on the unit to active and stores the given PIN. Returns
        /// false when the unit has no cloud unlock.
        /// </summary>
        public bool UpdateLocalCloudUnlock(Guid unitId, string pin)
        {
            bool retVal = false;

            try
            {
                CompanyUnlock model = DataContext.CompanyUnlocks.Where(a => a.Unit.Id.Equals(unitId) && (a.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock))).FirstOrDefault();

                if (model != null)
                {
                    model.ActiveState = E_ActiveState.A;
                    model.PIN = pin;
                    Save(model);
                    retVal = true;
                }
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method UpdateLocalCloudUnlock

        /// <summary>
        /// Creates model.Quantity identical unlock rows. Each takes its SupportType from its unlock
        /// type, and all are written with one SaveChanges call.
        /// </summary>
        public bool SaveUnlockEntry(UnlockEntry model)
        {
            bool retVal = false;

            try
            {
                // A zero or negative quantity is treated as success with nothing written.
                if (model.Quantity <= 0)
                    return true;

                // All unlock types are read once, so the loop below looks up the SupportType in
                // memory instead of querying each time.
                var unlockTypeList = DataContext.UnlockTypes.ToList(); //Used to determine SupportType

                List<CompanyUnlock> modelList = new List<CompanyUnlock>();
                for(int i=0; i<model.Quantity; i++)
                {
                    // If UnlockTypeId matches no type, FirstOrDefault returns null and reading
                    // SupportType throws. That error is logged, false is returned, and no rows are
                    // added.
                    E_SupportType supportType = unlockTypeList.Where(a => a.Id.Equals(model.UnlockTypeId)).FirstOrDefault().SupportType;

                    CompanyUnlock newUnlock = new CompanyUnlock()
                    {
                        OrderNumber = model.OrderNumber,
                        ActiveState = model.ActiveState,
                        CompanyId = model.CompanyId,
                        ExpirationDate = model.ExpirationDate,
                        UnlockTypeId = model.UnlockTypeId,
                        SupportType = supportType,
                    };

                    modelList.Add(newUnlock);
                }

                // Adding the whole batch before one SaveChanges means that with Quantity 3, either
                // all three rows are stored or none are.
                DataContext.CompanyUnlocks.AddRange(modelList);
                DataContext.SaveChanges();
                retVal = true;
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method SaveUnlockEntry

        /// <summary>
        /// Copies the editable fields onto the stored unlock and stamps LastModified and
        /// LastModifiedBy. True is returned even when no unlock has the given Id.
        /// </summary>
        public bool SaveEdit(CompanyUnlock model)
        {
            bool retVal = false;

            try
            {
                CompanyUnlock unlock = DataContext.CompanyUnlocks.Where(a => a.Id.Equals(model.Id)).FirstOrDefault();

                if(unlock != null)
                {
                    unlock.OrderNumber = model.OrderNumber;
                    unlock.ExpirationDate = model.ExpirationDate;
                    unlock.ActiveState = model.ActiveState;
                    unlock.LastModified = (DateTime.UtcNow + CurrentStatus.UTCOffset);
                    unlock.LastModifiedBy = Environment.UserName;
                    unlock.Notes = model.Notes;

                    Save(unlock);
                }

                retVal = true;
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method SaveEdit

        /// <summary>
        /// Attaches each listed unlock to the unit. Cloud unlocks also get PendingActivation state,
        /// a new PIN and the unit's company assignment, and each change is recorded in unit unlock
        /// history.
        /// </summary>
        public bool SaveAssignUnlock(UnlockToUnit model)
        {
            bool retVal = false;

            try
            {
                foreach(var unlockId in model.CompanyUnlockList)
                {
                    CompanyUnlock unlock = DataContext.CompanyUnlocks.Where(a => a.Id.Equals(unlockId)).FirstOrDefault();
                    if(unlock != null)
                    {
                        // The unit is loaded again for every unlock; if it is not found, the
                        // unlock's Unit is set to null.
                        Unit unit = DataContext.Units.Where(a => a.Id.Equals(model.UnitId)).FirstOrDefault();

                        unlock.Unit = unit;
                        unlock.LastModified = (DateTime.UtcNow + CurrentStatus.UTCOffset);

                        if (unlock.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock))
                        {
                            unlock.ActiveState = E_ActiveState.PendingActivation; ; //Pending
                            unlock.PIN = GeneratePin();
                            // This result is overwritten on the next step, so only the history
                            // save decides whether the unlock is saved.
                            retVal = new UnitRepository().AssignCompanyToUnit(model.UnitId, model.CompanyId);
                        }
                        else
                            retVal = true;

                        retVal = new UnitUnlockHistoryRepository().SaveAssignUnlockHistory(model, unlock.UnlockTypeId, unlock.Id);

                        // An unlock whose history entry failed is left unsaved, and the loop moves
                        // on.
                        if(retVal)
                            Save(unlock);
                    }
                }

                // True is returned once the loop finishes, even if some unlocks were skipped. Only
                // an exception gives false.
                retVal = true;
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method SaveAssignUnlock

        /// <summary>
        /// Produces a four-digit PIN from four cryptographically random bytes.
        /// </summary>
        private static string GeneratePin()
        {
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(buffer);
            }

            // The modulo gives 0 through 8998, so the PIN ranges from 1000 to 9998. For example, a
            // random value of 9000 gives 9000 % 8999 = 1 and the PIN 1001. Since it is never below
            // 1000, the "0000" format never pads.
            int pin = 1000 + (int)(BitConverter.ToUInt32(buffer, 0) % 8999);
            return pin.ToString("0000");
        } //END - Method GeneratePin

        /// <summary>
        /// Upserts an unlock keyed by company, unit and unlock type. An existing row only has its
        /// expiration date changed.
        /// </summary>
        public bool SaveFalconUnlock(FalconUnlockCode model)
        {
            bool retVal = false;

            try
            {
                CompanyUnlock unlock = DataContext.CompanyUnlocks.Where(a => a.CompanyId.Equals(model.CompanyId) && a.Unit.Id.Equals(model.UnitId) && a.UnlockTypeId.Equals(model.UnlockTypeId)).FirstOrDefault();

                if (unlock != null)
                {
                    unlock.ExpirationDate = model.ExpiredDate;
                }
                else
                {
                    Unit unit = DataContext.Units.Where(a => a.Id.Equals(model.UnitId)).FirstOrDefault();
                    // A new row takes OrderNumber from model.UnlockName and leaves ActiveState and
                    // SupportType at their defaults. Unit is null if the unit Id is not found.
                    unlock = new CompanyUnlock()
                    {
                        CompanyId = model.CompanyId,
                        Unit = unit,
                        ExpirationDate = model.ExpiredDate,
                        OrderNumber = model.UnlockName,
                        UnlockTypeId = model.UnlockTypeId,
                    };
                }

                Save(unlock);

                retVal = true;
            }
            catch(Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method SaveFalconUnlock

        /// <summary>
        /// Soft delete: sets the unlock's state to Deleted but keeps the row and its unit link.
        /// Returns false when the Id is not found.
        /// </summary>
        public bool RemoveUnlockFromCompany(Guid Id)
        {
            bool retVal = false;

            try
            {
                CompanyUnlock unlock = DataContext.CompanyUnlocks.Where(a => a.Id.Equals(Id)).Include(a => a.Unit).FirstOrDefault();

                if (unlock != null)
                {
                    unlock.ActiveState = E_ActiveState.Deleted; //Trash
                    Save(unlock);

                    retVal = true;
                }
            }
            catch(Exception ex)
            {
                retVal = false;
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method RemoveUnlockFromCompany

        /// <summary>
        /// Detaches an unlock from its unit and removes its history entry. For a cloud unlock it
        /// also resets the PIN, clears the unit's aircraft jobs and active log data, and removes
        /// the company from the unit. The unit's aircraft Id is returned through the ref parameter.
        /// </summary>
        public bool RemoveUnlockFromUnit(Guid Id, ref Guid aircraftId)
        {
            bool retVal = false;

            try
            {
                // If no unlock has this Id, reading UnlockTypeId below throws and the method
                // returns false.
                CompanyUnlock unlock = DataContext.CompanyUnlocks.Where(a => a.Id.Equals(Id)).Include(a => a.Unit).FirstOrDefault();

                //This is to handle the CloudUnlocks when they need to be changed
                if (unlock.UnlockTypeId.Equals((int)UnlockTypes.CloudUnlock))
                {
                    unlock.ActiveState = E_ActiveState.A;
                    // Set to string.Empty, not null, so CloudUnlockVerificationRequired does not
                    // count this unlock; a later SaveAssignUnlock assigns a fresh PIN.
                    unlock.PIN = string.Empty;

                    if (unlock.Unit != null)
                    {
                        // aircraftId is changed only for a cloud unlock that still has a unit;
                        // otherwise the caller's value is left as it was.
                        aircraftId = unlock.Unit.AircraftId;
                        new AircraftJobRepository().DeleteAircraftJobByAircraftId(aircraftId);
                        new AssignmentDataRepository().DeactivateActiveLogDataByAircraftId(aircraftId, Guid.Empty);

                        retVal = new UnitRepository().RemoveCompanyFromUnit(unlock.Unit.Id);
                    }
                }

                // Overwrites any result from RemoveCompanyFromUnit, so the history removal alone
                // decides whether the unit link is cleared and saved.
                retVal = new UnitUnlockHistoryRepository().RemoveUnlockHistory(unlock);
                if (retVal)
                {
                    unlock.Unit = null;

                    Save(unlock);

                    retVal = true;
                }

            }
            catch(Exception ex)
            {
                retVal = false;
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END = Method RemoveUnlockFromUnit

        /// <summary>
        /// Hard delete of the unlock row with the given Id through the base Delete helper. True is
        /// returned whenever no exception occurs, even if no row matched.
        /// </summary>
        public bool RemoveLocalUnlock(Guid Id)
        {
            bool retVal = false;

            try
            {
                Delete<CompanyUnlock>(a => a.Id.Equals(Id));
                retVal = true;
            }
            catch(Exception ex)
            {
                retVal = false;
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        } //END - Method RemoveLocalUnlock
    }
}
