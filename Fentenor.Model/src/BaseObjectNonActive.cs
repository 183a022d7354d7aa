using System;
using System.ComponentModel.DataAnnotations;

namespace Fentenor.Model
{
    /// <summary>
    /// Base of the stored and serialized model classes that carry no active state: a Guid key and
    /// who made or last changed the row, and when (UTC plus CurrentStatus.UTCOffset).
    /// </summary>
    [Serializable]
    public class BaseObjectNonActive
    {
        [Key]
        public Guid Id { get; set; } = Guid.NewGuid();
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        public string LastModifiedBy { get; set; }
        public DateTime LastModified { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
    }
}
