/*
 * Marks a caution of a given type at one location for an ApplicationData, whose CautionPolygonList
 * holds these and is not mapped for storage.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class Caution : BaseObjectNonActive
    {
        public E_CautionType CautionType { get; set; }
        public LocationPoint Location { get; set; } = new LocationPoint();
        public Guid ApplicationDataId { get; set; }
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public ApplicationData ApplicationData { get; set; }
    }
}
