/*
 * Checks string lookup by StringID and by key, the null result for an unknown key, and
 * descriptions supplied through the translation source.
 */
using System.ComponentModel;
using System.Reflection;
using Fentenor.Enums;
using Fentenor.Languages;
using Xunit;

namespace Fentenor.Tests
{
    public class TranslationTests
    {
        [Fact]
        public void KnownKeysAreTranslatedUnknownKeysAreNullAndEnumDescriptionsFallBackToTheKey()
        {
            Assert.Equal("_Yes", TranslationSource.Instance[StringID.Dialog_Button_Yes]);
            Assert.Null(TranslationSource.Instance["No_Such_Key"]);

            var yes = typeof(E_YesNo).GetField(nameof(E_YesNo.Yes)).GetCustomAttribute<DescriptionAttribute>();
            Assert.Equal("_Yes", yes.Description);
            // The indexer gives null for an unknown key, but the attribute falls back to the key
            // itself.
            Assert.Equal("No_Such_Key", new LocalizedDescriptionAttribute("No_Such_Key").Description);
        }
    }
}
