using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// One setup model of a unit stored as JSON (table SetupProfiles), by profile type.
    /// </summary>
    [Serializable]
    public class SetupProfile : BaseObjectNonActive
    {
        [StringLength(256)]
        public string ProfileName { get; set; }
        public E_ProfileType ProfileType { get; set; }
        public string JsonData { get; set; }
        public Guid UnitId { get; set; }
        public Guid CompanyId { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// The setup profiles of a unit sent to the cloud in one call.
    /// </summary>
    [Serializable]
    public class SetupProfileSet
    {
        public Guid AccessId { get; set; }
        public Guid UnitId { get; set; }
        public bool OverwriteCloudData { get; set; }
        public List<SetupProfile> SetupProfileList { get; set; } = new List<SetupProfile>();
    }
}
