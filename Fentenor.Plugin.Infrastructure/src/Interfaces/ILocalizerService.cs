/*
 * Declares locale selection by name or culture, localized string lookup by key, and supported
 * cultures.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface ILocalizerService
    {
        void SetLocale(string locale);
        void SetLocale(CultureInfo culture);
        string GetLocalizedString(string key);
        IList<CultureInfo> SupportedLanguages { get; }
        CultureInfo SelectedLanguage { get; set; }
    }
}
