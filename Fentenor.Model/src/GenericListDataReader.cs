using System.Collections.Generic;
using FastMember;

namespace Fentenor.Model
{
    /// <summary>
    /// An IDataReader over a list of T (one column per public member), as GetDataReader hands
    /// it out; the reading itself is FastMember's ObjectReader.
    /// </summary>
    public class GenericListDataReader<T> : ObjectReader
    {
        public GenericListDataReader(IEnumerable<T> list) : base(typeof(T), list)
        {
        }
    }
}
