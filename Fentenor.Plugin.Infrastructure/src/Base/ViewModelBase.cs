using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommonServiceLocator;
using MahApps.Metro.Controls.Dialogs;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Unity;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.ProgressDialog;
using Fentenor.Plugin.Infrastructure.Services;

namespace Fentenor.Plugin.Infrastructure.Base
{
    /// <summary>
    /// Base of the shell's and the plug-ins' view models. The constructor takes no arguments and
    /// fetches the registered services from the service locator, so the container must hold them
    /// before the first view model is built (the bootstrapper registers them in ConfigureContainer).
    /// </summary>
    public class ViewModelBase : BindableBase
    {
        public ViewModelBase()
        {
            Container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            RegionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            LoggingService = (LoggingService)ServiceLocator.Current.GetInstance<ILoggingService>();
            ConfigManagerService = ServiceLocator.Current.GetInstance<IConfigManagerService>();
            ProgressDialogService = ServiceLocator.Current.GetInstance<IProgressDialogService>();
            CANMessageService = ServiceLocator.Current.GetInstance<ICANMessageService>();
            FalconDataService = ServiceLocator.Current.GetInstance<IFalconDataService>();
            DataTransformService = ServiceLocator.Current.GetInstance<IDataTransformService>();
            MainControlService = ServiceLocator.Current.GetInstance<IMainControlService>();
            DialogCoordinator = (DialogCoordinator)ServiceLocator.Current.GetInstance<IDialogCoordinator>();
        }

        public IUnityContainer Container { get; private set; }
        public IEventAggregator EventAggregator { get; private set; }
        public IRegionManager RegionManager { get; private set; }

        /// <summary>
        /// Typed as the class, not ILoggingService, so that view models reach its static thread
        /// logs (StartThreadLog, StopThreadLog, SaveThreadLog) by the same name.
        /// </summary>
        public LoggingService LoggingService { get; private set; }
        public IConfigManagerService ConfigManagerService { get; private set; }
        public IProgressDialogService ProgressDialogService { get; private set; }
        public ICANMessageService CANMessageService { get; private set; }
        public IFalconDataService FalconDataService { get; private set; }
        public IDataTransformService DataTransformService { get; private set; }
        public IMainControlService MainControlService { get; private set; }

        /// <summary>
        /// Typed as the class, so DialogCoordinator.Instance still names the shared coordinator.
        /// </summary>
        public DialogCoordinator DialogCoordinator { get; private set; }

        /// <summary>
        /// Copies the strings into a new collection, null entries as empty strings. With sort set
        /// the caller's list is sorted in place first (as FalconDataService's method of the same
        /// name does).
        /// </summary>
        protected ObservableCollection<string> ConvertToObservableCollection(List<string> stringlist, bool sort = true)
        {
            var tmpObservableCollection = new ObservableCollection<string>();

            if (sort)
                stringlist.Sort();

            foreach (var s in stringlist)
            {
                tmpObservableCollection.Add(s ?? "");
            }
            return tmpObservableCollection;
        }
    }
}
