/*
 * Sets and reads the culture of the shared TranslationSource singleton and exposes a fixed list of
 * supported cultures. Every setter writes to that singleton, so a change made here applies to
 * every user of TranslationSource.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fentenor.Languages;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// Localization service to find and set locale
    /// </summary>
    public class LocalizerService : ILocalizerService
    {
        public LocalizerService(string culture)
        {
            // Keeps only cultures whose IETF tag is en-US, es-ES or pt-PT, in the order
            // GetCultures returns them.
            SupportedLanguages = CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Where(c => c.IetfLanguageTag.Equals("en-US") || c.IetfLanguageTag.Equals("es-ES") 
                    || c.IetfLanguageTag.Equals("pt-PT")).ToList();

            // The culture passed in does not have to be in SupportedLanguages.
            SetLocale(culture);
        }

        public void SetLocale(string locale)
        {
            // GetCultureInfo throws CultureNotFoundException for a name it does not recognise, and
            // that exception also leaves the constructor.
            TranslationSource.Instance.CurrentCulture = CultureInfo.GetCultureInfo(locale);
        }

        public void SetLocale(CultureInfo culture)
        {
            TranslationSource.Instance.CurrentCulture = culture;
        }

        /// <summary>
        /// Resolves through TranslationSource in its current culture; a missing key gives null.
        /// </summary>
        public string GetLocalizedString(string key)
        {
            string value;
            value = TranslationSource.Instance[key];
            return value;
        }

        public IList<CultureInfo> SupportedLanguages
        {
            get; private set;
        }

        public CultureInfo SelectedLanguage
        {
            get { return TranslationSource.Instance.CurrentCulture; }
            // The getter reads the singleton, so it reflects culture changes made by any caller.
            set { SetLocale(value); }
        }
    }
}
