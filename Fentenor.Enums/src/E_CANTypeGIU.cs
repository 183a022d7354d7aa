namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types for the GIU
    /// </summary>
    public enum E_CANTypeGIU
    {
        /// <summary>
        /// Values are 0, 1, 4, 7 and 8. The two terminal character types are 20 and 21, and
        /// Firmware is 31.
        /// </summary>
        Commands, //0x000000
        NavData, //0x010000
        Status = 4,  //0x040000
        Alive = 7,   //0x070000
        KeyStatus,//0x080000 
        //Added 11/03/2014 for VT100 Terminal Emulator and novatel setup menu to communicate over CAN to the GIU.
        CharoutputusedforterminallikefunctionalityofNovatelsetupmenu = 20,//0x140000
        CharinputtoacceptASCIIdatafromterminalreNovatelsetupmenu, //0x150000
        Firmware = 31 //0x1F0000
    };
}
