/*
 * Builds a tabbed pick list from one list of strings per tab, marks each entry equal to the
 * current value and opens on the tab that holds it. The OK command stores its parameter as the
 * choice, and the Cancel command raises the flag. Both then make the previous view active and run
 * CloseCommand, which hands the view model to the owner's close handler. The choice and the flag
 * are set before CloseCommand runs, so the handler reads them already updated.
 */
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// The tabbed selection dialog: one tab per header, each holding its own list of items. The
    /// tab that holds the current value is opened first. The owner reads SelectedData and Cancel
    /// in the close handler.
    /// </summary>
    public class DropdownSelectionTabsDialogViewModel : ViewModelBase
    {
        string _selectionTitle;
        public string SelectionTitle
        {
            get { return _selectionTitle; }
            set { SetProperty(ref _selectionTitle, value); }
        }

        /// <summary>
        /// Null until OK runs, because the constructor never sets it, so after Cancel or a direct
        /// close the handler finds no choice.
        /// </summary>
        string _selectedData;
        public string SelectedData
        {
            get { return _selectedData; }
            set { SetProperty(ref _selectedData, value); }
        }

        bool _cancel;
        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }

        int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { SetProperty(ref _selectedTabIndex, value); }
        }

        public ObservableCollection<string> HeaderList { get; private set; }

        /// <summary>
        /// One list per tab, in the order of HeaderList.
        /// </summary>
        public ObservableCollection<ObservableCollection<ItemModel>> TabItemList { get; private set; }

        public DropdownSelectionTabsDialogViewModel(string selectionTitle, string selectedValue, ObservableCollection<ObservableCollection<string>> itemList, ObservableCollection<string> headerList, Action<DropdownSelectionTabsDialogViewModel> closeHandler)
        {
            SelectionTitle = selectionTitle;
            HeaderList = headerList;
            Cancel = false;

            TabItemList = new ObservableCollection<ObservableCollection<ItemModel>>();
            // Stays 0 when no item equals selectedValue; when several tabs hold it, the last one
            // wins because each match overwrites the index, e.g. itemList [[A, B], [C]] with value
            // C gives two tabs, C marked and index 1.
            SelectedTabIndex = 0;
            // The tabs follow itemList, not headerList, and the two counts are not compared here.
            for (int tab = 0; tab < itemList.Count; tab++)
            {
                var items = new ObservableCollection<ItemModel>();
                foreach (var item in itemList[tab])
                {
                    // An exact, case-sensitive string match; every equal item is marked, so
                    // duplicates are all Selected.
                    bool selected = item.Equals(selectedValue);
                    if (selected)
                        SelectedTabIndex = tab;
                    items.Add(new ItemModel() { ItemName = item, Selected = selected });
                }
                TabItemList.Add(items);
            }

            // Runs the owner's handler with this instance; when run directly rather than through
            // CloseDialog, the handler sees Cancel false and SelectedData as it stands.
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            // The command parameter is stored in its ToString() form, whatever object the view
            // binds.
            OKCommand = new SimpleCommand { ExecuteDelegate = o => OKClick(o.ToString()) };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => CancelClick() };
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();
        }

        private void OKClick(string parameter)
        {
            SelectedData = parameter;
            Cancel = false;
            CloseDialog();
        }

        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }
    }
}
