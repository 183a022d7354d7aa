using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Unique comes after Custom by position, so inserting a system earlier renumbers both.
    /// </summary>
    public enum E_UnitSystem
    {
        [LocalizedDescription(StringID.Enum_UnitSystem_Metric)]
        Metric = 0,
        [LocalizedDescription(StringID.Enum_UnitSystem_English)]
        English,
        [LocalizedDescription(StringID.Enum_UnitSystem_Nautical)]
        Nautical,
        [LocalizedDescription(StringID.Enum_UnitSystem_Custom)]  //Not implemented yet.  The user shall choose the units in each category from a drop down menu
        Custom,  //and the application shall display the actual field value using the selected units.
        [DescriptionAttribute("Unique")]  //this is used only for WindInput where if you have chosen manual input, you cannot swath
        Unique,
        /// <summary>
        /// UKImperial, eUSCams and MixingKit continue at 5, 6 and 7 and have no description
        /// attribute.
        /// </summary>
        UKImperial,
        eUSCams,
        MixingKit,
        /// <summary>
        /// Every member from here aliases an earlier one: eMetric and Hectare are 0, eUS, US and
        /// Standard are 1, Speed is 2, and eMixed is 3. ToString may return any name that shares a
        /// value.
        /// </summary>
        [LocalizedDescription(StringID.Enum_UnitSystem_Metric)]
        eMetric = Metric,
        [LocalizedDescription(StringID.Enum_UnitSystem_English)]
        eUS = English,
        [LocalizedDescription(StringID.Enum_UnitSystem_Custom)]
        eMixed = Custom,
        [LocalizedDescription(StringID.Enum_UnitSystem_Metric)]
        Hectare = Metric,
        [LocalizedDescription(StringID.Enum_UnitSystem_English)]
        US = English,
        [LocalizedDescription(StringID.Enum_UnitSystem_English)]
        Standard = English,
        [LocalizedDescription(StringID.Enum_UnitSystem_Nautical)]
        Speed = Nautical,
    }
}
