/*
 * Serves localized strings by key from one shared instance and notifies listeners when the culture
 * changes so bound lookups refresh.
 */
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Fentenor.Languages
{
    public class TranslationSource : INotifyPropertyChanged
    {
        private static readonly TranslationSource instance = new TranslationSource();

        public static TranslationSource Instance => instance;

        /// <summary>
        /// When Translate is false the culture is ignored and en-US is used; a null currentCulture
        /// lets the resource manager fall back to its default UI culture.
        /// </summary>
        public string this[string key] => Translate ? resManager.GetString(key, currentCulture) : resManager.GetString(key, CultureInfo.GetCultureInfo("en-US"));

        public CultureInfo CurrentCulture
        {
            get => currentCulture;

            set
            {
                if (currentCulture != value)
                {
                    currentCulture = value;
                    var provChanged = PropertyChanged;
                    if (provChanged != null)
                    {
                        // An empty property name tells listeners that all properties, including
                        // the indexer, changed.
                        provChanged(this, new PropertyChangedEventArgs(string.Empty));
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly ResourceManager resManager = Resources.ResourceManager;
        private CultureInfo currentCulture = null;
        public bool Translate = true;
    }
}
