namespace Fentenor.Enums
{
    /// <summary>
    /// Lightbar Settings
    /// </summary>
    public enum E_LightBarSwathNumberHeader : int
    {
        /// <summary>
        /// Values 6 to 11 are the underlined forms and WaitC.
        /// </summary>
        None = 0,
        AB = 1,
        Right = 2,     // is a right prime circle
        Left = 3,     // is a left prime circle
        Wait = 4,     // no swath number - display the word WAIT
        AB_Prime = 5,
        Underline = 6,     // * is not used for now
        AB_Underline = 7, //*
        Right_Underline = 8, //*
        Left_Underline = 9,//*
        AB_Prime_Underline = 10,//*
        WaitC = 11,      //* 
        eLBSNH_A = 12,
        eLBSNH_DrivingToPacking = 13,
        eLBSNH_EndsWithPackingLine = 14,
        eLBSNH_Offset1 = 15,
        eLBSNH_OffsetAndEndPacking = 16,
        Neutral = 17,
        Idle = 18,
    }
}
