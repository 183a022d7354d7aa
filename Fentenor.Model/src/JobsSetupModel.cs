/*
 * Holds job import and polygon pattern settings as a serializable setup object. Its defaults come
 * from initializers: every flag is off, the pattern is back-to-back to the left, and sorting is
 * alphabetical ascending.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Languages;
using Fentenor.Enums;

namespace Fentenor.Model
{
    [System.Serializable]
    public class JobsSetupModel : BaseSetupObject
    {
        /// <summary>
        /// Starts at 2, while the other setup models here start at 1 or 4.
        /// </summary>
        public int DBVersion { get; set; } = 2;
        

        public bool AutoSetPolyPattern { get; set; } = false;

        public bool AllPolysOneField { get; set; } = false;

        public bool UseCurrentSwathWidth { get; set; } = false;

        public bool ImportAsFlex { get; set; } = false;

        public E_PatternType PolyPatternType { get; set; } = E_PatternType.BackToBack;

        public E_PatternDirection PolyPatternDirection { get; set; } = E_PatternDirection.Left;

        public E_SortPolyPattern SortPolyPattern { get; set; } = E_SortPolyPattern.eAlphabetical_Ascending;

        public JobsSetupModel()
        {
        }       
    }
}
