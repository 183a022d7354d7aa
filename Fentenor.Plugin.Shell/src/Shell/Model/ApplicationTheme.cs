/*
 * Holds a named theme with a fill brush and a border brush; each setter uses SetProperty, which
 * raises PropertyChanged only when the new value differs.
 */
using Prism.Mvvm;
using System.Windows.Media;

namespace Fentenor.Plugin.Shell.Model
{
    public class ApplicationTheme : BindableBase
    {
        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }
        private string name;

        public Brush ColorBrush
        {
            get { return colorBrush; }
            set { SetProperty(ref colorBrush, value); }
        }
        private Brush colorBrush;

        public Brush BorderColorBrush
        {
            get { return borderColorBrush; }
            set { SetProperty(ref borderColorBrush, value); }
        }
        private Brush borderColorBrush;
    }
}
