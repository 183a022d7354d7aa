/*
 * Gives each US state, DC and a set of other countries and territories a code, with None and Error
 * below zero. Every member after Alabama takes its value from its position. Inserting, removing or
 * reordering one therefore renumbers all that follow, and any integer already stored would then
 * map to a different place.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_OASCodes
    {
        /// <summary>
        /// None (-2) and Error (-1) are negative, so no place collides with them. Casting an
        /// unlisted integer such as 87 is still legal C# and yields a value that matches no member.
        /// </summary>
        [Description("None")]
        None = -2,
        [Description("Error")]
        Error = -1,

        /// <summary>
        /// Alabama is pinned to 0 and each later member counts up by one. Alaska is 1, DC is 8 and
        /// Wyoming is 50, so the 50 states plus DC fill 0 through 50.
        /// </summary>
        [Description("Alabama")]
        Alabama = 0,
        [Description("Alaska")]
        Alaska,
        [Description("Arizona")]
        Arizona,
        [Description("Arkansas")]
        Arkansas,
        [Description("California")]
        California,
        [Description("Colorado")]
        Colorado,
        [Description("Connecticut")]
        Connecticut,
        [Description("Delaware")]
        Delaware,
        [Description("DC")]
        DC,
        [Description("Florida")]
        Florida,
        [Description("Georgia")]
        Georgia,
        [Description("Hawaii")]
        Hawaii,
        [Description("Idaho")]
        Idaho,
        [Description("Illinois")]
        Illinois,
        [Description("Indiana")]
        Indiana,
        [Description("Iowa")]
        Iowa,
        [Description("Kansas")]
        Kansas,
        [Description("Kentucky")]
        Kentucky,
        [Description("Louisiana")]
        Louisiana,
        [Description("Maine")]
        Maine,
        [Description("Maryland")]
        Maryland,
        [Description("Massachusetts")]
        Massachusetts,
        [Description("Michigan")]
        Michigan,
        [Description("Minnesota")]
        Minnesota,
        [Description("Mississippi")]
        Mississippi,
        [Description("Missouri")]
        Missouri,
        [Description("Montana")]
        Montana,
        [Description("Nebraska")]
        Nebraska,
        [Description("Nevada")]
        Nevada,
        [Description("New Hampshire")]
        NewHampshire,
        [Description("New Jersey")]
        NewJersey,
        [Description("New Mexico")]
        NewMexico,
        [Description("New York")]
        NewYork,
        [Description("North Carolina")]
        NorthCarolina,
        [Description("North Dakota")]
        NorthDakota,
        [Description("Ohio")]
        Ohio,
        [Description("Oklahoma")]
        Oklahoma,
        [Description("Oregon")]
        Oregon,
        [Description("Pennsylvania")]
        Pennsylvania,
        [Description("Rhode Island")]
        RhodeIsland,
        [Description("South Carolina")]
        SouthCarolina,
        [Description("South Dakota")]
        SouthDakota,
        [Description("Tennessee")]
        Tennessee,
        [Description("Texas")]
        Texas,
        [Description("Utah")]
        Utah,
        [Description("Vermont")]
        Vermont,
        [Description("Virginia")]
        Virginia,
        [Description("Washington")]
        Washington,
        [Description("West Virginia")]
        WestVirginia,
        [Description("Wisconsin")]
        Wisconsin,
        [Description("Wyoming")]
        Wyoming,

        /// <summary>
        /// The second group starts right after Wyoming: AntiguaAndBarbuda is 51 and Samoa, the
        /// last, is 86. UnitedStates (83) is its own member, distinct from every state.
        /// </summary>
        [Description("Antigua and Barbuda")]
        AntiguaAndBarbuda,
        [Description("Anguilla")]
        Anguilla,
        [Description("American Samoa")]
        AmericanSamoa,
        [Description("Aruba")]
        Aruba,
        [Description("Bahamas")]
        Bahamas,
        [Description("Canada")]
        Canada,
        [Description("Cuba")]
        Cuba,
        [Description("Dominica")]
        Dominica,
        [Description("Dominican Republic")]
        DominicanRepublic,
        [Description("Federated States of Micronesia")]
        FederatedStatesOfMicronesia,
        [Description("Guadeloupe")]
        Guadeloupe,
        [Description("Guam")]
        Guam,
        [Description("Honduras")]
        Honduras,
        [Description("Haiti")]
        Haiti,
        [Description("Jamaica")]
        Jamaica,
        [Description("Kiribati")]
        Kiribati,
        [Description("St. Kitts and Nevis")]
        StKittsAndNevis,
        [Description("Cayman Islands")]
        CaymanIslands,
        [Description("Saint Lucia")]
        SaintLucia,
        [Description("Marshall Islands")]
        MarshallIslands,
        [Description("Northern Mariana Islands")]
        NorthernMarianaIslands,
        [Description("Martinique")]
        Martinique,
        [Description("Montserrat")]
        Montserrat,
        [Description("Mexico")]
        Mexico,
        [Description("Netherlands Antilles")]
        NetherlandsAntilles,
        [Description("Puerto Rico")]
        PuertoRico,
        [Description("Palau")]
        Palau,
        [Description("Midway Islands")]
        MidwayIslands,
        [Description("Wake Island")]
        WakeIsland,
        [Description("Russia")]
        Russia,
        [Description("Turks and Caicos Islands")]
        TurksAndCaicosIslands,
        [Description("Tokelau")]
        Tokelau,
        [Description("United States")]
        UnitedStates,
        [Description("British Virgin Islands")]
        BritishVirginIslands,
        [Description("Virgin Islands")]
        VirginIslands,
        [Description("Samoa")]
        Samoa,
        /// <summary>
        /// NA is an alias of Error, so both are -1 and compare equal. ToString on -1 may return
        /// either name, and Enum.GetNames lists both.
        /// </summary>
        [Description("Error")]
        NA = Error
    }
}
