// Stand-in for Prism 6 Prism.Regions (not served here): IRegionManager, IRegion,
// IRegionCollection, Region and RegionManager with the attached RegionName and RegionManager
// properties. A control named as a region in XAML becomes that region of the region manager set
// on the window (RegionManager.SetRegionManager, which the bootstrapper does on the shell), or of
// the service locator's one when none is set above it; it is made as soon as such a manager is
// found (at once, on UpdateRegions, or when the control is loaded). Views registered with RegisterViewWithRegion
// are created through the service locator and shown in the region's control: an ItemsControl
// (FlyoutsControl among them) lists all of them, a ContentControl shows the first.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CommonServiceLocator;

namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }

        IEnumerable<object> Views { get; }
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
    }

    /// <summary>A named region and the views in it, in the order they were added.</summary>
    public class Region : IRegion
    {
        private readonly ObservableCollection<object> _views = new ObservableCollection<object>();

        public Region(string name)
        {
            Name = name;
            Views = new ReadOnlyObservableCollection<object>(_views);
        }

        public string Name { get; }

        public IEnumerable<object> Views { get; }

        internal ObservableCollection<object> ViewList => _views;

        internal void Add(object view)
        {
            if (!_views.Contains(view))
            {
                _views.Add(view);
            }
        }
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null));

        /// <summary>The region made for a control, so that a control becomes a region only once.</summary>
        private static readonly DependencyProperty HostedRegionProperty = DependencyProperty.RegisterAttached(
            "HostedRegion", typeof(Region), typeof(RegionManager), new PropertyMetadata(null));

        /// <summary>Controls named as regions before any region manager could be found above them.</summary>
        private static readonly List<WeakReference> _pendingRegions = new List<WeakReference>();

        private readonly RegionCollection _regions = new RegionCollection();
        private readonly Dictionary<string, List<Type>> _registeredViews = new Dictionary<string, List<Type>>();

        public IRegionCollection Regions => _regions;

        public static void SetRegionName(DependencyObject regionTarget, string regionName) => regionTarget.SetValue(RegionNameProperty, regionName);

        public static string GetRegionName(DependencyObject regionTarget) => (string)regionTarget.GetValue(RegionNameProperty);

        public static void SetRegionManager(DependencyObject target, IRegionManager value) => target.SetValue(RegionManagerProperty, value);

        public static IRegionManager GetRegionManager(DependencyObject target) => (IRegionManager)target.GetValue(RegionManagerProperty);

        /// <summary>
        /// Remembers the view type for the region. The view is made at once when the region exists,
        /// and otherwise when the region is made.
        /// </summary>
        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!_registeredViews.TryGetValue(regionName, out List<Type> types))
            {
                types = new List<Type>();
                _registeredViews[regionName] = types;
            }
            types.Add(viewType);
            if (_regions.TryGet(regionName, out Region region))
            {
                region.Add(CreateView(viewType));
            }
            return this;
        }

        private void AddRegion(Region region)
        {
            _regions.Add(region);
            if (_registeredViews.TryGetValue(region.Name, out List<Type> types))
            {
                foreach (Type viewType in types.ToArray())
                {
                    region.Add(CreateView(viewType));
                }
            }
        }

        private static object CreateView(Type viewType)
        {
            return ServiceLocator.Current.GetInstance(viewType);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null || DesignerProperties.GetIsInDesignMode(d))
                return;
            if (!(d is FrameworkElement element))
                throw new InvalidOperationException("A region must be a FrameworkElement.");
            if (FindRegionManager(element) != null || element.IsLoaded)
            {
                CreateRegion(element);
                return;
            }
            // Not yet in its window: wait until UpdateRegions finds a region manager above it, or
            // until it is loaded.
            _pendingRegions.Add(new WeakReference(element));
            RoutedEventHandler loaded = null;
            loaded = (sender, args) =>
            {
                element.Loaded -= loaded;
                CreateRegion(element);
            };
            element.Loaded += loaded;
        }

        /// <summary>
        /// Makes the regions still waiting whose window now has a region manager. The bootstrapper
        /// calls this once it has set the region manager on the shell, so the shell's regions exist
        /// before the shell is shown and before the modules are initialized.
        /// </summary>
        public static void UpdateRegions()
        {
            foreach (WeakReference pending in _pendingRegions.ToArray())
            {
                if (!(pending.Target is FrameworkElement element) || element.GetValue(HostedRegionProperty) != null)
                {
                    _pendingRegions.Remove(pending);
                }
                else if (FindRegionManager(element) != null)
                {
                    _pendingRegions.Remove(pending);
                    CreateRegion(element);
                }
            }
        }

        private static void CreateRegion(FrameworkElement element)
        {
            if (element.GetValue(HostedRegionProperty) != null)
                return;
            IRegionManager manager = FindRegionManager(element) ?? ServiceLocator.Current.GetInstance<IRegionManager>();
            var regionManager = manager as RegionManager
                ?? throw new InvalidOperationException("The region manager cannot make regions.");

            var region = new Region(GetRegionName(element));
            element.SetValue(HostedRegionProperty, region);
            Adapt(element, region);
            regionManager.AddRegion(region);
        }

        /// <summary>Shows the region's views in its control.</summary>
        private static void Adapt(FrameworkElement element, Region region)
        {
            switch (element)
            {
                case ItemsControl itemsControl:
                    if (itemsControl.Items.Count > 0 && itemsControl.ItemsSource == null)
                        throw new InvalidOperationException("An ItemsControl that already holds items cannot be a region.");
                    itemsControl.ItemsSource = region.Views;
                    break;
                case ContentControl contentControl:
                    region.ViewList.CollectionChanged += (sender, e) =>
                    {
                        if (contentControl.Content == null && region.ViewList.Count > 0)
                            contentControl.Content = region.ViewList[0];
                    };
                    break;
                default:
                    throw new InvalidOperationException(string.Format("No region adapter for {0}.", element.GetType()));
            }
        }

        /// <summary>The region manager set on the element or the nearest parent that has one.</summary>
        private static IRegionManager FindRegionManager(DependencyObject element)
        {
            while (element != null)
            {
                if (GetRegionManager(element) is IRegionManager manager)
                    return manager;
                element = LogicalTreeHelper.GetParent(element)
                    ?? (element is Visual ? VisualTreeHelper.GetParent(element) : null);
            }
            return null;
        }

        private sealed class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, Region> _regions = new Dictionary<string, Region>();

            public IRegion this[string regionName]
            {
                get
                {
                    lock (_regions)
                    {
                        if (_regions.TryGetValue(regionName, out Region region))
                            return region;
                    }
                    throw new KeyNotFoundException(string.Format("The region manager does not contain the {0} region.", regionName));
                }
            }

            internal bool TryGet(string regionName, out Region region)
            {
                lock (_regions)
                {
                    return _regions.TryGetValue(regionName, out region);
                }
            }

            internal void Add(Region region)
            {
                lock (_regions)
                {
                    if (_regions.ContainsKey(region.Name))
                        throw new ArgumentException(string.Format("Region with the given name is already registered: {0}", region.Name));
                    _regions.Add(region.Name, region);
                }
            }
        }
    }
}
