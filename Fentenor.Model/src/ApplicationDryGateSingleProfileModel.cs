using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Fentenor.Model
{
    /// <summary>
    /// Serializable so dry gate profiles can be exported with the setup.
    /// </summary>
    [Serializable]
    public class ApplicationDryGateSingleProfileModel : BaseSetupObject
    {
        /// <summary>
        /// "Only" means just the profile is checked, not a product inside it. The index upper bound
        /// is not checked.
        /// </summary>
        public bool HasProductProfileOnly()
        {
            // Has a profilelist and current index is not negative
            return DryProductProfileList != null && DryProductProfileList.Count > 0 && !(CurrentProductProfileIndex < 0);
        }
        public DryProductProfile ActiveProfile()
        {
            // Returns null when no profile is selected, so callers must check for null.
            if (!HasProductProfileOnly())
                return null;

            return DryProductProfileList[CurrentProductProfileIndex];
        }

        /// <summary>
        /// True only when both a profile and a product within it are selected.
        /// </summary>
        public bool HasProductProfileAndProduct()
        {
            DryProductProfile dpp = ActiveProfile();
            if (dpp != null)
            {
                return dpp.HasProduct();
            }
            return false;
        }

        public DryProduct ActiveProduct()
        {
            if (HasProductProfileAndProduct())
            {
                // ActiveProfile is looked up again here, and the check above already ensured it is
                // not null.
                return ActiveProfile().ActiveProduct();
            }
            return null;
        }

        #region ProductProfileClass Properties

        /// <summary>
        /// Set to current DB version.
        /// </summary>
        public int DBVersion { get; set; } = 2;

        #endregion
        /// <summary>
        /// Flag for loading swath width from the dry gate set profile.
        /// </summary>
        [Required]
        public bool LoadSwathWidthfromDryProfile { get; set; } = true;


        public List<DryProductProfile> DryProductProfileList { get; set; } = new List<DryProductProfile> { };

        /// <summary>
        /// Defaults to -1, meaning no profile is selected.
        /// </summary>
        public int CurrentProductProfileIndex = -1;
    }


    /// <summary>
    /// Represents a series of EWDG products ---  catalog jobs
    /// </summary>
    [Serializable]
    public class DryProductProfile
    {
        public string ProfileName { get; set; } = "";

        public List<DryProduct> DryProductList { get; set; } = new List<DryProduct> { };

        /// <summary>
        /// Defaults to -1, meaning no product is selected.
        /// </summary>
        public int CurrentProductIndex { get; set; } = -1;

        public bool HasProduct()
        {
            // Has a productlist and current index is not negative
            return DryProductList != null && DryProductList.Count > 0 && !(CurrentProductIndex < 0);
        }

        public DryProduct ActiveProduct()
        {
            if (!HasProduct())
                return null;

            // Only the negative case is guarded. An index at or past Count throws
            // ArgumentOutOfRangeException.
            return DryProductList[CurrentProductIndex];
        }


        public bool Editable { get; set; } = true;

        public List<VariableRateProfile> DryProductVariableRateProfileList { get; set; } = new List<VariableRateProfile> { };

        /// <summary>
        /// Defaults to -1, meaning no variable rate profile is selected.
        /// </summary>
        public int CurrentVariableRateProfileIndex = -1;

        public DryProductProfile(string pProfileName)
        {
            ProfileName = pProfileName;
        }

        /// <summary>
        /// Copies the profile name, the current product index and a copy of each product.
        /// </summary>
        /// <param name="dpp"></param>
        /// <returns></returns>
        public static DryProductProfile Copy(DryProductProfile dpp)
        {
            // The copy gets a new name with a translated "Copy" suffix so it can be told apart
            // from the source.
            DryProductProfile c = new DryProductProfile(dpp.ProfileName + " - " + Languages.TranslationSource.Instance["Global_Text_Copy"]);

            // The variable rate profiles and their index are not copied, so the copy starts with
            // none selected. Editable is also left at its default of true.
            c.CurrentProductIndex = dpp.CurrentProductIndex;

            foreach (DryProduct d in dpp.DryProductList)
            {
                // Products are copied one by one so that editing the copy does not change the
                // source's products.
                c.DryProductList.Add(d.Copy());
            }


            return c;
        }

        public bool HasVariableRateProfile()
        {
            // Has a productlist and current index is not negative
            return DryProductVariableRateProfileList != null && DryProductVariableRateProfileList.Count > 0 && !(CurrentVariableRateProfileIndex < 0);
        }

        /// <summary>
        /// Gets the current VariableRateProfile.
        /// </summary>
        /// <returns>The currently active VariableRateProfile.</returns>
        public VariableRateProfile ActiveVariableRateProfile()
        {
            if (!HasVariableRateProfile())
                return null;

            return DryProductVariableRateProfileList[CurrentVariableRateProfileIndex];
        }


        public int LastEditedYear { get; set; }
        public int LastEditedMonth { get; set; }
        public int LastEditedDay { get; set; }

        public void SetLastEditedDate()
        {
            // The year is stored as an offset from 1900, so 2024 is kept as 124. Each part calls
            // UtcNow separately and could straddle midnight.
            LastEditedYear = (DateTime.UtcNow + CurrentStatus.UTCOffset).Year - 1900;
            LastEditedMonth = (DateTime.UtcNow + CurrentStatus.UTCOffset).Month;
            LastEditedDay = (DateTime.UtcNow + CurrentStatus.UTCOffset).Day;
        }
    }

    #region VariableRateProfile

    /// <summary>
    /// The products are referenced by Guid in ProductGuidList rather than held directly.
    /// </summary>
    [Serializable]
    public class VariableRateProfile : BaseSetupObject
    {
        /// <summary>
        /// Description of the variablerate profile.
        /// </summary>
        public string VariableRateProfileDescription { get; set; } = "";

        /// <summary>
        /// List of GUID.
        /// </summary>
        public List<Guid> ProductGuidList { get; set; } = new List<Guid> { };

    }

    #endregion

    #region DryRateLevel Class - used for listview objects on individual products in profiles -- FDG_RateLevel

    /// <summary>
    /// Represents an EWDG rate level -- catalog jobs -- only used for the dry gate
    /// </summary>
    [Serializable]
    public class FDG_RateLevel : BaseSetupObject
    {
        /// <summary>
        /// The default rate is 10. It has a lower limit in one unit system and a range of 0 to 1000
        /// in the other, with a step of 0.5.
        /// </summary>
        public Units.SLDouble ApplicationRate = new Units.SLDouble(Languages.TranslationSource.Instance["Application_Name_ApplicationRate"], 10,
            Enums.E_ValueUnitTypes.Area, Enums.E_ValueLimitType.Min, Enums.E_ValueLimitType.MinMax,
            0, 1000, 0.5, Enums.E_FormatSpecifiers.Decimal_1,
            0, 1000, 0.5, Enums.E_FormatSpecifiers.Decimal_1);

        /// <summary>
        /// The gate level is in 16ths of a full opening, in contrast to the 32nds used in the gate
        /// setup.
        /// </summary>
        public int GateLevel_sixteenth = 0;

        public FDG_RateLevel(double MetricRate, int Level)
        {
            // The rate passed in is metric, so it is set on the value as metric.
            ApplicationRate.Value = MetricRate;
            GateLevel_sixteenth = Level;
        }
    }


    #endregion // FDG_RateLevel Class
}
