/*
 * Carries what a selection list dialog needs: the list dialog kind, a title, the currently
 * selected string, and the strings to offer.
 */
using Fentenor.Enums;
using System.Collections.ObjectModel;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class ListDialogInputData
    {
        public E_SelectionListDialogType ListDialogType { get; set; }

        public string Title { get; set; }

        public string SelectedValue { get; set; }

        public ObservableCollection<string> ItemList { get; set; }

        /// <summary>
        /// Stores the list reference as given, so later changes to that collection show through
        /// ItemList.
        /// </summary>
        public ListDialogInputData(E_SelectionListDialogType pType, string pTitle, string pSelectedValue, ObservableCollection<string> pitemList)
        {
            Title = pTitle;
            ListDialogType = pType;
            SelectedValue = pSelectedValue;
            ItemList = pitemList;  
        }
    }
}
