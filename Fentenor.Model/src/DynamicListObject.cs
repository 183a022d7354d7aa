/*
 * Stores a JSON string tagged with the dynamic object type it holds.
 */
using Fentenor.Enums;

namespace Fentenor.Model
{
    public class DynamicListObject : BaseObjectNonActive
    {
        public E_DynamicObjectType DynamicObjectType { get; set; }
        public string JsonData { get; set; }
    }
}
