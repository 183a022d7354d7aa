using System.Windows.Controls;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for DiagnosticsCloud.xaml
    /// </summary>
    public partial class DiagnosticsCloud : UserControl
    {
        /// <summary>
        /// Derives from UserControl, not UserControlBase, so this page does not handle knob focus
        /// or clicks.
        /// </summary>
        public DiagnosticsCloud()
        {
            InitializeComponent();
        }
    }
}
