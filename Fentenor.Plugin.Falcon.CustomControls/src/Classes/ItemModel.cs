/*
 * Plain data holder for an item name, a selection flag and a BoldIndexes array.
 */
namespace Fentenor.Plugin.Falcon.CustomControls.Classes
{
    public class ItemModel
    {
        public string ItemName { get; set; }
        public bool Selected { get; set; }
        public bool[] BoldIndexes { get; set; }
    }
}
