using System.Windows.Controls;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Interaction logic for SpreaderSetup.xaml
    /// </summary>
    public partial class SpreaderSetup : UserControl
    {
        /// <summary>
        /// Plain UserControl, so this page takes no event aggregator and handles no knob input.
        /// </summary>
        public SpreaderSetup()
        {
            InitializeComponent();
        }
    }
}
