// Stand-in for Prism 6's CollectionExtensions (not served here), which Prism declares in
// System.Collections.ObjectModel: AddRange on any Collection<T>, such as ModuleCatalog.Items or an
// ObservableCollection<T>.
using System.Collections.Generic;

namespace System.Collections.ObjectModel
{
    public static class CollectionExtensions
    {
        public static Collection<T> AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));
            if (items == null)
                throw new ArgumentNullException(nameof(items));
            foreach (T item in items)
            {
                collection.Add(item);
            }
            return collection;
        }
    }
}
