/*
 * Backs a search dialog that filters a list of strings as the user types. Each change to InputData
 * makes DisplayList rebuild ResultList and ResultListString from ItemList. StringValidation then
 * swaps the prompt label for a result count and enables OK only while search text is present.
 * Choosing an item stores it in SelectedData and closes the dialog; OK and Cancel close it with
 * Cancel false or true. Closing makes the previous view active and hands this view model to the
 * caller's close handler.
 */
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Languages;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class StringSearchDialogViewModel : ViewModelBase
    {
        #region declarations
       
        /// <summary>
        /// Scratch lists replaced at the start of each DisplayList; the new ones become ResultList
        /// and ResultListString.
        /// </summary>
        private ObservableCollection<ItemModel> _tmpList = new ObservableCollection<ItemModel>(); 
        private ObservableCollection<string> _tmpListStr = new ObservableCollection<string>();

        private string _textLabel;
        private string _resultsLabel;
        private string _inputData;
        private string _selectedValue;
        private string _selectedData;
        private bool _oKEnabled = true;
        private bool _cancel;
        private Visibility _textLabelVisibility;
        private Visibility _resultsLabelVisibility;
        private ObservableCollection<string> _itemList;
        private ObservableCollection<string> _resultListString;
        private ObservableCollection<ItemModel> _resultList;
               
        #endregion declarations

        #region properties

        public string TextLabel
        {
            get { return _textLabel; }
            set { SetProperty(ref _textLabel, value); }
        }
       
        public string ResultsLabel
        {
            get { return _resultsLabel; }
            set { SetProperty(ref _resultsLabel, value); }
        }
        
        public string InputData
        {
            get { return _inputData; }

            set
            {
                SetProperty(ref _inputData, value);

                // The constructor sets InputData after ItemList, so a preset search text is
                // filtered at once.
                if (ItemList != null)
                {
                    DisplayList(SelectedValue, ItemList);
                }
                
                // Must follow DisplayList, because the count shown in ResultsLabel is read from
                // the rebuilt ResultList.
                StringValidation();
            }
        }

        public string SelectedValue
        {
            get { return _selectedValue; }
            set { SetProperty(ref _selectedValue, value); }
        }

        public string SelectedData
        {
            get { return _selectedData; }
            set { SetProperty(ref _selectedData, value); }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }

        public bool OKEnabled
        {
            get { return _oKEnabled; }
            set { SetProperty(ref _oKEnabled, value); }
        }
        
        public Visibility TextLabelVisibility
        {
            get { return _textLabelVisibility; }
            set { SetProperty(ref _textLabelVisibility, value); }
        }

        public Visibility ResultsLabelVisibility
        {
            get { return _resultsLabelVisibility; }
            set { SetProperty(ref _resultsLabelVisibility, value); }
        }

        public ObservableCollection<string> ItemList
        {
            get { return _itemList; }
            set { SetProperty(ref _itemList, value); }
        }
        public ObservableCollection<string> ResultListString
        {
            get { return _resultListString; }
            set { SetProperty(ref _resultListString, value); }
        }
        public ObservableCollection<ItemModel> ResultList
        {
            get { return _resultList; }
            set { SetProperty(ref _resultList, value); }
        }
        #endregion properties

        #region constructors
        
        public StringSearchDialogViewModel(StringDialogSearchData stringDialogSearchData, Action<StringSearchDialogViewModel> closeHandler)
        {
            TextLabel = stringDialogSearchData.TextLabel;
            SelectedValue = stringDialogSearchData.SelectedValue;
            ItemList = stringDialogSearchData.ItemList;
            InputData = stringDialogSearchData.InputData;

            TextLabelVisibility = Visibility.Visible;
            ResultsLabelVisibility = Visibility.Collapsed;

            Cancel = false;

            CloseCommand = new SimpleCommand { ExecuteDelegate = o => { closeHandler(this); } };
            OKCommand = new SimpleCommand { ExecuteDelegate = o => { OKClick(); } };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => { CancelClick(); } };
            // The command parameter's text becomes SelectedData; SelectedValue keeps the value the
            // caller passed in.
            ItemCommand = new SimpleCommand { ExecuteDelegate = o => { ItemClick(o.ToString()); } };
        }

        #endregion constructors

        #region ICommand

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand ItemCommand { get; private set; }

        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();
        }

        private void OKClick()
        {
            Cancel = false;
            CloseDialog();
        }

        private void ItemClick(string parameter)
        {
            SelectedData = parameter;
            Cancel = false;
            CloseDialog();

        }
        #endregion ICommand

        #region methods
        
        private void StringValidation()
        {
            // With no search text, DisplayList has left ResultList empty, so the prompt label
            // returns and OK is disabled.
            if (string.IsNullOrEmpty(_inputData))
            {
                TextLabelVisibility = Visibility.Visible;
                ResultsLabelVisibility = Visibility.Collapsed;
                OKEnabled = false;
            }
            else
            {
                int iCount = 0;

                // ResultList stays null while ItemList is null, because DisplayList is never
                // called; the count then shows 0.
                if(ResultList != null)
                {
                    iCount = ResultList.Count;
                }

                // Example: three matches give the translated "Results" text followed by ": 3".
                ResultsLabel = TranslationSource.Instance["Global_Text_Results"] + ": " + iCount.ToString();
                TextLabelVisibility = Visibility.Collapsed;
                ResultsLabelVisibility = Visibility.Visible;
                OKEnabled = true;
            }
            
        }

        /// <summary>
        /// Example: search "ab" and item "Abcab" give hits at 0 and 3, since the search ignores
        /// case. The bold flags come out [T,T,F,T,T] and the item is kept. "xyz" marks nothing, so
        /// that item is dropped.
        /// </summary>
        private void DisplayList(string selectedValue, ObservableCollection<string> itemList)
        {
            try
            {
                _tmpList = new ObservableCollection<ItemModel>();
                _tmpListStr = new ObservableCollection<string>();

                // An empty search yields empty result lists, not the whole item list.
                if (!string.IsNullOrEmpty(InputData))
                {

                    foreach (string item in itemList)
                    {
                        bool[] boldArray = new bool[item.Length];
                        bool match = false;

                        int indexOf;
                        // p moves only one past each hit, so overlapping hits are all marked: "aa"
                        // in "aaa" is found at 0 and 1, which makes all three characters bold.
                        for (int p = 0; p < item.Length; p = indexOf + 1)
                        {
                            indexOf = item.IndexOf(InputData, p, StringComparison.OrdinalIgnoreCase);
                            if (indexOf == -1)
                                break;

                            match = true;
                            for (int i = indexOf; i < indexOf + InputData.Length; i++)
                            {
                                boldArray[i] = true;
                            }
                        }

                        if (match)
                        {
                            // An exact, case-sensitive match with the caller's selected value
                            // marks the row as selected.
                            bool bSelected = item.Equals(selectedValue);
                            _tmpList.Add(new ItemModel { ItemName = item, Selected = bSelected, BoldIndexes = boldArray });
                            _tmpListStr.Add(item);
                        }

                    }
                }

                // New collections are assigned rather than cleared and refilled, so each raises a
                // single property change.
                ResultList = _tmpList;
                ResultListString = _tmpListStr;

            }
            catch (Exception ex)
            {
               // If the loop throws, the error is logged with the item count, and ResultList and
               // ResultListString keep their previous contents.
               string catchMsg = string.Format("{0} : Failed  : DisplayList [{1}].", DateTime.Now, itemList.Count);
               LoggingService.SaveLogFile(catchMsg, string.Format("{0} : Exception : {1}.", catchMsg, ex.ToString()));
            }
        }

        #endregion methods
    }
}
