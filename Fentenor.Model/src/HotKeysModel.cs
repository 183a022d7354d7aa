/*
 * Models hot key setup in three levels. The top model keeps hot key sets and paged sets, plus an
 * index that selects the active paged set. Each paged set holds pages and its own current page
 * index, and each page holds a fixed array of seven hot key slots. CurrentHotKeySetIndex must be
 * set before ActiveHotKeyPagedSet returns anything, and IndexForDefault finds a suitable index for
 * a flight mode. HotKeysSet keeps a flat list, which InitializeHotKeyList refills with eight None
 * entries.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Languages;
using Fentenor.Enums;


namespace Fentenor.Model
{
    [System.Serializable]
    public class HotKeysModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;

        [NotMapped]
        public bool HotKeysPanelVisible = false;

        public bool TransferredOldHotKeysToPaged = false;

        [NotMapped]
        public List<HotKeysSet> HotKeySetList = new List<HotKeysSet>();

        [NotMapped]
        public List<HotKeysPagedSet> HotKeyPagedSetList = new List<HotKeysPagedSet>();

        /// <summary>
        /// -1 means no paged set is selected, so a new model reports HasHotKeyPagedSet as false
        /// until a caller assigns an index.
        /// </summary>
        [NotMapped]
        public int CurrentHotKeySetIndex = -1;


        public HotKeysModel()
        {
        }

        public bool HasHotKeyPagedSet()
        {
            return ((HotKeyPagedSetList != null) && (HotKeyPagedSetList.Count > 0) && (CurrentHotKeySetIndex >= 0));
        }

        public HotKeysPagedSet ActiveHotKeyPagedSet()
        {
            // Indexes the list directly, so CurrentHotKeySetIndex must also be below the list's
            // Count; the check only rules out a null or empty list and a negative index.
            if (!HasHotKeyPagedSet()) return null;

            return HotKeyPagedSetList[CurrentHotKeySetIndex];
        }

        /// <summary>
        /// Returns the first paged set whose IsDefaultFor matches the flight mode. Returns -1 when
        /// none matches; later duplicates are never reached.
        /// </summary>
        public int IndexForDefault(E_FlightMode pDefault)
        {
            // A null list returns -1, the same as a miss. Unlike HasHotKeyPagedSet, this ignores
            // CurrentHotKeySetIndex, so it can find an index before any set is active.
            if (HotKeyPagedSetList != null)
            {
                for (int i = 0; i < HotKeyPagedSetList.Count; i++)
                {
                    if (HotKeyPagedSetList[i].IsDefaultFor == pDefault)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }

    [System.Serializable]
    public class HotKeysSet : BaseSetupObject
    {
        [NotMapped]
        public string HotKeySetDescription;
        [NotMapped]
        public E_FlightMode IsDefaultFor = default(E_FlightMode);
        [NotMapped]
        public List<E_Hotkeys> HotKeyList = new List<E_Hotkeys>();
        
        public HotKeysSet()
        {
        }

        public HotKeysSet(string pDescription, E_FlightMode pDefault, List<E_Hotkeys> pHKList)
        {
            HotKeySetDescription = pDescription;
            IsDefaultFor = pDefault;
            // Keeps the caller's list reference, so later changes to that list show up in this
            // set.
            HotKeyList = pHKList;            
        }

        public void InitializeHotKeyList()
        {
            HotKeyList = new List<E_Hotkeys>();

            HotKeyList.Add(E_Hotkeys.None);
            HotKeyList.Add(E_Hotkeys.None);
            HotKeyList.Add(E_Hotkeys.None);
            HotKeyList.Add(E_Hotkeys.None);
            HotKeyList.Add(E_Hotkeys.None);
            HotKeyList.Add(E_Hotkeys.None);
            HotKeyList.Add(E_Hotkeys.None);
            HotKeyList.Add(E_Hotkeys.None);
        }
    }


    [System.Serializable]
    public class HotKeysPagedSet : BaseSetupObject
    {
        public HotKeysPage ActiveHotKeyPage()
        {
            // -1 marks no page, and an index at or past Count also yields null.
            if ((CurrentPage != -1) && (CurrentPage < HotKeyPageList.Count))
            {
                return HotKeyPageList[CurrentPage];
            }

            return null;
        }

        [NotMapped]
        public string HotKeySetDescription;

        [NotMapped]
        public E_FlightMode IsDefaultFor = default(E_FlightMode);

        [NotMapped]
        public List<HotKeysPage> HotKeyPageList = new List<HotKeysPage>();

        public int CurrentPage = 0;

        public HotKeysPagedSet()
        {
            // Seeds one empty page so that the default CurrentPage of 0 resolves to a page from
            // the start.
            HotKeyPageList.Add(new HotKeysPage());
        }
    }

    [System.Serializable]
    public class HotKeysPage : BaseSetupObject
    {
        /// <summary>
        /// Slots start as default(E_Hotkeys); HasHotKey counts a slot as assigned only when it is
        /// not None.
        /// </summary>
        [NotMapped]
        public E_Hotkeys[] HotKeys = new E_Hotkeys[7];

        public HotKeysPage()
        {
        }

        public bool HasHotKey()
        {
            for(int i = 0; i < HotKeys.Length; i++)
            {
                // Stops at the first assigned slot, so a page whose seven slots are all None
                // returns false.
                if (HotKeys[i] != E_Hotkeys.None) return true;
            }

            return false;
        }
    }
    public class HotKeyDisplay
    {
        public string TileName { get; set; }
        public string DisplayName { get; set; }

        public HotKeyDisplay() { }
    }
}
