/*
 * After a dropdown selection dialog is submitted, hides it and, unless it was cancelled, writes
 * the chosen value into one slot of the active configuration model picked by the dialog type.
 * Display, hotkey and lightbar selections replace one list element indexed by number. Momentary
 * input selections are instead turned into a pair of E_MomentaryEventAction values, and number
 * picks which physical button receives them. Every applied branch ends by passing the whole edited
 * model, with true, to the matching MainControlService change method, so the mutation always comes
 * before that notification.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using CommonServiceLocator;
using Fentenor.Enums;
using Fentenor.Languages;
using System.Windows;
using Fentenor.Plugin.Infrastructure.Base;
using System.Windows.Media;
using System.Windows.Controls;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Object = System.Object;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Being async void, callers cannot await this handler, and an exception raised after the
        /// hide step is not caught here. The meaning of number depends on dialogType: a list index
        /// for the display, hotkey and lightbar cases, and an E_MomentaryInputButton value for the
        /// momentary case.
        /// </summary>
        private async void HandleDialogSubmission(DropdownSelectionTabsDialogViewModel instance, DropdownSelectionTabsDialog inputDialog, E_SelectionTabDialogType dialogType, int number)
        {
            // The empty catch swallows any failure from hiding the dialog, so the selection is
            // still applied even when hiding throws.
            try
            {
                // The model changes below run only after this hide task has finished or faulted.
                await DialogCoordinator.HideMetroDialogAsync(this, inputDialog); //Hide The Dialog!
            }
            catch
            {
            }

            // A cancelled dialog only gets hidden; no model is touched and no change method is
            // called.
            if (!instance.Cancel)
            {
                // A dialog type with no matching case falls through the switch and leaves every
                // model unchanged.
                switch (dialogType)
                {
                    case E_SelectionTabDialogType.DisplayLeft:
                        // SelectedData is converted by GetLeftScreenDisplayEnum and stored in slot
                        // number of the active display's left button list.
                        MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[number] = GetLeftScreenDisplayEnum(instance.SelectedData);
                        // The model is passed back only after the slot has been written, so
                        // whatever handles the change sees the new value.
                        MainControlService.DisplayScreenDisplaysChange(MainControlService.DisplayDisplaysModel, true);
                        break;
                    case E_SelectionTabDialogType.DisplayTop:
                        // Same pattern as the left list, but for the top list and converted with
                        // GetTopScreenDisplayEnum.
                        MainControlService.DisplayDisplaysModel.ActiveDisplay().TopDisplayList[number] = GetTopScreenDisplayEnum(instance.SelectedData);
                        MainControlService.DisplayScreenDisplaysChange(MainControlService.DisplayDisplaysModel, true);
                        break;
                    case E_SelectionTabDialogType.HotKeySelection:
                        // The hotkey is written two levels deep, on the active page of the active
                        // paged set, so number indexes only that page's HotKeys.
                        MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().ActiveHotKeyPage().HotKeys[number] = GetHotKeyEnum(instance.SelectedData);
                        MainControlService.DisplayHotKeysChange(MainControlService.DisplayHotKeysModel, true);
                        break;
                    case E_SelectionTabDialogType.LightbarMatrixSelection:
                        // The matrix selection goes into the primary text list of the active
                        // lightbar display.
                        MainControlService.LightbarDisplaysModel.ActiveDisplay().TextDisplayList[number] = GetLightbarMatrixDisplayEnum(instance.SelectedData);
                        MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel, true);
                        break;
                    case E_SelectionTabDialogType.LightbarAlternateMatrixSelection:
                        // The alternate list uses the same conversion as the primary list, then
                        // the slot just written is read back and checked.
                        MainControlService.LightbarDisplaysModel.ActiveDisplay().AlternateTextForABList[number] = GetLightbarMatrixDisplayEnum(instance.SelectedData);
                        // SelectedFKeyText is not kept in the alternate list by this path: it is
                        // replaced with FKey8Text before the change is raised.
                        if (MainControlService.LightbarDisplaysModel.ActiveDisplay().AlternateTextForABList[number] == E_LightbarTextDisplay.SelectedFKeyText)
                        {
                            MainControlService.LightbarDisplaysModel.ActiveDisplay().AlternateTextForABList[number] = E_LightbarTextDisplay.FKey8Text;
                        }
                        // The change call comes after the possible substitution, so the
                        // substituted value is the one that gets reported.
                        MainControlService.LightbarDisplaysChange(MainControlService.LightbarDisplaysModel, true);
                        break;
                    case E_SelectionTabDialogType.MomentaryInputSelection:
                        {
                            // Both actions start as None, so a selection code that matches no case
                            // below leaves both as None.
                            var incrementDirectionText = E_MomentaryEventAction.None;
                            var incrementDirectionValue = E_MomentaryEventAction.None;

                            // The same converted selection is also stored unchanged as the
                            // button's event value further down, next to the derived actions.
                            var incButtonOutputSelection = GetMomentaryEventEnum(instance.SelectedData);
                            // The switch works on the enum's integer code. Codes 0 to 19 map the
                            // text action to Input(code+1) with a None value. For example, 9 gives
                            // Input10. Codes 23 to 27 map to Input(code-2), so 24 gives Input22.
                            // Codes -1, 20, 21 and 22 give None for both. Codes 1000 to 1005 fill
                            // both actions.
                            switch ((int)incButtonOutputSelection)
                            {
                                // Code -1 gives the same result as an unmatched code: None for
                                // both actions.
                                case -1: // do nothing
                                    incrementDirectionText = E_MomentaryEventAction.None;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;

                                case 0: // Manual Up
                                    incrementDirectionText = E_MomentaryEventAction.Input1;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 1: // Manual Down
                                    incrementDirectionText = E_MomentaryEventAction.Input2;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 2: // Manual Left
                                    incrementDirectionText = E_MomentaryEventAction.Input3;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 3: // Manual Right
                                    incrementDirectionText = E_MomentaryEventAction.Input4;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 4: // Manual Enter
                                    incrementDirectionText = E_MomentaryEventAction.Input5;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 5: // Manual Escape
                                    incrementDirectionText = E_MomentaryEventAction.Input6;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                // The case labels are not in numeric order, such as 7 and 8 before
                                // 6. In a C# switch the order of labels does not change which case
                                // is picked.
                                case 7: // Manual Slow Up
                                    incrementDirectionText = E_MomentaryEventAction.Input8;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 8: // Manual Slow Down
                                    incrementDirectionText = E_MomentaryEventAction.Input9;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 6: // Manual Alternate
                                    incrementDirectionText = E_MomentaryEventAction.Input7;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 10: // Master Drive Lock
                                    incrementDirectionText = E_MomentaryEventAction.Input11;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 9: // Product Per Min
                                    incrementDirectionText = E_MomentaryEventAction.Input10;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 11: // Manual On Off
                                    incrementDirectionText = E_MomentaryEventAction.Input12;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 12: // Sim On Off
                                    incrementDirectionText = E_MomentaryEventAction.Input13;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 14: // Test Pattern
                                    incrementDirectionText = E_MomentaryEventAction.Input15;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 13: // Prescription Activate
                                    incrementDirectionText = E_MomentaryEventAction.Input14;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 15: // Manual FKey
                                    incrementDirectionText = E_MomentaryEventAction.Input16;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 16: // Load Products
                                    incrementDirectionText = E_MomentaryEventAction.Input17;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 17: // Sensor Reset
                                    incrementDirectionText = E_MomentaryEventAction.Input18;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                // Codes 20, 21 and 22 deliberately give None for both actions,
                                // like -1. Their event value is still stored on the button below.
                                case 20: // Master Drive
                                    incrementDirectionText = E_MomentaryEventAction.None;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 22: // Lightbar Display
                                    incrementDirectionText = E_MomentaryEventAction.None;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 21: // Lightbar On Off
                                    incrementDirectionText = E_MomentaryEventAction.None;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 19: // Manual Fast Down
                                    incrementDirectionText = E_MomentaryEventAction.Input20;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 18: // Manual Fast Up
                                    incrementDirectionText = E_MomentaryEventAction.Input19;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;

                                // From this code on, the Input numbering shifts. Code 23 maps to
                                // Input21 instead of Input24, which continues after code 19's
                                // Input20.
                                case 23: // Auto Up Down
                                    incrementDirectionText = E_MomentaryEventAction.Input21;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;

                                // Codes 1000 to 1005 set both actions. For offset k = code - 1000,
                                // the text action is Input(100+2k) and the value action is
                                // Input(101+2k). For example, 1002 gives Input104 and Input105.
                                case 1000: // Inc MIO
                                    incrementDirectionText = E_MomentaryEventAction.Input100;
                                    incrementDirectionValue = E_MomentaryEventAction.Input101;
                                    break;
                                case 1001: // Dec MIO
                                    incrementDirectionText = E_MomentaryEventAction.Input102;
                                    incrementDirectionValue = E_MomentaryEventAction.Input103;
                                    break;
                                case 1002: // Int1 IA
                                    incrementDirectionText = E_MomentaryEventAction.Input104;
                                    incrementDirectionValue = E_MomentaryEventAction.Input105;
                                    break;
                                case 1003: // Int2 IA
                                    incrementDirectionText = E_MomentaryEventAction.Input106;
                                    incrementDirectionValue = E_MomentaryEventAction.Input107;
                                    break;
                                case 1004: // FM Up
                                    incrementDirectionText = E_MomentaryEventAction.Input108;
                                    incrementDirectionValue = E_MomentaryEventAction.Input109;
                                    break;
                                case 1005: // FM Down
                                    incrementDirectionText = E_MomentaryEventAction.Input110;
                                    incrementDirectionValue = E_MomentaryEventAction.Input111;
                                    break;

                                // This case carries on the code-2 mapping started at 23: 24 gives
                                // Input22.
                                case 24: // Prescription On Off
                                    incrementDirectionText = E_MomentaryEventAction.Input22;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 25: // Pass Selection
                                    incrementDirectionText = E_MomentaryEventAction.Input23;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                // Code 27 gives Input25 and code 26 below gives Input24; the case
                                // order here does not matter.
                                case 27: // Pre Tune
                                    incrementDirectionText = E_MomentaryEventAction.Input25;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;
                                case 26: // Async Arm Toggle
                                    incrementDirectionText = E_MomentaryEventAction.Input24;
                                    incrementDirectionValue = E_MomentaryEventAction.None;
                                    break;

                            }

                            // number is reused as a button identifier here rather than a list
                            // index. A value matching no listed button skips every assignment, but
                            // the change call below still runs.
                            switch ((E_MomentaryInputButton)number)
                            {
                                // Each button gets three writes in the same order: the event
                                // property receives the raw selection, the Up property receives
                                // incrementDirectionValue, and the Down property receives
                                // incrementDirectionText. For Manual Up (code 0), Down becomes
                                // Input1 and Up stays None. For code 1000, Down becomes Input100
                                // and Up becomes Input101.
                                case E_MomentaryInputButton.Increment:
                                    // ActiveDevicesInput() is called again for each property
                                    // rather than cached, so all three writes go to whatever it
                                    // returns at each call.
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().IncButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().IncrementInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().IncrementInputDown = incrementDirectionText;
                                    break;
                                // Same three-property pattern, applied to the decrement button's
                                // properties.
                                case E_MomentaryInputButton.Decrement:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().DecButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().DecrementInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().DecrementInputDown = incrementDirectionText;
                                    break;
                                // The top-hat directions use TH_-prefixed event properties but
                                // TopHat-prefixed Up and Down properties. The same triple is
                                // written for each direction.
                                case E_MomentaryInputButton.TopHatUp:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TH_UpButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatUpInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatUpInputDown = incrementDirectionText;
                                    break;
                                case E_MomentaryInputButton.TopHatRight:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TH_RightButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatRightInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatRightInputDown = incrementDirectionText;
                                    break;
                                case E_MomentaryInputButton.TopHatDown:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TH_DownButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatDownInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatDownInputDown = incrementDirectionText;
                                    break;
                                case E_MomentaryInputButton.TopHatLeft:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TH_LeftButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatLeftInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatLeftInputDown = incrementDirectionText;
                                    break;
                                // The center press of the top hat is handled as its own button,
                                // separate from the four directions.
                                case E_MomentaryInputButton.TopHatCenter:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TH_CenterButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatCenterInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().TopHatCenterInputDown = incrementDirectionText;
                                    break;
                                // The encoder center button follows the same event, Up and Down
                                // assignment.
                                case E_MomentaryInputButton.EncoderCenter:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().EncoderCenterButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().EncoderCenterInputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().EncoderCenterInputDown = incrementDirectionText;
                                    break;
                                // The COM input buttons get the same three assignments as the
                                // on-device buttons.
                                case E_MomentaryInputButton.COMIO1Input:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().COMIO1InputButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().COMIO1InputUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().COMIO1InputDown = incrementDirectionText;
                                    break;
                                case E_MomentaryInputButton.COMInput1:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().COMInput1ButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().COMInput1Up = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().COMInput1Down = incrementDirectionText;
                                    break;
                                // The flowmeter input is treated like the other momentary buttons:
                                // it gets the raw selection plus the two derived actions.
                                case E_MomentaryInputButton.FlowmeterInput:
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().FlowmeterButtonEvent = incButtonOutputSelection;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().FlowmeterUp = incrementDirectionValue;
                                    MainControlService.DevicesInputModel.ActiveDevicesInput().FlowmeterDown = incrementDirectionText;
                                    break;
                            }

                            // The device input change is raised once, after whichever button was
                            // written, and always inside the momentary case.
                            MainControlService.DevicesInputChange(MainControlService.DevicesInputModel, true);

                            // This break leaves the outer dialog-type switch; the inner button
                            // switch has already ended.
                            break;
                        }
                }
            }
        }
    }
}
