namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the various Baud Rates for the CAN Communications
    /// </summary>
    public enum E_CANBaudRates
    {
        /// <summary>
        /// The Description text is the short label. The member itself is the rate in bits per
        /// second.
        /// </summary>
        [System.ComponentModel.Description("250K")]
        BR250000,
        [System.ComponentModel.Description("500K")]
        BR500000
    }
}
