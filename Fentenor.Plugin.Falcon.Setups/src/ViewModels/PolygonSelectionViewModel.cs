/*
 * Lists the polygons of the current job as checkable items and writes the user's choices back to
 * shared MainControlService state. UpdateDisplay runs at construction and on each
 * JobsPolygonSelectionViewUpdateEvent, rebuilding the items from the first task's first
 * application and setting the header. Each command handler copies PolygonItemList into a new
 * collection, changes the check marks, and stores the checked Ids in CurrentStatus.ActivePolyList.
 * It then passes the affected Polygon objects to PolygonSelectionChange and finally assigns the
 * new collection. The handlers and refresh methods catch their exceptions and log them through
 * LoggingService rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.Setups.Classes;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
    public class PolygonSelectionViewModel : CustomControls.ViewModels.CustomViewModelBase
    {
        /// <summary>
        /// Source file name embedded in every log message written by the catch blocks.
        /// </summary>
        private const string CODE_FILE = "PolygonSelectionViewModel.cs";
        private string _logMessage = string.Empty;
        private string _errorMessage = string.Empty;

        public PolygonSelectionViewModel()
        {
            // Each publish rebuilds the items from Polygon.Active, so check marks not copied into
            // Active by PolygonCheckBoxMethod are replaced by the stored Active values.
            EventAggregator.GetEvent<Fentenor.Plugin.Infrastructure.Events.JobsPolygonSelectionViewUpdateEvent>().Subscribe(UpdateDisplay);
            IntializeCommands();
            UpdateDisplay();
        }

        /// <summary>
        /// Handlers replace this collection as a whole instead of editing it in place, so the
        /// binding receives a new reference at the end of each change.
        /// </summary>
        public ObservableCollection<CheckItemModel> PolygonItemList
        {
            get => _polygonItemList;
            set => SetProperty(ref _polygonItemList, value);
        }

        public string HeaderText
        {
            get => _headerText;
            set => SetProperty(ref _headerText, value);
        }

        public Visibility SelectAllNoneVisibility
        {
            get => _selectAllNoneVisibility;
            set => SetProperty(ref _selectAllNoneVisibility, value);
        }

        public ICommand CheckCommand { get; private set; }
        public ICommand CheckBoxCommand { get; private set; }

        public ICommand SelectAllCommand { get; private set; }
        public ICommand SelectNoneCommand { get; private set; }

        private void IntializeCommands()
        {
            CheckCommand = new DelegateCommand<string>(PolygonCheckMethod, SetupsGlobalMethods.CanExecute);
            CheckBoxCommand = new DelegateCommand<string>(PolygonCheckBoxMethod, SetupsGlobalMethods.CanExecute);
            SelectAllCommand = new DelegateCommand(SelectAllMethod, SetupsGlobalMethods.CanExecute);
            SelectNoneCommand = new DelegateCommand(SelectNoneMethod, SetupsGlobalMethods.CanExecute);
        }

        /// <summary>
        /// Checks every item and reports all of them as active; only the check items,
        /// ActivePolyList and PolygonSelectionChange are touched, and Polygon.Active is not written
        /// here.
        /// </summary>
        private void SelectAllMethod()
        {
            // Local variables
            ObservableCollection<CheckItemModel> TempItemList = new ObservableCollection<CheckItemModel>();
            List<Guid> CurrentActiveItemsList = new List<Guid>();
            IList<Polygon> ChangePolys = new List<Polygon>();

            try
            {
                // Make a copy of the polygon status list collection
                TempItemList.AddRange(PolygonItemList);

                foreach (CheckItemModel StatusItem in TempItemList)
                {
                    StatusItem.IsChecked = true;
                    // Lookups use only the first application of the first task. First() throws on
                    // an empty list, and the catch then leaves ActivePolyList and the collection
                    // unassigned, though items checked so far stay checked.
                    Polygon SelectedPoly = MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PolygonList.Where(a => a.Id.Equals(StatusItem.Id)).FirstOrDefault();
                    if (SelectedPoly != null)
                    {
                        ChangePolys.Add(SelectedPoly);
                    }
                    // The Id is added whether or not a matching polygon was found, so
                    // ActivePolyList can hold Ids that are absent from ChangePolys.
                    CurrentActiveItemsList.Add(StatusItem.Id);
                }

                // Save the current status polygon state
                MainControlService.CurrentStatus.ActivePolyList = CurrentActiveItemsList;

                // Check for status change for the polygon selection
                MainControlService.PolygonSelectionChange(ChangePolys);

                // Update to local variable
                PolygonItemList = TempItemList;
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : PolygonCheckMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        private void SelectNoneMethod()
        {
            // Local variables
            ObservableCollection<CheckItemModel> TempItemList = new ObservableCollection<CheckItemModel>();
            List<Guid> CurrentActiveItemsList = new List<Guid>();
            IList<Polygon> ChangePolys = new List<Polygon>();

            try
            {
                // Make a copy of the polygon status list collection
                TempItemList.AddRange(PolygonItemList);

                // Both lists stay empty, so ActivePolyList is cleared and PolygonSelectionChange
                // receives an empty list; the job data is not searched here.
                foreach (CheckItemModel StatusItem in TempItemList)
                {
                    StatusItem.IsChecked = false;
                }

                // Save the current status polygon state
                MainControlService.CurrentStatus.ActivePolyList = CurrentActiveItemsList;

                // Check for status change for the polygon selection
                MainControlService.PolygonSelectionChange(ChangePolys);

                // Update to local variable
                PolygonItemList = TempItemList;
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : PolygonCheckMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }


        /// <summary>
        /// Toggles the item whose display text equals parameter, then rebuilds ActivePolyList and
        /// ChangePolys from every checked item. The match is against the full composed name:
        /// inclusion label, ': ', polygon name and bracketed area. A bare polygon name matches
        /// nothing, so only the recomputation runs, and several items with identical text all
        /// toggle.
        /// </summary>
        private void PolygonCheckMethod(string parameter)
        {
            // Local variables
            ObservableCollection<CheckItemModel> TempItemList = new ObservableCollection<CheckItemModel>();
            List<Guid> CurrentActiveItemsList = new List<Guid>();
            IList<Polygon> ChangePolys = new List<Polygon>();

            try
            {
                // Make a copy of the polygon status list collection
                TempItemList.AddRange(PolygonItemList);

                foreach (CheckItemModel StatusItem in TempItemList)
                {
                    if (StatusItem.ItemName.Equals(parameter))
                    {
                        StatusItem.IsChecked = !StatusItem.IsChecked;
                    }

                    // Only checked items reach ChangePolys here, whereas PolygonCheckBoxMethod
                    // passes every polygon it finds.
                    if (StatusItem.IsChecked)
                    {
                        Polygon SelectedPoly = MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PolygonList.Where(a => a.Id.Equals(StatusItem.Id)).FirstOrDefault();
                        if (SelectedPoly != null)
                        {
                            ChangePolys.Add(SelectedPoly);
                        }
                        CurrentActiveItemsList.Add(StatusItem.Id);
                    }
                }

                // Save the current status polygon state
                MainControlService.CurrentStatus.ActivePolyList = CurrentActiveItemsList;

                // Check for status change for the polygon selection
                MainControlService.PolygonSelectionChange(ChangePolys);

                // Update to local variable
                PolygonItemList = TempItemList;
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : PolygonCheckMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// The parameter is unused, and each item's IsChecked is read as it already stands and
        /// copied onto the matching Polygon.Active. This is the only handler that writes Active and
        /// the only one that may request a flight mode switch.
        /// </summary>
        private void PolygonCheckBoxMethod(string parameter)
        {
            // Local variables
            ObservableCollection<CheckItemModel> TempItemList = new ObservableCollection<CheckItemModel>();
            List<Guid> CurrentActiveItemsList = new List<Guid>();
            IList<Polygon> ChangePolys = new List<Polygon>();

            try
            {
                // Make a copy of the polygon status list collection
                TempItemList.AddRange(PolygonItemList);

                foreach (CheckItemModel StatusItem in TempItemList)
                {
                    Polygon SelectedPoly = MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PolygonList.Where(a => a.Id.Equals(StatusItem.Id)).FirstOrDefault();
                    if (SelectedPoly != null)
                    {
                        SelectedPoly.Active = StatusItem.IsChecked;
                        // Added whether checked or not, so PolygonSelectionChange receives both
                        // activated and deactivated polygons.
                        ChangePolys.Add(SelectedPoly);
                    }

                    if (StatusItem.IsChecked)
                    {
                        CurrentActiveItemsList.Add(StatusItem.Id);
                    }
                }

                // Save the current status polygon state
                MainControlService.CurrentStatus.ActivePolyList = CurrentActiveItemsList;

                // Check for status change for the polygon selection
                MainControlService.PolygonSelectionChange(ChangePolys);

                // Check if currently ferrying
                if ((MainControlService.CurrentStatus.CurrentFlightMode != E_FlightMode.Ferry_Setup) && (MainControlService.CurrentStatus.CurrentFlightMode == E_FlightMode.Ferrying))
                {

                    // Check what kind of ferrying is setup
                    if (MainControlService.CurrentStatus.CurrentFerryingType == E_FerryingType.End_To_End)
                    {
                        // Enter into the ferry setup mode
                        MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.End_To_End));
                    }
                    else if (MainControlService.CurrentStatus.CurrentFerryingType == E_FerryingType.ToSinglePoly)
                    {
                        // GotoSinglePolyIndex indexes CurrentPolygons directly. An out-of-range
                        // index throws into the catch after ActivePolyList and
                        // PolygonSelectionChange have already run, and the collection is then not
                        // reassigned.
                        if (MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.GotoSinglePolyIndex].Active == true)
                        {
                            // Enter into the ferry setup mode
                            MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.ToSinglePoly));
                        }
                        else
                        {
                            // If the single target polygon is no longer active, the request falls
                            // back to End_To_End.
                            MainControlService.CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.End_To_End));
                        }
                    }

                }

                // Update to local variable
                PolygonItemList = TempItemList;
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : PolygonCheckMethod [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        /// <summary>
        /// Builds one item per polygon of the first application of the first task, in list order,
        /// with IsChecked taken from Poly.Active. A null JobsAssignmentData or an empty TaskList or
        /// ApplicationList throws into the catch, and PolygonItemList keeps its previous value.
        /// </summary>
        private void RefreshPolygonList()
        {
            // Local variables
            ObservableCollection<CheckItemModel> TempItemList = new ObservableCollection<CheckItemModel>();
            string PolyTypeString = string.Empty;

            try
            {
                // Copy the polygon list from our current job task list
                foreach (Polygon Poly in MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PolygonList)
                {
                    // Any type other than Inclusion gets the exclusion label. Example: an
                    // inclusion polygon named North appears as the inclusion text, ': North (',
                    // the area's FormattedValueText and ')'.
                    PolyTypeString = (Poly.PolygonType == E_PolygonType.Inclusion) ? TranslationSource.Instance["PolygonSel_Text_Inc"] + ": " : TranslationSource.Instance["PolygonSel_Text_Exc"] + ": ";
                    TempItemList.Add(new CheckItemModel()
                    {
                        Id = Poly.Id,
                        ItemName = PolyTypeString + Poly.Name + " (" + Poly.PolyArea.FormattedValueText() + ")",
                        IsChecked = Poly.Active
                    });
                }

                // Update to local variable
                PolygonItemList = TempItemList;
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : RefreshPolygonList [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        private void UpdateDisplay()
        {
            // Local variables
            string CurrentJobName = string.Empty;

            try
            {
                // Update the polygon status list
                RefreshPolygonList();

                // A null job or an empty job name shows the translated none text instead of
                // failing.
                CurrentJobName = (MainControlService.JobsAssignmentData == null || string.IsNullOrEmpty(MainControlService.JobsAssignmentData.Name)) ?
                    TranslationSource.Instance["Global_Text_None"] : MainControlService.JobsAssignmentData.Name;

                // Update to the header
                HeaderText = string.Format(TranslationSource.Instance["PolygonSel_Text_PolygonList"] + ": {0}", CurrentJobName);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
                LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
        }

        private ObservableCollection<CheckItemModel> _polygonItemList;
        private string _headerText;
        private System.Windows.Visibility _selectAllNoneVisibility;
    }
}
