/*
 * Shows the current spreader type as a translated label and opens a selection dialog for changing
 * it. The constructor subscribes UpdateDisplay to DevicesSpreaderSetupViewUpdateEvent, so the
 * label is rebuilt from MainControlService whenever that event is published. SpreaderCommand opens
 * the dialog with five type names and the current type.
 */
using Prism.Commands;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Collections.Generic;
using System.Windows.Input;
using TranslationSource = Fentenor.Languages.TranslationSource;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class SpreaderSetupViewModel : CustomViewModelBase
    {
        private string _spreaderText;
        public string SpreaderText
        {
            get { return _spreaderText; }
            set { SetProperty(ref _spreaderText, value); }
        }

        public SpreaderSetupViewModel()
        {
            EventAggregator.GetEvent<DevicesSpreaderSetupViewUpdateEvent>()
                .Subscribe(UpdateDisplay);

            IntializeCommands();
            // Fills SpreaderText once at construction; later refreshes come only from the event.
            UpdateDisplay();
        }

        public ICommand SpreaderCommand { get; private set; }

        private void IntializeCommands()
        {
            // Whether the button is enabled is decided by SetupsGlobalMethods.CanExecute, not by
            // this view model.
            SpreaderCommand = new DelegateCommand(SpreaderMethod, SetupsGlobalMethods.CanExecute);
        }

        private void SpreaderMethod()
        {

            var displayChoices = SetupsGlobalMethods.ConvertToObservableCollection(
            new List<string>
            {
                E_SpreaderType.Industrial.ToName(),
                E_SpreaderType.Aerial.ToName(),
                E_SpreaderType.None.ToName(),
                E_SpreaderType.Granular.ToName(),
                E_SpreaderType.Liquid.ToName()
            }, false);

            // Converted with the same ToName as the list entries, so it can match one of them.
            string displayChoice = MainControlService.DevicesSpreaderModel.SpreaderType.ToName();
            ShowSelectionDialog(E_SelectionDialogType.DevicesSpreaderType, TranslationSource.Instance["Dialog_Title_SpreaderType"], displayChoice,
                                displayChoices, -1, 3, true);
        }

        private void UpdateDisplay()
        {
            // The text is the translated label, a colon and a space, then the type name.
            SpreaderText = TranslationSource.Instance["FlowControl_Text_Spreader"] + ": " + MainControlService.DevicesSpreaderModel.SpreaderType.ToName();
        }
    }
}
