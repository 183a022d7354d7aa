namespace Fentenor.Enums
{
    public enum E_LegacyIFSerialType : int
    {
        /// <summary>
        /// The message type codes step by 0x08 from Open onward. The earlier ones use wider steps.
        /// </summary>
        PDNT = 0x00,    //     Dimension controller to Dimm controller (74)
        Version = 0x20,    //     Dimension controller to Dimm controller (0)
        FC = 0x40,    //     Dimension controller to Dimm controller (80)
        Open = 0x68,    //     Dimension controller to Dimm controller (98)
        Close = 0x70,    //     Dimension controller to Dimm controller (98)
        TurnsOff = 0x78,    //     Dimension controller signals the Dimm controller (122)
        TurnsOn = 0x80,    //     Dimension controller signals the Dimm controller (98)
        GotoAD = 0x88,    //     Dimension controller instructs the Dimm controller    (98)
        /// <summary>
        /// This marks the next free code after GotoAD.
        /// </summary>
        next_not_used = 0x90,
    }
}
