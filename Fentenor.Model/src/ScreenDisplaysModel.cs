/*
 * Keeps a list of screen layouts and the index of the selected one. HasDisplay is the guard that
 * the other lookups call before touching the list. The layout fields are NotMapped, so Entity
 * Framework does not persist them with this model. IndexForDefault scans the list on its own,
 * without needing a current selection.
 */
namespace Fentenor.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using Fentenor.Units;
    using Fentenor.Enums;
    
    [Serializable]
    public class ScreenDisplaysModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;
        [NotMapped] public bool LeftPanelVisible = false;
        [NotMapped] public List<ScreenDisplay> ScreenDisplayList = new List<ScreenDisplay>();
        /// <summary>
        /// -1 means no layout is selected, which makes HasDisplay return false even when the list
        /// has entries.
        /// </summary>
        [NotMapped] public int CurrentDisplayIndex = -1;

        /// <summary>
        /// The check needs a non-null, non-empty list and a non-negative index. The upper bound is
        /// not checked here, so CurrentDisplayIndex must stay below ScreenDisplayList.Count for
        /// ActiveDisplay to index successfully.
        /// </summary>
        public bool HasDisplay()
        {
            return ScreenDisplayList != null && ScreenDisplayList.Count > 0 && CurrentDisplayIndex >= 0;
        }
        /// <summary>
        /// Returns true if Top appears in the active layout's top display list or Left appears in
        /// its left button list; one match is enough. Returns false when no layout is selected.
        /// </summary>
        public bool ActiveDisplayTextContains(E_ScreenInfoTopDisplay Top, E_ScreenInfoLeftButtons Left)
        {
            if (HasDisplay())
            {
                var display = ActiveDisplay();
                foreach (var item in display.TopDisplayList) { if (item == Top) return true; };
                foreach (var item in display.LeftDisplayButtonList) { if (item == Left) return true; };
                return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Returns null when HasDisplay fails, so callers must check the result before using it.
        /// </summary>
        public ScreenDisplay ActiveDisplay()
        {
            if (!HasDisplay()) return null;
            return ScreenDisplayList[CurrentDisplayIndex];
        }

        /// <summary>
        /// Returns the index of the first layout marked as default for the given flight mode, or -1
        /// if none is marked or the list is empty. Works even when no layout is selected yet.
        /// </summary>
        public int IndexForDefault(E_FlightMode pDefault)
        {
            if (ScreenDisplayList != null)
            {
                for (int i = 0; i < ScreenDisplayList.Count; i++)
                {
                    // The scan stops at the first match, so when several layouts are default for
                    // the same mode, the lowest index wins.
                    if (ScreenDisplayList[i].IsDefaultFor == pDefault)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
