/*
 * Numbers the actions a momentary event can trigger: 0 to 25 for the direct actions, then 100 to
 * 154 for the simulator start and stop pairs and further inputs. Unlike E_MomentaryEvent, None is
 * 0 here and the shared names are offset by one; Increment is 1 here but 0 there, so casting one
 * enum to the other by number shifts the meaning.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MomentaryEventAction
    {
        None = 0,
        Increment = 1,
        Decrement = 2,
        Mark = 3,
        ZoomIn = 4,
        ZoomOut = 5,
        LightbarAllDimUp = 6,
        LightbarAllDimDown = 7,
        DisplayDimUp = 8,
        DisplayDimDown = 9,
        AllDimUp = 10,
        AllDimDown = 11,
        LiquidTargetRateUp = 12,
        LiquidTargetRateDown = 13,
        SwathWidthUp = 14,
        SwathWidthDown = 15,
        DryGateOpeningUp = 16,
        DryGateOpeningDown = 17,
        OpenMenu = 18,
        TLEG_TrimUp = 19,
        TLEG_TrimDown = 20,
        TLEG_ManualCleanout = 21,
        IncrementLoadCount = 22,
        DecrementLoadCount = 23,
        FalconFlow_TrimUp = 24,
        FalconFlow_TrimDown = 25,
        /// <summary>
        /// Each simulator control splits into a Start and a Stop action from 100 to 111, with the
        /// even numbers starting and the odd numbers stopping.
        /// </summary>
        SimUpSpeedStart = 100,
        SimUpSpeedStop = 101,
        SimDownSpeedStart = 102,
        SimDownSpeedStop = 103,
        SimTurnLeftStart = 104,
        SimTurnLeftStop = 105,
        SimTurnRightStart = 106,
        SimTurnRightStop = 107,
        SimElevationUpStart = 108,
        SimElevationUpStop = 109,
        SimElevationDownStart = 110,
        SimElevationDownStop = 111,
        Default = 112,
        RateDecrement = 113,
        BoomInc = 114,
        BoomDec = 115,
        NUDAdd = 116,
        NUDSubtract = 117,
        Input1 = 118,
        Input2 = 119,
        Input3 = 120,
        Input4 = 121,
        Input5 = 122,
        Input6 = 123,
        /// <summary>
        /// Input names do not follow their numbers: Input8 is 124 while Input7 is 126, and similar
        /// swaps recur below, so look members up by name.
        /// </summary>
        Input8 = 124,
        Input9 = 125,
        Input7 = 126,
        Input11 = 127,
        Input10 = 128,
        Input12 = 129,
        Input13 = 130,
        Input15 = 131,
        Input14 = 132,
        Input16 = 133,
        Input17 = 134,
        Input18 = 135,
        Input20 = 136,
        Input19 = 137,
        Input21 = 138,
        Input100 = 139,
        Input101 = 140,
        Input102 = 141,
        Input103 = 142,
        Input104 = 143,
        Input105 = 144,
        Input106 = 145,
        Input107 = 146,
        Input108 = 147,
        Input109 = 148,
        Input110 = 149,
        Input111 = 150,
        Input22 = 151,
        Input23 = 152,
        Input25 = 153,
        Input24 = 154,
        /// <summary>
        /// Nothing and NoAction are both aliases of None (0).
        /// </summary>
        Nothing = None,
        NoAction = None
    }

}
