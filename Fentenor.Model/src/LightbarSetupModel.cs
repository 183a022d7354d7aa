/*
 * Holds lightbar settings: brightness and timing values, warning options, color schemes and the
 * virtual lightbar mode. GetVLBSection combines VirtualLightbarText with the active display of a
 * LightbarDisplaysModel to choose what each text section of the virtual lightbar shows.
 * SpecficColorForSectionFromScheme is a static table from LED section and color scheme to a color.
 * LightbarADSBWarningPoint stores one warning mark with its importance truncated to an int, and
 * gives a comparison that ignores the obstacle flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

using Fentenor.Languages;
using Fentenor.Units;
using Fentenor.Enums;

namespace Fentenor.Model
{
    [System.Serializable]
    public class LightbarSetupModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 4;

        /// <summary>
        /// Built as an SLDouble with a translated label, 50 as its starting value, percent units,
        /// HardMinMax limit kinds, the numbers 1, 100 and 1, and F0 format.
        /// </summary>
        [NotMapped]
        public SLDouble LightbarMatrixBrightnessPercent { get; set; } = new SLDouble(TranslationSource.Instance["Lightbar_Name_TextBrightness"], 50, E_ValueUnitTypes.Percent, E_ValueLimitType.HardMinMax, E_ValueLimitType.HardMinMax, 1, 100, 1, E_FormatSpecifiers.F0);

        [NotMapped]
        public SLDouble LightbarRGBBrightnessPercent { get; set; } = new SLDouble(TranslationSource.Instance["Lightbar_Name_GuidanceBrightness"], 50, E_ValueUnitTypes.Percent, E_ValueLimitType.HardMinMax, E_ValueLimitType.HardMinMax, 1, 100, 1, E_FormatSpecifiers.F0);

        [NotMapped]
        public bool ADSBWarning = true;

        [NotMapped]
        public int ADSBWarningCount = 5;

        [NotMapped]
        public E_LightbarL8RGBColor ADSBWarningColor = E_LightbarL8RGBColor.Green;

        /// <summary>
        /// Unlike most labels in this class, this one is a literal string rather than a translation
        /// lookup.
        /// </summary>
        [NotMapped]
        public SLInt ZoopWidth = new SLInt("Zoop Width", 3, E_ValueLimitType.HardMinMax, E_ValueLimitType.HardMinMax, 1, 4, 1);


        [NotMapped]
        public E_LightbarSmileColorProfile SmileColorProfile = E_LightbarSmileColorProfile.Two;

        /// <summary>
        /// The three timing values share the same construction: 1000.0, millisecond units,
        /// HardMinMax limits, and the numbers 0, 2540.0 and 1.
        /// </summary>
        [NotMapped]
        public SLDouble SmileHoldtime = new SLDouble(TranslationSource.Instance["Lightbar_Name_SmileHoldTime"], 1000.0, E_ValueUnitTypes.MilliSec, E_ValueLimitType.HardMinMax, E_ValueLimitType.HardMinMax, 0, 2540.0, 1, E_FormatSpecifiers.F2);
        
        [NotMapped]
        public SLDouble ZoopTime = new SLDouble("Zoop Time", 1000.0, E_ValueUnitTypes.MilliSec, E_ValueLimitType.HardMinMax, E_ValueLimitType.HardMinMax, 0, 2540.0, 1, E_FormatSpecifiers.F2);
                
        [NotMapped]
        public SLDouble BlinkTicks = new SLDouble("Blink Ticks", 1000.0, E_ValueUnitTypes.MilliSec, E_ValueLimitType.HardMinMax, E_ValueLimitType.HardMinMax, 0, 2540.0, 1, E_FormatSpecifiers.F2);
                
        /// <summary>
        /// These five fields have no NotMapped attribute, unlike the lightbar fields above them.
        /// </summary>
        public E_BlinkPattern DoubleSprayPattern = E_BlinkPattern.Medium;

        public E_LightbarColorScheme DayColorScheme = E_LightbarColorScheme.Day;

        public E_LightbarColorScheme NightColorScheme = E_LightbarColorScheme.Night;

        public E_LightbarVirtual VirtualLightbar = E_LightbarVirtual.Off;

        /// <summary>
        /// With CustomOption as the default, GetVLBSection gives Custom1 and Custom2 for the inner
        /// sections and nothing for sections 0 and 3.
        /// </summary>
        public E_LightbarVirtualText VirtualLightbarText = E_LightbarVirtualText.CustomOption;

        public LightbarSetupModel()
        {
        }

        /// <summary>
        /// Returns a pair. The first item is true only when the chosen entry is not None, or always
        /// true for the Custom entries. The alternate list replaces TextDisplayList only when the
        /// active display enables UseAlternateTextForAB and SettingAB is true. A null model or one
        /// with no selected display gives (false, None) for every section.
        /// </summary>
        public (bool restore, E_LightbarTextDisplay display) GetVLBSection(int section, LightbarDisplaysModel LDM, bool SettingAB)
        {
            if ((LDM != null) && LDM.HasDisplay())
            {
                switch (VirtualLightbarText)
                {

                    case E_LightbarVirtualText.TextDisplayOption:
                        // Uses section as a direct index, so both lists must have an entry at that
                        // position.
                        LightbarDisplay tDisplay = LDM.ActiveDisplay();

                        if (tDisplay.UseAlternateTextForAB && SettingAB)
                        {
                            return (tDisplay.AlternateTextForABList[section] != E_LightbarTextDisplay.None, tDisplay.AlternateTextForABList[section]);
                        }
                        else
                        {
                            return (tDisplay.TextDisplayList[section] != E_LightbarTextDisplay.None, tDisplay.TextDisplayList[section]);
                        }

                    case E_LightbarVirtualText.AltOptions:
                        // Blanks the outer sections 0 and 3 and reads sections 1 and 2 directly
                        // from the lists.
                        if ((section == 0) || (section == 3))
                        {
                            return (false, E_LightbarTextDisplay.None);
                        }

                        LightbarDisplay sDisplay = LDM.ActiveDisplay();

                        if (sDisplay.UseAlternateTextForAB && SettingAB)
                        {
                            return (sDisplay.AlternateTextForABList[section] != E_LightbarTextDisplay.None, sDisplay.AlternateTextForABList[section]);
                        }
                        else
                        {
                            return (sDisplay.TextDisplayList[section] != E_LightbarTextDisplay.None, sDisplay.TextDisplayList[section]);
                        }

                    case E_LightbarVirtualText.ReverseCentsOnly:
                        // Moves the outer entries inward: section 1 shows entry 0 and section 2
                        // shows entry 3. For example, if TextDisplayList[3] is not None and the
                        // alternate text is off, section 2 returns (true, TextDisplayList[3]).
                        if ((section == 0) || (section == 3))
                        {
                            return (false, E_LightbarTextDisplay.None);
                        }
                        else if (section == 1)
                        {
                            LightbarDisplay LDC1 = LDM.ActiveDisplay();

                            if (LDC1.UseAlternateTextForAB && SettingAB)
                            {
                                return (LDC1.AlternateTextForABList[0] != E_LightbarTextDisplay.None, LDC1.AlternateTextForABList[0]);
                            }
                            else
                            {
                                return (LDC1.TextDisplayList[0] != E_LightbarTextDisplay.None, LDC1.TextDisplayList[0]);
                            }
                        }
                        else
                        {
                            // Reached for any section other than 0, 1 and 3, so each such section
                            // reads entry 3.
                            LightbarDisplay LDC2 = LDM.ActiveDisplay();

                            if (LDC2.UseAlternateTextForAB && SettingAB)
                            {
                                return (LDC2.AlternateTextForABList[3] != E_LightbarTextDisplay.None, LDC2.AlternateTextForABList[3]);
                            }
                            else
                            {
                                return (LDC2.TextDisplayList[3] != E_LightbarTextDisplay.None, LDC2.TextDisplayList[3]);
                            }
                        }

                    case E_LightbarVirtualText.CustomOption:
                        // Needs no display data, so the lists are never read in this mode.
                        if ((section == 0) || (section == 3))
                        {
                            return (false, E_LightbarTextDisplay.None);
                        }
                        else if (section == 1)
                        {
                            return (true, E_LightbarTextDisplay.Custom1);
                        }
                        else
                        {
                            return (true, E_LightbarTextDisplay.Custom2);
                        }

                    default:
                        return (false, E_LightbarTextDisplay.None);
                }
            }

            return (false, E_LightbarTextDisplay.None);
        }

        public static E_LightbarL8RGBColor SpecficColorForSectionFromScheme(E_LightbarRGBSection Section, E_LightbarColorScheme ColorScheme)
        {
            // The Day label shares the default label in every inner switch, so any unlisted scheme
            // gets the Day color. Night always gives Red, Active_76 Yellow, Night_Option_56 Blue
            // and Night_Option_65 Green. Only Day varies by section: Yellow for LEDs 5 and 8, Red
            // for 4 and 9, White for 3, and Blue for 2 and 11. For example, Left_LED_3 with
            // Night_Option_56 returns Blue.
            switch (Section)
            {
                case E_LightbarRGBSection.Left_LED_5:
                case E_LightbarRGBSection.Right_LED_8:
                    switch (ColorScheme)
                    {
                        default:
                        case E_LightbarColorScheme.Day: return E_LightbarL8RGBColor.Yellow;
                        case E_LightbarColorScheme.Night: return E_LightbarL8RGBColor.Red;
                        case E_LightbarColorScheme.Active_76: return E_LightbarL8RGBColor.Yellow;
                        case E_LightbarColorScheme.Night_Option_56: return E_LightbarL8RGBColor.Blue;
                        case E_LightbarColorScheme.Night_Option_65: return E_LightbarL8RGBColor.Green;
                    }
                    
                case E_LightbarRGBSection.Left_LED_4:
                case E_LightbarRGBSection.Right_LED_9:
                    switch (ColorScheme)
                    {
                        default:
                        case E_LightbarColorScheme.Day: return E_LightbarL8RGBColor.Red;
                        case E_LightbarColorScheme.Night: return E_LightbarL8RGBColor.Red;
                        case E_LightbarColorScheme.Active_76: return E_LightbarL8RGBColor.Yellow;
                        case E_LightbarColorScheme.Night_Option_56: return E_LightbarL8RGBColor.Blue;
                        case E_LightbarColorScheme.Night_Option_65: return E_LightbarL8RGBColor.Green;
                    }

                case E_LightbarRGBSection.Left_LED_3:
                    switch (ColorScheme)
                    {
                        default:
                        case E_LightbarColorScheme.Day: return E_LightbarL8RGBColor.White;
                        case E_LightbarColorScheme.Night: return E_LightbarL8RGBColor.Red;
                        case E_LightbarColorScheme.Active_76: return E_LightbarL8RGBColor.Yellow;
                        case E_LightbarColorScheme.Night_Option_56: return E_LightbarL8RGBColor.Blue;
                        case E_LightbarColorScheme.Night_Option_65: return E_LightbarL8RGBColor.Green;
                    }

                // The center and showback sections ignore the scheme and are always Green, like
                // any section without a case.
                case E_LightbarRGBSection.Center_LED_6_And_7:
                    return E_LightbarL8RGBColor.Green;

                case E_LightbarRGBSection.Left_LED_2:
                case E_LightbarRGBSection.Right_LED_11:
                    switch (ColorScheme)
                    {
                        default:
                        case E_LightbarColorScheme.Day: return E_LightbarL8RGBColor.Blue;
                        case E_LightbarColorScheme.Night: return E_LightbarL8RGBColor.Red;
                        case E_LightbarColorScheme.Active_76: return E_LightbarL8RGBColor.Yellow;
                        case E_LightbarColorScheme.Night_Option_56: return E_LightbarL8RGBColor.Blue;
                        case E_LightbarColorScheme.Night_Option_65: return E_LightbarL8RGBColor.Green;
                    }

                case E_LightbarRGBSection.Center_Showback:
                    return E_LightbarL8RGBColor.Green;

                default:
                    return E_LightbarL8RGBColor.Green;
            }
        }
    }
    [System.Serializable]
    public class LightbarADSBWarningPoint : BaseSetupObject
    {
        [NotMapped] public int LED = -1;

        [NotMapped] public int WarningID = 0;

        [NotMapped] public int Importance = 0;

        [NotMapped] public bool IsObstacle = false;

        public LightbarADSBWarningPoint(int pLED, int pWarningID, double pImportance, bool pIsObstacle)
        {
            LED = pLED;
            WarningID = pWarningID;

            // Truncates toward zero, so 3.9 becomes 3 and -2.7 becomes -2.
            Importance = (int)Math.Truncate(pImportance);

            IsObstacle = pIsObstacle;
        }

        /// <summary>
        /// Both arguments must be non-null. IsObstacle is not compared, and points built with
        /// importance 3.2 and 3.8 are equal because both truncate to 3.
        /// </summary>
        public static bool CompareLightbarADSBWarningPoint(LightbarADSBWarningPoint A, LightbarADSBWarningPoint B)
        {
            return ((A.LED == B.LED) && (A.WarningID == B.WarningID) && (A.Importance == B.Importance));
        }
    }
}
