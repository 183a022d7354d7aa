using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Falcon.CustomControls.Properties;
using System;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        #region METHODS
        /// <summary>
        /// This maps an encoder event name to its enum value by comparing against each member's
        /// ToName() text. The match is exact and case-sensitive. Any unmatched name returns NONE,
        /// and a null parameter throws on ToString().
        /// </summary>
        private E_EncoderEvent GetEncoderEventEventEnum(object parameter)
        {
            // Every check calls parameter.ToString() again. The first check that matches wins, so
            // two members that share a ToName() text would always resolve to the one tested
            // earlier.
            if (parameter.ToString().Equals(E_EncoderEvent.SpeedController.ToName()))
                return E_EncoderEvent.SpeedController;

            if (parameter.ToString().Equals(E_EncoderEvent.TankFourSelect.ToName()))
                return E_EncoderEvent.TankFourSelect;

            if (parameter.ToString().Equals(E_EncoderEvent.TankOneSelect.ToName()))
                return E_EncoderEvent.TankOneSelect;

            if (parameter.ToString().Equals(E_EncoderEvent.TankThreeSelect.ToName()))
                return E_EncoderEvent.TankThreeSelect;

            if (parameter.ToString().Equals(E_EncoderEvent.TankTwoSelect.ToName()))
                return E_EncoderEvent.TankTwoSelect;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeFourController.ToName()))
                return E_EncoderEvent.VolumeFourController;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeFourSelect.ToName()))
                return E_EncoderEvent.VolumeFourSelect;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeOneController.ToName()))
                return E_EncoderEvent.VolumeOneController;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeOneSelect.ToName()))
                return E_EncoderEvent.VolumeOneSelect;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeThreeController.ToName()))
                return E_EncoderEvent.VolumeThreeController;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeThreeSelect.ToName()))
                return E_EncoderEvent.VolumeThreeSelect;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeTwoController.ToName()))
                return E_EncoderEvent.VolumeTwoController;

            if (parameter.ToString().Equals(E_EncoderEvent.VolumeTwoSelect.ToName()))
                return E_EncoderEvent.VolumeTwoSelect;

            // NONE doubles as the "not found" result, so a caller cannot tell an unknown name
            // apart from an explicit NONE.
            return GetEnumByName(parameter.ToString(), E_EncoderEvent.None);
        }

        /// <summary>
        /// This maps a momentary event name to its enum value by exact, case-sensitive comparison
        /// with each member's ToName(). Unknown names return NONE, and a null parameter throws.
        /// </summary>
        private E_MomentaryEvent GetMomentaryEventEnum(object parameter)
        {
            if (parameter.ToString().Equals(E_MomentaryEvent.AB_Group_Select.ToName()))
                return E_MomentaryEvent.AB_Group_Select;

            if (parameter.ToString().Equals(E_MomentaryEvent.AB_Master_Auto_Manual.ToName()))
                return E_MomentaryEvent.AB_Master_Auto_Manual;

            if (parameter.ToString().Equals(E_MomentaryEvent.AB_Turn_Compensation_Off.ToName()))
                return E_MomentaryEvent.AB_Turn_Compensation_Off;

            if (parameter.ToString().Equals(E_MomentaryEvent.AB_Turn_Compensation_On.ToName()))
                return E_MomentaryEvent.AB_Turn_Compensation_On;

            if (parameter.ToString().Equals(E_MomentaryEvent.AutoDropSize_Decrement.ToName()))
                return E_MomentaryEvent.AutoDropSize_Decrement;

            if (parameter.ToString().Equals(E_MomentaryEvent.AutoDropSize_Increment.ToName()))
                return E_MomentaryEvent.AutoDropSize_Increment;

            if (parameter.ToString().Equals(E_MomentaryEvent.Boom_Height.ToName()))
                return E_MomentaryEvent.Boom_Height;

            if (parameter.ToString().Equals(E_MomentaryEvent.CAB_FAN_High_Speed.ToName()))
                return E_MomentaryEvent.CAB_FAN_High_Speed;

            if (parameter.ToString().Equals(E_MomentaryEvent.CAB_FAN_Low_Speed.ToName()))
                return E_MomentaryEvent.CAB_FAN_Low_Speed;

            if (parameter.ToString().Equals(E_MomentaryEvent.Centerline.ToName()))
                return E_MomentaryEvent.Centerline;

            if (parameter.ToString().Equals(E_MomentaryEvent.Click_Left_Engage.ToName()))
                return E_MomentaryEvent.Click_Left_Engage;

            if (parameter.ToString().Equals(E_MomentaryEvent.GoogleMap_SelectedVehicleCenter.ToName()))
                return E_MomentaryEvent.GoogleMap_SelectedVehicleCenter;

            if (parameter.ToString().Equals(E_MomentaryEvent.GoogleMap_SendGpsToBlackFalcon.ToName()))
                return E_MomentaryEvent.GoogleMap_SendGpsToBlackFalcon;

            if (parameter.ToString().Equals(E_MomentaryEvent.INT_SCREEN_ResetScreensKey.ToName()))
                return E_MomentaryEvent.INT_SCREEN_ResetScreensKey;

            if (parameter.ToString().Equals(E_MomentaryEvent.INT_SCREEN_TogglePageOne.ToName()))
                return E_MomentaryEvent.INT_SCREEN_TogglePageOne;

            if (parameter.ToString().Equals(E_MomentaryEvent.INT_SCREEN_TogglePageThree.ToName()))
                return E_MomentaryEvent.INT_SCREEN_TogglePageThree;

            if (parameter.ToString().Equals(E_MomentaryEvent.INT_SCREEN_TogglePageTwo.ToName()))
                return E_MomentaryEvent.INT_SCREEN_TogglePageTwo;

            if (parameter.ToString().Equals(E_MomentaryEvent.LEFT_JOY.ToName()))
                return E_MomentaryEvent.LEFT_JOY;

            if (parameter.ToString().Equals(E_MomentaryEvent.Left_Side_Nudge.ToName()))
                return E_MomentaryEvent.Left_Side_Nudge;

            if (parameter.ToString().Equals(E_MomentaryEvent.Mark.ToName()))
                return E_MomentaryEvent.Mark;

            if (parameter.ToString().Equals(E_MomentaryEvent.NOZZLE_AvailableNozzleDecrement.ToName()))
                return E_MomentaryEvent.NOZZLE_AvailableNozzleDecrement;

            if (parameter.ToString().Equals(E_MomentaryEvent.NOZZLE_AvailableNozzleIncrement.ToName()))
                return E_MomentaryEvent.NOZZLE_AvailableNozzleIncrement;

            if (parameter.ToString().Equals(E_MomentaryEvent.NOZZLE_SelectedNozzleDecrement.ToName()))
                return E_MomentaryEvent.NOZZLE_SelectedNozzleDecrement;

            if (parameter.ToString().Equals(E_MomentaryEvent.NOZZLE_SelectedNozzleIncrement.ToName()))
                return E_MomentaryEvent.NOZZLE_SelectedNozzleIncrement;

            if (parameter.ToString().Equals(E_MomentaryEvent.NOZZLE_TurnOffCompensation.ToName()))
                return E_MomentaryEvent.NOZZLE_TurnOffCompensation;

            if (parameter.ToString().Equals(E_MomentaryEvent.RIGHT_JOY.ToName()))
                return E_MomentaryEvent.RIGHT_JOY;

            if (parameter.ToString().Equals(E_MomentaryEvent.Right_Side_Nudge.ToName()))
                return E_MomentaryEvent.Right_Side_Nudge;

            if (parameter.ToString().Equals(E_MomentaryEvent.Select_Next_Group.ToName()))
                return E_MomentaryEvent.Select_Next_Group;

            // NONE is matched by name here, but it would also be the result for an unknown name,
            // so this check makes no difference to what is returned.
            if (parameter.ToString().Equals(E_MomentaryEvent.NONE.ToName()))
                return E_MomentaryEvent.NONE;

            // The preset keys are tested in descending order. Only the name decides the match, so
            // the order matters only if two ToName() texts coincide.
            if (parameter.ToString().Equals(E_MomentaryEvent.PRESET_Key_5.ToName()))
                return E_MomentaryEvent.PRESET_Key_5;

            if (parameter.ToString().Equals(E_MomentaryEvent.PRESET_Key_4.ToName()))
                return E_MomentaryEvent.PRESET_Key_4;

            if (parameter.ToString().Equals(E_MomentaryEvent.PRESET_Key_2.ToName()))
                return E_MomentaryEvent.PRESET_Key_2;

            if (parameter.ToString().Equals(E_MomentaryEvent.PRESET_Key_3.ToName()))
                return E_MomentaryEvent.PRESET_Key_3;

            if (parameter.ToString().Equals(E_MomentaryEvent.PRESET_Key_1.ToName()))
                return E_MomentaryEvent.PRESET_Key_1;

            if (parameter.ToString().Equals(E_MomentaryEvent.PRESET_Key_0.ToName()))
                return E_MomentaryEvent.PRESET_Key_0;

            if (parameter.ToString().Equals(E_MomentaryEvent.SimLeft.ToName()))
                return E_MomentaryEvent.SimLeft;

            if (parameter.ToString().Equals(E_MomentaryEvent.SimRight.ToName()))
                return E_MomentaryEvent.SimRight;

            // This is the fallback for any name not listed above, including one that differs from
            // a listed name only in letter case.
            return E_MomentaryEvent.NONE;
        }

        /// <summary>
        /// This maps a hotkey name to its enum value by exact, case-sensitive comparison with each
        /// member's ToName(). The else-if chain behaves like the plain ifs above because each
        /// branch returns. Unknown names return NONE, and a null parameter throws.
        /// </summary>
        private E_Hotkeys GetHotKeyEnum(object parameter)
        {
            // The BUMPERTrainA coverage names are checked before the plain CoverageSens names.
            // Since the comparison is exact equality, an unprefixed name never matches a prefixed
            // member.
            if (parameter.ToString().Equals(
                E_Hotkeys.BUMPER_BmpColorSensorDisable.ToName()))
            {
                return E_Hotkeys.BUMPER_BmpColorSensorDisable;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.BUMPERTrainA_BmpColorSensorSwathCO.ToName()))
            {
                return E_Hotkeys.BUMPERTrainA_BmpColorSensorSwathCO;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.BUMPERTrainA_BmpColorSensorSwathCU.ToName()))
            {
                return E_Hotkeys.BUMPERTrainA_BmpColorSensorSwathCU;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.BUMPERTrainA_CoverageSensCenter.ToName()))
            {
                return E_Hotkeys.BUMPERTrainA_CoverageSensCenter;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.BUMPERTrainA_CoverageSensLeftIn.ToName()))
            {
                return E_Hotkeys.BUMPERTrainA_CoverageSensLeftIn;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.BUMPERTrainA_CoverageSensLeftOut.ToName()))
            {
                return E_Hotkeys.BUMPERTrainA_CoverageSensLeftOut;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.BUMPERTrainA_CoverageSensRightIn.ToName()))
            {
                return E_Hotkeys.BUMPERTrainA_CoverageSensRightIn;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.BUMPERTrainA_CoverageSensRightOut.ToName()))
            {
                return E_Hotkeys.BUMPERTrainA_CoverageSensRightOut;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.Click_Center.ToName()))
            {
                return E_Hotkeys.Click_Center;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.Click_Left_Disengage.ToName()))
            {
                return E_Hotkeys.Click_Left_Disengage;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.Click_Right_Disengage.ToName()))
            {
                return E_Hotkeys.Click_Right_Disengage;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.Click_Right_Engage.ToName()))
            {
                return E_Hotkeys.Click_Right_Engage;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensAllValve.ToName()))
            {
                return E_Hotkeys.CoverageSensAllValve;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensCenter.ToName()))
            {
                return E_Hotkeys.CoverageSensCenter;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensLeftIn.ToName()))
            {
                return E_Hotkeys.CoverageSensLeftIn;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensLeftOut.ToName()))
            {
                return E_Hotkeys.CoverageSensLeftOut;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensOff.ToName()))
            {
                return E_Hotkeys.CoverageSensOff;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensRightIn.ToName()))
            {
                return E_Hotkeys.CoverageSensRightIn;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensRightOut.ToName()))
            {
                return E_Hotkeys.CoverageSensRightOut;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensTankA.ToName()))
            {
                return E_Hotkeys.CoverageSensTankA;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensTankB.ToName()))
            {
                return E_Hotkeys.CoverageSensTankB;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensTankC.ToName()))
            {
                return E_Hotkeys.CoverageSensTankC;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.CoverageSensTankD.ToName()))
            {
                return E_Hotkeys.CoverageSensTankD;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_CovOverlay.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_CovOverlay;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_DiagScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_DiagScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_FlowScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_FlowScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_MasterSw.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_MasterSw;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_RateScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_RateScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_SummaryScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_SummaryScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_TankAScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_TankAScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_TankBScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_TankBScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_TankCScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_TankCScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_TankDScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_TankDScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_TurnScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_TurnScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.INT_SCREEN_VehicleScreen.ToName()))
            {
                return E_Hotkeys.INT_SCREEN_VehicleScreen;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_AggregateControllerIncrement.ToName()))
            {
                return E_Hotkeys.MASTER_AggregateControllerIncrement;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_Decrement_10_MPH.ToName()))
            {
                return E_Hotkeys.MASTER_Decrement_10_MPH;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_Decrement_1_MPH.ToName()))
            {
                return E_Hotkeys.MASTER_Decrement_1_MPH;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_DisablePrimaryAlternateValves.ToName()))
            {
                return E_Hotkeys.MASTER_DisablePrimaryAlternateValves;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_EnablePrimaryAlternateValves.ToName()))
            {
                return E_Hotkeys.MASTER_EnablePrimaryAlternateValves;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_Manual.ToName()))
            {
                return E_Hotkeys.MASTER_Manual;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_ModeToggle.ToName()))
            {
                return E_Hotkeys.MASTER_ModeToggle;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_NewChemical.ToName()))
            {
                return E_Hotkeys.MASTER_NewChemical;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_NewVehicle.ToName()))
            {
                return E_Hotkeys.MASTER_NewVehicle;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_NOZZLE_AvailableNozzleDecrement.ToName()))
            {
                return E_Hotkeys.MASTER_NOZZLE_AvailableNozzleDecrement;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_NOZZLE_AvailableNozzleIncrement.ToName()))
            {
                return E_Hotkeys.MASTER_NOZZLE_AvailableNozzleIncrement;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_NOZZLE_HoldComp.ToName()))
            {
                return E_Hotkeys.MASTER_NOZZLE_HoldComp;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_NOZZLE_SelectedNozzleDecrement.ToName()))
            {
                return E_Hotkeys.MASTER_NOZZLE_SelectedNozzleDecrement;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_NOZZLE_SelectedNozzleIncrement.ToName()))
            {
                return E_Hotkeys.MASTER_NOZZLE_SelectedNozzleIncrement;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_RateDecrement.ToName()))
            {
                return E_Hotkeys.MASTER_RateDecrement;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_RateIncrement.ToName()))
            {
                return E_Hotkeys.MASTER_RateIncrement;
            }

            else if (parameter.ToString().Equals(
                E_Hotkeys.MASTER_SectionMasterOff.ToName()))
            {
                return E_Hotkeys.MASTER_SectionMasterOff;
            }

            // Any name not in the chain, including every hotkey member that is not listed here,
            // maps to NONE.
            return E_Hotkeys.NONE;
        }
        
        // DropdownSelectionTabsDialogShow belongs to another program: _falcon, SavedParameters, the
        // themes and these DropdownSelectionTabsDialog members exist nowhere, so it is left out of the
        // build (see README). The three Get…Enum mappers above are built.
