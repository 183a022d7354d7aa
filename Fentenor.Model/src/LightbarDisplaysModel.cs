/*
 * Keeps a list of lightbar displays and an index for the active one. Lookups by flight mode return
 * either an index or a found flag paired with a display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Languages;
using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Model
{
    [System.Serializable]
    public class LightbarDisplaysModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 4;

        [NotMapped]
        public List<LightbarDisplay> LightbarDisplayList = new List<LightbarDisplay>();

        [NotMapped]
        public int CurrentDisplayIndex = -1;

        public LightbarDisplaysModel()
        {
            // Replaces the initializer's list with one that holds a single default display for
            // eFullTest, and index 0 selects it, so HasDisplay is true on a new model.
            LightbarDisplayList = new List<LightbarDisplay>();
            LightbarDisplayList.Add(new LightbarDisplay(TranslationSource.Instance["Global_Text_Default"], E_FlightMode.eFullTest));
            
            CurrentDisplayIndex = 0;
        }

        public bool HasDisplay()
        {
            return ((LightbarDisplayList != null) && (LightbarDisplayList.Count > 0) && (CurrentDisplayIndex >= 0));
        }

        public LightbarDisplay ActiveDisplay()
        {
            if (!HasDisplay()) return null;

            return LightbarDisplayList[CurrentDisplayIndex];
        }

        public int IndexForDefault(E_FlightMode pDefault)
        {
            // Returns -1 whenever no display is selected, even if a matching display exists.
            if (HasDisplay())
            {
                for(int i = 0; i < LightbarDisplayList.Count;i++)
                {
                    if (LightbarDisplayList[i].IsDefaultFor == pDefault)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public (bool found, LightbarDisplay display) LightbarDisplayForDefault(E_FlightMode pDefault)
        {
            bool qFound = false;
            // A miss returns this fresh display rather than null, so callers must test the found
            // flag before using it.
            LightbarDisplay qDisplay = new LightbarDisplay();

            int qIndex = IndexForDefault(pDefault);

            if ((qIndex >= 0) && (LightbarDisplayList.Count > qIndex))
            {
                qFound = true;
                qDisplay = LightbarDisplayList[qIndex];
            }

            return (qFound, qDisplay);
        }
    }
}
