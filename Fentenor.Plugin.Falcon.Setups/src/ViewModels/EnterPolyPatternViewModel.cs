/*
 * Plans a guidance pattern from polygon boundaries on a map. It draws the active polygons and runs
 * an analysis that calls the pattern routine once per polygon point index. It lists the candidates
 * in a chosen order and turns the picked one into a new Swathing that is added to the job. Events
 * from other modules trigger CreatePolygons, UpdateDisplay and the background-map refresh, and
 * most buttons change settings on MainControlService and then call UpdateDisplay. The analysis
 * fills four result lists on CurrentStatus.polyPatternAnalysisResults, and these lists are kept
 * index-aligned. PassesSelection therefore names the same candidate in each, while the CW flag and
 * the direction decide which list is shown and which is added. UpdateDisplay is the hub: it
 * re-sorts when needed, refreshes texts and visibilities, loads the chosen candidate and recenters
 * the map.
 */
using Unity;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.Setups.Classes;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.ProgressDialog;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.Setups.ViewModels
{
	/// <summary>
	/// Settings and analysis results live on MainControlService; this class keeps only the bound
	/// map collections, the selected candidate index, the last applied sort order and the values
	/// needed to place the direction arrow.
	/// </summary>
	public class EnterPolyPatternViewModel : CustomViewModelBase
	{
		#region Constructor
		/// <summary>
		/// Subscriptions are made before the first UpdateDisplay, so every later event refreshes
		/// the screen. CreatePolygons is not called here, so the polygon collections stay empty
		/// until a PolygonSelectionViewUpdateEvent arrives. Until then, the CenterDataFunction run
		/// inside UpdateDisplay finds no polygon to center on.
		/// </summary>
		public EnterPolyPatternViewModel(IRegionManager regionManager)
		{
			// Communication with other Modules
			_regionManager = regionManager;
			this.EventAggregator.GetEvent<PolygonSelectionViewUpdateEvent>().Subscribe(CreatePolygons);

			// The same UpdateDisplay that the buttons call runs for this event, so external
			// changes to the job settings show up with the same rules.
			this.EventAggregator.GetEvent<JobsPolygonPatternViewUpdateEvent>().Subscribe(UpdateDisplay);

			// Screen Control Changes
			EventAggregator.GetEvent<DisplayScreenControlViewUpdateEvent>().Subscribe(ScreenControlUpdate);
			// The background-map refresh goes through a dispatcher wrapper, while the
			// screen-control event above calls ScreenControlUpdate directly.
			EventAggregator.GetEvent<RefreshBackgroundMapEvent>().Subscribe(RefreshBackgroudMap);

			// Button Commands

			IntializeCommands();

			// UpdateDisplay returns at once when there are no polygons, leaving the unset
			// Visibility fields at their default value, Visible, and the text fields null.
			UpdateDisplay();
			ScreenControlUpdate();

			//Set Default Target Zoom Level
			ZoomLevelTarget = 13;

			// The QuickTrackX pass count is reloaded from the pattern model on every construction
			// and raised to at least 2; for example, a stored 1 becomes 2 and a stored 5 stays 5.
			MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.Value;
			if (MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths < 2)
			{
				MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths = 2;
			}

			// The flyout region is handed to ConfigManagerService; it is taken from the base
			// class's RegionManager, not from the injected _regionManager.
			ConfigManagerService.Region = RegionManager.Regions[RegionNames.FlyoutRegion];
		}
		#endregion

		#region Properties  
		/// <summary>
		/// The map collections have plain setters that raise no change notice. All code here edits
		/// the existing instances with Clear and Add, so the bound views see each change.
		/// </summary>
		private ObservableCollection<MapDataPoint> _arrowpins = new ObservableCollection<MapDataPoint>();
		public ObservableCollection<MapDataPoint> Arrowpins { get { return _arrowpins; } set { _arrowpins = value; } }

		private ObservableCollection<MapDataPoint> _pushpins = new ObservableCollection<MapDataPoint>();
		public ObservableCollection<MapDataPoint> Pushpins { get { return _pushpins; } set { _pushpins = value; } }

		private ObservableCollection<MapDataPoint> _pushpinsPoly = new ObservableCollection<MapDataPoint>();
		public ObservableCollection<MapDataPoint> PushpinsPoly { get { return _pushpinsPoly; } set { _pushpinsPoly = value; } }

		private ObservableCollection<MapDataPolyline> _incPolygonLines = new ObservableCollection<MapDataPolyline>();
		public ObservableCollection<MapDataPolyline> IncPolygonLines { get { return _incPolygonLines; } set { _incPolygonLines = value; } }

		private ObservableCollection<MapDataPolyline> _excPolygonLines = new ObservableCollection<MapDataPolyline>();
		public ObservableCollection<MapDataPolyline> ExcPolygonLines { get { return _excPolygonLines; } set { _excPolygonLines = value; } }

		private ObservableCollection<MapDataPolyline> _keySwathLines = new ObservableCollection<MapDataPolyline>();
		public ObservableCollection<MapDataPolyline> KeySwathLines { get { return _keySwathLines; } set { _keySwathLines = value; } }

		private ObservableCollection<MapDataPolyline> _basisPolyLine = new ObservableCollection<MapDataPolyline>();
		public ObservableCollection<MapDataPolyline> BasisPolyLine { get { return _basisPolyLine; } set { _basisPolyLine = value; } }

		private ObservableCollection<MapDataPolyline> _swathLines = new ObservableCollection<MapDataPolyline>();
		public ObservableCollection<MapDataPolyline> SwathLines { get { return _swathLines; } set { _swathLines = value; } }

		#region MapBackground
		/// <summary>
		/// Starts light gray; ScreenControlUpdate replaces it with a fixed darker brush in night
		/// mode.
		/// </summary>
		private Brush _mapBackground = Brushes.LightGray;
		public Brush MapBackground
		{
			get { return _mapBackground; }
			set
			{
				SetProperty(ref _mapBackground, value);
			}
		}
		#endregion

		#region ZoomLevelTarget
		/// <summary>
		/// Set to 13 in the constructor and not changed anywhere else here.
		/// </summary>
		public double ZoomLevelTarget
		{
			get { return _zoomLevelTarget; }
			set
			{
				SetProperty(ref _zoomLevelTarget, value);
			}
		}
		#endregion

		#region MapCenter
		/// <summary>
		/// Written by UpdateDisplay with the midpoint of the chosen candidate's A and B markers,
		/// and by CenterDataFunction with a polygon center, which can overwrite it later in the
		/// same refresh.
		/// </summary>
		public MapControl.Location MapCenter
		{
			get { return _mapCenter; }
			set
			{
				SetProperty(ref _mapCenter, value);
			}
		}
		#endregion

		#region BackgroundMapLayer
		/// <summary>
		/// A new tile layer is assigned on each ScreenControlUpdate rather than the existing one
		/// being edited, so the binding sees a new value each time.
		/// </summary>
		public MapControl.TileLayer BackgroundMapLayer
		{
			get { return _backgroundMapLayer; }
			set
			{
				SetProperty(ref _backgroundMapLayer, value);
			}
		}
		#endregion

		#region AllPolysOneFieldVisibility
		/// <summary>
		/// Visible only when more than one active inclusion polygon exists, since with one polygon
		/// both analysis modes give the same candidates.
		/// </summary>
		public Visibility AllPolysOneFieldVisibility
		{
			get { return _allPolysOneFieldVisibility; }
			set
			{
				SetProperty(ref _allPolysOneFieldVisibility, value);
			}
		}
		#endregion

		#region SinglePolySelectionVisibility
		/// <summary>
		/// Visible only when analysing a single polygon and there is more than one active inclusion
		/// polygon to choose from.
		/// </summary>
		public Visibility SinglePolySelectionVisibility
		{
			get { return _singlePolySelectionVisibility; }
			set
			{
				SetProperty(ref _singlePolySelectionVisibility, value);
			}
		}
		#endregion

		#region AllPolysOnefieldChecked
		/// <summary>
		/// Mirrors JobsSetupModel.AllPolysOneField; UpdateDisplay copies it on every refresh.
		/// </summary>
		public bool AllPolysOneFieldChecked
		{
			get { return _allPolysOneFieldChecked; }
			set
			{
				SetProperty(ref _allPolysOneFieldChecked, value);
			}
		}
		#endregion

		#region SinglePolySelectionText
		public string SinglePolySelectionText
		{
			get { return _singlePolySelectionText; }
			set
			{
				SetProperty(ref _singlePolySelectionText, value);
			}
		}
		#endregion

		#region UseCurrentSwathWidthText
		public string UseCurrentSwathWidthText
		{
			get { return _useCurrentSwathWidthText; }
			set
			{
				SetProperty(ref _useCurrentSwathWidthText, value);
			}
		}
		#endregion

		#region SwathWidthText
		public string SwathWidthText
		{
			get { return _swathWidthText; }
			set
			{
				SetProperty(ref _swathWidthText, value);
			}
		}
		#endregion

		#region UseCurrentSwathWidthChecked
		/// <summary>
		/// Mirrors JobsSetupModel.UseCurrentSwathWidth; UpdateDisplay copies it on every refresh.
		/// </summary>
		public bool UseCurrentSwathWidthChecked
		{
			get { return _useCurrentSwathWidthChecked; }
			set
			{
				SetProperty(ref _useCurrentSwathWidthChecked, value);
			}
		}
		#endregion

		#region UseCurrentSwathWidthEditableVisibility
		/// <summary>
		/// Collapsed while the application swath width is in use, so the custom width can only be
		/// edited when UseCurrentSwathWidth is off.
		/// </summary>
		public Visibility UseCurrentSwathWidthEditableVisibility
		{
			get { return _useCurrentSwathWidthEditableVisibility; }
			set
			{
				SetProperty(ref _useCurrentSwathWidthEditableVisibility, value);
			}
		}
		#endregion

		#region PatternTypeText
		public string PatternTypeText
		{
			get { return _patternTypeText; }
			set
			{
				SetProperty(ref _patternTypeText, value);
			}
		}
		#endregion

		#region PatternDirectionVisibility
		public Visibility PatternDirectionVisibility
		{
			get { return _patternDirectionVisibility; }
			set
			{
				SetProperty(ref _patternDirectionVisibility, value);
			}
		}
		#endregion

		#region PatternDirectionText
		public string PatternDirectionText
		{
			get { return _patternDirectionText; }
			set
			{
				SetProperty(ref _patternDirectionText, value);
			}
		}
		#endregion

		#region AnalysisResultsVisibility
		/// <summary>
		/// This property and RunAnalysisVisibility are always set as opposites: the results panel
		/// shows exactly when the analysis is valid.
		/// </summary>
		public Visibility AnalysisResultsVisibility
		{
			get { return _analysisResultsVisibility; }
			set
			{
				SetProperty(ref _analysisResultsVisibility, value);
			}
		}
		#endregion

		#region RunAnalysisVisibility
		public Visibility RunAnalysisVisibility
		{
			get { return _runAnalysisVisibility; }
			set
			{
				SetProperty(ref _runAnalysisVisibility, value);
			}
		}
		#endregion

		#region ResultsText
		/// <summary>
		/// Holds the smallest and largest pass counts from the last run, taken from minPasses and
		/// maxPasses.
		/// </summary>
		public string ResultsText
		{
			get { return _resultsText; }
			set
			{
				SetProperty(ref _resultsText, value);
			}
		}
		#endregion

		#region SwathingPickControlsVisibility
		/// <summary>
		/// Visible only when there are at least two candidates to step between.
		/// </summary>
		public Visibility SwathingPickControlsVisibility
		{
			get { return _swathingPickControlsVisibility; }
			set
			{
				SetProperty(ref _swathingPickControlsVisibility, value);
			}
		}
		#endregion

		#region NegativeButtonHeadingPassesVisibility
		/// <summary>
		/// The heading-passes buttons serve the Heading and Efficiency sort orders and the length
		/// buttons serve the Outside order; UpdateDisplay collapses the pair that does not apply.
		/// </summary>
		public Visibility NegativeButtonHeadingPassesVisibility
		{
			get { return _negativeButtonHeadingPassesVisibility; }
			set
			{
				SetProperty(ref _negativeButtonHeadingPassesVisibility, value);
			}
		}
		#endregion

		#region PositiveButtonHeadingPassesVisibility
		public Visibility PositiveButtonHeadingPassesVisibility
		{
			get { return _positiveButtonHeadingPassesVisibility; }
			set
			{
				SetProperty(ref _positiveButtonHeadingPassesVisibility, value);
			}
		}
		#endregion

		#region NegativeButtonLengthVisibility
		public Visibility NegativeButtonLengthVisibility
		{
			get { return _negativeButtonLengthVisibility; }
			set
			{
				SetProperty(ref _negativeButtonLengthVisibility, value);
			}
		}
		#endregion

		#region PositiveButtonLengthVisibility
		public Visibility PositiveButtonLengthVisibility
		{
			get { return _positiveButtonLengthVisibility; }
			set
			{
				SetProperty(ref _positiveButtonLengthVisibility, value);
			}
		}
		#endregion

		#region PassDataText
		/// <summary>
		/// Shows the pass count and A-B heading of the candidate now drawn, in the wording for
		/// Right or Left.
		/// </summary>
		public string PassDataText
		{
			get { return _passDataText; }
			set
			{
				SetProperty(ref _passDataText, value);
			}
		}
		#endregion

		#region SortByText
		public string SortByText
		{
			get { return _sortByText; }
			set
			{
				SetProperty(ref _sortByText, value);
			}
		}
		#endregion

		#region PositiveButtonExplanationText
		/// <summary>
		/// The explanation texts name what the next step gives under the current order, such as
		/// fewer or more passes, or a shorter or longer basis line.
		/// </summary>
		public string PositiveButtonExplanationText
		{
			get { return _positiveButtonExplanationText; }
			set
			{
				SetProperty(ref _positiveButtonExplanationText, value);
			}
		}
		#endregion

		#region NegativeButtonExplanationText
		public string NegativeButtonExplanationText
		{
			get { return _negativeButtonExplanationText; }
			set
			{
				SetProperty(ref _negativeButtonExplanationText, value);
			}
		}
		#endregion

		#region PositiveButtonExplanationVisibility
		/// <summary>
		/// Set to Hidden rather than Collapsed at the list ends, so the layout keeps its space.
		/// </summary>
		public Visibility PositiveButtonExplanationVisibility
		{
			get { return _positiveButtonExplanationVisibility; }
			set
			{
				SetProperty(ref _positiveButtonExplanationVisibility, value);
			}
		}
		#endregion

		#region NegativeButtonExplanationVisibility
		public Visibility NegativeButtonExplanationVisibility
		{
			get { return _negativeButtonExplanationVisibility; }
			set
			{
				SetProperty(ref _negativeButtonExplanationVisibility, value);
			}
		}
		#endregion

		#region QuickTrackXVisibility
		/// <summary>
		/// Visible only when the pattern type is QuickTrackX, the one type that uses the pass
		/// count.
		/// </summary>
		public Visibility QuickTrackXVisibility
		{
			get { return _quickTrackXVisibility; }
			set
			{
				SetProperty(ref _quickTrackXVisibility, value);
			}
		}
		#endregion

		#region QuickTrackXText
		public string QuickTrackXText
		{
			get { return _quickTrackXText; }
			set
			{
				SetProperty(ref _quickTrackXText, value);
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Records the order the result lists were last sorted in. UpdateDisplay compares it with
		/// JobsSetupModel.SortPolyPattern and calls ReSort when they differ. The step buttons use
		/// it to choose between clamping and wrapping. It starts as Efficiency.
		/// </summary>
		private E_SortPolyPattern lastSortBy = E_SortPolyPattern.SP_Efficiency;

		#region Local Variables
		/// <summary>
		/// The smallest and largest pass counts found by the last analysis run. Before each run the
		/// minimum is set to int.MaxValue and the maximum to 0, and neither is stored with the
		/// results.
		/// </summary>
		private int minPasses;
		private int maxPasses;

		/// <summary>
		/// Set by UpdateDisplay for the selected candidate and read by CenterDataFunction to place
		/// and rotate the arrow pin.
		/// </summary>
		private int _rotationAngle;
		private MapControl.Location _midPoint;
		/// <summary>
		/// The candidate now drawn; set to null when there is no valid analysis.
		/// </summary>
		private Swathing _selectedSwathing;

		/// <summary>
		/// Index into the four index-aligned result lists. Each analysis run and each re-sort reset
		/// it to 0, and the step buttons move it.
		/// </summary>
		private int PassesSelection;

		// Injected Region Manager handle (passed in to constructor of creating view model)
		private IRegionManager _regionManager;

		/// <summary>
		/// Used only in the log messages written by the catch blocks.
		/// </summary>
		private const string CODE_FILE = "EnterPolyPatternViewModel.cs";

		private double _zoomLevelTarget;			// binding for Map Control ZoomLevel

		private MapControl.Location _mapCenter;
		private MapControl.TileLayer _backgroundMapLayer;

		private Visibility _allPolysOneFieldVisibility;
		private Visibility _singlePolySelectionVisibility;
		private bool _allPolysOneFieldChecked;
		private string _singlePolySelectionText;
		private string _useCurrentSwathWidthText;
		private string _swathWidthText;
		private bool _useCurrentSwathWidthChecked;
		private Visibility _useCurrentSwathWidthEditableVisibility;
		private string _patternTypeText;
		private Visibility _patternDirectionVisibility;
		private string _patternDirectionText;
		private Visibility _analysisResultsVisibility;
		private Visibility _runAnalysisVisibility;
		private string _resultsText;
		private Visibility _swathingPickControlsVisibility;
		private Visibility _negativeButtonHeadingPassesVisibility;
		private Visibility _positiveButtonHeadingPassesVisibility;
		private Visibility _negativeButtonLengthVisibility;
		private Visibility _positiveButtonLengthVisibility;
		private string _passDataText;
		private string _sortByText;
		private string _positiveButtonExplanationText;
		private string _negativeButtonExplanationText;
		private Visibility _positiveButtonExplanationVisibility;
		private Visibility _negativeButtonExplanationVisibility;
		private Visibility _quickTrackXVisibility;
		private string _quickTrackXText;
		#endregion
		#region Command Implimentation
		/// <summary>
		/// Every command shares SetupsGlobalMethods.CanExecute as its enable rule, so they all
		/// enable and disable together.
		/// </summary>
		private void IntializeCommands()
		{
			AllPolysOneFieldCommand = new DelegateCommand(AllPolysOneFieldMethod, SetupsGlobalMethods.CanExecute);
			SinglePolySelectionCommand = new DelegateCommand(SinglePolySelectionMethod, SetupsGlobalMethods.CanExecute);
			UseCurrentSwathWidthCommand = new DelegateCommand(UseCurrentSwathWidthMethod, SetupsGlobalMethods.CanExecute);
			SwathWidthCommand = new DelegateCommand(SwathWidthMethod, SetupsGlobalMethods.CanExecute);
			PatternTypeCommand = new DelegateCommand(PatternTypeMethod, SetupsGlobalMethods.CanExecute);
			PatternDirectionCommand = new DelegateCommand(PatternDirectionMethod, SetupsGlobalMethods.CanExecute);
			RunAnalysisCommand = new DelegateCommand(RunAnalysisMethod, SetupsGlobalMethods.CanExecute);
			NegativeButtonCommand = new DelegateCommand(NegativeButtonMethod, SetupsGlobalMethods.CanExecute);
			PositiveButtonCommand = new DelegateCommand(PositiveButtonMethod, SetupsGlobalMethods.CanExecute);
			SwapABCommand = new DelegateCommand(SwapABMethod, SetupsGlobalMethods.CanExecute);
			AddPatternToJobCommand = new DelegateCommand(AddPatternToJobMethod, SetupsGlobalMethods.CanExecute);
			SortByCommand = new DelegateCommand(SortByMethod, SetupsGlobalMethods.CanExecute);
			QuickTrackXCommand = new DelegateCommand(QuickTrackXMethod, SetupsGlobalMethods.CanExecute);
		}
		public ICommand AllPolysOneFieldCommand { get; private set; }
		public ICommand SinglePolySelectionCommand { get; private set; }
		public ICommand UseCurrentSwathWidthCommand { get; private set; }
		public ICommand SwathWidthCommand { get; private set; }
		public ICommand PatternTypeCommand { get; private set; }
		public ICommand PatternDirectionCommand { get; private set; }
		public ICommand RunAnalysisCommand { get; private set; }
		public ICommand NegativeButtonCommand { get; private set; }
		public ICommand PositiveButtonCommand { get; private set; }
		public ICommand SwapABCommand { get; private set; }
		public ICommand AddPatternToJobCommand { get; private set; }
		public ICommand SortByCommand { get; private set; }
		public ICommand QuickTrackXCommand { get; private set; }

		#region QuickTrack
		/// <summary>
		/// Opens an integer-only input seeded with the current pass count and bounded by the
		/// pattern model's interval, minimum and maximum. This method only opens the dialog; the
		/// entered value comes back under the dialog type key.
		/// </summary>
		private void QuickTrackXMethod()
		{
			NumericDialogInputData dialogInput = new NumericDialogInputData();
			dialogInput.TextLabel = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.TextLabel;
			dialogInput.InputData = MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths;
			dialogInput.UnitLabel = "";
			dialogInput.HasDecimal = false;
			dialogInput.IntervalValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.IntervalValue;
			dialogInput.MinValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MinValue;
			dialogInput.MaxValue = MainControlService.PatternSwathPatternModel.QuickTrackXSwaths.MaxValue;

			ShowNumericInputDialog(E_NumericDialogType.JobsPolygonPatternQuickTrackXPasses, dialogInput);
		}
		#endregion

		#region QuickTrack Sort

		/// <summary>
		/// Offers the three sort orders, with the current setting preselected. Choosing one
		/// reorders nothing here; the next UpdateDisplay sees lastSortBy differ from the setting
		/// and re-sorts.
		/// </summary>
		private void SortByMethod()
		{
			ObservableCollection<string> options = SetupsGlobalMethods.ConvertToObservableCollection(
				new List<string>()
				{
						E_SortPolyPattern.SP_Outside.ToName(),
						E_SortPolyPattern.SP_Heading.ToName(),
						E_SortPolyPattern.SP_Efficiency.ToName()
				},
				true);

			string currentValue = MainControlService.JobsSetupModel.SortPolyPattern.ToName();

			ShowSelectionDialog(E_SelectionDialogType.JobsPolyPatternSortBy, TranslationSource.Instance["Dialog_Title_SortResultsBy"], currentValue, options);

		}
		#endregion

		#region BackgroundMap
		/// <summary>
		/// Posts ScreenControlUpdate to the application dispatcher, so the new brush and tile layer
		/// are set on the UI thread whichever thread raised the event.
		/// </summary>
		private void RefreshBackgroudMap()
		{
			//Send to UI Thread for animation to happen. 
			System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
				ScreenControlUpdate();
			}));
		}

		/// <summary>
		/// Picks the map background brush and tile layer from the display mode, the chosen
		/// background map and the internet flag. Without a connection only the downloaded-tile
		/// choice gives a real layer, and every other choice gets a layer whose source is the
		/// placeholder "none".
		/// </summary>
		private void ScreenControlUpdate()
		{

			try
			{
				if (MainControlService.DisplayControlModel.DisplayMode == E_ScreenDisplayMode.Night)
				{
					// Night mode uses a fixed darker brush; every other display mode uses light
					// gray.
					MapBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF5E5D5B"));
				}
				else
				{
					MapBackground = Brushes.LightGray;
				}

				if (ConfigManagerService.InternetConnection.Active)
				{
					switch (MainControlService.DisplayControlModel.BackgroundMap)
					{
						// Choosing None still builds a layer, so BackgroundMapLayer never keeps
						// showing an earlier online layer.
						case E_BackgroundMap.None:
							BackgroundMapLayer = new MapControl.TileLayer
							{
								TileSource = new MapControl.TileSource
								{
									UriFormat = "none"
								}
							};
							break;
						case E_BackgroundMap.Satellite:
							// At night the satellite choice uses a dark base map at the configured
							// opacity. By day it uses a topographic map, whose opacity is set
							// after the switch.
							if (MainControlService.DisplayControlModel.DisplayMode == E_ScreenDisplayMode.Night)
							{
								BackgroundMapLayer = new MapControl.TileLayer
								{
									TileSource = new MapControl.TileSource
									{
										UriFormat = "https://server.arcgisonline.com/arcgis/rest/services/Canvas/World_Dark_Gray_Base/MapServer/tile/{z}/{y}/{x}"
									}
								};
								BackgroundMapLayer.Opacity = MainControlService.DisplayControlModel.MapOpacity;
							}
							else
							{
								BackgroundMapLayer = new MapControl.TileLayer
								{
									TileSource = new MapControl.TileSource
									{
										UriFormat = "http://services.arcgisonline.com/ArcGIS/rest/services/World_Topo_Map/MapServer/tile/{z}/{y}/{x}"
									}
								};
							}
							break;
						case E_BackgroundMap.Hybrid:
							BackgroundMapLayer = new MapControl.TileLayer
							{
								TileSource = new MapControl.TileSource
								{
									UriFormat = "http://services.arcgisonline.com/arcgis/rest/services/World_Imagery/MapServer/tile/{z}/{y}/{x}"
								}
							};
							// Night hybrid imagery is drawn at a fixed half opacity, because the
							// day opacity rule after the switch does not run at night.
							if (MainControlService.DisplayControlModel.DisplayMode == E_ScreenDisplayMode.Night)
							{
								BackgroundMapLayer.Opacity = .5;
							}


							break;
						// Downloaded tiles are read from the GISDownload folder under the
						// application's Files folder, as PNG files laid out by zoom, x and y.
						case E_BackgroundMap.DownloadData:
							string FolderPath = "GISDownload";
							BackgroundMapLayer = new MapControl.TileLayer
							{
								TileSource = new MapControl.TileSource
								{
									UriFormat = "file:///" + Path.Combine(AppConstants.APP_PATH, "Files", FolderPath) + "/{z}/{x}/{y}.png"
								}

							};
							break;
						default:
							break;
					}
				}
				else //NO INTERNET
				{
					// Offline, only downloaded tiles can be shown, so every other background
					// choice falls to the placeholder layer.
					if (MainControlService.DisplayControlModel.BackgroundMap == E_BackgroundMap.DownloadData)
					{
						string FolderPath = "GISDownload";
						BackgroundMapLayer = new MapControl.TileLayer
						{
							TileSource = new MapControl.TileSource
							{
								UriFormat = "file:///" + Path.Combine(AppConstants.APP_PATH, "Files", FolderPath) + "/{z}/{x}/{y}.png"
							}

						};
					}
					else
					{
						BackgroundMapLayer = new MapControl.TileLayer
						{
							TileSource = new MapControl.TileSource
							{
								UriFormat = "none"
							}

						};
					}
				}

				// Outside night mode every layer, the placeholder included, takes the configured
				// map opacity. At night only the satellite and hybrid layers set an opacity.
				if (MainControlService.DisplayControlModel.DisplayMode != E_ScreenDisplayMode.Night)
				{
					BackgroundMapLayer.Opacity = MainControlService.DisplayControlModel.MapOpacity; //OPACITY NOT IN NIGHT
				}
			}

			catch (Exception e)
			{
				// A failure is only logged; the brush and any layer already assigned stay in
				// place.
				string fullFunctionName = string.Format("{0} : Failed  : UpdateBackgroundMap [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
		}
		#endregion

		#region CenterDataFunction
		/// <summary>
		/// Recenters the map on the selected polygon and redraws the direction arrow. When an
		/// all-polygons analysis is valid, the center is left where UpdateDisplay put it, at the
		/// candidate's A-B midpoint.
		/// </summary>
		private void CenterDataFunction()
		{
			try
			{
				//FIND SELECTED POLYGON
				MapDataPolyline poly = null;
				// If the stored polygon index is no larger than the number of drawn inclusion
				// lines, the drawn line whose name matches that polygon is used; otherwise the
				// first drawn inclusion line is used. With no drawn lines both paths give null and
				// the map is not moved.
				if (MainControlService.CurrentStatus.PolygonPatternSelectedPolygon <= IncPolygonLines.Count)
				{
					poly = IncPolygonLines.Where(a => a.Name.Equals(MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.PolygonPatternSelectedPolygon].Name)).FirstOrDefault();
				}
				else
				{
					poly = IncPolygonLines.FirstOrDefault();
				}

				if (poly != null)
				{
					// The polygon center wins when there is no analysis, or when a single-polygon
					// analysis is shown, since the candidate lies inside that polygon.
					if (MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid == false ||
						(MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid == true && MainControlService.JobsSetupModel.AllPolysOneField == false)
					   )
					{  //CENTER ON POLYGON WHEN NOT AN ANALYSIS, OTHERWISE CENTER ON ANALYIS ARROW
						MapCenter = CalculateCenterOfPolyon(poly.Locations);
					}

				}

				if (MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid == true)
				{
					Arrowpins.Clear();
					// The arrow pin is rebuilt on every call, so it follows the _midPoint and
					// _rotationAngle from the latest UpdateDisplay.
					Arrowpins.Add(new MapDataPoint() { Name = "Arrow", Location = _midPoint, RotationAngle = _rotationAngle });
				}
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : CenterDataFunction [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
		}

		/// <summary>
		/// Returns the point midway between the candidate's A and B markers. Marker A is the
		/// fallback result when the calculation throws. That fallback is built outside the try, so
		/// a swathing with no markers throws to the caller.
		/// </summary>
		private MapControl.Location GetMidPoint(Swathing swathing)
		{
			MapControl.Location result = new MapControl.Location
			{
				Latitude = swathing.SwathMarkers[0].Latitude.Value,
				Longitude = swathing.SwathMarkers[0].Longitude.Value
			};

			try
			{
				// Uses the great-circle midpoint formula: Bx and By place B relative to A's
				// meridian, lat3 and lon3 are the midpoint angles, and RadianToDegree converts
				// them at the end.
				double lat1 = swathing.SwathMarkers[0].Latitude.Value;
				double lon1 = swathing.SwathMarkers[0].Longitude.Value;
				double lat2 = swathing.SwathMarkers[1].Latitude.Value;
				double dLon = swathing.SwathMarkers[1].Longitude.Value - lon1;

				double Bx = Math.Cos(lat2) * Math.Cos(dLon);
				double By = Math.Cos(lat2) * Math.Sin(dLon);

				double lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2), Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By));
				double lon3 = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);

				result = new MapControl.Location
				{
					Latitude = TrackingData.RadianToDegree(lat3),
					Longitude = TrackingData.RadianToDegree(lon3)
				};
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : GetMidPoint [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
			return result;
		}

		/// <summary>
		/// Averages the points as 3D unit vectors and turns the mean back into latitude and
		/// longitude, which behaves well across the 180 degree meridian. For example, points at
		/// longitude 179 and -179 on the equator give x of about -0.9998 and y of 0, so the center
		/// is at longitude 180 rather than 0. Every point counts equally, so a repeated point
		/// weighs twice.
		/// </summary>
		public MapControl.Location CalculateCenterOfPolyon(MapControl.LocationCollection locationList)
		{
			MapControl.Location result = new MapControl.Location();

			try
			{
				double x = 0;
				double y = 0;
				double z = 0;

				foreach (MapControl.Location coord in locationList)
				{
					var lat = coord.Latitude * Math.PI / 180;
					var lon = coord.Longitude * Math.PI / 180;

					x += Math.Cos(lat) * Math.Cos(lon);
					y += Math.Cos(lat) * Math.Sin(lon);
					z += Math.Sin(lat);
				}

				// With an empty list these are 0/0 divisions on doubles, which give NaN rather
				// than throwing.
				var total = locationList.Count;

				x = x / total;
				y = y / total;
				z = z / total;

				var centralLongitude = Math.Atan2(y, x);
				var centralSquareRoot = Math.Sqrt(x * x + y * y);
				var centralLatitude = Math.Atan2(z, centralSquareRoot);

				// Atan2 returns radians, so both angles are scaled by 180/π back to degrees.
				result = new MapControl.Location(centralLatitude * 180 / Math.PI, centralLongitude * 180 / Math.PI);
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : CalculateCenterOfPolyon [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}

			return result;
		}
		#endregion

		#endregion

		#region Mapping 

		/// <summary>
		/// Rebuilds the polygon outlines and their label pins from CurrentPolygons. Inactive
		/// polygons are skipped, and inclusion and exclusion outlines go to separate collections.
		/// The three collections are cleared first so repeated events do not duplicate shapes.
		/// </summary>
		private void CreatePolygons()
		{
			try
			{
				PushpinsPoly.Clear();
				IncPolygonLines.Clear();
				ExcPolygonLines.Clear();

				foreach (Polygon pg in MainControlService.CurrentStatus.Polygons.CurrentPolygons)
				{
					if (pg.Active == true)
					{
						//Polygon Lines
						MapDataPolyline polygonLine = new MapDataPolyline()
						{
							Name = pg.Name,
							Locations = new MapControl.LocationCollection()
						};
						// Points are sorted by Index, so the outline follows boundary order
						// whatever order the list holds.
						foreach (PolygonPoint pgl in pg.PolygonPoints.OrderBy(a => a.Index).ToList())
						{
							polygonLine.Locations.Add(new MapControl.Location(pgl.Location.Latitude, pgl.Location.Longitude));
						}
						// Any type other than Inclusion is drawn as an exclusion outline.
						if (pg.PolygonType == E_PolygonType.Inclusion)
						{
							IncPolygonLines.Add(polygonLine);
						}
						else
						{
							ExcPolygonLines.Add(polygonLine);
						}

						LocationPoint centerPolygon = Polygons.CentroidOfPolygon(pg);

						// When PMap is set on the first task's first application, the pin shows
						// the polygon's rate with two decimals: the liquid rate for the Speed flow
						// mode and the dry rate for the Mass flow mode. Any other flow mode leaves
						// the label empty. Without PMap the pin shows the polygon name.
						if (MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMap == true)
						{
							string RateValue = "";
							if (MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.Speed)
							{
								// The SLDouble is built only to format the rate as text, so its
								// limits are left open from double.MinValue to double.MaxValue.
								RateValue = new SLDouble("tmp", pg.InPolyLiquidRateMetric, E_ValueUnitTypes.LiquidApplicationRate, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.F2).FormattedValueOnlyText();
							}
							else if (MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.Mass)
							{
								RateValue = new SLDouble("tmp", pg.InPolyDryRateMetric, E_ValueUnitTypes.MassGPA, E_ValueLimitType.NoLimit, E_ValueLimitType.NoLimit, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.F2).FormattedValueOnlyText();

							}
							// Uses the same label shape as the end-point pin in LoadSwathing.
							PushpinsPoly.Add(new MapDataPoint()
							{
								Name = RateValue,
								Location = new MapControl.Location(centerPolygon.Latitude, centerPolygon.Longitude),
								PathData = "M0,0 10,0 10,-10 38,-10 38,7 10,7 10,0",
								BorderWidth = 28
							});
						}
						else
						{
							PushpinsPoly.Add(new MapDataPoint()
							{
								Name = pg.Name,
								Location = new MapControl.Location(centerPolygon.Latitude, centerPolygon.Longitude),
								PathData = "M0,0 10,0 10,-10 38,-10 38,7 10,7 10,0",
								BorderWidth = 28
							});
						}
					}
				}

			}
			catch (Exception fullEx)
			{
				// If First() meets an empty task or application list it throws. The collections
				// then keep the shapes added before that polygon.
				string fullFunctionName = string.Format("{0} : Failed  : CreatePolygons [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, fullEx.ToString()));
			}
		}
		#endregion

		#region PolyPattern Analysis Methods
		/// <summary>
		/// Builds a fresh Swathing from the selected candidate and the pattern settings, passes it
		/// to MainControlService.AddPatternToJob, and shows whether it was added. PassesSelection
		/// indexes the result lists directly, so without results the indexing throws and the catch
		/// only logs it, with no message shown. The CW flag and direction choose the list as in
		/// UpdateDisplay, so the added line matches the one on the map.
		/// </summary>
		private void AddPatternToJobMethod()
		{
			try
			{

				// The generic counters start at zero and the state at EnterAB; the pattern switch
				// further down sets the fields that only some patterns use.
				Swathing s = new Swathing();
				s.CurrentPattern = MainControlService.JobsSetupModel.PolyPatternType;
				s.CurrentPatternDirection = MainControlService.JobsSetupModel.PolyPatternDirection;
				s.NegativeSelected = false;
				s.RepeatFieldIndex = 0;
				s.NextExpandLeftIndex = 0;
				s.NextExpandRightIndex = 0;
				s.SwathState = E_SwathState.EnterAB; // This update starts off when A,B is set, Important this is E_SwathState.EnterAB or Later
				s.OddsEvens = E_PatternOddsEvens.Left;  // Not always relevant
				s.CurrentSwathNumber = 0;
				s.CurrentSwathNumberRelative = 0;
				s.PrePatternB2BNewABIndex = 0;
				s.LeftRightSet = true;

				// The application width is copied, while the custom width object from
				// CurrentStatus is assigned directly.
				if (MainControlService.JobsSetupModel.UseCurrentSwathWidth == true)
				{
					s.SwathWidth = MainControlService.GetActualSwathWidth().Copy();
				}
				else
				{
					s.SwathWidth = MainControlService.CurrentStatus.PolygonPatternSwathWidth;
				}

				//POLY PATTERN SWATH LINES
				//CW = RIGHT
				//CCW = LEFT

				if (MainControlService.CurrentStatus.PolygonPatternCWAB == true)
				{
					// With the CW flag and the Right direction, the CWRight candidate's markers
					// and first line are added as stored.
					if (MainControlService.JobsSetupModel.PolyPatternDirection == E_PatternDirection.Right)
					{
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathMarkers[0]);
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathMarkers[1]);
						s.SwathLines.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathLines[0]);
					}
					else
					{
						// With the CW flag and the Left direction, the CCWLeft candidate is used.
						// Its first line is rebuilt from the stored values and its ends are then
						// swapped, so the pass runs from the stored B end to the stored A end.
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers[0]);
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers[1]);
						SwathLine resultLine = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathLines[0];
						s.SwathLines.Add(new SwathLine(resultLine.Number, resultLine.Width.Copy(), resultLine.A_Latitude.Value, resultLine.A_Longitude.Value, resultLine.B_Latitude.Value, resultLine.B_Longitude.Value, resultLine.State));

						//FLIP A AND B BECAUSE THIS IS CCW.
						double tempLat = s.SwathLines[0].A_Latitude.Value;
						double tempLon = s.SwathLines[0].A_Longitude.Value;
						double tempLat2 = s.SwathLines[0].B_Latitude.Value;
						double tempLon2 = s.SwathLines[0].B_Longitude.Value;
						s.SwathLines[0].A_Latitude.Value = tempLat2;
						s.SwathLines[0].A_Longitude.Value = tempLon2;
						s.SwathLines[0].B_Latitude.Value = tempLat;
						s.SwathLines[0].B_Longitude.Value = tempLon;
					}
				}
				else
				{
					// Without the CW flag, Right takes the CCWRight candidate and Left takes the
					// CWLeft candidate, which is again rebuilt and reversed.
					if (MainControlService.JobsSetupModel.PolyPatternDirection == E_PatternDirection.Right)
					{
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathMarkers[0]);
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathMarkers[1]);
						s.SwathLines.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathLines[0]);

					}
					else //MainControlService.JobsSetupModel.PolyPatternDirection == E_PatternDirection.Left
					{
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathMarkers[0]);
						s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathMarkers[1]);
						SwathLine resultLine = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathLines[0];
						s.SwathLines.Add(new SwathLine(resultLine.Number, resultLine.Width.Copy(), resultLine.A_Latitude.Value, resultLine.A_Longitude.Value, resultLine.B_Latitude.Value, resultLine.B_Longitude.Value, resultLine.State));

						//FLIP A AND B
						double tempLat = s.SwathLines[0].A_Latitude.Value;
						double tempLon = s.SwathLines[0].A_Longitude.Value;
						double tempLat2 = s.SwathLines[0].B_Latitude.Value;
						double tempLon2 = s.SwathLines[0].B_Longitude.Value;
						s.SwathLines[0].A_Latitude.Value = tempLat2;
						s.SwathLines[0].A_Longitude.Value = tempLon2;
						s.SwathLines[0].B_Latitude.Value = tempLat;
						s.SwathLines[0].B_Longitude.Value = tempLon;
					}
				}




				//EXPANDING PATTERNS C LINE
				switch (s.CurrentPattern)
				{
					// The back-to-back, expand and skip patterns need only the common reset; no
					// extra lines are generated for them.
					case E_PatternType.BackToBack:
					case E_PatternType.Expand:
					case E_PatternType.BackToBackSkip:
						s.LastNegativePlanned = 0;
						s.LastPositivePlanned = 0;
						s.BeyondPositiveNumber = 0;
						s.BeyondNegativeNumber = 0;
						s.NegativeSelected = false;
						s.RepeatFieldIndex = 0;
						s.NextExpandLeftIndex = 0;
						s.NextExpandRightIndex = 0;
						s.SwathState = E_SwathState.EnterAB; // This update starts off when A,B is set, Important this is E_SwathState.EnterAB or Later
						s.OddsEvens = E_PatternOddsEvens.Left;  // Not always relevant
						break;
					// QuickTrackX repeats and takes its middle index from the chosen pass count.
					// An odd count of 5 gives (5+1)/2 = 3 with RepeatPatternOdd true, and an even
					// count of 6 gives 6/2 = 3 with RepeatPatternOdd false. The final swath is
					// int.MaxValue - 1 in both cases.
					case E_PatternType.QuickTrackX:
						s.LastNegativePlanned = 0;
						s.LastPositivePlanned = 0;
						s.BeyondPositiveNumber = 0;
						s.BeyondNegativeNumber = 0;
						s.NegativeSelected = false;
						s.RepeatFieldIndex = 0;
						s.NextExpandLeftIndex = 0;
						s.NextExpandRightIndex = 0;
						s.SwathState = E_SwathState.EnterAB; // This update starts off when A,B is set, Important this is E_SwathState.EnterAB or Later
						s.OddsEvens = E_PatternOddsEvens.Left;  // Not always relevant
						s.CurrentPatternRepeat = true;
						s.NextPatternNearIndex = 1;
						if ((MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths % 2) > 0)
						{
							s.NextPatternMiddleIndex = (MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths + 1) / 2;
							s.RepeatPatternOdd = true;

							s.CurrentQuickTrackXFinalSwath = int.MaxValue - 1;
						}
						else
						{
							s.NextPatternMiddleIndex = MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths / 2;
							s.RepeatPatternOdd = false;
							s.CurrentQuickTrackXFinalSwath = int.MaxValue - 1;
						}
						s.CFieldMiddleInitialIndex = s.NextPatternMiddleIndex;
						// The pass count is stored on the swathing, so later edits to the screen
						// value do not change a pattern already added.
						s.CurrentQuickTrackXSwaths = MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths;
						s.CurrentQuickTrackXPostPatternB2B = false;
						break;
					// When the CCWLeft candidate at this index has more than two markers, marker 2
					// is taken from the list that matches the flag and direction, added third and
					// renamed C.
					case E_PatternType.QuickRacetrack:
						//START HALF IN-->(Even passes E.G.  C is the middle)
						if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers.Count > 2) // 2,3,4
						{
							if (MainControlService.CurrentStatus.PolygonPatternCWAB == true)
							{
								if (s.CurrentPatternDirection == E_PatternDirection.Right)
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathMarkers[2]);
								}
								else
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers[2]);
								}
							}
							else
							{
								if (s.CurrentPatternDirection == E_PatternDirection.Right)
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathMarkers[2]);
								}
								else
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathMarkers[2]);
								}
							}
							s.SwathMarkers[2].Name = "C";
						}
						if (s.CurrentPatternDirection == E_PatternDirection.Right)
						{
							int cSwath = (int)Math.Truncate(((double)(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].PolyPatternSwathCount + .25) / 2));
							s.CFieldFinalSwathIndex = cSwath * 2;

							s.CFieldMiddleInitialIndex = cSwath;

							s.LastNegativePlanned = 0;
							s.BeyondNegativeNumber = 0;
							s.LastPositivePlanned = cSwath;
							s.BeyondPositiveNumber = cSwath;

							s.NextPatternMiddleIndex = cSwath;
							s.RepeatPatternOdd = true;
							s.FinalCFieldFinalSwath = cSwath * 2;

							//Create swathlines
							for (int index = 1; index <= cSwath; index++)
							{

								SwathLine parallelSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(s.SwathLines[0], (index) * s.SwathWidth.Value);
								parallelSwathLine.Number = index;
								parallelSwathLine.Width.Value = s.SwathWidth.Value;
								s.SwathLinesAdd(parallelSwathLine);

							}

							s.NextPatternNearIndex = 1;
							s.NextPatternFarIndex = 0;


						}
						else
						{
							int cSwath = (int)Math.Truncate(((double)(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].PolyPatternSwathCount + .25) / 2));
							s.CFieldFinalSwathIndex = cSwath * 2;

							s.CFieldMiddleInitialIndex = cSwath;

							s.LastNegativePlanned = 0;
							s.BeyondNegativeNumber = 0;
							s.LastPositivePlanned = cSwath;
							s.BeyondPositiveNumber = cSwath;

							s.NextPatternMiddleIndex = cSwath;
							s.RepeatPatternOdd = true;
							s.FinalCFieldFinalSwath = cSwath * 2;

							//Create swathlines
							for (int index = 1; index <= cSwath; index++)
							{

								SwathLine parallelSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(s.SwathLines[0], (index) * s.SwathWidth.Value);
								parallelSwathLine.Number = index;
								parallelSwathLine.Width.Value = s.SwathWidth.Value;
								s.SwathLinesAdd(parallelSwathLine);

							}

							s.NextPatternNearIndex = 1;
							s.NextPatternFarIndex = 0;


						}
						break;
					case E_PatternType.Racetrack://OLD CENTER IS NOW C
						if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers.Count > 2) // 2,3,4
						{
							if (MainControlService.CurrentStatus.PolygonPatternCWAB == true)
							{
								if (s.CurrentPatternDirection == E_PatternDirection.Right)
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathMarkers[2]);
								}
								else
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers[2]);
								}
							}
							else
							{
								if (s.CurrentPatternDirection == E_PatternDirection.Right)
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathMarkers[2]);
								}
								else
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathMarkers[2]);
								}
							}
							s.SwathMarkers[2].Name = "C";
						}
						if (s.CurrentPatternDirection == E_PatternDirection.Right)
						{
							int cSwath = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].PolyPatternSwathCount - 1;
							s.CFieldFinalSwathIndex = cSwath;

							s.LastNegativePlanned = 0;
							s.BeyondNegativeNumber = 0;
							s.LastPositivePlanned = cSwath;
							s.BeyondPositiveNumber = cSwath;

							s.FinalCFieldFinalSwath = cSwath;

							//Create swathlines
							for (int index = 1; index <= cSwath; index++)
							{

								SwathLine parallelSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(s.SwathLines[0], (index) * s.SwathWidth.Value);
								parallelSwathLine.Number = index;
								parallelSwathLine.Width.Value = s.SwathWidth.Value;
								s.SwathLinesAdd(parallelSwathLine);

							}

							s.NextPatternNearIndex = 1;
							// For Racetrack the far index stops one short of the last line.
							// Squeeze below uses cSwath itself.
							s.NextPatternFarIndex = cSwath - 1;


							// For the middle index, an odd cSwath of 5 gives (5+1)/2 = 3 and an
							// even cSwath of 4 gives 4/2 + 1 = 3. RepeatPatternOdd records which
							// case applied.
							if ((cSwath % 2) > 0)
							{ //ODD  6=2,4  4=1,3
								s.NextPatternMiddleIndex = (cSwath + 1) / 2;
								s.RepeatPatternOdd = true;
							}
							else
							{ //EVEN  5=2,4 3=1,3
								s.NextPatternMiddleIndex = (cSwath / 2) + 1;
								s.RepeatPatternOdd = false;
							}
							s.CFieldMiddleInitialIndex = s.NextPatternMiddleIndex;


						}
						else
						{
							// The Left branch matches the Right branch line for line.
							int cSwath = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].PolyPatternSwathCount - 1;
							s.CFieldFinalSwathIndex = cSwath;

							s.LastNegativePlanned = 0;
							s.BeyondNegativeNumber = 0;
							s.LastPositivePlanned = cSwath;
							s.BeyondPositiveNumber = cSwath;

							s.FinalCFieldFinalSwath = cSwath;

							//Create swathlines
							for (int index = 1; index <= cSwath; index++)
							{

								SwathLine parallelSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(s.SwathLines[0], (index) * s.SwathWidth.Value);
								parallelSwathLine.Number = index;
								parallelSwathLine.Width.Value = s.SwathWidth.Value;
								s.SwathLinesAdd(parallelSwathLine);

							}

							s.NextPatternNearIndex = 1;
							s.NextPatternFarIndex = cSwath - 1;


							if ((cSwath % 2) > 0)
							{ //ODD  6=2,4  4=1,3
								s.NextPatternMiddleIndex = (cSwath + 1) / 2;
								s.RepeatPatternOdd = true;
							}
							else
							{ //EVEN  5=2,4 3=1,3
								s.NextPatternMiddleIndex = (cSwath / 2) + 1;
								s.RepeatPatternOdd = false;
							}
							s.CFieldMiddleInitialIndex = s.NextPatternMiddleIndex;

						}
						break;
					// For Squeeze, marker C, cSwath, the generated lines and the middle index work
					// as in Racetrack; only the far index differs.
					case E_PatternType.Squeeze:

						if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers.Count > 2) // 2,3,4
						{
							if (MainControlService.CurrentStatus.PolygonPatternCWAB == true)
							{
								if (s.CurrentPatternDirection == E_PatternDirection.Right)
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathMarkers[2]);
								}
								else
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathMarkers[2]);
								}
							}
							else
							{
								if (s.CurrentPatternDirection == E_PatternDirection.Right)
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathMarkers[2]);
								}
								else
								{
									s.SwathMarkers.Add(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathMarkers[2]);
								}
							}
							s.SwathMarkers[2].Name = "C";
						}
						if (s.CurrentPatternDirection == E_PatternDirection.Right)
						{
							int cSwath = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].PolyPatternSwathCount - 1;
							s.CFieldFinalSwathIndex = cSwath;

							s.LastNegativePlanned = 0;
							s.BeyondNegativeNumber = 0;
							s.LastPositivePlanned = cSwath;
							s.BeyondPositiveNumber = cSwath;

							s.FinalCFieldFinalSwath = cSwath;

							//Create swathlines
							for (int index = 1; index <= cSwath; index++)
							{

								SwathLine parallelSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(s.SwathLines[0], (index) * s.SwathWidth.Value);
								parallelSwathLine.Number = index;
								parallelSwathLine.Width.Value = s.SwathWidth.Value;
								s.SwathLinesAdd(parallelSwathLine);

							}

							s.NextPatternNearIndex = 1;
							// Unlike Racetrack, the far index here is the last line, cSwath.
							s.NextPatternFarIndex = cSwath;


							if ((cSwath % 2) > 0)
							{ //ODD  6=2,4  4=1,3
								s.NextPatternMiddleIndex = (cSwath + 1) / 2;
								s.RepeatPatternOdd = true;
							}
							else
							{ //EVEN  5=2,4 3=1,3
								s.NextPatternMiddleIndex = (cSwath / 2) + 1;
								s.RepeatPatternOdd = false;
							}
							s.CFieldMiddleInitialIndex = s.NextPatternMiddleIndex;


						}
						else
						{
							// This branch also zeroes the current swath numbers, which the common
							// setup has already set to zero.
							int cSwath = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].PolyPatternSwathCount - 1;
							s.CurrentSwathNumber = 0;
							s.CurrentSwathNumberRelative = 0;
							s.CFieldFinalSwathIndex = cSwath;

							s.LastNegativePlanned = 0;
							s.BeyondNegativeNumber = 0;
							s.LastPositivePlanned = cSwath;
							s.BeyondPositiveNumber = cSwath;

							s.FinalCFieldFinalSwath = cSwath;

							//Create swathlines
							for (int index = 1; index <= cSwath; index++)
							{

								SwathLine parallelSwathLine = TrackingData.GenerateParallelLineHaversineVincenty(s.SwathLines[0], (index) * s.SwathWidth.Value);
								parallelSwathLine.Number = index;
								parallelSwathLine.Width.Value = s.SwathWidth.Value;
								s.SwathLinesAdd(parallelSwathLine);

							}

							s.NextPatternNearIndex = 1;
							s.NextPatternFarIndex = cSwath;


							if ((cSwath % 2) > 0)
							{ //ODD  6=2,4  4=1,3
								s.NextPatternMiddleIndex = (cSwath + 1) / 2;
								s.RepeatPatternOdd = true;
							}
							else
							{ //EVEN  5=2,4 3=1,3
								s.NextPatternMiddleIndex = (cSwath / 2) + 1;
								s.RepeatPatternOdd = false;
							}
							s.CFieldMiddleInitialIndex = s.NextPatternMiddleIndex;
						}
						break;
					default:
						break;
				}


				//Add pattern Here.

				if (MainControlService.AddPatternToJob(s) == true)
				{
					// The result of AddPatternToJob only chooses the message; the analysis results
					// and selection stay as they are either way.
					ShowMessageDialog(E_MessageDialogType.EnterPatternPolyPattern, new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_SwathingAdded"], E_MessageDialogButtons.Close, "", false, false, E_MessageDialogType.EnterPatternPolyPattern));
				}
				else
				{

					ShowMessageDialog(E_MessageDialogType.EnterPatternPolyPattern, new MessageDialogInputData(TranslationSource.Instance["Dialog_Message_SwathingNotAdded"], E_MessageDialogButtons.Close, "", false, false, E_MessageDialogType.EnterPatternPolyPattern));
				}
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : AddPatternToJobMethod [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
		}
		/// <summary>
		/// Flipping only the CW flag switches to the other rotation's list for the same direction;
		/// for example, the CW flag with Right (CWRight) becomes CCWRight. All four lists already
		/// exist, so the display changes without a new analysis.
		/// </summary>
		private void SwapABMethod()
		{//switches between using cw and ccw, does not update results though, need to rerun
			MainControlService.CurrentStatus.PolygonPatternCWAB = !MainControlService.CurrentStatus.PolygonPatternCWAB;
			UpdateDisplay();
		}
		/// <summary>
		/// Steps to the previous candidate. The Outside and Efficiency orders stop at the first
		/// entry, while the Heading order wraps round; for example, with 4 candidates, stepping
		/// back from 0 lands on 3.
		/// </summary>
		private void NegativeButtonMethod()
		{
			PassesSelection--;
			switch (lastSortBy)
			{
				case E_SortPolyPattern.SP_Outside:
				case E_SortPolyPattern.SP_Efficiency:
					if (PassesSelection < 0)
					{
						PassesSelection = 0;
					}
					break;
				case E_SortPolyPattern.SP_Heading:
					if (PassesSelection < 0)
					{
						PassesSelection = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1;
					}
					break;
			}

			UpdateDisplay();
		}
		/// <summary>
		/// Steps to the next candidate. Outside and Efficiency stop at the last entry, while
		/// Heading wraps from the last entry back to 0.
		/// </summary>
		private void PositiveButtonMethod()
		{
			PassesSelection++;
			switch (lastSortBy)
			{
				case E_SortPolyPattern.SP_Outside:
				case E_SortPolyPattern.SP_Efficiency:
					if (PassesSelection > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1)
					{
						PassesSelection = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1;
					}
					break;
				case E_SortPolyPattern.SP_Heading:
					if (PassesSelection > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1)
					{
						PassesSelection = 0;
					}
					break;
			}
			UpdateDisplay();
		}

		/// <summary>
		/// Runs DoRunAnalysisMethod under a progress dialog owned by the main window; the dialog is
		/// closed from DoRunAnalysisMethod's finally block.
		/// </summary>
		private void RunAnalysisMethod()
		{
			ProgressDialogService.Execute(DoRunAnalysisMethod, new ProgressDialogOptions()
			{
				WindowTitle = Model.StringTextClass.Caption_RunPolyPatternAnalysis
			}, ConfigManagerService.MainWindow);
		}

		/// <summary>
		/// Fills the two primary result lists with candidates from the pattern routine, keeping
		/// them index-aligned and sorted as each is inserted, and then derives the two reversed
		/// lists. Valid is cleared first and set only when at least one candidate was found, so a
		/// failed or empty run leaves the Run Analysis button showing.
		/// </summary>
		private void DoRunAnalysisMethod()
		{

			try
			{
				MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid = false;

				//ALL POLYS ONE FIELD
				if (MainControlService.JobsSetupModel.AllPolysOneField == true)
				{
					// The width is chosen as in AddPatternToJobMethod: the application width is
					// copied, or the screen's custom width is used.
					SLDouble useSwathWidth;
					if (MainControlService.JobsSetupModel.UseCurrentSwathWidth == true)
					{
						useSwathWidth = MainControlService.GetActualSwathWidth().Copy();
					}
					else
					{
						useSwathWidth = MainControlService.CurrentStatus.PolygonPatternSwathWidth;
					}


					// Fresh lists replace the old ones, so candidates from a previous run never
					// mix in.
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft = new List<Swathing>();
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight = new List<Swathing>();

					minPasses = int.MaxValue;
					maxPasses = 0;
					PassesSelection = 0;

					// Only active inclusion polygons serve as the basis; the full polygon list is
					// passed too, for the exclusions.
					for (int poly = 0; poly < MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count; poly++)
					{
						if ((MainControlService.CurrentStatus.Polygons.CurrentPolygons[poly].Active == true)
							&& (MainControlService.CurrentStatus.Polygons.CurrentPolygons[poly].PolygonType == E_PolygonType.Inclusion))
						{
							// Each point index except the last is tried as the basis start; for
							// example, a polygon with 6 points is tried from points 0 to 4.
							for (int point = 0; point < MainControlService.CurrentStatus.Polygons.CurrentPolygons[poly].PolygonPoints.Count - 1; point++)
							{
								//OUTSIDE:
								if (MainControlService.RunAllPolyForOnePattern(MainControlService.CurrentStatus.Polygons.CurrentPolygons[poly],
									MainControlService.CurrentStatus.Polygons.CurrentPolygons, //EXCLUSION
									useSwathWidth,
									point,
									MainControlService.JobsSetupModel.PolyPatternType,
									out Swathing outsideLeft,
									out Swathing outsideRight,
									out int passCount) == true)
								{
									// Minimum and maximum count every successful call, including
									// candidates later dropped as duplicates.
									if (passCount > maxPasses)
									{
										maxPasses = passCount;
									}
									if (passCount < minPasses)
									{
										minPasses = passCount;
									}

									// The first candidate goes straight in, with outsideLeft going
									// to CWRight and outsideRight to CCWLeft at the same index.
									if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count == 0)
									{
										MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Add(outsideLeft);
										MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Add(outsideRight);
									}
									else
									{
										//CHECK OUT IF EXISTING PASS IS WITHIN TOLORANCE
										bool found = false;
										// A candidate is dropped as a duplicate when an entry has
										// the same pass count and a basis heading within 0.5
										// degrees. The two +360 shifts cancel in the difference,
										// and the wrap check handles headings either side of
										// north: 359.8 and 0.1 differ by 359.7, which becomes 0.3
										// and counts as a duplicate.
										foreach (Swathing sw in MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight)
										{
											if (sw.PolyPatternSwathCount == passCount)
											{
												double existFound = (sw.PolyPatternBasis.Heading + 360);
												double newFound = (outsideLeft.PolyPatternBasis.Heading + 360);
												double heading = Math.Abs(existFound - newFound);
												if (heading > 180)
												{
													heading = Math.Abs(heading - 360);
												}
												if (heading <= .5)
												{
													found = true;
													break;
												}
											}
										}

										if (found == false)
										{
											bool added = false;
											// The lists are kept sorted by insertion: a candidate
											// goes before the first entry it beats, or at the end.
											// Efficiency puts fewer passes first and, for equal
											// passes, the longer basis first. Outside puts the
											// longer basis first, and Heading uses ascending basis
											// heading. Ties go after. For example, with entries of
											// (3 passes, length 100) and (5 passes, 200), a new (3
											// passes, 150) is inserted at 0.
											for (int sw = 0; sw < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count; sw++)
											{
												switch (MainControlService.JobsSetupModel.SortPolyPattern)
												{
													case E_SortPolyPattern.SP_Efficiency:
														if (passCount < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternSwathCount || //SORT BY LESS SWATHS
														(passCount == MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternSwathCount && outsideLeft.PolyPatternBasis.Length > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Length))//sorts by how much success is inside the polygon (delete this block to allow as many passes as possible inside the poly)
														{
															added = true;
															MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, outsideLeft);
															MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, outsideRight);
														}
														break;
													case E_SortPolyPattern.SP_Outside://longest polyline first
														if (outsideLeft.PolyPatternBasis.Length > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Length)
														{
															added = true;
															MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, outsideLeft);
															MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, outsideRight);
														}
														break;
													case E_SortPolyPattern.SP_Heading:
														if (outsideLeft.PolyPatternBasis.Heading < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Heading)

														{
															added = true;
															MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, outsideLeft);
															MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, outsideRight);
														}

														break;
												}
												if (added == true)
												{
													break;
												}
											}
											if (added == false)
											{
												MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Add(outsideLeft);
												MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Add(outsideRight);
											}
											// Records the order now in force so UpdateDisplay does
											// not re-sort these lists; it is updated only when a
											// candidate is inserted into a non-empty list.
											lastSortBy = MainControlService.JobsSetupModel.SortPolyPattern;
										}
									}
								}
							}
						}
					}

					if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count > 0)
					{
						// Valid is the flag that UpdateDisplay, CenterDataFunction and the
						// reversed-list step below all check.
						MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid = true;
					}

				}

				//ONE POLY ONE EACH
				else
				{
					// The single-polygon branch uses the same width choice, list reset and
					// insertion rules, but tries only the selected polygon and calls
					// RunOnePolyPattern without the exclusion list.
					SLDouble useSwathWidth;  //WARNING TOTAL ACWS COULD BE NON SENSE NUMBER: OVERLAP EXAMPLE GENERATES LARGE ACWS
					if (MainControlService.JobsSetupModel.UseCurrentSwathWidth == true)
					{
						useSwathWidth = MainControlService.GetActualSwathWidth().Copy();
					}
					else
					{
						useSwathWidth = MainControlService.CurrentStatus.PolygonPatternSwathWidth;
					}


					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft = new List<Swathing>();
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight = new List<Swathing>();

					minPasses = int.MaxValue;
					maxPasses = 0;
					PassesSelection = 0;

					// Uses the polygon at PolygonPatternSelectedPolygon, which UpdateDisplay moves
					// onto an active inclusion polygon in this mode.
					for (int point = 0; point < MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.PolygonPatternSelectedPolygon].PolygonPoints.Count - 1; point++)
					{
						if (MainControlService.RunOnePolyPattern(MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.PolygonPatternSelectedPolygon], //INCLUSION
						   useSwathWidth,
						   point,
						   MainControlService.JobsSetupModel.PolyPatternType,
						   out Swathing outsideLeft,
						   out Swathing outsideRight,
						   out int passCount) == true)
						{
							if (passCount > maxPasses)
							{
								maxPasses = passCount;
							}
							if (passCount < minPasses)
							{
								minPasses = passCount;
							}


							if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count == 0)
							{
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Add(outsideLeft);
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Add(outsideRight);
							}
							else
							{
								//CHECK OUT IF EXISTING PASS IS WITHIN TOLORANCE
								bool found = false;
								// The duplicate test is the same as in the all-polygons branch:
								// same pass count and a heading within 0.5 degrees, with
								// wrap-around at north.
								foreach (Swathing sw in MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight)
								{
									if (sw.PolyPatternSwathCount == passCount)
									{
										double existFound = (sw.PolyPatternBasis.Heading + 360);
										double newFound = (outsideLeft.PolyPatternBasis.Heading + 360);
										double heading = Math.Abs(existFound - newFound);
										if (heading > 180)
										{
											heading = Math.Abs(heading - 360);
										}
										if (heading <= .5)
										{
											found = true;
											break;
										}
									}
								}

								if (found == false)
								{
									bool added = false;
									// The sorted insert is the same as in the all-polygons branch,
									// so both modes order their candidates identically.
									for (int sw = 0; sw < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count; sw++)
									{
										switch (MainControlService.JobsSetupModel.SortPolyPattern)
										{
											case E_SortPolyPattern.SP_Efficiency:
												if (passCount < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternSwathCount || //SORT BY LESS SWATHS
                                                    (passCount == MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternSwathCount && outsideLeft.PolyPatternBasis.Length > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Length))//sorts by how much success is inside the polygon (delete this block to allow as many passes as possible inside the poly)
												{
													added = true;
													MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, outsideLeft);
													MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, outsideRight);
												}
												break;
											case E_SortPolyPattern.SP_Outside://longest polyline first
												if (outsideLeft.PolyPatternBasis.Length > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Length)
												{
													added = true;
													MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, outsideLeft);
													MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, outsideRight);
												}
												break;
											case E_SortPolyPattern.SP_Heading:
												if (outsideLeft.PolyPatternBasis.Heading < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Heading)

												{
													added = true;
													MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, outsideLeft);
													MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, outsideRight);
												}

												break;
										}
										if (added == true)
										{
											break;
										}
									}
									if (added == false)
									{
										MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Add(outsideLeft);
										MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Add(outsideRight);
									}
									lastSortBy = MainControlService.JobsSetupModel.SortPolyPattern;
								}
							}
						}
					}

					if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count > 0)
					{

						MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid = true;
					}

				}

				if (MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid == true)
				{
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft = new List<Swathing>();
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight = new List<Swathing>();

					//Generate the inverse left right selection
					foreach (Swathing sw in MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight)
					{
						Swathing copySwathCWLeft = Model.Swathing.CopyLimited(sw);

						// Copies of the A end are taken before the B copies are written over it.
						SLDouble latSwap = sw.SwathLines[0].A_Latitude.Copy();
						SLDouble lonSwap = sw.SwathLines[0].A_Longitude.Copy();
						copySwathCWLeft.SwathLines[0].A_Latitude = sw.SwathLines[0].B_Latitude.Copy();
						copySwathCWLeft.SwathLines[0].A_Longitude = sw.SwathLines[0].B_Longitude.Copy();
						copySwathCWLeft.SwathLines[0].B_Latitude = latSwap;
						copySwathCWLeft.SwathLines[0].B_Longitude = lonSwap;

						MarkerPoint swapM = sw.SwathMarkers[0].Copy();
						copySwathCWLeft.SwathMarkers[0] = sw.SwathMarkers[1].Copy(); // assigns new objecet to swapped
						copySwathCWLeft.SwathMarkers[0].Name = "A";
						copySwathCWLeft.SwathMarkers[1] = swapM; //place holder for swapped
						copySwathCWLeft.SwathMarkers[1].Name = "B";
						// Adding in the same loop order as the source list keeps CWLeft aligned
						// with CWRight.
						MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft.Add(copySwathCWLeft);

					}
					foreach (Swathing sw in MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft)
					{
						Swathing copySwathCCWRight = Model.Swathing.CopyLimited(sw);
						SLDouble latSwap = sw.SwathLines[0].A_Latitude.Copy();
						SLDouble lonSwap = sw.SwathLines[0].A_Longitude.Copy();
						copySwathCCWRight.SwathLines[0].A_Latitude = sw.SwathLines[0].B_Latitude.Copy();
						copySwathCCWRight.SwathLines[0].A_Longitude = sw.SwathLines[0].B_Longitude.Copy();
						copySwathCCWRight.SwathLines[0].B_Latitude = latSwap;
						copySwathCCWRight.SwathLines[0].B_Longitude = lonSwap;

						MarkerPoint swapM = sw.SwathMarkers[0].Copy();
						copySwathCCWRight.SwathMarkers[0] = sw.SwathMarkers[1].Copy(); // assigns new objecet to swapped
						copySwathCCWRight.SwathMarkers[0].Name = "A";
						copySwathCCWRight.SwathMarkers[1] = swapM; //place holder for swapped
						copySwathCCWRight.SwathMarkers[1].Name = "B";
						// Likewise, CCWRight stays aligned with CCWLeft.
						MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight.Add(copySwathCCWRight);

					}

				}
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : DoRunAnalysisMethod [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
			finally
			{
				// Posted to the dispatcher from finally, so the display refresh and the closing of
				// the progress window happen whether the run succeeded, found nothing or threw.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
				{
					UpdateDisplay();
					ProgressDialogService.CloseProgressWindow();
				}));
			}
		}

		/// <summary>
		/// Reorders all four result lists by the current sort setting without rerunning the
		/// analysis. It rebuilds them with the same insertion rule as DoRunAnalysisMethod and moves
		/// entry f of every old list together, so the four stay index-aligned.
		/// </summary>
		private void ReSort()
		{
			List<Swathing> tempCWRight = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight;
			List<Swathing> tempCCWLeft = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft;
			List<Swathing> tempCCWRight = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight;
			List<Swathing> tempCWLeft = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft;
			// New lists are built while the old ones are read from the locals, so entries are
			// never moved within a list being iterated.
			MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight = new List<Swathing>();
			MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft = new List<Swathing>();
			MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight = new List<Swathing>();
			MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft = new List<Swathing>();


			// Entries are taken in their old order, and ties go after existing entries, so tied
			// candidates keep their relative order.
			for (int f = 0; f < tempCWRight.Count; f++)
			{
				if (MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count == 0)
				{
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Add(tempCWRight[f]);
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Add(tempCCWLeft[f]);
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight.Add(tempCCWRight[f]);
					MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft.Add(tempCWLeft[f]);
				}
				else
				{
					bool added = false;
					for (int sw = 0; sw < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Count; sw++)
					{
						switch (MainControlService.JobsSetupModel.SortPolyPattern)
						{
							case E_SortPolyPattern.SP_Efficiency:
								if (tempCWRight[f].PolyPatternSwathCount < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternSwathCount
									|| (tempCWRight[f].PolyPatternSwathCount == MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternSwathCount && tempCWRight[f].PolyPatternBasis.Length > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Length))

								{
									added = true;
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, tempCWRight[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, tempCCWLeft[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight.Insert(sw, tempCCWRight[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft.Insert(sw, tempCWLeft[f]);
								}
								break;
							case E_SortPolyPattern.SP_Outside://longest polyline first
								if (tempCWRight[f].PolyPatternBasis.Length > MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Length)
								{
									added = true;
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, tempCWRight[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, tempCCWLeft[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight.Insert(sw, tempCCWRight[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft.Insert(sw, tempCWLeft[f]);
								}
								break;
							case E_SortPolyPattern.SP_Heading:
								if (tempCWRight[f].PolyPatternBasis.Heading < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[sw].PolyPatternBasis.Heading)

								{
									added = true;
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Insert(sw, tempCWRight[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Insert(sw, tempCCWLeft[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight.Insert(sw, tempCCWRight[f]);
									MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft.Insert(sw, tempCWLeft[f]);
								}


								break;
						}
						if (added == true)
						{
							break;
						}
					}
					if (added == false)
					{
						MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Add(tempCWRight[f]);
						MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft.Add(tempCCWLeft[f]);
						MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight.Add(tempCCWRight[f]);
						MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft.Add(tempCWLeft[f]);
					}
				}
			}



			// Records the new order so the next UpdateDisplay does not re-sort again.
			lastSortBy = MainControlService.JobsSetupModel.SortPolyPattern;
		}
		/// <summary>
		/// Toggles both the direction and the CW flag, so the chosen list moves diagonally: the CW
		/// flag with Right (CWRight) becomes no flag with Left (CWLeft), and the CW flag with Left
		/// (CCWLeft) becomes no flag with Right (CCWRight). Any other direction value is left
		/// alone, but the flag still flips.
		/// </summary>
		private void PatternDirectionMethod()
		{
			switch (MainControlService.JobsSetupModel.PolyPatternDirection)
			{
				case E_PatternDirection.Left:
					MainControlService.JobsSetupModel.PolyPatternDirection = E_PatternDirection.Right;
					break;
				case E_PatternDirection.Right:
					MainControlService.JobsSetupModel.PolyPatternDirection = E_PatternDirection.Left;
					break;
				default:
					break;
			}
			MainControlService.CurrentStatus.PolygonPatternCWAB = !MainControlService.CurrentStatus.PolygonPatternCWAB;
			UpdateDisplay();
		}

		/// <summary>
		/// Offers six pattern types; Expand, which AddPatternToJobMethod also handles, is not among
		/// them.
		/// </summary>
		private void PatternTypeMethod()
		{
			ObservableCollection<string> options = SetupsGlobalMethods.ConvertToObservableCollection(
				new List<string>()
				{
						E_PatternType.BackToBack.ToName(),
						E_PatternType.BackToBackSkip.ToName(),
						E_PatternType.QuickTrackX.ToName(),
						E_PatternType.Racetrack.ToName(),
						E_PatternType.QuickRacetrack.ToName(),
						E_PatternType.Squeeze.ToName()
				},
				true);

			string currentValue = MainControlService.JobsSetupModel.PolyPatternType.ToName();

			ShowSelectionDialog(E_SelectionDialogType.JobsPolyPatternType, TranslationSource.Instance["Dialog_Title_Pattern"], currentValue, options);

		}

		#region Button Methods
		//Parameters
		private void SwathWidthMethod()
		{

			// The dialog is seeded from the screen's custom width, not from the application width.
			NumericDialogInputData dialogInput = new NumericDialogInputData(MainControlService.CurrentStatus.PolygonPatternSwathWidth);
			
			ShowNumericInputDialog(E_NumericDialogType.JobsPolygonPatternCustomSwathWidth, dialogInput);
		}

		/// <summary>
		/// Results are reset before the toggle because they were built with the old width; the
		/// whole setup model then goes to JobsSetupChange.
		/// </summary>
		private void UseCurrentSwathWidthMethod()
		{
			MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
			MainControlService.JobsSetupModel.UseCurrentSwathWidth = !MainControlService.JobsSetupModel.UseCurrentSwathWidth;
			MainControlService.JobsSetupChange(MainControlService.JobsSetupModel, true);

		}
		/// <summary>
		/// Lists only active inclusion polygons by name. The current value is the name at
		/// PolygonPatternSelectedPolygon, which UpdateDisplay moves onto such a polygon while
		/// single-polygon mode is on.
		/// </summary>
		private void SinglePolySelectionMethod()
		{
			ObservableCollection<string> options = new ObservableCollection<string>();
			string currentValue;


			for (int i = 0; i < MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count; i++)
			{
				if (MainControlService.CurrentStatus.Polygons.CurrentPolygons[i].Active == true && MainControlService.CurrentStatus.Polygons.CurrentPolygons[i].PolygonType == E_PolygonType.Inclusion)
				{
					options.Add(MainControlService.CurrentStatus.Polygons.CurrentPolygons[i].Name);
				}
			}


			currentValue = MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.PolygonPatternSelectedPolygon].Name;


			ShowSelectionDialog(E_SelectionDialogType.PolygonPatternAnalysisPolySelection, TranslationSource.Instance["Dialog_Title_AnalysisPolygonSelection"], currentValue, options);

		}
		/// <summary>
		/// Uses the same reset-then-toggle order as UseCurrentSwathWidthMethod, since results built
		/// for one mode do not fit the other.
		/// </summary>
		private void AllPolysOneFieldMethod()
		{
			MainControlService.CurrentStatus.polyPatternAnalysisResults.Reset();
			MainControlService.JobsSetupModel.AllPolysOneField = !MainControlService.JobsSetupModel.AllPolysOneField;
			MainControlService.JobsSetupChange(MainControlService.JobsSetupModel, true);

		}

		#endregion
		#endregion

		/// <summary>
		/// Refreshes every binding from the shared settings and results. It re-sorts first if the
		/// sort setting changed, then sets texts and visibilities, keeps the polygon selection
		/// valid, loads the selected candidate when the analysis is valid or clears the overlays
		/// when it is not, and finally recenters the map.
		/// </summary>
		private void UpdateDisplay()
		{
			try
			{
				// With no polygons nothing is refreshed, the analysis panels included.
				if ((MainControlService.CurrentStatus.Polygons == null) || (MainControlService.CurrentStatus.Polygons.CurrentPolygons == null) || (MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count() == 0))
				{
					return;
				}

				//LAST SORT SETTING NEEDED IF USER CHANGES AFTER RUN ANALYSIS, ONLY RESORT A PORTION OF THE SWATHING RESULTS n+1
				if (lastSortBy != MainControlService.JobsSetupModel.SortPolyPattern)
				{
					// The selection resets to the first entry because the old index would now name
					// a different candidate.
					ReSort();
					PassesSelection = 0;
				}

				AllPolysOneFieldChecked = MainControlService.JobsSetupModel.AllPolysOneField;
				UseCurrentSwathWidthChecked = MainControlService.JobsSetupModel.UseCurrentSwathWidth;

				int count = MainControlService.CurrentStatus.Polygons.ActiveInclusionPolyCount();

				// With a count of 1 both polygon controls are hidden; with 2 the all-polygons
				// toggle shows, and the polygon picker shows as well while that toggle is off.
				AllPolysOneFieldVisibility = count > 1 ? Visibility.Visible : Visibility.Collapsed;
				SinglePolySelectionVisibility = !MainControlService.JobsSetupModel.AllPolysOneField && count > 1 ?
					Visibility.Visible : Visibility.Collapsed;

				PatternTypeText = TranslationSource.Instance["Pattern_Text_Pattern"] + ": " + MainControlService.JobsSetupModel.PolyPatternType.ToName();
				PatternDirectionVisibility = Visibility.Visible;
				PatternDirectionText = TranslationSource.Instance["PolyPattern_Text_Direction"] + ": " + MainControlService.JobsSetupModel.PolyPatternDirection.ToName();
				SortByText = TranslationSource.Instance["PolyPattern_Text_SortBy"] + ": " + MainControlService.JobsSetupModel.SortPolyPattern.ToName();

				QuickTrackXVisibility = (MainControlService.JobsSetupModel.PolyPatternType == E_PatternType.QuickTrackX) ? Visibility.Visible : Visibility.Collapsed;
				QuickTrackXText = TranslationSource.Instance["PolyPattern_Text_QuickTrackXPasses"] + ": " + MainControlService.CurrentStatus.PolygonPatternQuickTrackXSwaths.ToString();

				// The polygon label is refreshed only in single-polygon mode; in all-polygons mode
				// it keeps its last text, hidden.
				if (MainControlService.JobsSetupModel.AllPolysOneField == false && count > 0)
				{

					// If the stored index is out of range, or no longer points at an active
					// inclusion polygon, the first active inclusion polygon is chosen. Since count
					// > 0, one is always found.
					if (MainControlService.CurrentStatus.PolygonPatternSelectedPolygon >= MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count() ||
						MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.PolygonPatternSelectedPolygon].Active == false ||
						MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.PolygonPatternSelectedPolygon].PolygonType != E_PolygonType.Inclusion)

					{
						for (int i = 0; i < MainControlService.CurrentStatus.Polygons.CurrentPolygons.Count; i++)
						{
							if (MainControlService.CurrentStatus.Polygons.CurrentPolygons[i].Active == true && MainControlService.CurrentStatus.Polygons.CurrentPolygons[i].PolygonType == E_PolygonType.Inclusion)
							{
								MainControlService.CurrentStatus.PolygonPatternSelectedPolygon = i;
								break;
							}
						}
					}

					SinglePolySelectionText = TranslationSource.Instance["PolyPattern_Text_AnalyzeForPolygon"] + ": " +
						MainControlService.CurrentStatus.Polygons.CurrentPolygons[MainControlService.CurrentStatus.PolygonPatternSelectedPolygon].Name;
				}
				// With the application width, the custom editor is hidden and the text shows the
				// application width instead.
				if (MainControlService.JobsSetupModel.UseCurrentSwathWidth == true)
				{
					UseCurrentSwathWidthEditableVisibility = Visibility.Collapsed;
					UseCurrentSwathWidthText = TranslationSource.Instance["PolyPattern_Text_UsingApplicationSwath"] + ": " +
						MainControlService.GetActualSwathWidth().FormattedValueText();
				}
				else
				{

					UseCurrentSwathWidthText = TranslationSource.Instance["PolyPattern_Text_UseApplicationSwath"];
					UseCurrentSwathWidthEditableVisibility = Visibility.Visible;    //TO EDIT SEPERATE FROM APP LANE SETTING (CAN BE UP VIA ARROWS)
					// When the custom width is needed and none is set yet, it starts as a copy of
					// the application width.
					if (MainControlService.CurrentStatus.PolygonPatternSwathWidth == null)
					{
						MainControlService.CurrentStatus.PolygonPatternSwathWidth = MainControlService.GetActualSwathWidth().Copy();
					}
					SwathWidthText = MainControlService.CurrentStatus.PolygonPatternSwathWidth.FormattedText();
				}
				if (MainControlService.CurrentStatus.polyPatternAnalysisResults.Valid == true)
				{
					AnalysisResultsVisibility = Visibility.Visible;
					RunAnalysisVisibility = Visibility.Collapsed;

					// The minimum and maximum shown belong to the run that produced the current
					// lists, since both are reset at the start of each run.
					ResultsText = TranslationSource.Instance["PolyPattern_Text_MinPasses"] + ": " + minPasses.ToString() + "\t" + TranslationSource.Instance["PolyPattern_Text_MaxPasses"] + ": " + maxPasses.ToString();
					SwathingPickControlsVisibility = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count > 1 ? Visibility.Visible : Visibility.Collapsed;

					// Outside shows the length buttons and Efficiency the heading-passes buttons,
					// each hidden (still taking space) at the list ends. Heading shows its buttons
					// at both ends, without explanation texts, because that order wraps round.
					switch (lastSortBy)
					{
						case E_SortPolyPattern.SP_Outside:
							NegativeButtonExplanationText = TranslationSource.Instance["PolyPattern_Text_LongerPolyLine"];
							PositiveButtonExplanationText = TranslationSource.Instance["PolyPattern_Text_ShorterPolyLine"];

							NegativeButtonHeadingPassesVisibility = Visibility.Collapsed;
							PositiveButtonHeadingPassesVisibility = Visibility.Collapsed;

							NegativeButtonLengthVisibility = PassesSelection > 0 ? Visibility.Visible : Visibility.Hidden;
							PositiveButtonLengthVisibility = PassesSelection < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1 ? Visibility.Visible : Visibility.Hidden;

							NegativeButtonExplanationVisibility = PassesSelection > 0 ? Visibility.Visible : Visibility.Hidden;
							PositiveButtonExplanationVisibility = PassesSelection < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1 ? Visibility.Visible : Visibility.Hidden;

							break;
						case E_SortPolyPattern.SP_Heading:
							NegativeButtonExplanationText = "";
							PositiveButtonExplanationText = "";

							NegativeButtonHeadingPassesVisibility = Visibility.Visible;
							PositiveButtonHeadingPassesVisibility = Visibility.Visible;

							NegativeButtonLengthVisibility = Visibility.Collapsed;
							PositiveButtonLengthVisibility = Visibility.Collapsed;

							NegativeButtonExplanationVisibility = Visibility.Collapsed;
							PositiveButtonExplanationVisibility = Visibility.Collapsed;

							break;
						case E_SortPolyPattern.SP_Efficiency:
							NegativeButtonExplanationText = TranslationSource.Instance["PolyPattern_Text_LessPasses"];
							PositiveButtonExplanationText = TranslationSource.Instance["PolyPattern_Text_MorePasses"];

							NegativeButtonHeadingPassesVisibility = PassesSelection > 0 ? Visibility.Visible : Visibility.Hidden;
							PositiveButtonHeadingPassesVisibility = PassesSelection < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1 ? Visibility.Visible : Visibility.Hidden;

							NegativeButtonLengthVisibility = Visibility.Collapsed;
							PositiveButtonLengthVisibility = Visibility.Collapsed;

							NegativeButtonExplanationVisibility = PassesSelection > 0 ? Visibility.Visible : Visibility.Hidden;
							PositiveButtonExplanationVisibility = PassesSelection < MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight.Count - 1 ? Visibility.Visible : Visibility.Hidden;

							break;
						default:
							break;
					}

					// Chooses the list by the same rule as AddPatternToJobMethod. For the Left
					// lists the arrow angle is the A-B heading plus 180; for example, a heading of
					// 350 degrees gives 530, which the normalization below turns into 170.
					if (MainControlService.CurrentStatus.PolygonPatternCWAB == true)
					{
						if (MainControlService.JobsSetupModel.PolyPatternDirection == E_PatternDirection.Right)
						{
							_selectedSwathing = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection];
							PassDataText = string.Format(TranslationSource.Instance["PolyPattern_Text_PassesRightAt"],
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].PolyPatternSwathCount.ToString(),
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathLines[0].GetABHeadingDegreeString());

							_rotationAngle = (int)TrackingData.RadianToDegree(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection].SwathLines[0].GetABHeadingRad());
							MapCenter = GetMidPoint(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWRight[PassesSelection]);
							// _midPoint keeps this center for CenterDataFunction's arrow, since
							// CenterDataFunction may move MapCenter afterwards.
							_midPoint = MapCenter;
						}
						else
						{
							_selectedSwathing = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection];
							PassDataText = string.Format(TranslationSource.Instance["PolyPattern_Text_PassesLeftAt"],
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].PolyPatternSwathCount.ToString(),
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathLines[0].GetOppositeABHeadingDegreeString());

							_rotationAngle = (int)TrackingData.RadianToDegree(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection].SwathLines[0].GetABHeadingRad()) + 180;
							MapCenter = GetMidPoint(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWLeft[PassesSelection]);
							_midPoint = MapCenter;

						}
					}
					else
					{
						if (MainControlService.JobsSetupModel.PolyPatternDirection == E_PatternDirection.Right)
						{
							_selectedSwathing = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection];
							PassDataText = string.Format(TranslationSource.Instance["PolyPattern_Text_PassesRightAt"],
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].PolyPatternSwathCount.ToString(),
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathLines[0].GetOppositeABHeadingDegreeString());

							_rotationAngle = (int)TrackingData.RadianToDegree(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection].SwathLines[0].GetABHeadingRad());
							MapCenter = GetMidPoint(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCCWRight[PassesSelection]);
							_midPoint = MapCenter;
						}
						else
						{
							_selectedSwathing = MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection];
							PassDataText = string.Format(TranslationSource.Instance["PolyPattern_Text_PassesLeftAt"],
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].PolyPatternSwathCount.ToString(),
								MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathLines[0].GetABHeadingDegreeString());

							_rotationAngle = (int)TrackingData.RadianToDegree(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection].SwathLines[0].GetABHeadingRad()) + 180;
							MapCenter = GetMidPoint(MainControlService.CurrentStatus.polyPatternAnalysisResults.SwathingResultsCWLeft[PassesSelection]);
							_midPoint = MapCenter;
						}
					}

					//Normalize angle pops the rotationAngle between 0 and 360 degrees
					_rotationAngle = (int)TrackingData.NormalizeAngle(_rotationAngle);


					// The selected candidate is loaded only after the rotation angle is final, so
					// the pins and lines match the arrow.
					if (_selectedSwathing != null)
					{
						LoadSwathing(_selectedSwathing);
					}

				}
				else
				{
					// Without valid results every analysis overlay is cleared and the Run Analysis
					// button comes back.
					Pushpins.Clear();
					Arrowpins.Clear();
					SwathLines.Clear();
					KeySwathLines.Clear();
					BasisPolyLine.Clear();

					_selectedSwathing = null;

					AnalysisResultsVisibility = Visibility.Collapsed;
					RunAnalysisVisibility = Visibility.Visible;
				}

				// Runs on both paths, so the map is recentered and the arrow redrawn after every
				// refresh.
				CenterDataFunction(); //RISKY HAPPENS TOO OFTEN
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : UpdateDisplay [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
		}

		private void LoadSwathing(Swathing swathing)
		{
			try
			{
				Pushpins.Clear();
				foreach (MarkerPoint mp in swathing.SwathMarkers)
				{
					if (mp.Show == true)
					{
						Pushpins.Add(new MapDataPoint()
						{
							Name = mp.Name,
							Location = new MapControl.Location(mp.Latitude.UserValue, mp.Longitude.UserValue)
						});
					}
				}

				// An end point whose latitude value is exactly 0 is treated as unset and gets no
				// pin.
				if (swathing.EndPoint != null && swathing.EndPoint.Latitude.Value != 0)
				{
					Pushpins.Add(new MapDataPoint()
					{
						Name = swathing.EndPoint.Name,
						Location = new MapControl.Location(swathing.EndPoint.Latitude.UserValue, swathing.EndPoint.Longitude.UserValue),
						PathData = "M0,0 10,0 10,-10 38,-10 38,7 10,7 10,0",
						BorderWidth = 28
					});
				}



				UpdateSwathLines(swathing);

				KeySwathLines.Clear();
				if (swathing.SwathLines.Count > 0)
				{
					KeySwathLines.Add(ExtendSwathLineToPolyLine(swathing.SwathLines[0]));
				}
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : LoadSwathing [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
		}

		private void UpdateSwathLines(Swathing swathing)
		{
			try
			{
				SwathLines.Clear();
				if (swathing.SwathLines.Count > 0)
				{
					foreach (SwathLine sl in swathing.SwathLines)
					{
						// Number 0 is the A-B line itself, which is added separately after the
						// loop.
						if (sl.State != E_SwathLineState.None && sl.Number != 0)
						{ //OK
							SwathLines.Add(ExtendSwathLineToPolyLine(sl));
						}
					}
					SwathLines.Add(ExtendSwathLineToPolyLine(swathing.SwathLines[0])); //A-B BOLD
				}

				BasisPolyLine.Clear();
				BasisPolyLine.Add(new MapDataPolyline(swathing.PolyPatternBasis.P1, swathing.PolyPatternBasis.P2));
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : UpdateSwathLines [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
		}

		/// <summary>
		/// Turns a swath line into a two-point polyline stretched by SwathLineExtension past each
		/// end: A moves backward along the A-to-B heading (heading + π) and B moves forward along
		/// it. If a shift throws, the polyline is returned with whatever points were added before
		/// the failure.
		/// </summary>
		private MapDataPolyline ExtendSwathLineToPolyLine(SwathLine SL)
		{
			MapDataPolyline polyline = new MapDataPolyline()
			{
				Locations = new MapControl.LocationCollection()
			};
			try
			{
				// The heading is computed once from A to B and reused for both ends, so both
				// extensions stay on the same line.
				double heading = TrackingData.CalculateHeadingRadFromLatLons(SL.A_Latitude.Value, SL.A_Longitude.Value, SL.B_Latitude.Value, SL.B_Longitude.Value);

				polyline.Locations.Add(new MapControl.Location
				{
					Latitude = TrackingData.TrackingShiftedLatitudeHaversine(SL.A_Latitude.Value, MainControlService.MappingSetupModel.SwathLineExtension.Value, heading + Math.PI).UserValue,
					Longitude = TrackingData.TrackingShiftedLongitudeHaversine(SL.A_Longitude.Value, SL.A_Latitude.Value, MainControlService.MappingSetupModel.SwathLineExtension.Value, heading + Math.PI).UserValue
				});

				polyline.Locations.Add(new MapControl.Location
				{
					Latitude = TrackingData.TrackingShiftedLatitudeHaversine(SL.B_Latitude.Value, MainControlService.MappingSetupModel.SwathLineExtension.Value, heading).UserValue,
					Longitude = TrackingData.TrackingShiftedLongitudeHaversine(SL.B_Longitude.Value, SL.A_Latitude.Value, MainControlService.MappingSetupModel.SwathLineExtension.Value, heading).UserValue
				});
			}
			catch (Exception e)
			{
				string fullFunctionName = string.Format("{0} : Failed  : ExtendSwathLineToPolyLine [{1}].", DateTime.Now, CODE_FILE);
				LoggingService.SaveLogFile(fullFunctionName, string.Format("{0} : Exception : {1}.", fullFunctionName, e.ToString()));
			}
			return polyline;
		}
	}

}
