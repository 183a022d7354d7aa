/*
 * Describes a spray boom's setup: which of ten Micronair positions are attached, the atomizer
 * type, how the boom valves are controlled and read back, and a list of per-valve profiles.
 * BoomDevice.Copy and BoomDevice.Compare walk the same settings and hand each profile to
 * BoomValveProfile.Copy and BoomValveProfile.Compare. This rebuilds or matches the profile list
 * element by element. MaxRPM is not stored; it is derived from MicronairAtomizerType on every
 * call.
 */
#region Usings

using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Units;

#endregion

namespace Fentenor.Model
{
    [Serializable]
    public class BoomDevice : BaseSetupObject
    {
        #region Constructors

        public BoomDevice() { }

        #endregion

        #region Private Members

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string BoomDescription;

        /// <summary>
        /// Holds ten slots, one per entry of MicronairNames, so index 0 is L1, index 4 is L5, index
        /// 5 is R5 and index 9 is R1.
        /// </summary>
        public bool[] MicronairAttached { get; set; } = new bool[10];

        public E_MicronairAtomizerType MicronairAtomizerType { get; set; } = E_MicronairAtomizerType.Standard;

        /// <summary>
        /// Returns a new SLDouble on each call with no unit, so callers never share or alter a
        /// stored limit.
        /// </summary>
        public SLDouble MaxRPM()
        {
            switch (MicronairAtomizerType)
            {
                // Standard and SprayingSystems share the 10000 limit that the default branch also
                // returns for any other atomizer type.
                case E_MicronairAtomizerType.Standard:
                case E_MicronairAtomizerType.SprayingSystems:
                    return new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaximumRPM"], 10000,
                        E_ValueUnitTypes.None);

                // Positive infinity leaves a Wetting atomizer with no finite speed ceiling.
                case E_MicronairAtomizerType.Wetting:
                    return new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaximumRPM"], double.PositiveInfinity,
                        E_ValueUnitTypes.None);

                // For example, a boom set to CP_HASH yields 7500 rather than 10000.
                case E_MicronairAtomizerType.CP_HASH:
                    return new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaximumRPM"], 7500,
                        E_ValueUnitTypes.None);

