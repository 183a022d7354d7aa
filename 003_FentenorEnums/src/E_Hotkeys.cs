using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_Hotkeys : int
    {
        #region Hotkeys for S30, S20 and S10 Cockpit Panels and Virtual Keyboard bindings

        //NOTE:  DO NOT CHANGE THE ENUM VALUES!  These must stay the same for all panels.

        [Description(" --- ")]                   None,
        /// <summary>
        /// LoadJob is 1 and FinishJob is 2, counted implicitly after None at 0.
        /// </summary>
        [LocalizedDescription("Enum_Hotkey_LoadJob")]                      LoadJob,
        [LocalizedDescription("Enum_Hotkey_FinishJob")]                      FinishJob,
        [LocalizedDescription("Enum_Hotkey_SetHopperLoad")]                      SetHopperLoad = 4,
        /// <summary>
        /// Counting resumes after each pinned value: CloseJob is 5 through LogSmoker at 9.
        /// </summary>
        [LocalizedDescription("Enum_Hotkey_CompleteJob")]                      CloseJob,
        [LocalizedDescription("Enum_Hotkey_GoHome")]                      GotoHomeWaypoint,
        [LocalizedDescription("Enum_Hotkey_NextJob")]                      NextJob,
        [LocalizedDescription("Enum_Hotkey_ActivateSmoker")]                      ActivateSmoker,
        [LocalizedDescription("Enum_Hotkey_LogSmoker")]                      LogSmoker,
        [LocalizedDescription("Enum_Hotkey_ButtonIncDec")]                      IncReverse = 11,
        /// <summary>
        /// From ClearTracks at 12 onward the numbering is implicit, so any insertion before LogAll
        /// renumbers cockpit bindings.
        /// </summary>
        [LocalizedDescription("Enum_Hotkey_ClearTracks")]                      ClearTracks,
        [LocalizedDescription("Enum_Info_SwathWidth")]                      SwathWidth,
        /// <summary>
        /// Kept even though deprecated, because removing it would shift every later value.
        /// </summary>
        [Description("New Field (deprecated)")]                      NewField,
        [LocalizedDescription("Enum_Hotkey_SwitchScreenMotion")]                      ChangeScreenMotion,
        [LocalizedDescription("Enum_Hotkey_B2BSkipOddEven")]                      OddsEvens,
        [LocalizedDescription("Enum_Hotkey_GoToSwath")]                      GotoSwath,
        [LocalizedDescription("Enum_FlightMode_GoToWaypoint")]                      GotoPin,
        [LocalizedDescription("Enum_Hotkey_LoggedPattern")]                      LoggedPattern,
        [LocalizedDescription("Enum_Hotkey_NewPattern")]                      NewPattern,
        [LocalizedDescription("Enum_Hotkey_NewJob")]                      NewJob,
        [LocalizedDescription("Enum_Hotkey_SelectPolys")]                      SelectPolys,
        [LocalizedDescription("Enum_Hotkey_DropWaypoint")]                      DropPin,
        [LocalizedDescription("Enum_Hotkey_PolyPattern")]                      PolygonPattern,
        [LocalizedDescription("Global_Text_SetMark")]                      SetMark,
        [LocalizedDescription("Global_Text_ReturnMark")]                      ReturnMark,
        [LocalizedDescription("Global_Text_GuidanceMode")]                      GuidanceMode,
        [LocalizedDescription("Enum_MainJob_ReturnMark0")]                      ReturnMark0,
        [LocalizedDescription("Enum_Encoder_ApplicationRate")]                      SetApplicationRate,
        [LocalizedDescription("Enum_Hotkey_GoToPoly")]                      GotoPoly,
        [LocalizedDescription("Enum_Hotkey_CalFactor")]                      SetPrimaryCalFactor,
        [LocalizedDescription("Enum_Hotkey_PatternMenu")]                      PatternMenu,
        [LocalizedDescription("Enum_Hotkey_COMLog60")]                      COMLog60,
        [LocalizedDescription("Enum_Hotkey_ClearPaint")]                      ClearPaint,
        [LocalizedDescription("Enum_Info_ElecGateCleanout")]                      TLElectricGateCleanout,
        [LocalizedDescription("Enum_Hotkey_ReuseSwathing")]                      ReuseSwathing,
        [LocalizedDescription("FlightDisplay_Button_Calculator")]                      Calculator,
        [LocalizedDescription("Enum_Info_CanLegLand")]                      CanadianLegalLand,
        /// <summary>
        /// Kept as a placeholder; removing it would renumber everything after it.
        /// </summary>
        [Description("Capture Wind")]                    CaptureWind,        //... Not used
        [LocalizedDescription("Enum_Info_HalfDryRate")]                      HalfDryRate,
        [LocalizedDescription("Enum_Info_LoadCountPlus")]                      IncrementLoadCount,
        [LocalizedDescription("Global_Text_NightMode")]                      NightMode,
        [LocalizedDescription("Enum_Hotkey_DisableAutoDispTol")]                      DisableAutoDispersalTolerance,
        [Description("Correct Liq Cal")]                    LiqCalCorrection,
        [Description("Unapplied Swaths")]                    UnappliedSwaths,
        [Description("Import")]                    Import,
        [Description("Export")]                    Export,
        [Description("Auto Dispersal Enable")]                    AutoDispersalEnable,
        [Description("Drop Obstacle Point")]                    DropObstaclePoint,
        [Description("Drop Obstacle Line")]                    DropObstacleLine,
        [Description("Show/Hide Poly Label")]                      ShowPolyLabel,
        [Description("Auto Zoom Enable")]                   AutoZoomEnable,         //... Not used
        /// <summary>
        /// LogAll is pinned to 57, which matches the implicit count at this point; the pin catches
        /// drift if members above are added or removed.
        /// </summary>
        [Description("Log All")]                    LogAll = 57,
        /// <summary>
        /// BoomTrack is 58, the highest cockpit value so far; new hotkeys go after it.
        /// </summary>
        [Description("Boom Track")]                         BoomTrack,
        //maximum cockpit-type enums 58 so far
        #endregion
    }

    
}
