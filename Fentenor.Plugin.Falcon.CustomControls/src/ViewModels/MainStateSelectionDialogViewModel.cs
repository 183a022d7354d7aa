/*
 * Backs a selection dialog that spreads a list of strings over one, two or three columns and
 * returns the string the user picks. The constructor stores the column count, wires the OK, Cancel
 * and Close commands, then calls DisplayNonTabList. That method deals the items round-robin into
 * three working lists, publishes them as Col1ItemList to Col3ItemList, collapses empty columns and
 * gets star widths from SetColumnWidth. OK and Cancel set SelectedData and Cancel before
 * CloseDialog calls ConfigManagerService and then the caller's close handler with this instance,
 * so the handler can read the result.
 */
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class MainStateSelectionDialogViewModel : ViewModelBase
    {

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

        /// <summary>
        /// Working lists rebuilt on each DisplayNonTabList call; the Col*ItemList properties point
        /// at them only once filling is done.
        /// </summary>
        private ObservableCollection<ItemModel> _tmpCol1List = new ObservableCollection<ItemModel>();

        private ObservableCollection<ItemModel> _tmpCol2List = new ObservableCollection<ItemModel>();

        private ObservableCollection<ItemModel> _tmpCol3List = new ObservableCollection<ItemModel>();

        /// <summary>
        /// Results from SetColumnWidth. They persist between calls, so a width that no branch sets
        /// keeps its previous value.
        /// </summary>
        string _tmpCol1Width;
        string _tmpCol2Width;
        string _tmpCol3Width;

        /// <summary>
        /// DisplayNonTabList reads this, so it must be set before that method runs; 1 and 2 give
        /// one or two columns, and any other value gives three.
        /// </summary>
        int _columnDisplayCount = 3;

        // column width constants
        private const String COLUMN_WIDTH_100 = "100*";
        /// <summary>
        /// Star grid lengths share space in proportion to their numbers, so three 33* columns split
        /// evenly and a 0* column gets no width.
        /// </summary>
        private const String COLUMN_WIDTH_50 = "50*";
        private const String COLUMN_WIDTH_33 = "33*";
        private const String COLUMN_WIDTH_0 = "0*";

        public MainStateSelectionDialogViewModel(String selectionTitle, string selectedValue, ObservableCollection<string> itemList, Action<MainStateSelectionDialogViewModel> closeHandler, int columnDisplayCount = 3)
        {
            SelectionTitle = selectionTitle;
            // Stored before DisplayNonTabList is called below, because the item distribution
            // depends on it.
            _columnDisplayCount = columnDisplayCount;
            Cancel = false;

            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            // The command parameter is the picked value and must not be null, since ToString is
            // called on it.
            OKCommand = new SimpleCommand { ExecuteDelegate = o => OKClick(o.ToString()) };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => CancelClick() };
            DisplayNonTabList(selectedValue, itemList);
        }

        String _selectionTitle;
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

        String _col1Width;
        public string Col1Width
        {
            get => _col1Width;
            set => SetProperty(ref _col1Width, value);
        }

        String _col2Width;
        public String Col2Width
        {
            get => _col2Width;
            set => SetProperty(ref _col2Width, value);
        }

        string _col3Width;
        public string Col3Width
        {
            get => _col3Width;
            set => SetProperty(ref _col3Width, value);
        }

        Visibility _col1Visibility;

        public Visibility Col1Visibility
        {
            get => _col1Visibility;
            set => SetProperty(ref _col1Visibility, value);
        }

        Visibility _col2Visibility;

        public Visibility Col2Visibility
        {
            get => _col2Visibility;
            set => SetProperty(ref _col2Visibility, value);
        }

        Visibility _col3Visibility;

        public Visibility Col3Visibility
        {
            get => _col3Visibility;
            set => SetProperty(ref _col3Visibility, value);
        }        

        // close dialog
        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// SetPreviousViewAsActive runs before the close handler, so the handler always runs after
        /// that call.
        /// </summary>
        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        /// <summary>
        /// set the column widths based on the number of items in the 3 columns
        /// </summary>
        /// <param name="Column1Width"></param>
        /// <param name="Column2Width"></param>
        /// <param name="Column3Width"></param>
        private void SetColumnWidth(ref String Column1Width, ref String Column2Width, ref String Column3Width)
        {
            // if there is one item then the width of the first column will be 100
            // default is column2 and column3 to width 0
            if (_tmpCol1List.Count > 0)
            {
                // The three checks run in order and each later match overwrites the earlier one,
                // so the last non-empty column decides. Items fill column 1 first, so column 2 is
                // never filled while column 1 is empty. Example: two items over three columns give
                // counts 1, 1, 0, and the second check wins with 50*, 50*, 0*.
                Column1Width = COLUMN_WIDTH_100;
                Column2Width = COLUMN_WIDTH_0;
                Column3Width = COLUMN_WIDTH_0;
            }

            // if there is 2 item then the width of the first column will be 50
            // default is column 2 50 also
            if (_tmpCol2List.Count > 0)
            {
                Column1Width = COLUMN_WIDTH_50;
                Column2Width = COLUMN_WIDTH_50;
                Column3Width = COLUMN_WIDTH_0;
            }


            // else the width will be 33 by default
            if (_tmpCol3List.Count > 0)
            {
                // With an empty list no check matches, and all three ref arguments keep the values
                // they came in with.
                Column1Width = COLUMN_WIDTH_33;
                Column2Width = COLUMN_WIDTH_33;
                Column3Width = COLUMN_WIDTH_33;
            }
        }

        private void DisplayNonTabList(String selectedValue, ObservableCollection<String> itemList)
        {
            try
            {
                // Fresh collections on every call, so the ones already bound to the view are
                // replaced whole rather than edited.
                _tmpCol1List = new ObservableCollection<ItemModel>();
                _tmpCol2List = new ObservableCollection<ItemModel>();
                _tmpCol3List = new ObservableCollection<ItemModel>();
                // index is the next column slot and wraps to 0, dealing the items round-robin;
                // seven items over three columns give column 1 items 0, 3 and 6, column 2 items 1
                // and 4, and column 3 items 2 and 5.
                var index = 0;

                foreach (var tab in itemList)
                {
                    // compare the selcted value to the one in the find list
                    bool bSelected = tab.Equals(selectedValue);

                    // The Equals check above is ordinal and case-sensitive, and every duplicate
                    // equal to selectedValue is marked. With one column every item goes to column
                    // 1 and index is not used.
                    if(_columnDisplayCount.Equals(1))
                        _tmpCol1List.Add(new ItemModel() { ItemName = tab, Selected = bSelected });
                    else if(_columnDisplayCount.Equals(2))
                    {
                        // Two columns: index alternates 0, 1, so five items give column 1 items 0,
                        // 2 and 4, and column 2 items 1 and 3.
                        switch (index)
                        {
                            case 0:
                                _tmpCol1List.Add(new ItemModel() { ItemName = tab, Selected = bSelected });
                                break;
                            case 1:
                                _tmpCol2List.Add(new ItemModel() { ItemName = tab, Selected = bSelected });
                                break;
                        }

                        if (index.Equals(1))
                            index = 0;
                        else
                            index++;
                    }
                    else
                    {
                        // Covers every count other than 1 and 2, including 0, negative values and
                        // values above 3, all laid out as three columns.
                        switch (index)
                        {
                            case 0:
                                _tmpCol1List.Add(new ItemModel() { ItemName = tab, Selected = bSelected });
                                break;
                            case 1:
                                _tmpCol2List.Add(new ItemModel() { ItemName = tab, Selected = bSelected });
                                break;
                            case 2:
                                _tmpCol3List.Add(new ItemModel() { ItemName = tab, Selected = bSelected });
                                break;
                        }

                        if (index.Equals(2))
                            index = 0;
                        else
                            index++;
                    }
                }

                // panel
                Col1ItemList = _tmpCol1List;
                Col2ItemList = _tmpCol2List;
                Col3ItemList = _tmpCol3List;

                // Empty columns are collapsed; for example, two items over three columns hide
                // column 3.
                Col1Visibility = _tmpCol1List.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                Col2Visibility = _tmpCol2List.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                Col3Visibility = _tmpCol3List.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

                // Runs after the lists are filled because it reads their counts; on a first call
                // with an empty list the width fields are still null, so the width properties
                // become null.
                SetColumnWidth(ref _tmpCol1Width, ref _tmpCol2Width, ref _tmpCol3Width);
                                
                Col1Width = _tmpCol1Width;
                Col2Width = _tmpCol2Width;
                Col3Width = _tmpCol3Width;
            }
            catch (Exception e)
            {
                // Failures are logged with the time and the item count, not rethrown, so the
                // columns keep whatever they held before this call.
                var logtag = String.Format("{0} : Failed  : DisplayNonTabList [{1}].", DateTime.Now, itemList.Count);
                LoggingService.SaveLogFile(logtag, String.Format("{0} : Exception : {1}.", logtag, e.ToString()));
            }
        }

        private void CancelClick()
        {
            // Cancel is set before CloseDialog so the close handler sees true; SelectedData keeps
            // its earlier value.
            Cancel = true;
            CloseDialog();
        }

        private void OKClick(String parameter)
        {
            // Both values are set before CloseDialog because the close handler runs inside it and
            // reads them.
            SelectedData = parameter;
            Cancel = false;
            CloseDialog();
        }
    }
}
