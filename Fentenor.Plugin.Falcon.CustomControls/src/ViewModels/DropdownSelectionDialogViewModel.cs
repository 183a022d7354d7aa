/*
 * Drives the grid selection dialog. The constructor deals the strings round-robin into three
 * column collections and marks the entry equal to the current value. OK, Cancel and Back set
 * SelectedData, Cancel or Back and then close through CloseDialog, which restores the previous
 * view and runs the owner's close handler. Search saves the current view and opens a string search
 * dialog over the full list. Its callback restores the view, then either takes a single match as
 * the choice or shows the matches in the columns with a clear button. Clear search deals the full
 * list again.
 */
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// The grid selection dialog shown by ShowSelectionDialog: the items laid out round-robin in
    /// one to three columns, with Cancel, an optional Back and an optional search. The owner reads
    /// SelectedData, Cancel and Back in the close handler.
    /// </summary>
    public class DropdownSelectionDialogViewModel : ViewModelBase
    {
        string _selectionTitle;
        public string SelectionTitle
        {
            get { return _selectionTitle; }
            set { SetProperty(ref _selectionTitle, value); }
        }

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

        bool _back;
        public bool Back
        {
            get { return _back; }
            set { SetProperty(ref _back, value); }
        }

        ObservableCollection<ItemModel> _col1ItemList;
        public ObservableCollection<ItemModel> Col1ItemList
        {
            get => _col1ItemList;
            set => SetProperty(ref _col1ItemList, value);
        }

        ObservableCollection<ItemModel> _col2ItemList;
        public ObservableCollection<ItemModel> Col2ItemList
        {
            get => _col2ItemList;
            set => SetProperty(ref _col2ItemList, value);
        }

        ObservableCollection<ItemModel> _col3ItemList;
        public ObservableCollection<ItemModel> Col3ItemList
        {
            get => _col3ItemList;
            set => SetProperty(ref _col3ItemList, value);
        }

        Visibility _cancelVisibility;
        public Visibility CancelVisibility
        {
            get => _cancelVisibility;
            set => SetProperty(ref _cancelVisibility, value);
        }

        Visibility _backVisibility;
        public Visibility BackVisibility
        {
            get => _backVisibility;
            set => SetProperty(ref _backVisibility, value);
        }

        Visibility _searchVisibility;
        public Visibility SearchVisibility
        {
            get => _searchVisibility;
            set => SetProperty(ref _searchVisibility, value);
        }

        Visibility _clearSearchVisibility;
        public Visibility ClearSearchVisibility
        {
            get => _clearSearchVisibility;
            set => SetProperty(ref _clearSearchVisibility, value);
        }

        /// <summary>
        /// 1 or 2 give that many columns; any other value gives three.
        /// </summary>
        int _columnDisplayCount = 3;

        public DropdownSelectionDialogViewModel(string selectionTitle, string selectedValue, ObservableCollection<string> itemList, bool cancelVisible, bool backVisible, Action<DropdownSelectionDialogViewModel> closeHandler, int columnDisplayCount = 3)
        {
            SelectionTitle = selectionTitle;
            // This must be stored before DisplayNonTabList runs at the end of the constructor,
            // because the dealing reads it.
            _columnDisplayCount = columnDisplayCount;
            Cancel = false;
            Back = false;
            CancelVisibility = cancelVisible ? Visibility.Visible : Visibility.Collapsed;
            BackVisibility = backVisible ? Visibility.Visible : Visibility.Collapsed;
            // Off unless the owner turns it on after construction.
            SearchVisibility = Visibility.Collapsed;
            ClearSearchVisibility = Visibility.Collapsed;

            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            // The command parameter becomes SelectedData through ToString, so it has to be
            // non-null.
            OKCommand = new SimpleCommand { ExecuteDelegate = o => OKClick(o.ToString()) };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => CancelClick() };
            BackCommand = new SimpleCommand { ExecuteDelegate = o => BackClick() };
            // Search and clear capture the constructor's selectedValue and full itemList. Search
            // therefore always runs over all items, not the filtered ones, and clear can restore
            // them.
            SearchCommand = new SimpleCommand { ExecuteDelegate = o => SearchClick(selectedValue, itemList) };
            ClearSearchCommand = new SimpleCommand { ExecuteDelegate = o => ClearSearchClick(selectedValue, itemList) };

            DisplayNonTabList(selectedValue, itemList);
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand BackCommand { get; private set; }
        public ICommand SearchCommand { get; private set; }
        public ICommand ClearSearchCommand { get; private set; }

        /// <summary>
        /// Deals the items round-robin into the columns; an item equal to selectedValue is marked
        /// selected.
        /// </summary>
        private void DisplayNonTabList(string selectedValue, ObservableCollection<string> itemList)
        {
            // Examples: 1 gives one column, 2 gives two, and 0, 3 or 5 give three.
            var columns = _columnDisplayCount == 1 || _columnDisplayCount == 2 ? _columnDisplayCount : 3;
            // All three collections are always built, so unused columns get empty lists rather
            // than null.
            var lists = new[] { new ObservableCollection<ItemModel>(), new ObservableCollection<ItemModel>(), new ObservableCollection<ItemModel>() };
            var index = 0;

            foreach (var item in itemList)
            {
                // Example: seven items in three columns put items 0, 3, 6 in column 1, items 1, 4
                // in column 2 and items 2, 5 in column 3; with two columns, column 3 stays empty.
                // Every item equal to selectedValue (case-sensitive string equality) is marked.
                lists[index % columns].Add(new ItemModel() { ItemName = item, Selected = item.Equals(selectedValue) });
                index++;
            }

            // Whole collections are replaced through the property setters, so the view rebinds to
            // the new columns.
            Col1ItemList = lists[0];
            Col2ItemList = lists[1];
            Col3ItemList = lists[2];
        }

        private void CancelClick()
        {
            // SelectedData is left unchanged on Cancel; the owner sees Cancel true.
            Cancel = true;
            CloseDialog();
        }

        private void BackClick()
        {
            // Back is not a cancel: the owner's handling of the answer checks Back and steps back.
            Back = true;
            Cancel = false;
            CloseDialog();
        }

        private void OKClick(string parameter)
        {
            // The chosen text is stored before closing so that the close handler reads it; Back
            // keeps its value.
            SelectedData = parameter;
            Cancel = false;
            CloseDialog();
        }

        private void CloseDialog()
        {
            // The previous view is made active before the owner's handler runs.
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        private void SearchClick(string selectedValue, ObservableCollection<string> itemList)
        {
            // The current view is pushed here and popped in the search dialog's close callback.
            ConfigManagerService.SavePreviousViewToStack();

            // The search dialog gets the current value and the full list.
            var searchDialog = new StringSearchDialog();
            var searchDialogViewModel = new StringSearchDialogViewModel(new StringDialogSearchData(selectedValue, itemList),
                async (instance) =>
                {
                    try
                    {
                        // A failure to hide the search dialog is swallowed so that the view is
                        // still restored and the result is handled.
                        await DialogCoordinator.HideMetroDialogAsync(this, searchDialog);
                    }
                    catch
                    {
                    }

                    // The view pop is queued on the UI dispatcher at Input priority and awaited,
                    // so it completes before the result is acted on.
                    await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                    {
                        ConfigManagerService.RestorePreviousViewFromStack();
                    }));

                    // A single match is taken as the choice; otherwise the columns show the
                    // matches until the search is cleared.
                    if (instance.Cancel) { }
                    else if (instance.SelectedData != null)
                        await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                        {
                            // OKClick runs on the UI thread and closes this dialog with the single
                            // match as SelectedData.
                            OKClick(instance.SelectedData);
                        }));
                    else
                    {
                        // The clear button appears only while the columns show a filtered list.
                        ClearSearchVisibility = Visibility.Visible;
                        // The matches are dealt with the original selectedValue, so it stays
                        // marked if it is among them.
                        DisplayNonTabList(selectedValue, instance.ResultListString);
                    }
                });

            searchDialog.DataContext = searchDialogViewModel;
            // The call is not awaited; the search result is handled in the callback above.
            DialogCoordinator.ShowMetroDialogAsync(this, searchDialog);
        }

        private void ClearSearchClick(string selectedValue, ObservableCollection<string> itemList)
        {
            // Hiding the clear button and dealing the captured full list undoes any search.
            ClearSearchVisibility = Visibility.Collapsed;
            DisplayNonTabList(selectedValue, itemList);
        }
    }
}
