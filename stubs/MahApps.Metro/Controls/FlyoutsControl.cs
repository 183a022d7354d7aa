// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.FlyoutsControl (not served here): an
// ItemsControl whose flyouts lie on top of each other in one Grid cell.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class FlyoutsControl : ItemsControl
    {
        static FlyoutsControl()
        {
            var panel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
            panel.Seal();
            ItemsPanelProperty.OverrideMetadata(typeof(FlyoutsControl), new FrameworkPropertyMetadata(panel));
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is Flyout;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new Flyout();
        }
    }
}
