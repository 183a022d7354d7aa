using System.ComponentModel;
using System.Runtime.InteropServices;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// NotSet is 0 and the default before any analysis has run.
    /// </summary>
    public enum E_WindAnalysisStatus
    {
        /// <summary>
        /// default, no analysis has ben run
        /// </summary>
        [DescriptionAttribute("Not Set")]
        NotSet = 0,
        /// <summary>
        /// submission was recieved successfully
        /// </summary>
        [DescriptionAttribute("OK")]
        ok,
        /// <summary>
        /// error because there was not enough data submitted to get a solution
        /// </summary>
        [DescriptionAttribute("Insufficient Data")]
        insufficient_data,
        /// <summary>
        /// error because the submission contains too many records to efficiently process
        /// </summary>
        [DescriptionAttribute("Too Many Records")]
        too_many_records,
        /// <summary>
        /// error because the data contains too little heading change to produce a wind vector estimate in any direction
        /// </summary>
        [DescriptionAttribute("Ill Conditioned Matrix")]
        ill_conditioned_matrix,
        /// <summary>
        /// error because the data contains too little heading change to produce a wind vector estimate in any direction
        /// </summary>
        [DescriptionAttribute("Heading Change Out of Bounds")]
        heading_change_outofbounds,
        /// <summary>
        /// No summary is given for this error; its description is fixed English text like the
        /// others.
        /// </summary>
        [DescriptionAttribute("Matrix is Singular")]
        matrix_is_singular,
    }

    /// <summary>
    /// None is -1 below ManualInput = 0, so a default-initialised field reads ManualInput, not
    /// None.
    /// </summary>
    public enum E_WindInputSource
    {
        [LocalizedDescription(StringID.Global_Text_None)]
        None = -1,
        [LocalizedDescription(StringID.Enum_Wind_ManualInput)]
        ManualInput = 0,
        [LocalizedDescription(StringID.Global_Text_AIMMS)]
        AIMMS = 1,
        Internal = 2,
        GROUND_SPEED = 3,
        AIR_SPEED = 4,
        Direct = 5,
        SETPOINT = 6,
        AUTO_LIVE = 7,
        Capture = 8,
        CapWind = 9,
        Constant = 10,
        [LocalizedDescription(StringID.Enum_Wind_ManualInput)]
        Manual = ManualInput,
    }

}
