/*
 * Carries the starting search text, label, currently selected value and candidate items for
 * StringSearchDialogViewModel. The two-argument constructor starts with no search text and a
 * translated search label.
 */
using Fentenor.Languages;
using System.Collections.ObjectModel;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class StringDialogSearchData
    {
        public string TextLabel { get; set; }
        public string InputData { get; set; }
        public string SelectedValue { get; set; }
        public ObservableCollection<string> ItemList { get; set; }

        public StringDialogSearchData() { }

        public StringDialogSearchData(string pSelectedValue, ObservableCollection<string> pItemList)
        {
            InputData = "";
            // Looked up once, so the label stays in the language that was active when this object
            // was built.
            TextLabel = TranslationSource.Instance["Global_Text_Search"];
            SelectedValue = pSelectedValue;
            ItemList = pItemList;
        }

        public StringDialogSearchData(string pInputData, string pTextLabel, string pSelectedValue, ObservableCollection<string> pItemList)
        {
            InputData = pInputData;
            TextLabel = pTextLabel;
            SelectedValue = pSelectedValue;
            ItemList = pItemList;
        }
    }
}
