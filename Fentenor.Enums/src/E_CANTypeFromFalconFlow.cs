namespace Fentenor.Enums
{
    public enum E_CANTypeFromFalconFlow
    {
        /// <summary>
        /// Values are implicit 0-8. The explicit 8 on SWHeaderData only restates its position.
        /// </summary>
        Status,                                 // CAN ID = 1835FF87
        ActualRates,                            // CAN ID = 1836FF87
        Acks,                                   // CAN ID = 1837FF87
        ValveStatus,                            // CAN ID = 1838FF87
        Prediction,                             // CAN ID = 1839FF87
        ECUHeaderInfo,                          // CAN ID = 183AFF87
        ECUHeaderData,                          // CAN ID = 183BFF87
        SWHeaderInfo,                           // CAN ID = 183CFF87
        SWHeaderData = 8,                        // CAN ID = 183DFF87
        FFlow_Com_Reset,
    }
}
