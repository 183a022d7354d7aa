using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_LEDBarStyle : int
    {
        /// <summary>
        /// No explicit values are given, so the members number themselves 0, 1, 2 and 3. Inserting
        /// or reordering members shifts the numbers.
        /// </summary>
        [LocalizedDescription("Enum_Lightbar_SingleLED")]  Single,   // single LED moving along spectrum

        [LocalizedDescription("Enum_Lightbar_SolidBar")]  Solid,// all LED along spectrum on - only can be used for discrete mode

        [LocalizedDescription("Enum_Lightbar_Motion")]  Motion  ,// chasing LED
        [Description("used to detect initial data needing to update")] // not to be transmitted over serial line
        Unknown,
        Progressive,
        Flashing,
        Scaled,
        One,
        Two
    }
}
