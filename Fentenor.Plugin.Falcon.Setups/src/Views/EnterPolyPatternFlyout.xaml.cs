/*
 * Hosts the injected EnterPolyPatternViewModel in a MahApps flyout, which FlyoutService can open
 * by the name it exposes.
 */
using MahApps.Metro.Controls;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.Setups.ViewModels;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// The polygon-pattern flyout, opened by the name "Poly Pattern".
    /// </summary>
    public partial class EnterPolyPatternFlyout : Flyout, IFlyoutView
    {
        public EnterPolyPatternFlyout(EnterPolyPatternViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        /// <summary>
        /// Callers open this flyout by passing this same name to ShowFlyoutCommand.
        /// </summary>
        public string FlyoutName => SetupsGlobal.CONST_FLYOUT_ENTER_POLY_PATTERN;
    }
}
