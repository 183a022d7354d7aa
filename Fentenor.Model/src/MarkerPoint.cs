/*
 * Holds a named map marker with a latitude, a longitude and a visibility flag.
 */
using Fentenor.Languages;
using Fentenor.Units;
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class MarkerPoint : BaseObjectNonActive
    {
        public string Name = "";

        public SLDouble Latitude = new SLDouble(TranslationSource.Instance["Global_Text_Latitude"], 0, Fentenor.Enums.E_ValueUnitTypes.None);
        public SLDouble Longitude = new SLDouble(TranslationSource.Instance["Global_Text_Longitude"], 0, Fentenor.Enums.E_ValueUnitTypes.None);

        public bool Show = false;

        /// <summary>
        /// Only the numeric values of pLat and pLon are taken into this marker's own coordinate
        /// fields, and the marker is made visible. The parameterless constructor leaves Show false.
        /// </summary>
        public MarkerPoint(string pName, SLDouble pLat, SLDouble pLon)
        {
            Name = pName;
            this.Latitude.Value = pLat.Value;
            this.Longitude.Value = pLon.Value;
            Show = true;
        }

        public MarkerPoint()
        {
        }

        public MarkerPoint Copy()
        {
            MarkerPoint mp = new MarkerPoint(Name, Latitude.Copy(), Longitude.Copy());
            // Show has to be set again because the constructor always sets it to true.
            mp.Show = Show;
            return mp;
        }

        /// <summary>
        /// Keeps the name and Show, but zeroes both coordinates.
        /// </summary>
        public MarkerPoint Default()
        {
            MarkerPoint mp = new MarkerPoint(Name, this.Latitude.Copy(), this.Longitude.Copy());
            mp.Latitude.Value = 0;
            mp.Longitude.Value = 0;
            mp.Show = Show;
            return mp;
        }
    }
}
