/*
 * Code-behind for a view constructed from the event aggregator alone; it subscribes to hot-key
 * requests, routes button clicks by name and suppresses touch boundary feedback in its scroll
 * viewer.
 */
namespace Fentenor.Plugin.Falcon.Setups.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Fentenor.Plugin.Falcon.CustomControls.Classes;
    using Fentenor.Plugin.Falcon.EventManager;
    using Prism.Events;

    public partial class Cloud
    {
        private Brush defaultBrush;

        /// <summary>
        /// Unlike the other setup views, no config manager is taken or passed to a base
        /// constructor, and the subscription is made before InitializeComponent.
        /// </summary>
        public Cloud(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(this.ReceiveHotKeyRequestEvent);
            this.InitializeComponent();
        }

        #region Event Handlers

        /// <summary>
        /// Passes the clicked button's Name and the selected brush to SetButtonBackground.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.SetButtonBackground(((Button)sender).Name, GlobalBrushes.ButtonSelectedBrush);
        }

        /// <summary>
        /// Handling the feedback stops WPF from shifting the window when a pan overshoots the
        /// scroll limits.
        /// </summary>
        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        #endregion

        private void ReceiveHotKeyRequestEvent(string displayName)
        {
        }

        private void SetButtonBackground(string controlName, Brush color)
        {
        }
    }
}
