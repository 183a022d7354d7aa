/*
 * Code-behind for the main display control, which loads its XAML and stops touch panning at a
 * scroll boundary from moving the window.
 */
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.Main.Views
{
    /// <summary>
    /// Interaction logic for MainDisplay.xaml
    /// </summary>
    public partial class MainDisplay : UserControl
    {
        public MainDisplay(IEventAggregator eventAggregator)
        {
            InitializeComponent();
        }

        protected override void OnManipulationBoundaryFeedback(ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the feedback handled without calling the base keeps WPF from shifting the
            // whole window when a touch scroll overruns its end.
            e.Handled = true;
        }
    }
}
