using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Security.Cryptography;

namespace Fentenor.Model
{
    [Serializable]
    public class ApplicationData : BaseObjectNonActive
    {
        /// <summary>
        /// The length limits become column sizes for Entity Framework and are checked by
        /// DataAnnotations validation.
        /// </summary>
        [StringLength(256)]
        public string Name { get; set; }

        [StringLength(1024)]
        public string Notes { get; set; }
        public string PMDData { get; set; }

        //Product that has been loaded into the aircraft

        [NotMapped]
        public Product Product { get; set; }

        //List of the Polygons (Field Boundaries) in the Application File (not saved)
        [NotMapped]
        public IList<Polygon> PolygonList { get; set; } = new List<Polygon>();

        //List of the Calibration Profiles in the Application File
        public IList<ApplicationDataProfile> ApplicationDataProfileList { get; set; } = new List<ApplicationDataProfile>();

        //List of Instructions in the Application File (not saved)
        [NotMapped]
        public IList<Instruction> InstructionList { get; set; } = new List<Instruction>();

        //List of Prescriptions in the Application File (not saved)
        [NotMapped]
        public IList<Prescription> PrescriptionList { get; set; } = new List<Prescription>();

        //List of Tasks (passes) in the Application File
        public IList<LogData> LogList { get; set; } = new List<LogData>();

        //Task Completion (not saved)
        [NotMapped]
        public Completion Completion { get; set; }

        //List of Cautions in the Application File (not saved)
        [NotMapped]
        public IList<Caution> CautionPolygonList { get; set; } = new List<Caution>();

        //List of Swathing in the Application File (not saved)
        [NotMapped]
        public List<Swathing> TmpSwathingList { get; set; } = new List<Swathing>();

        //List of temporarily Active Polygons
        [NotMapped]
        public List<Guid> TmpActivePolys { get; set; } = new List<Guid>();

        /// <summary>
        /// Foreign key for TaskData. Json.NET ignores reference loops on that property so
        /// serialising it does not recurse back into this object.
        /// </summary>
        public Guid TaskDataId { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public TaskData TaskData { get; set; }

        /// <summary>
        /// Properties marked NotMapped get no database column. Without them, the lists and the
        /// objects built at runtime would be lost on save and reload.
        /// </summary>
        [NotMapped]
        public GeneralPMHData PMHData { get; set; } = new GeneralPMHData();

        //Calibration Information
        [NotMapped]
        public ApplicationOffsetData ApplicationOffsetData { get; set; } = new ApplicationOffsetData();
    }
    /// <summary>
    /// Hands out one-byte warning IDs from 1 to 255 and takes them back. It keeps no lock, so calls
    /// must come from one thread.
    /// </summary>
    public class WarningIdManager  // High throughput, low memory allocation
    {
        /// <summary>
        /// IDs come out in FIFO order, so a returned ID goes to the back and is reused only after
        /// every other free ID.
        /// </summary>
        private readonly Queue<byte> _availableIds = new Queue<byte>();
        /// <summary>
        /// Keyed on the contact's own equality. An ID can go back to the pool only through this
        /// map.
        /// </summary>
        private readonly Dictionary<IWarningContact, byte> _objectToIdMap = new Dictionary<IWarningContact, byte>();
        private const byte MaxIdValue = 0xFF; // 255

        /// <summary>
        /// The pool starts with 255 IDs. Zero is never handed out, so a contact holding zero has no
        /// ID assigned here.
        /// </summary>
        public WarningIdManager()
        {
            // Initialize available IDs pool with values starting from 0x01
            for (int id = 0x01; id <= MaxIdValue; id++)
            {
                // The loop counter is an int because a byte counter would wrap from 255 to 0 and
                // never end.
                _availableIds.Enqueue((byte)id);
            }
        }

        // Check if IDs are available
        public bool HasAvailableIds => _availableIds.Count > 30;

        // Assigns an ID from the pool to an object.
        public bool TryAssignWarningId(IWarningContact warningContact, bool important)
        {
            // Check if the object already has an ID
            if (_objectToIdMap.ContainsKey(warningContact))
            {
                // Assigning twice is harmless: the contact keeps its current ID and nothing
                // further is dequeued.
                return true; // Already has an ID assigned
            }

            // If no IDs are available, return failure
            if (_availableIds.Count == 0)
            {
                return false;
            }

            // The last four free IDs are kept for important contacts, which can still take the
            // pool down to empty.
            if (!important && _availableIds.Count < 5)
            {
                return false;
            }

            // Dequeue the next available ID and assign it to the object
            byte assignedId = _availableIds.Dequeue();
            _objectToIdMap[warningContact] = assignedId;
            // The ID is written into the contact and also kept in the map. Both must stay in step
            // for removal to work.
            warningContact.InternalWarningId = assignedId;
            return true;
        }

        // Returns the ID back to the pool when the warning contact is no longer needed.
        public void RemoveWarningContact(IWarningContact warningContact)
        {
            // Removing a contact that holds no ID does nothing, so one ID can never be queued
            // twice.
            if (_objectToIdMap.TryGetValue(warningContact, out byte id))
            {
                // The contact's InternalWarningId is not cleared here, so it keeps the old value
                // after that value goes back to the pool.
                _availableIds.Enqueue(id); // Return the ID to the pool
                _objectToIdMap.Remove(warningContact);
            }
        }
    }
}
