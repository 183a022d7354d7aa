/*
 * Describes one screen layout: a description, the flight mode it is the default for, the left
 * button list and a list of top display entries. Each constructor builds the top list through init
 * and then adds three entries, so a new instance always has three top entries.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Languages;
using Fentenor.Enums;

namespace Fentenor.Model
{
    
    [System.Serializable]
    public class ScreenDisplay : BaseSetupObject
    {
        [NotMapped]
        public List<E_ScreenInfoTopDisplay> TopDisplayList;
        [NotMapped]
        public string DisplayDescription = "";
        [NotMapped]
        public E_FlightMode IsDefaultFor = default(E_FlightMode);
        [NotMapped]
        public List<E_ScreenInfoLeftButtons> LeftDisplayButtonList = new List<E_ScreenInfoLeftButtons>();

        public ScreenDisplay()
        {
            init();

            TopDisplayList.Add(E_ScreenInfoTopDisplay.Empty);
            TopDisplayList.Add(E_ScreenInfoTopDisplay.Empty);
            TopDisplayList.Add(E_ScreenInfoTopDisplay.Empty);
        }

        public ScreenDisplay(string pDescription, E_FlightMode pDefault, List<E_ScreenInfoLeftButtons> pLeftList, E_ScreenInfoTopDisplay pTop1, E_ScreenInfoTopDisplay pTop2, E_ScreenInfoTopDisplay pTop3)
        {
            DisplayDescription = pDescription;
            IsDefaultFor = pDefault;
            // Stores the caller's list reference; a null argument leaves LeftDisplayButtonList
            // null.
            LeftDisplayButtonList = pLeftList;
            init();

            TopDisplayList.Add(pTop1);
            TopDisplayList.Add(pTop2);
            TopDisplayList.Add(pTop3);
        }

        private void init()
        {
           // TopDisplayList has no initializer, so each constructor must call this before adding
           // top entries.
           TopDisplayList = new List<E_ScreenInfoTopDisplay>();
        }
    }
}
