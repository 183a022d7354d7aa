/*
 * Plain serializable property bags with no behaviour: each class only carries Guids, strings,
 * dates, counts and enum states from the code that fills it to the code that reads it. The same
 * keys appear again across shapes, such as AircraftId, TailNumber, Pilot, SerialNumber and
 * CompanyId. Rows for one aircraft, unit or company can therefore be matched by comparing those
 * Guids. UnlockToUnit is the only class that initializes a member. Every other reference-typed
 * property starts null, and Guid, DateTime and enum properties start at their default values.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// Rows and counts the repository hands to the back-office and cloud screens; none is stored.
    /// </summary>
    [Serializable]
    public class AircraftLogDisplay
    {
        /// <summary>
        /// Id identifies the row itself, while AircraftId and LogDataId are the same pair of keys
        /// that ExternalAircraft carries for an aircraft and its log.
        /// </summary>
        public Guid Id { get; set; }
        public Guid AircraftId { get; set; }
        public Guid LogDataId { get; set; }
        public string LogFileName { get; set; }
        public DateTime UploadedDate { get; set; }
        public bool IsFalcon { get; set; }
        public bool JobCompleted { get; set; }
        /// <summary>
        /// Only a flag; the painted points themselves are not part of this row.
        /// </summary>
        public bool HavePaintData { get; set; }
    }

    [Serializable]
    public class AircraftJobDisplay
    {
        public Guid Id { get; set; }
        public string JobName { get; set; }
        public DateTime AssignedDate { get; set; }
    }

    [Serializable]
    public class AssignedAircraftDisplay
    {
        public Guid Id { get; set; }
        public string TailNumber { get; set; }
        public string AircraftModel { get; set; }
        public Guid PilotId { get; set; }
        public DateTime AssignedDate { get; set; }
        /// <summary>
        /// Unless set, this holds the enum's zero value.
        /// </summary>
        public E_JobStatus JobStatus { get; set; }
    }

    [Serializable]
    public class AssignedAircraft
    {
        public Guid AircraftId { get; set; }
        public string AuthorizeCode { get; set; }
        public string TailNumber { get; set; }
        public string Pilot { get; set; }
        public Guid PilotId { get; set; }
        public string AircraftModel { get; set; }
        public string ConfigType { get; set; }
        public Guid AircraftLogId { get; set; }
    }

    [Serializable]
    public class AssignedJob
    {
        public Guid JobId { get; set; }
        public string JobName { get; set; }
        public string ProductType { get; set; }
        public string Product { get; set; }
        public string Notes { get; set; }
    }

    [Serializable]
    public class CloudCustomer
    {
        public Guid Id { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
    }

    [Serializable]
    public class CloudUnlock
    {
        public Guid Id { get; set; }
        public E_ActiveState ActiveState { get; set; }
        public Guid CompanyId { get; set; }
        public DateTime ExpiredDate { get; set; }
        /// <summary>
        /// ExpiredDate is DateTime.MinValue until it is set, so a check for expiry must not take an
        /// unset row for an expired one.
        /// </summary>
        public string PIN { get; set; }
        public Guid UnitId { get; set; }
        public string SerialNumber { get; set; }
        public Guid AircraftId { get; set; }
        public string TailNumber { get; set; }
        public string Pilot { get; set; }
    }

    [Serializable]
    public class CloudUnlockExpiring
    {
        public Guid Id { get; set; }
        public string ProductNumber { get; set; }
        public DateTime ExpiredDate { get; set; }
        /// <summary>
        /// DaysLeft is set by whoever fills the row; nothing here derives it from ExpiredDate, so
        /// the two can disagree if only one of them is updated.
        /// </summary>
        public int DaysLeft { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string SerialNumber { get; set; }
        public string TailNumber { get; set; }
        public string Pilot { get; set; }
    }

    /// <summary>
    /// An order of Quantity unlocks of one type for a company.
    /// </summary>
    [Serializable]
    public class UnlockEntry
    {
        public string OrderNumber { get; set; }
        public int Quantity { get; set; }
        public int UnlockTypeId { get; set; }
        public E_ActiveState ActiveState { get; set; }
        public Guid CompanyId { get; set; }
        public DateTime ExpirationDate { get; set; }
    }

    /// <summary>
    /// Unlocks (by Id) to assign to a unit.
    /// </summary>
    [Serializable]
    public class UnlockToUnit
    {
        public Guid CompanyId { get; set; }
        public Guid UnitId { get; set; }
        /// <summary>
        /// The list starts empty rather than null, so callers can add Guids right after
        /// construction, and an empty list means there are no unlocks to assign.
        /// </summary>
        public List<Guid> CompanyUnlockList { get; set; } = new List<Guid>();
    }

    [Serializable]
    public class GetFilesModel
    {
        public Guid AircraftId { get; set; }
        public string TailNumber { get; set; }
        public string PilotName { get; set; }
        public Guid UnitId { get; set; }
        public string SerialNumber { get; set; }
    }

    [Serializable]
    public class Dashboard
    {
        public int AircraftCount { get; set; }
        public int ActiveAircraftCount { get; set; }
        public int JobCount { get; set; }
        public int UserCount { get; set; }
        public int UnitCount { get; set; }
        /// <summary>
        /// Each count is a plain int that starts at 0, and none of them is computed from another
        /// here, so ActiveAircraftCount is not bounded by AircraftCount.
        /// </summary>
        public int PilotCount { get; set; }
    }

    /// <summary>
    /// Saved as Files\FentenorCloudConnection.json and read back by the config manager.
    /// </summary>
    [Serializable]
    public class FentenorCloudConnection
    {
    }
}
