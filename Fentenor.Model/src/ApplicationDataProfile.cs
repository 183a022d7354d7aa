/*
 * Holds one serialized calibration profile of an application file, tagged with its type and index,
 * and linked back to the ApplicationData whose ApplicationDataProfileList stores it.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class ApplicationDataProfile
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        [Index("ApplicationData_DataIndex")]
        public int DataIndex { get; set; } = 0;

        public E_ApplicationDataProfileType ProfileType { get; set; }

        public string SerializedData { get; set; }

        public Guid ApplicationDataId { get; set; }
        /// <summary>
        /// Serialized as a JSON reference because the owner lists this profile in turn.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public ApplicationData ApplicationData { get; set; }

    }
}
