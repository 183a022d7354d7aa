/*
 * Base for MahApps flyouts that react to aggregator events. The two-argument constructor stores
 * the aggregator and config service and subscribes the tab-iteration and click events to virtual
 * handlers, which do nothing until a derived class overrides them. The parameterless constructor
 * leaves both services null and subscribes to nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Prism.Events;
using Infrastructure = Fentenor.Plugin.Infrastructure;



namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    public class FlyoutControlBase : Flyout
    {
        #region Member Variables
        protected IEventAggregator EventAggregator; 
        protected Infrastructure.Interfaces.IConfigManagerService ConfigManager;
        protected List<Button> ButtonList = new List<Button>();
        protected List<Button> FilteredButtonList = new List<Button>();
        protected Button SelectedButton = null;
        /// <summary>
        /// Starts at -1, and nothing in this class changes it.
        /// </summary>
        protected int FocusIndex = -1;
        #endregion

        /// <summary>
        /// Points WPF at the default style keyed by FlyoutControlBase rather than Flyout's.
        /// </summary>
        static FlyoutControlBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FlyoutControlBase), new FrameworkPropertyMetadata(typeof(FlyoutControlBase)));
        }

        public FlyoutControlBase() { }
        /// <summary>
        /// The call to this() runs the empty constructor first. eventAggregator must be non-null
        /// because GetEvent is called on it directly.
        /// </summary>
        public FlyoutControlBase(IEventAggregator eventAggregator, Infrastructure.Interfaces.IConfigManagerService configManager ) : this()
        {
            EventAggregator = eventAggregator;
            ConfigManager = configManager;


            EventAggregator.GetEvent<Infrastructure.Events.IterateTabIndex>().Subscribe(IterateTabIndexEvent);
            EventAggregator.GetEvent<Infrastructure.Events.ClickButtonEvent>().Subscribe(ControlClickEvent);
        }


        #region EventHandlers
        public virtual void ControlClickEvent(object value)
        {

        }

        public virtual void IterateTabIndexEvent(int value)
        {

        }
        #endregion
    }
}
