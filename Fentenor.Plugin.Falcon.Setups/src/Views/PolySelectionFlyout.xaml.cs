using MahApps.Metro.Controls;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// The polygon-selection flyout, opened by the name "Poly Selection"; it shows the
    /// PolygonSelection page.
    /// </summary>
    public partial class PolySelectionFlyout : Flyout, IFlyoutView
    {
        public PolySelectionFlyout(PolygonSelection content)
        {
            InitializeComponent();
            Content = content;
        }

        public string FlyoutName => SetupsGlobal.CONST_FLYOUT_POLY_SELECTION;
    }
}
