/*
 * A serializable map pin that holds a description, a latitude and a longitude as unit-aware
 * SLDouble values, a pin type and a home flag. A new pin starts at zero coordinates as a general
 * pin. The five-argument constructor writes into the SLDouble objects that the field initializers
 * have already created. Copy goes through that constructor, so each copy gets SLDouble instances
 * of its own.
 */
using System;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;

namespace Fentenor.Model
{
    /// <summary>
    /// A map pin (waypoint) of MappingGeneralPinsModel. Latitude and Longitude hold radians, like
    /// TrackingData.
    /// </summary>
    [Serializable]
    public class GeneralPin : BaseObjectNonActive
    {
        public string PinDescription { get; set; } = "";
        public SLDouble Latitude { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_Latitude"], 0, E_ValueUnitTypes.None);
        public SLDouble Longitude { get; set; } = new SLDouble(TranslationSource.Instance["Global_Text_Longitude"], 0, E_ValueUnitTypes.None);
        public E_PinType PinType { get; set; } = E_PinType.GeneralPin;
        public bool HomePin { get; set; } = false;

        public GeneralPin()
        {
        }

        public GeneralPin(string pinDescription, double latitude, double longitude, E_PinType pinType, bool homePin)
        {
            PinDescription = pinDescription;
            // Only Value is set, so the translated label and the unit type from the initializer
            // stay in place.
            Latitude.Value = latitude;
            Longitude.Value = longitude;
            PinType = pinType;
            HomePin = homePin;
        }

        /// <summary>
        /// A new pin with the same values; null gives null.
        /// </summary>
        public static GeneralPin Copy(GeneralPin pin)
        {
            if (pin == null) return null;
            // Only the numbers are carried over, so the copy's latitude and longitude take their
            // labels and units from its own initializers, not from the source pin.
            return new GeneralPin(pin.PinDescription, pin.Latitude.Value, pin.Longitude.Value, pin.PinType, pin.HomePin);
        }
    }
}
