/*
 * Carries the settings for the main state selection dialog: its kind, a title, the selected
 * string, the strings to show, an optional index, and how many columns to spread them over.
 */
using Fentenor.Enums;
using System.Collections.ObjectModel;


namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class MainStateSelectionDialogInputData
    {
        public E_SelectionDialogType InputType { get; set; }

        public string Title { get; set; }

        public string SelectedValue { get; set; }

        public ObservableCollection<string> ItemList { get; set; }
        /// <summary>
        /// The constructor does not set this; it keeps the enum's default until something assigns
        /// it.
        /// </summary>
        public E_SelectionDialogType DropDownSelectionDialogType { get; set; }

        /// <summary>
        /// The constructor overwrites this initializer's 1 and stores -1 when no index argument is
        /// passed.
        /// </summary>
        public int OptionalIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 3 both here and in the constructor; in MainStateSelectionDialogViewModel,
        /// any count other than 1 or 2 gives three columns.
        /// </summary>
        public int optionalColumnDisplayCount { get; set; } = 3;
  
        public MainStateSelectionDialogInputData(E_SelectionDialogType pinputType, string pTitle, string pselectedValue, ObservableCollection<string> pitemList, int poptionalIndex = -1, int poptionalColumnDisplayCount = 3)
        {
            InputType = pinputType;
            Title = pTitle;
            SelectedValue = pselectedValue;
            ItemList = pitemList;

            OptionalIndex = poptionalIndex;
            this.optionalColumnDisplayCount = poptionalColumnDisplayCount;
        }
    }
}
