/*
 * Holds a note of up to 1024 characters for an ApplicationData, whose InstructionList keeps these;
 * the back-reference is written as a JSON reference.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Fentenor.Model
{
    [Serializable]
    public class Instruction : BaseObjectNonActive
    {
        [StringLength(1024)]
        public string Notes { get; set; }

        public Guid ApplicationDataId { get; set; }
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public ApplicationData ApplicationData { get; set; }

    }

}
