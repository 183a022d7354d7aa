/*
 * Drives the flow-control screen used when the flow mode is None, exposing a label and a command
 * that opens a flow-mode selection dialog. The constructor subscribes UpdateDisplay to an update
 * event, builds the command, then calls UpdateDisplay once, so the label is set at creation and
 * again on each event. The command handler builds the choice list from unlock and visibility flags
 * on MainControlService.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    class FlowControlNoneViewModel : CustomViewModelBase
    {
        private string _flowControlModeText;

        public FlowControlNoneViewModel()
        {
            EventAggregator.GetEvent<ApplicationFlowControlNoneViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            // Initial refresh, so the label is filled even if the update event is never published.
            UpdateDisplay();
        }

        public string FlowControlModeText
        {
            get
            {
                return this._flowControlModeText;
            }

            set
            {
                // SetProperty raises change notification so bound views refresh the label.
                SetProperty(ref this._flowControlModeText, value);
            }
        }

        public ICommand FlowControlModeCommand { get; private set; }

        private void IntializeCommands()
        {
            FlowControlModeCommand = new DelegateCommand<object>(FlowControlModeMethod, SetupsGlobalMethods.CanExecute);
        }

        private void FlowControlModeMethod(object parameter)
        {
            List<string> openList = new List<string>();

            // Dry modes need both the FalconPro unlock and their visibility flag, while liquid
            // modes need only visibility; with FalconPro off and every flag on, the list is
            // Liquid_Pressure, Liquid_Rate.
            if(MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryGate)
            {
                openList.Add(E_FlowMode.Dry_Gate.ToName());
            }

            if (MainControlService.AdvancedUnlocksModel.FalconPro && MainControlService.AdvancedVisibilityModel.ControlModeDryMetered)
            {
                openList.Add(E_FlowMode.DryMetered.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquid)
            {
                openList.Add(E_FlowMode.Liquid_Pressure.ToName());
            }

            if (MainControlService.AdvancedVisibilityModel.ControlModeLiquidDual)
            {
                openList.Add(E_FlowMode.Liquid_Rate.ToName());
            }

            ObservableCollection<string> setList = SetupsGlobalMethods.ConvertToObservableCollection(openList, true);
            // None is appended after conversion, so the dialog offers it even when no other mode
            // qualifies.
            setList.Add(E_FlowMode.None.ToName());
            // None is passed as the dialog's info value.
            string info = E_FlowMode.None.ToName();
            ShowSelectionDialog(E_SelectionDialogType.FlowControlMode, TranslationSource.Instance["Dialog_Title_ApplicationMode"], info, setList, -1);
        }

        private void UpdateDisplay()
        {
            ErrorCheck();
            SetUIControlsVisibility();
            // The label always names None.
            FlowControlModeText = TranslationSource.Instance["FlowControl_Text_FlowMode"] + ": " + E_FlowMode.None.ToName();
        }

        private void ErrorCheck()
        {
        }

        private void SetUIControlsVisibility()
        {
        }
    }
}
