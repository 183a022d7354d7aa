/*
 * Records a completion action with a date that defaults to the current UTC time shifted by
 * CurrentStatus.UTCOffset.
 */
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class Completion : BaseObjectNonActive
    {
        public E_CompletionAction Action { get; set; }
        public DateTime CompletionDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

    }
}
