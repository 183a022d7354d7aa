/*
 * Holds the displayed language, which defaults to English, and a schema version number, as a
 * serializable setup object.
 */
namespace Fentenor.Model
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using Fentenor.Units;
    using Fentenor.Enums;
   
    [Serializable]
    public class DisplayedLanguageModel :BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;
        /// <summary>
        /// NotMapped keeps Entity Framework from mapping this property to a database column.
        /// </summary>
        [NotMapped] public E_DisplayedLanguage DisplayedLanguage { get; set; } = E_DisplayedLanguage.English;
    }
}
