/*
 * Holds the inputs for a tabbed dropdown selection dialog: a dialog type, title, preselected
 * value, nested string item lists and header strings.
 */
using Fentenor.Enums;
using System.Collections.ObjectModel;



namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class DropdownSelectionTabsDialogInputData
    {
        public E_SelectionTabDialogType InputType { get; set; }

        public string Title { get; set; }

        public string SelectedValue { get; set; }

        /// <summary>
        /// The constructor stores the caller's collections by reference, so later edits on either
        /// side are shared.
        /// </summary>
        public ObservableCollection<ObservableCollection<string>> ItemList { get; set; }      

        public ObservableCollection<string> HeaderList { get; set; }

        /// <summary>
        /// The constructor never sets this, so it keeps its enum default until assigned.
        /// </summary>
        public E_SelectionDialogType DropDownSelectionDialogType { get; set; }
        /// <summary>
        /// Arguments are not checked, so nulls are stored as given.
        /// </summary>
        public DropdownSelectionTabsDialogInputData(E_SelectionTabDialogType pinputType, string pTitle,string pselectedValue, ObservableCollection<ObservableCollection<string>> pitemList, ObservableCollection<string> pHeaderList)
        {
            InputType = pinputType;
            Title = pTitle;
            SelectedValue = pselectedValue; 
            ItemList = pitemList;
            HeaderList = pHeaderList;
        }

    }
}
