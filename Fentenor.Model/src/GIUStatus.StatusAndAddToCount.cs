/*
 * Holds GIU status values, most of them kept out of persistence, and tallies track conditions into
 * one counter per condition.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    public partial class GIUStatus : BaseObjectNonActive
    {        
        /// <summary>
        /// NotMapped keeps this value out of the mapped columns, so it exists only in memory.
        /// </summary>
        [NotMapped]
        public DateTime LastHeartbeat
        { get; set; }
        [NotMapped]
        public int Status { get; set; }

        /// <summary>
        /// Unlike its neighbours, this property has no NotMapped attribute, so it is mapped like an
        /// ordinary property.
        /// </summary>
        public int ExtendedCANStatus { get; set; }
        [NotMapped]
        public DateTime GPS1NeedInitStart { get; set; }
        [NotMapped]
        public DateTime GPS2NeedInitStart { get; set; }

        /// <summary>
        /// Each call raises at most one counter by one; a condition that matches no case changes
        /// nothing.
        /// </summary>
        private void AddToCount(Fentenor.Enums.E_TrackSVCondition Cond)
        {
            switch(Cond)
            {
                case Enums.E_TrackSVCondition.Always:
                    countAlways++;
                    break;
                // Noone is counted in countNever.
                case Enums.E_TrackSVCondition.Noone:
                    countNever++;
                    break;
                case Enums.E_TrackSVCondition.AtLeastOne:
                    countGood++;
                    break;
                case Enums.E_TrackSVCondition.AnyHealth:
                    countAny++;
                    break;
            }
        }
  }
}
