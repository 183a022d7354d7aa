/*
 * Backs a single-column list dialog in which the user picks one string, with an optional search
 * step that narrows the list. The constructor wires the commands, captures the original value and
 * list in their lambdas, and builds ColItemList, marking each entry equal to the selected value.
 * OK and Cancel set SelectedData and Cancel, then close through CloseDialog, which calls
 * ConfigManagerService and then the caller's close handler with this instance. Search opens a
 * nested StringSearchDialog whose result either completes this dialog, leaves it as it is, or
 * replaces the shown list until Clear Search rebuilds the full list.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class DropdownSelectionListDialogViewModel : ViewModelBase
    {
        string _selectionTitle;
        public String SelectionTitle
        {
            get { return _selectionTitle; }
            set
            {
                SetProperty(ref _selectionTitle, value);
            }
        }

        String _selectedData;
        public String SelectedData
        {
            get { return _selectedData; }
            set
            {
                SetProperty(ref _selectedData, value);
            }
        }

        bool _cancel;
        public bool Cancel
        {
            get { return _cancel; }
            set
            {
                SetProperty(ref _cancel, value);
            }
        }

        ObservableCollection<ItemModel> _colItemList;

        public ObservableCollection<ItemModel> ColItemList
        {
            get => _colItemList;
            set => SetProperty(ref _colItemList, value);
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
        /// DisplayNonTabList fills this working list and then hands it to ColItemList; each call
        /// replaces it with a new collection, so the list already bound to the view is swapped
        /// whole rather than edited.
        /// </summary>
        private ObservableCollection<ItemModel> _tmpColList = new ObservableCollection<ItemModel>();

        public DropdownSelectionListDialogViewModel(string selectionTitle, string selectedValue, ObservableCollection<string> itemList, Action<DropdownSelectionListDialogViewModel> closeHandler)
        {
            SelectionTitle = selectionTitle;
            Cancel = false;

            // The caller's handler receives this instance, so it can read Cancel and SelectedData
            // once the dialog closes.
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            // The command parameter becomes the chosen value and must not be null, because
            // ToString is called on it.
            OKCommand = new SimpleCommand { ExecuteDelegate = o => OKClick(o.ToString()) };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => CancelClick() };
            // Both search commands capture the constructor's selectedValue and itemList, so every
            // search starts from the full original list and every clear returns to it, not to the
            // last filtered one.
            SearchCommand = new SimpleCommand { ExecuteDelegate = o => SearchClick(selectedValue, itemList) };
            ClearSearchCommand = new SimpleCommand { ExecuteDelegate = o => ClearSearchClick(selectedValue, itemList) };

            // default it off
            SearchVisibility = Visibility.Collapsed;
            ClearSearchVisibility = Visibility.Collapsed;

            // Runs after the commands exist; an empty itemList gives an empty ColItemList.
            DisplayNonTabList(selectedValue, itemList);
        }

        // close dialog
        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand SearchCommand { get; private set; }
        public ICommand ClearSearchCommand { get; private set; }

        private void DisplayNonTabList(String selectedValue, ObservableCollection<String> itemList)
        {
            try
            {
                _tmpColList = new ObservableCollection<ItemModel>();

                // String.Equals is ordinal and case-sensitive, and every duplicate equal to
                // selectedValue is marked, so more than one row can show as selected; a null entry
                // in itemList throws here.
                foreach (var tab in itemList)
                {
                    // compare the selcted value to the one in the find list
                    bool bSelected = tab.Equals(selectedValue);
                    _tmpColList.Add(new ItemModel() { ItemName = tab, Selected = bSelected });
                }

                // panel
                ColItemList = _tmpColList;

            }
            catch (Exception)
            {
                throw;
            }
        }        

        /// <summary>
        /// Cancel is set before closing so the close handler sees true; SelectedData keeps whatever
        /// it held before.
        /// </summary>
        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();
        }

        /// <summary>
        /// Both values are set before CloseDialog because the close handler runs inside it and
        /// reads them.
        /// </summary>
        private void OKClick(String parameter)
        {
            SelectedData = parameter;
            Cancel = false;
            CloseDialog();
        }

        /// <summary>
        /// SetPreviousViewAsActive runs before the close handler, so the handler always runs after
        /// that call.
        /// </summary>
        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        private void SearchClick(string selectedValue, ObservableCollection<string> itemList)
        {
            // Pairs with RestorePreviousViewFromStack in the callback below, which pops what is
            // pushed here.
            ConfigManagerService.SavePreviousViewToStack();

            var searchDialog = new StringSearchDialog();
            StringSearchDialogViewModel searchDialogViewModel = new StringSearchDialogViewModel(new StringDialogSearchData(selectedValue, itemList),
                async (instance) =>
                {
                    // Any failure while hiding the nested dialog is swallowed, so the view restore
                    // and the result handling still run.
                    try
                    {
                        await DialogCoordinator.HideMetroDialogAsync(this, searchDialog);
                    }
                    catch{
                    }

                    // ready to close so change the view
                    await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                    {
                        // Queued on the UI dispatcher at Input priority and awaited, so the
                        // restore completes before the result is acted on.
                        ConfigManagerService.RestorePreviousViewFromStack();
                    }));
                    
                    // empty data
                    if (instance.Cancel) {}
                    else if (instance.SelectedData != null)
                        await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
                        {
                            // A non-null selection from the search ends this dialog as well,
                            // through the same OKClick path as a direct pick.
                            this.OKClick(instance.SelectedData);
                        }));
                    else
                    {
                        // Neither cancelled nor selected: the search results become the shown list
                        // and the clear button appears so the full list can be restored; for
                        // example, a search over ten strings that returns three leaves ColItemList
                        // holding those three.
                        ClearSearchVisibility = Visibility.Visible;
                        DisplayNonTabList(selectedValue, instance.ResultListString);
                    }
                });

            searchDialog.DataContext = searchDialogViewModel;
            // The show task is not awaited, so SearchClick returns while the search dialog is
            // open, and its result arrives only through the callback above.
            this.DialogCoordinator.ShowMetroDialogAsync(this, searchDialog);
        }

        /// <summary>
        /// Hides the clear button again and rebuilds from the full list captured at construction,
        /// marking the original selection again.
        /// </summary>
        private void ClearSearchClick(string selectedValue, ObservableCollection<string> itemList)
        {
            // default it off
            ClearSearchVisibility = Visibility.Collapsed;
            DisplayNonTabList(selectedValue, itemList);
        }
    }
}
