/*
 * Binds one-way to the indexer of TranslationSource.Instance, using the constructor argument as
 * the key.
 */
using System.Windows;
using System.Windows.Data;

namespace Fentenor.Languages
{
    public class LocExtension : Binding
    {
        /// <summary>
        /// Brackets make the path an indexer lookup, so name "Save" gives path "[Save]".
        /// </summary>
        public LocExtension(string name) : base("[" + name + "]")
        {
            Mode = BindingMode.OneWay;
            Source = TranslationSource.Instance;
        }
    }
}
