/*
 * Lets the user turn on external aircraft data and choose at most one aircraft from a checklist;
 * the choice is saved as a binary file in Files/XData under AppConstants.APP_PATH. CheckItemList
 * is a display copy of MainControlService.ExternalAircraftList, rebuilt by RefreshAircraftList and
 * matched back to it through Id and AircraftId. Both check handlers copy each item's state back to
 * the shared list and then call ManageXDataFile, which empties the folder, writes the checked
 * aircraft, sets ClearXData and publishes XDataViewUpdateEvent.
 */
#region --- Using directives ---

using Prism.Commands;
using Prism.Modularity;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.BoundaryHelper;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.ProgressDialog;
using Fentenor.Plugin.Infrastructure.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

#endregion

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class XDataViewModel : CustomViewModelBase
    {
        #region --- Class Constructors ---
        private const string CODE_FILE = "XDataViewModel.cs";

        // Class constructor
        public XDataViewModel()
        {
            // Listens to DataLogExportViewUpdateEvent, which the log export view publishes, rather
            // than to XDataViewUpdateEvent, which this class publishes.
            EventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            // The aircraft list stays hidden until ActivateXDataMethod sees XDataChecked set.
            AircraftListVisibility = Visibility.Collapsed;
            UpdateDisplay();
        }
        #endregion

        #region --- Public Properties ---
        private bool _xdataChecked;
        public bool XDataChecked
        {
            get { return _xdataChecked; }
            set { SetProperty(ref _xdataChecked, value); }
        }
        /// <summary>
        /// Replaced by a new collection on each change rather than edited in place, so the bound
        /// view receives a property change.
        /// </summary>
        private ObservableCollection<CheckItemModel> _checkItemList;
        public ObservableCollection<CheckItemModel> CheckItemList
        {
            get { return _checkItemList; }
            set { SetProperty(ref _checkItemList, value); }
        }
        private string _headerText;
        public string HeaderText
        {
            get { return _headerText; }
            set { SetProperty(ref _headerText, value); }
        }
        private Visibility _aircraftListVisibility;
        public Visibility AircraftListVisibility
        {
            get { return _aircraftListVisibility; }
            set { SetProperty(ref _aircraftListVisibility, value); }
        }
        #endregion

        #region --- Commands ---
        public ICommand CheckCommand { get; private set; }
        public ICommand CheckBoxCommand { get; private set; }
        public ICommand ActivateXDataCommand { get; private set; }        
        private void IntializeCommands()
        {
            ActivateXDataCommand = new DelegateCommand(ActivateXDataMethod, SetupsGlobalMethods.CanExecute);
            CheckCommand = new DelegateCommand<string>(AircraftCheckMethod, SetupsGlobalMethods.CanExecute);
            CheckBoxCommand = new DelegateCommand<string>(AircraftCheckBoxMethod, SetupsGlobalMethods.CanExecute);
        }
        #endregion

        #region --- Private Methods ---
        private void ActivateXDataMethod()
        {
            // Turning the option off hides the list and clears the flag but leaves
            // MainControlService.ExternalAircraftList as it was.
            AircraftListVisibility = XDataChecked == true ? Visibility.Visible : Visibility.Collapsed;
            MainControlService.AddExternalAircraftData = XDataChecked;
            if (XDataChecked == true)
                MainControlService.ExternalAircraftList = FalconDataService.GetExternalAircraftList();
            EventAggregator.GetEvent<XDataViewUpdateEvent>().Publish();
        }
        /// <summary>
        /// Toggles the item whose ItemName equals the parameter and clears every other item, so no
        /// more than one stays checked. Example: A checked, parameter "B" gives A off and B on;
        /// parameter "B" again leaves nothing checked.
        /// </summary>
        private void AircraftCheckMethod(string parameter)
        {
            try
            {
                // The new collection holds the same item objects, so the changes made below are
                // the ones that get published.
                ObservableCollection<CheckItemModel> checkItemList = new ObservableCollection<CheckItemModel>();
                checkItemList.AddRange(CheckItemList);
                foreach (var item in checkItemList)
                {
                    if (item.ItemName.Equals(parameter))
                        item.IsChecked = !item.IsChecked;
                    else
                        item.IsChecked = false;
                    // Items with no matching AircraftId change only in the display list.
                    var externalAircraft = MainControlService.ExternalAircraftList.Where(a => a.AircraftId.Equals(item.Id)).FirstOrDefault();
                    if (externalAircraft != null)
                        externalAircraft.IsChecked = item.IsChecked;
                }
                CheckItemList = checkItemList;
                ManageXDataFile();
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : AircraftCheckMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }
        }
        /// <summary>
        /// Unlike AircraftCheckMethod, leaves the named item's IsChecked as it is and only clears
        /// the others, so the clicked item's state is taken as already set.
        /// </summary>
        private void AircraftCheckBoxMethod(string parameter)
        {
            try
            {
                ObservableCollection<CheckItemModel> checkItemList = new ObservableCollection<CheckItemModel>();
                checkItemList.AddRange(CheckItemList);
                foreach (var item in checkItemList)
                {
                    if (!item.ItemName.Equals(parameter))
                        item.IsChecked = false;
                    var externalAircraft = MainControlService.ExternalAircraftList.Where(a => a.AircraftId.Equals(item.Id)).FirstOrDefault();
                    if (externalAircraft != null)
                        externalAircraft.IsChecked = item.IsChecked;
                }
                CheckItemList = checkItemList;
                ManageXDataFile();
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : AircraftCheckBoxMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }
        }
        /// <summary>
        /// Keeps Files/XData in step with the selection: the folder is created if absent, emptied,
        /// and then holds at most one file for the checked aircraft.
        /// </summary>
        private void ManageXDataFile()
        {
            try
            {
                string xdataPath = Path.Combine(AppConstants.APP_PATH, "Files", "XData");
                if (!Directory.Exists(xdataPath))
                    Directory.CreateDirectory(xdataPath);

                var dir = new DirectoryInfo(@xdataPath);
                // Deletes every file in the folder, not only an earlier aircraft file, so clearing
                // the selection leaves the folder empty.
                foreach (var file in dir.EnumerateFiles())
                    file.Delete();

                // If several aircraft are checked, only the first in list order is written.
                var checkedAircraft = MainControlService.ExternalAircraftList.Where(x => x.IsChecked == true).FirstOrDefault();
                if (checkedAircraft != null)
                {
                    // FirstDownload is set on the shared aircraft object before it is written.
                    checkedAircraft.FirstDownload = true;
                    checkedAircraft.ToXDataBinaryFile("ExternalAircraftData", xdataPath);
                }
                // Set even when no aircraft is checked and nothing was written.
                MainControlService.ClearXData = true;
                EventAggregator.GetEvent<XDataViewUpdateEvent>().Publish();
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : ManageXDataFile [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }            
        }
        /// <summary>
        /// Projects each external aircraft into a CheckItemModel, using TailNumber as the item
        /// name; a null list yields an empty collection.
        /// </summary>
        private void RefreshAircraftList()
        {
            try
            {
                ObservableCollection<CheckItemModel> checkItemList = new ObservableCollection<CheckItemModel>();
                if (MainControlService.ExternalAircraftList != null)
                {
                    foreach (var item in MainControlService.ExternalAircraftList)
                    {
                        checkItemList.Add(new CheckItemModel
                        {
                            Id = item.AircraftId,
                            ItemName = item.TailNumber,
                            IsChecked = item.IsChecked,
                        });
                    }
                }
                CheckItemList = checkItemList;
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : RefreshPolygonList [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the checklist from the shared aircraft list and resets the localized header;
        /// errors are only logged.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                RefreshAircraftList();
                HeaderText = TranslationSource.Instance["XData_Label_AircraftSelection"];
            }
            catch (Exception e)
            {
                string ern = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(ern, string.Format("{0} : Exception : {1}.", ern, e.ToString()));
            }
        }
        #endregion
    }
}
