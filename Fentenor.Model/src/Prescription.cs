/*
 * Pairs a rate with a location for an ApplicationData, whose PrescriptionList holds these and is
 * not mapped for storage.
 */
using Newtonsoft.Json;
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class Prescription : BaseObjectNonActive
    {
        public LocationPoint Location { get; set; } = new LocationPoint();
        public double Rate { get; set; }
        public Guid ApplicationDataId { get; set; }
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public ApplicationData ApplicationData { get; set; }
    }
}
