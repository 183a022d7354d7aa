using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// A customer or dealer company (table Companies).
    /// </summary>
    [Serializable]
    public class Company : BaseObject
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public E_False Dealer { get; set; }
        public List<CompanyUser> CompanyUsers { get; set; } = new List<CompanyUser>();
    }

    /// <summary>
    /// A user account of a company (table CompanyUsers, foreign key CompanyId).
    /// </summary>
    [Serializable]
    public class CompanyUser : BaseObject
    {
        public Guid CompanyId { get; set; }
        public string Email { get; set; }
        public int UserType { get; set; }
    }

    /// <summary>
    /// An unlock (licence) bought by a company, optionally assigned to a unit (column Unit_Id).
    /// </summary>
    [Serializable]
    public class CompanyUnlock : BaseObject
    {
        public Guid CompanyId { get; set; }
        public int UnlockTypeId { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string OrderNumber { get; set; }
        [StringLength(4)]
        public string PIN { get; set; }
        public E_SupportType SupportType { get; set; }
        public string Notes { get; set; }
        public Unit Unit { get; set; }

        /// <summary>
        /// Filled in for display from the unit's aircraft; not stored.
        /// </summary>
        [NotMapped]
        public string TailNumber { get; set; }
        [NotMapped]
        public string Pilot { get; set; }
    }

    /// <summary>
    /// A unit type (table UnitTypes, int identity key).
    /// </summary>
    [Serializable]
    public class UnitType
    {
        [Key]
        public int Id { get; set; }
        public string TypeName { get; set; }
        public string CreatedBy { get; set; }
    }

    /// <summary>
    /// An unlock type (table UnlockTypes, int identity key).
    /// </summary>
    [Serializable]
    public class UnlockType
    {
        [Key]
        public int Id { get; set; }
        public string TypeName { get; set; }
        public string CreatedBy { get; set; }
        public E_SupportType SupportType { get; set; }
    }

    /// <summary>
    /// A Falcon or G4 unit (table Units).
    /// </summary>
    [Serializable]
    public class Unit : BaseObject
    {
        [StringLength(256)]
        public string SerialNumber { get; set; }
        public Guid AircraftId { get; set; }
        public Guid CompanyId { get; set; }
        public int UnitTypeId { get; set; }
    }

    /// <summary>
    /// When an unlock was assigned to and taken off a unit (table UnitUnlockHistories); an open
    /// assignment has no UnassignedDate.
    /// </summary>
    [Serializable]
    public class UnitUnlockHistory : BaseObjectNonActive
    {
        public Guid UnitId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid UnlockId { get; set; }
        public int UnlockTypeId { get; set; }
        public DateTime AssignedDate { get; set; }
        public DateTime? UnassignedDate { get; set; }
    }

    /// <summary>
    /// A pilot of a company (table Pilots).
    /// </summary>
    [Serializable]
    public class Pilot : BaseObject
    {
        [StringLength(256)]
        public string PilotName { get; set; }
        public Guid CompanyId { get; set; }
    }
}
