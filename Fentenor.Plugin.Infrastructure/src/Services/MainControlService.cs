/*
 * Holds the state of the main control service: references to the logging, event, CAN message,
 * data, configuration, transform and FTDI services, dispatcher timers, engine types each paired
 * with an untyped instance, default constants and a lazily created status object.
 */
using System;
using System.Windows.Threading;
using Prism.Events;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using ILoggingService = Fentenor.Plugin.Infrastructure.Interfaces.ILoggingService;
using Unit = Fentenor.Model.Unit;


namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        private ILoggingService _loggingService;
        private IEventAggregator _eventAggregator;
        private ICANMessageService _canMessageService;
        private IFalconDataService _falconDataService;
        private IConfigManagerService _configManagerService;
        private IDataTransformService _dataTransformService;
        private FTDI.IFTDIFunctions _ftdiFunctions;

        /// <summary>
        /// DispatcherTimer raises Tick on the dispatcher thread it was created on, so tick handlers
        /// run there rather than on a pool thread.
        /// </summary>
        private DispatcherTimer _mainTimer;
        private DispatcherTimer _simulationTimer;

        /// <summary>
        /// The paired instance field is typed as object, so its members are reachable only through
        /// a cast or this Type.
        /// </summary>
        private Type _trackingEngine;
        private object _trackingEngineObject;
        private Type _applicationEngine;
        private object _applicationEngineObject;
        private Type _lightbarEngine;
        private object _lightbarEngineObject;

        private const int AG_AIRCRAFT_DEFAULT_ANGLE = 45;
        private const int ADSB_AIRCRAFT_DEFAULT_ANGLE = 270;
        private const String APP_FALCON = "Falcon";
        private const String MODULES = "Modules";
        private const string CODE_FILE = "MainControlService.cs";

        private CurrentStatus _currentStatus;
        public CurrentStatus CurrentStatus
        {
            // Created on first read, so the getter never returns null; if null is assigned
            // privately, the next read builds a fresh CurrentStatus.
            get { return _currentStatus ?? (_currentStatus = new CurrentStatus()); }
            private set { _currentStatus = value; }
        }

        public int UnitIdCode { get; set; }
        public Unit Unit { get; set; }
        private DispatcherTimer _logDataExportTimer;
        /// <summary>
        /// Static, so one value is shared by every instance of the service.
        /// </summary>
        private static SwathLine LastABLine;
        private DispatcherTimer _logReplayTimer;
        private object _latLongList;
        private DateTime _lastInternalSimTime;
    }
}
