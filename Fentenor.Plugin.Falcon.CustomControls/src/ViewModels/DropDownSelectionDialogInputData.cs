using Fentenor.Enums;
using System.Collections.ObjectModel;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Setup data for the grid selection dialog, sent with the ShowSelectionDialog event; the
    /// handler passes each member on to ShowSelectionDialog.
    /// </summary>
    public class DropDownSelectionDialogInputData
    {
        public E_SelectionDialogType InputType { get; set; }

        public string Title { get; set; }

        public string SelectedValue { get; set; }

        public ObservableCollection<string> ItemList { get; set; }

        public int OptionalIndex { get; set; } = -1;

        /// <summary>
        /// 1 or 2 give that many columns; any other value gives three.
        /// </summary>
        public int optionalColumnDisplayCount { get; set; } = 3;

        public bool CancelVisible { get; set; } = true;

        public DropDownSelectionDialogInputData(E_SelectionDialogType pinputType, string pTitle, string pselectedValue, ObservableCollection<string> pitemList, int poptionalIndex = -1, int poptionalColumnDisplayCount = 3, bool pCancelVisible = true)
        {
            InputType = pinputType;
            Title = pTitle;
            SelectedValue = pselectedValue;
            ItemList = pitemList;
            OptionalIndex = poptionalIndex;
            optionalColumnDisplayCount = poptionalColumnDisplayCount;
            CancelVisible = pCancelVisible;
        }

        public DropDownSelectionDialogInputData(E_SelectionDialogType pinputType, string pTitle, string pselectedValue, ObservableCollection<string> pitemList, bool pCancelVisible)
            : this(pinputType, pTitle, pselectedValue, pitemList, -1, 3, pCancelVisible)
        {
        }
    }
}