#if false
        /// <summary>
        /// This method is async void because it is fired from the UI and nothing awaits it. An
        /// exception thrown inside the callback is not returned to the caller.
        /// </summary>
        public async void DropdownSelectionTabsDialogShow(
            E_SelectionTabDialogType dialogType, int number)
        {
            // A new dialog is created on every call, so no selection state carries over between
            // openings.
            var inputDialog = new DropdownSelectionTabsDialog();

            LightTheme lightTheme = new LightTheme();
            LightAgTheme lightAgTheme = new LightAgTheme();
           
            inputDialog.changeTheme(lightTheme);
            inputDialog.changeTheme(lightAgTheme);

            // This preselects the entries for the given dialog type and slot. It runs before the
            // callback is attached, so the callback sees the dialog already prepared.
            inputDialog.SelectItems(dialogType, number);

            // The dialog is shown below. This callback runs only when the dialog invokes
            // InitDataContext, and it receives the dialog's view model as instance; the method
            // itself returns before the operator has picked anything.
            inputDialog.InitDataContext = async (instance) =>
            {
                // The dialog is hidden first, then MessageResult and the selected strings are read,
                // so they reflect the operator's choice and not the defaults set by SelectItems.
                await DialogCoordinator.Instance.HideMetroDialogAsync(
                    this, inputDialog);

                // A result that does not match the dialog type (for example a cancel, or a Mute
                // result on a Controller dialog) falls through both inner checks, so nothing is
                // changed or saved.
                var result = instance.MessageResult;

                // The outer switch uses the dialogType captured when the method was called, not
                // anything the dialog reports, so the result must belong to the same kind of
                // dialog.
                switch (dialogType)
                {
                    case E_SelectionTabDialogType.Controller:
                        if (result ==
                            E_SelectionTabDialogMessageResult.Controller_Text)
                        {
                            // The number selects which slot receives the choice. 0 is speed
                            // control, 1 to 4 are the tank selects and 5 to 8 are the volume
                            // controllers. Any other number leaves every setting unchanged.
                            // Callers must pass the same number they passed to SelectItems above.
                            switch (number)
                            {
                                case 0: // Speed Control
                                    _falcon.SelectedSpeedControlName =
                                        instance.SelectedControllerString;

                                    // The in-memory value is written first and then copied into
                                    // the settings, so both always hold the same string after this
                                    // case.
                                    SavedParameters.Default.
                                            Falcon_SelectedSpeedControlName =
                                        _falcon.SelectedSpeedControlName;

                                    // Save persists the change to the user settings file at once.
                                    // Without it, the choice would last only for the current
                                    // session.
                                    SavedParameters.Default.Save();

                                    break;

                                case 1: // Tank1
                                    _falcon.Tank.Select1Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Tank1Select1Name =
                                        _falcon.Tank.Select1Name;

                                    SavedParameters.Default.Save();

                                    break;
                                
                                case 2: // Tank2
                                    _falcon.Tank.Select2Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Tank2Select2Name =
                                        _falcon.Tank.Select2Name;

                                    SavedParameters.Default.Save();

                                    break;
                                
                                case 3: // Tank3
                                    _falcon.Tank.Select3Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Tank3Select3Name =
                                        _falcon.Tank.Select3Name;

                                    SavedParameters.Default.Save();

                                    break;
                                
                                case 4: // Tank4
                                    _falcon.Tank.Select4Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Tank4Select4Name =
                                        _falcon.Tank.Select4Name;

                                    SavedParameters.Default.Save();

                                    break;
                                // Volume slots start at 5, so Volume 1 is number 5 and Volume 4 is
                                // number 8. They are offset by the four tank slots plus the speed
                                // slot.
                                case 5: // Volume 1
                                    _falcon.Volume.Controller1Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Volume1Controller1Name =
                                        _falcon.Volume.Controller1Name;

                                    SavedParameters.Default.Save();

                                    break;
                                case 6: // Volume 2
                                    _falcon.Volume.Controller2Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Volume2Controller2Name =
                                        _falcon.Volume.Controller2Name;

                                    SavedParameters.Default.Save();

                                    break;
                                case 7: // Volume 3
                                    _falcon.Volume.Controller3Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Volume3Controller3Name =
                                        _falcon.Volume.Controller3Name;

                                    SavedParameters.Default.Save();

                                    break;
                                case 8: // Volume 4
                                    _falcon.Volume.Controller4Name =
                                        instance.SelectedControllerString;

                                    SavedParameters.Default.
                                            Falcon_Volume4Controller4Name =
                                        _falcon.Volume.Controller4Name;

                                    SavedParameters.Default.Save();

                                    break;
                            }

                            // This break leaves the outer switch once a controller was handled.
                            // The break after the if covers a result that did not match.
                            break;
                        }

                        break;

                    // Mute numbering is separate from controller numbering. Here 0 is the tank
                    // mute and 1 is the volume mute, so the same number means a different slot
                    // depending on dialogType.
                    case E_SelectionTabDialogType.Mute:
                        if (result == E_SelectionTabDialogMessageResult.
                                Mute_Hotkeys)
                        {
                            switch (number)
                            {
                                case 0: // Tank
                                    _falcon.Tank.MuteName =
                                        instance.SelectedMuteString;

                                    SavedParameters.Default.
                                            Falcon_TankMuteName =
                                        _falcon.Tank.MuteName;

                                    SavedParameters.Default.Save();

                                    break;
                                // There is a single volume mute setting. Only number 1 reaches it,
                                // and numbers above 1 are ignored.
                                case 1: // Volume 1
                                    _falcon.Volume.MuteName =
                                        instance.SelectedMuteString;

                                    SavedParameters.Default.
                                            Falcon_VolumeMuteName =
                                        _falcon.Volume.MuteName;

                                    SavedParameters.Default.Save();

                                    break;
                            }

                            break;
                        }

                        break;
                }
            };

            DialogCoordinator.Instance.ShowMetroDialogAsync(this, inputDialog);
        }
#endif
        #endregion
    }
}
