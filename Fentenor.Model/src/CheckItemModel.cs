/*
 * Carries an id, an item name and checked and enabled flags for one list item.
 */
using System;

namespace Fentenor.Model
{
    public class CheckItemModel
    {
        public Guid Id { get; set; }
        public string ItemName { get; set; }
        public bool IsChecked { get; set; }
        public bool IsEnabled { get; set; }
    }
}
