/*
 * Lists spreader kinds numbered by position from TranslandStandard at 0, so the default value is
 * TranslandStandard rather than None (19).
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_SpreaderType
    {
        [LocalizedDescription(StringID.Enum_Spreader_TranslandStandard)]
        TranslandStandard = 0,
        [LocalizedDescription(StringID.Enum_Spreader_SwathMaster)]
        SwathMaster,
        [LocalizedDescription(StringID.Enum_Spreader_SuperSwathMaster)]
        SuperSwathMaster,
        [LocalizedDescription(StringID.Enum_Spreader_Breckenridge)]
        Breckenridge,
        [LocalizedDescription(StringID.Enum_Spreader_Generic)]
        Generic,
        /// <summary>
        /// Members from here on carry no description attribute; SPINNER (9) and Spinner (12) differ
        /// only in case and are separate values.
        /// </summary>
        DualMeaterates,
        SpinnerDisc,
        STRIPPER,
        DROP,
        SPINNER,
        LIQUID_CENTERLINE,
        LIQUID_BOOM,
        Spinner,
        VariRate,
        Broadcast,
        LeftOnly,
        RightOnly,
        Industrial,
        Aerial,
        None,
        Granular,
        Liquid,
    }
}
