/*
 * Describes a product loaded for an application, with its name, concentration, flow mode and lists
 * of planned and actual loads. PlannedLoad carries only a quantity. ActualLoad records the name,
 * concentration, quantity, date and location of one load.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class Product : BaseObjectNonActive
    {
        [StringLength(256)]
        public string Name { get; set; }

        [StringLength(512)]
        public string Concentration { get; set; }

        public E_FlowMode FlowMode { get; set; }

        /// <summary>
        /// Both load lists are typed as object and have no initializer, so they stay null until
        /// assigned.
        /// </summary>
        public List<object> PlannedLoadList { get; set; }

        public List<object> ActualLoadList { get; set; }
    }



    [Serializable]
    public class PlannedLoad : BaseObjectNonActive
    {

        public int Quantity { get; set; } //Volume or Weight or Can Count
    }

    [Serializable]
    public class ActualLoad : BaseObjectNonActive
    {
        /// <summary>
        /// Copy of Product Name
        /// </summary>
        [StringLength(256)]
        public string Name { get; set; }

        [StringLength(512)]
        public string Concentration { get; set; }

        public int Quantity { get; set; } //Volume or Weight or Can Count

        /// <summary>
        /// Defaults to the current UTC time shifted by CurrentStatus.UTCOffset, the same default
        /// Completion uses.
        /// </summary>
        public DateTime LoadDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        public LocationPoint Location { get; set; } = new LocationPoint();
    }
}
