/*
 * Holds a named accent brush; Name and ColorBrush go through Prism's SetProperty, so bound views
 * are notified only when a set changes the value.
 */
using Prism.Mvvm;
using System.Windows.Media;

namespace Fentenor.Plugin.Shell.Model
{
    public class AccentColor : BindableBase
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
    }
}
