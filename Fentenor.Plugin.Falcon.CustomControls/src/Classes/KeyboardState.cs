namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    /// <summary>
    /// Which keypad an entry dialog asks for: the standard numeric one, the custom one (latitude,
    /// longitude and scientific entry), or the custom one without a decimal point (marks).
    /// </summary>
    public enum KeyboardState
    {
        Numeric,
        NumericCustom,
        NumericCustomNoDecimal
    }
}
