/*
 * Holds hopper load figures for three product kinds, liquid, dry and metered, each as a current,
 * last and default load. Liquid loads are in US gallons, while dry and metered loads use the LbsU
 * unit. All nine loads start at 0 and share one pattern of clamp flags and two sets of bounds: 0
 * to 40,000 in steps of 10, and 0 to 10,000 in steps of 10. HopperType is a required enum column.
 * Only the current liquid load has a plain double counterpart for database storage.
 */
using System;
using Fentenor.Units;
using Fentenor.Enums;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using Fentenor.Languages;

namespace Fentenor.Model
{
    [Serializable]
    public class ApplicationHopperModel : BaseSetupObject
    // XML
    /*  <CurrentHopperLoad unit="poundsu">0</CurrentHopperLoad>
        <LastHopperLoad unit="poundsu">0</LastHopperLoad>
        <DefaultHopperLoad unit="poundsu">0</DefaultHopperLoad> 

        <CurrentHopperLoadDry unit="poundsu">0</CurrentHopperLoadDry>
        <LastHopperLoadDry unit="poundsu">0</LastHopperLoadDry>
        <DefaultHopperLoadDry unit="poundsu">0</DefaultHopperLoadDry>

        <CurrentHopperLoadMetered unit="poundsu">0</CurrentHopperLoadMetered>
        <LastHopperLoadMetered unit="poundsu">0</LastHopperLoadMetered>
        <DefaultHopperLoadMetered unit="poundsu">0</DefaultHopperLoadMetered>
     */
    {
        public int DBVersion { get; set; } = 2;

        /// <summary>
        /// Starts at 0, and nothing in this class ties it to CurrentHopperLoadLiquid. Whatever
        /// persists the load must copy the SLDouble's value here itself.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public double CurrentHopperLoadLiquid_DB { get; set; } 


        /// <summary>
        /// Has no initializer, so it starts at the enum member whose value is 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public E_HopperType HopperType { get; set; }

        /// <summary>
        /// The same translation key labels the current load for liquid, dry and metered. The three
        /// share one caption and differ only in unit and format.
        /// </summary>
        public SLDouble CurrentHopperLoadLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_CurrentHopperLoad"],0d, E_ValueUnitTypes.GallonsUS, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardEnglishDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardEnglishDigits);

        public SLDouble LastHopperLoadLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_LastHopperLoad"], 0d, E_ValueUnitTypes.GallonsUS, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardEnglishDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardEnglishDigits);

        public SLDouble DefaultHopperLoadLiquid { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_DefaultHopperLoad"], 0d, E_ValueUnitTypes.GallonsUS, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardEnglishDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardEnglishDigits);

        // Dry Product

        public SLDouble CurrentHopperLoadDry { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_CurrentHopperLoad"], 0d, E_ValueUnitTypes.LbsU, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardZeroDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardZeroDigits);

        /// <summary>
        /// Dry loads use StandardZeroDigits formatting. Metered loads, in the same LbsU unit and
        /// with the same bounds, use StandardEnglishDigits.
        /// </summary>
        public SLDouble LastHopperLoadDry { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_LastHopperLoad"], 0d, E_ValueUnitTypes.LbsU, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardZeroDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardZeroDigits);

        public SLDouble DefaultHopperLoadDry { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_DefaultHopperLoad"], 0d, E_ValueUnitTypes.LbsU, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardZeroDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardZeroDigits);

        // Metered

        public SLDouble CurrentHopperLoadMetered { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_CurrentHopperLoad"], 0d, E_ValueUnitTypes.LbsU, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardEnglishDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardEnglishDigits);

        public SLDouble LastHopperLoadMetered { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_LastHopperLoad"], 0d, E_ValueUnitTypes.LbsU, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardEnglishDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardEnglishDigits);

        /// <summary>
        /// Like the other eight loads, its default of 0 is also the lower bound, so a new hopper
        /// reads empty.
        /// </summary>
        public SLDouble DefaultHopperLoadMetered { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_DefaultHopperLoad"], 0d, E_ValueUnitTypes.LbsU, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F * 40F, 10F, E_FormatSpecifiers.StandardEnglishDigits, 0F, 1000F * 10F, 10F, E_FormatSpecifiers.StandardEnglishDigits);

        public ApplicationHopperModel()
        {
        }

    }
}
