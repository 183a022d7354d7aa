/*
 * Holds data export settings as a serializable setup object whose values all come from property
 * initializers, since the empty constructor adds nothing. The default export name format is looked
 * up in the translation source each time an instance is built.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Languages;
using Fentenor.Enums;

namespace Fentenor.Model
{
    [System.Serializable]
    public class DataSetupModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;
                       
        public string LogExportPath { get; set; } = string.Empty;
        
        public string LogExportNameFormat { get; set; } = TranslationSource.Instance["Global_Text_Default"];

        public bool ExportMultipleChecked { get; set; } = true;

        public bool AddExternalAircraftDataChecked { get; set; } = false;
        
        public bool ShiftOffsetPaintOnly { get; set; } = true;

        public DataSetupModel()
        {
        }        
    }
}
