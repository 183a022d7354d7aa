/*
 * Three serializable setting models share the BaseObjectNonActive base, and each sets its own
 * DBVersion default (4, 5 and 7). AdvancedSettingsModel holds simple flags plus two value objects,
 * a swath limit and a speed threshold, built with labels and numeric arguments.
 * AdvancedVisibilityModel stores controller and control-mode flags, and two methods merge some of
 * them. AdvancedUnlocksModel stores unlock flags, and its methods and read-only properties let
 * FalconPro switch on options whatever their own flags say.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class AdvancedSettingsModel : BaseObjectNonActive
    {
        /// <summary>
        /// New instances start at 4; a loaded object can overwrite it through the setter.
        /// </summary>
        public int DBVersion { get; set; } = 4;
        public bool DemoADSB { get; set; } = false;
        public E_BrightnessMode BrightnessMode { get; set; } = E_BrightnessMode.AUTO;
        public SLInt MaxSwathCount
        {
            get;
            set;
        } = new SLInt("Maximum Swath Number Limit", 2000, E_ValueLimitType.Std_Highest, E_ValueLimitType.Std_Highest, 100, 5000, 10);
        /// <summary>
        /// NotMapped keeps this object out of the database mapping. Its label is looked up through
        /// TranslationSource when the instance is built. The default is 4 × 1.609343999993095 ≈
        /// 6.437, and the same factor is passed again as a later argument.
        /// </summary>
        [NotMapped]
        public SLDouble FlyingSpeedThreshold { get; set; } = new SLDouble(TranslationSource.Instance["Advanced_Name_FlyingSpeedThreshold"],
                                                                      4 * 1.609343999993095, E_ValueUnitTypes.VelocityMPH, E_ValueLimitType.Std_Highest,
                                                                      E_ValueLimitType.Auth_Lowest, 1.609343999993095, double.MaxValue, 1d,
                                                                      E_FormatSpecifiers.F0);

        /// <summary>
        /// This is the stored counterpart of the threshold. It has no initializer, so it starts at
        /// 0. No code in this class copies a value between it and FlyingSpeedThreshold.
        /// </summary>
        [Required]
        public double FlyingSpeedThreshold_DB { get; set; }
    }

    [Serializable]
    public class AdvancedVisibilityModel : BaseObjectNonActive
    {
        /// <summary>
        /// With the defaults (ControllerIntelliFlow true) this returns true even when
        /// ControllerLegacyIntelliFlow is false.
        /// </summary>
        public bool LiquidIntelliFlow()
        {
            return ControllerIntelliFlow || ControllerLegacyIntelliFlow;
        }
        /// <summary>
        /// This is true when either flag is set, so it is also true by default through
        /// ControllerIntelliFlow.
        /// </summary>
        public bool DryTransland()
        {
            return ControllerIntelliFlow || ControllerTranslandElectricGate;
        }
        public int DBVersion { get; set; } = 5;
        public bool ControllerFalconLiquid { get; set; } = false;
        public bool HopperMeter { get; set; } = false;
        public bool AdvancedLogExport { get; set; } = false;   
        public bool ControllerLegacyIntelliFlow { get; set; } = false;
        /// <summary>
        /// This default of true is what makes both helper methods above return true on a fresh
        /// instance.
        /// </summary>
        public bool ControllerIntelliFlow { get; set; } = true; 
        public bool ControllerTranslandMeterate { get; set; } = false;
        public bool ControllerTranslandElectricGate { get; set; } = false; 
        public bool AGLaser { get; set; } = false;
        /// <summary>
        /// Only the liquid control mode starts enabled; the other control modes default to false.
        /// </summary>
        public bool ControlModeLiquid { get; set; } = true;
        public bool ControlModeDryGate { get; set; } = false;
        public bool ControlModeDryMetered { get; set; } = false;
        public bool ControlModeLiquidDual { get; set; } = false;
        public bool DualEncoder { get; set; } = false;
        public bool LoadCounting { get; set;} = true;
        public bool FlexPattern { get; set; } = false;
        public bool ControllerTranslandFireII { get; set; } = false;
    }

    

    [Serializable]
    public class AdvancedUnlocksModel : BaseObjectNonActive
    {
        /// <summary>
        /// Either of the two AIMMS flags is enough.
        /// </summary>
        public bool IsAIMMS()
        {
            return AIMMS || FentenorAIMMS;
        }

        //If falcon pro we get all options
        public bool AutoDispersalUnlocked()
        {
            return FalconPro || AutoDispersal;
        }
        public bool PartialBoomUnlocked()
        {
            return FalconPro || PartialBoom;
        }
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads FalconPro || (PrescriptionMaps
        /// &amp;&amp; AutoDispersal). For example, PrescriptionMaps true with AutoDispersal and
        /// FalconPro false gives false.
        /// </summary>
        public bool PrescriptionMapsUnlocked()
        {
            return FalconPro || PrescriptionMaps && AutoDispersal;
        }

        /// <summary>
        /// This is fixed at false and has no backing flag.
        /// </summary>
        public bool SmallRelay
        {
            get { return false; }
        }
        /// <summary>
        /// This and the next four properties simply mirror FalconPro and cannot be set on their
        /// own.
        /// </summary>
        public bool IOOutput1
        {
            get { return FalconPro; }
        }
        public bool COMOutput1
        {
            get { return FalconPro; }
        }
        public bool COMIO1Out
        {
            get { return FalconPro; }
        }
        public bool PartialBoomResponse
        {
            get { return FalconPro; }
        }
        public bool PartialBoomControl
        {
            get { return FalconPro; }
        }
        /// <summary>
        /// This follows PartialBoomUnlocked, so it is true by default because PartialBoom starts
        /// true.
        /// </summary>
        public bool PartialBoomExternalControlInput
        {
            get { return PartialBoomUnlocked(); }
        }


        public int DBVersion { get; set; } = 7;
        public bool Micronair { get; set; } = false;
        public bool AirRepairGate { get; set; } = false; 
        public bool ControllerCapstan { get; set; } = false;
        public bool ControllerDynaNavGate { get; set; } = false;
        public bool ControllerDynaNavFire { get; set; } = false;
        public bool ControllerFalconLiquid { get; set; } = false;
        public bool NMEA_RMC { get; set; } = false;
        public bool AIMMS { get; set; } = false;
        public bool FentenorAIMMS { get; set; } = false;
        public bool ApplicationOffsetLookupTable { get; set; } = false;
        public bool ApplicationOffsetAgDisp { get; set; } = false;
        public bool DAMM { get; set; } = false;
        public bool CanadianLegalLand { get; set; } = false;
        public bool FentenorCloud { get; set; } = false;
        public bool AutoDispersal { get; set; } = false;
        /// <summary>
        /// This is the only unlock flag that defaults to true.
        /// </summary>
        public bool PartialBoom { get; set; } = true;
        public bool PrescriptionMaps { get; set; } = false;
        public bool FalconPro { get; set; } = false;
    }
   
}