                default: return new SLDouble(Languages.TranslationSource.Instance["Devices_Name_MaximumRPM"], 10000, E_ValueUnitTypes.None);
            }
        }

        /// <summary>
        /// Lists the left names ascending and then the right names descending, matching the slot
        /// order of MicronairAttached. Static fields are not part of instance serialization in any
        /// case.
        /// </summary>
        [System.NonSerialized]
        public static readonly string[] MicronairNames = { "L1", "L2", "L3", "L4", "L5", "R5", "R4", "R3", "R2", "R1" };

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public E_BoomControl BoomControl = E_BoomControl.NONE_PROPORTIONAL;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public E_FalconBoomValveCircuitSetting FalconBoomValveCircuitSetting = E_FalconBoomValveCircuitSetting.NoFalconValveControl;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public E_PilotBoomValveControl PilotBoomValveControl = E_PilotBoomValveControl.None;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public E_PilotBoomValveInput PilotBoomValveInput = E_PilotBoomValveInput.None;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public E_BoomFeedbackFlowingCondition BoomFeedbackFlowingCondition2 = E_BoomFeedbackFlowingCondition.ByBoom;


        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public List<BoomValveProfile> BoomValveProfileList = new List<BoomValveProfile>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a fresh BoomDevice, copies the scalar settings across, and fills a new profile
        /// list with the results of BoomValveProfile.Copy. This way the copy's list and profile
        /// objects are separate from this instance's.
        /// </summary>
        public BoomDevice Copy()
        {
            BoomDevice result = new BoomDevice();
            result.BoomControl = BoomControl;
            result.BoomDescription = BoomDescription;
            // Replaces the initializer's list before the loop so that items are added to the
            // copy's own list.
            result.BoomValveProfileList = new List<BoomValveProfile>();
            result.FalconBoomValveCircuitSetting = FalconBoomValveCircuitSetting;
            result.BoomFeedbackFlowingCondition2 = BoomFeedbackFlowingCondition2;
            result.PilotBoomValveInput = PilotBoomValveInput;
            result.PilotBoomValveControl = PilotBoomValveControl;
            result.MicronairAtomizerType = MicronairAtomizerType;
            foreach (BoomValveProfile item in BoomValveProfileList) { result.BoomValveProfileList.Add(item.Copy()); }
            return result;
        }

        /// <summary>
        /// Checks fields in the written order and returns false at the first difference. Both
        /// arguments are dereferenced directly, so a null argument throws NullReferenceException.
        /// Descriptions compare by string value, so two null descriptions count as equal.
        /// </summary>
        public static bool Compare(BoomDevice BD1, BoomDevice BD2)
        {
            // The profile count is checked before the loop below, so indexing BD2's list with
            // BD1's indices stays in range.
            if (BD1.BoomDescription != BD2.BoomDescription) return false;
            else if (BD1.BoomControl != BD2.BoomControl) return false;
            else if (BD1.BoomValveProfileList.Count != BD2.BoomValveProfileList.Count) return false;
            else if (BD1.FalconBoomValveCircuitSetting != BD2.FalconBoomValveCircuitSetting) return false;
            else if (BD1.BoomFeedbackFlowingCondition2 != BD2.BoomFeedbackFlowingCondition2) return false;
            else if (BD1.PilotBoomValveControl != BD2.PilotBoomValveControl) return false;
            else if (BD1.PilotBoomValveInput != BD2.PilotBoomValveInput) return false;
            else
            {
                if (BD1.BoomValveProfileList.Count > 0)
                {
                    // Profiles are matched by position, so the same profiles in a different order
                    // compare as unequal.
                    for (int aa = 0; aa < BD1.BoomValveProfileList.Count; aa++)
                    {
                        if (!BoomValveProfile.Compare(BD1.BoomValveProfileList[aa], BD2.BoomValveProfileList[aa])) return false;
                    }
                }

                // The atomizer type is checked only after every profile pair has matched.
                if (BD1.MicronairAtomizerType != BD2.MicronairAtomizerType) return false;
                else return true;
            }
        }

        #endregion
    }

    /// <summary>
    /// Describes how one boom valve affects application: the direction it cuts off, the share of
    /// flow it shuts off and the share of swath it removes, both as percentages.
    /// </summary>
    [Serializable]
    public class BoomValveProfile
    {
        public E_BoomValveCutsOff CutsOffDirection = E_BoomValveCutsOff.INLINE;
        public SLDouble ReducesSwathby
            = new SLDouble("Swath Reduction OBSOLETE  DO NOT USE",
                                    0.3048000000012192,
                                    E_ValueUnitTypes.ShortHeight, E_ValueLimitType.ClippedToMin,
                                    E_ValueLimitType.ClippedToRange,
                                    0, 10000, 1, E_FormatSpecifiers.Truncated);

        /// <summary>
        /// Stored as a percentage in the 0–100 range with step 1. Both limit types clip only at the
        /// minimum.
        /// </summary>
        public SLDouble ReducesSwathbyPercent
            = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_SwathReduction"],
                                    1.00,
                                    E_ValueUnitTypes.PercentAsPercent, E_ValueLimitType.ClippedToMin,
                                    E_ValueLimitType.ClippedToMin,
                                    0, 100, 1, E_FormatSpecifiers.Percent);
        public SLDouble ShutsOffFlowPercent
            = new SLDouble(Languages.TranslationSource.Instance["Devices_Name_FlowRestriction"], 1.0, E_ValueUnitTypes.PercentAsPercent,
                                    E_ValueLimitType.ClippedToMin, E_ValueLimitType.ClippedToMin,
                                    0, 100, 1, E_FormatSpecifiers.Percent);

        #region Constructors

        /// <summary>
        /// Every parameter has a default, so new BoomValveProfile() gives an INLINE valve with both
        /// percentages at 1.0. The values go through the Value setters, so the labels and limits
        /// from the field initializers stay in place.
        /// </summary>
        public BoomValveProfile(E_BoomValveCutsOff pBoomValveCutsOff = E_BoomValveCutsOff.INLINE,
                                    double pShutsOffFlowPercent = 1.0,
                                    double pReduceSwathByPercent = 1.0)
        {
            CutsOffDirection = pBoomValveCutsOff;
            ShutsOffFlowPercent.Value = pShutsOffFlowPercent;
            ReducesSwathbyPercent.Value = pReduceSwathByPercent;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts from a default profile, then overwrites its direction and replaces both
        /// percentage objects with SLDouble.Copy results taken from this profile.
        /// </summary>
        public BoomValveProfile Copy()
        {
            BoomValveProfile result = new BoomValveProfile();
            result.CutsOffDirection = CutsOffDirection;
            result.ReducesSwathbyPercent = ReducesSwathbyPercent.Copy();
            result.ShutsOffFlowPercent = ShutsOffFlowPercent.Copy();
            return result;
        }

        /// <summary>
        /// Compares direction, then flow shut-off, then swath reduction, returning false at the
        /// first mismatch. A null argument throws when its fields are read.
        /// </summary>
        public static bool Compare(BoomValveProfile BV1, BoomValveProfile BV2)
        {
            if (BV1.CutsOffDirection != BV2.CutsOffDirection) return false;
            else if (!SLDouble.Compare(BV1.ShutsOffFlowPercent, BV2.ShutsOffFlowPercent)) return false;
            else if (!SLDouble.Compare(BV1.ReducesSwathbyPercent, BV2.ReducesSwathbyPercent)) return false;
            else return true;
        }

        #endregion
    }
}
