using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// An aircraft of a company (table Aircraft).
    /// </summary>
    [Serializable]
    public class Aircraft : BaseObject
    {
        [StringLength(256)]
        public string TailNumber { get; set; }
        [StringLength(256)]
        public string AuthorizeCode { get; set; }
        public string AircraftModel { get; set; }
        public string ConfigType { get; set; }
        public Guid CompanyId { get; set; }
        public Guid PilotId { get; set; }
        public string Pilot { get; set; }

        [NotMapped]
        public Job ActiveJob { get; set; }
        [NotMapped]
        public List<AssignedJob> AssignedJobs { get; set; } = new List<AssignedJob>();
    }

    /// <summary>
    /// A job of a company (table Jobs): the job file text in JobData, JobData1 and JobData2.
    /// </summary>
    [Serializable]
    public class Job : BaseObject
    {
        public string JobName { get; set; }
        public string JobData { get; set; }
        public string JobData1 { get; set; }
        public string JobData2 { get; set; }
        public bool IsJobDataCompleted { get; set; }
        public string Notes { get; set; }
        public Guid CompanyId { get; set; }
        public E_JobStatus JobStatus { get; set; }
        public string Product { get; set; }
        public string ProductType { get; set; }

        [NotMapped]
        public List<AssignedAircraft> AssignAircrafts { get; set; } = new List<AssignedAircraft>();
    }

    /// <summary>
    /// A job assigned to an aircraft (table AircraftJobs, columns AirCraft_Id and Job_Id).
    /// </summary>
    [Serializable]
    public class AircraftJob : BaseObjectNonActive
    {
        public Aircraft AirCraft { get; set; }
        public Job Job { get; set; }
        public Guid CustomerId { get; set; }
    }

    /// <summary>
    /// A log uploaded for an aircraft, with its route (table AircraftLogs).
    /// </summary>
    [Serializable]
    public class AircraftLog : BaseObject
    {
        public Guid AircraftId { get; set; }
        public string AircraftRoute { get; set; }
        [StringLength(256)]
        public string LogFileName { get; set; }
        public DateTime UploadedDate { get; set; }
    }

    /// <summary>
    /// A log file uploaded by a unit for an aircraft (table UnitAircraftLogs).
    /// </summary>
    [Serializable]
    public class UnitAircraftLog : BaseObject
    {
        public Guid AircraftId { get; set; }
        public Guid UnitId { get; set; }
        public byte[] LogFile { get; set; }
        [StringLength(256)]
        public string LogFileName { get; set; }
        public E_DataTransformState TransformState { get; set; }
        public DateTime UploadedDate { get; set; }
    }

    /// <summary>
    /// The transform state of a log (table LogTransformStatus).
    /// </summary>
    [Serializable]
    public class LogTransformStatus : BaseObjectNonActive
    {
        public string Status { get; set; }
        public E_DataTransformState TransformState { get; set; }
    }
}
