/*
 * Shows the current display language as text and opens a selection dialog for changing it. The
 * constructor subscribes UpdateDisplay to DisplayLanguageViewUpdateEvent, creates the command, and
 * then refreshes once, so LanguageText is filled before any event arrives. LanguageCommand runs
 * LanguageMethod, which lists three languages and hands them to the shared selection dialog with
 * the current language.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Events;
using System.Collections.Generic;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    /// <summary>
    /// ViewModel for the Display Language setting
    /// </summary>
    public class LanguageViewModel : CustomViewModelBase
    {
        private string _languageText;
        public string LanguageText
        {
            get { return _languageText; }
            set
            {
                SetProperty(ref _languageText, value);
            }
        }

        public LanguageViewModel()
        {
            // Subscribing here means each later publication of this event re-reads the language
            // from the model.
            EventAggregator.GetEvent<DisplayLanguageViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        public ICommand LanguageCommand { get; private set; }

        private void IntializeCommands()
        {
            // Whether the command may run is decided by SetupsGlobalMethods.CanExecute, not by
            // this class.
            LanguageCommand = new DelegateCommand(LanguageMethod, SetupsGlobalMethods.CanExecute);
        }

        private void LanguageMethod()
        {
            var distancesList = SetupsGlobalMethods.ConvertToObservableCollection(new List<string>()
            {
                E_DisplayedLanguage.English.ToName(),
                E_DisplayedLanguage.Finnish.ToName(),
                E_DisplayedLanguage.French.ToName()
            }, true);

            var distance = MainControlService.DisplayLanguageModel.DisplayedLanguage.ToName();

            // The column display count of 3 equals the number of languages listed above.
            ShowSelectionDialog(E_SelectionDialogType.DisplayLanguage,
                TranslationSource.Instance["Dialog_Title_DisplayedLanguage"],
                distance,
                distancesList,
                optionalIndex: -1,
                optionalColumnDisplayCount: 3);
        }

        private void UpdateDisplay()
        {
            SetUIControlsVisibility();
            // The model is read on every call, so the text follows whatever language
            // MainControlService holds at that moment.
            LanguageText = MainControlService.DisplayLanguageModel.DisplayedLanguage.ToName();
        }

        private void SetUIControlsVisibility()
        {
        }
    }
}
