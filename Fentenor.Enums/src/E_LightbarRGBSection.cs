namespace Fentenor.Enums
{
    public enum E_LightbarRGBSection : int
    {
        /// <summary>
        /// The comment on each member names a different side from its name, for example TopLeft and
        /// "TOP RIGHT".
        /// </summary>
        TopLeft = 0x00,       //! TOP RIGHT-GATE BAR
        TopRight = 0x01,      //! TOP LEFT-GATE BAR
        BottomLeft = 0x02,    //! BOTTOM RIGHT-XTRACK BAR
        BottomRight = 0x03,   //! BOTTOM LEFT-XTRACK BAR
        Circle = 0x04,        //! XTRACK INDICATOR
        CenterVertical = 0x05,//! ZOOP BAR
        RightCorner = 0x06,    //! not used
        LeftCorner = 0x07,    //! not used
        Elevators = 0x08,     //! not used
        Left_LED_5 = 0x09,
        Right_LED_8 = 0x0A,
        Left_LED_4 = 0x0B,
        Right_LED_9 = 0x0C,
        Left_LED_3 = 0x0D,
        Center_LED_6_And_7 = 0x0E,
        Left_LED_2 = 0x0F,
        Right_LED_11 = 0x10,
        Center_Showback = 0x11,
    }
}
