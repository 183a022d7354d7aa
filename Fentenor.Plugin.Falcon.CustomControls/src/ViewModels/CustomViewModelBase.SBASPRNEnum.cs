/*
 * Turns a text value into an E_NovatelPRN member by comparing it, in a fixed order, with the
 * ToName() text of each member the method lists, and returns the first member whose text matches.
 * The listed members are Any, PRN1 to PRN63, PRN120 to PRN158, PRN183 to PRN187 and PRN193 to
 * PRN202. Any text that matches none of them also yields Any, so a caller gets an E_NovatelPRN
 * back for every non-null string. The method keeps no state and relies only on the enum and its
 * ToName() extension.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Reverse lookup for the SBAS PRN choice: the result comes from the first branch whose
        /// member's ToName() text equals the input. The comparison uses string.Equals(string),
        /// which is ordinal and case-sensitive, so text that differs from the ToName() output only
        /// in case or surrounding spaces falls through to Any. A null instance throws
        /// NullReferenceException at the first Equals call, because the call is made on the input
        /// itself. A member added to E_NovatelPRN is only recognised once a branch for it is added
        /// here; until then its text also maps to Any.
        /// </summary>
        private E_NovatelPRN GetGPSUpdateSBASPRNEnum(string instance)
        {
            // Branch order decides the result. Any is tested first, then the numbered members in
            // ascending order, so if two members ever produced the same ToName() text, the one
            // listed earlier would be returned. For example, text equal to
            // E_NovatelPRN.PRN121.ToName() fails the Any test, PRN1 to PRN63 and PRN120, and is
            // returned on the 66th comparison. ToName() is called again for each branch on every
            // call, so an unmatched input makes 118 calls and comparisons before reaching the
            // final else. Both a true Any and an unmatched input return Any, so callers cannot
            // tell these two cases apart from the result.
            if (instance.Equals(E_NovatelPRN.Any.ToName())) return E_NovatelPRN.Any;
            else if (instance.Equals(E_NovatelPRN.PRN1.ToName())) return E_NovatelPRN.PRN1; 
            else if (instance.Equals(E_NovatelPRN.PRN2.ToName())) return E_NovatelPRN.PRN2;
            else if (instance.Equals(E_NovatelPRN.PRN3.ToName())) return E_NovatelPRN.PRN3;
            else if (instance.Equals(E_NovatelPRN.PRN4.ToName())) return E_NovatelPRN.PRN4;
            else if (instance.Equals(E_NovatelPRN.PRN5.ToName())) return E_NovatelPRN.PRN5;
            else if (instance.Equals(E_NovatelPRN.PRN6.ToName())) return E_NovatelPRN.PRN6;
            else if (instance.Equals(E_NovatelPRN.PRN7.ToName())) return E_NovatelPRN.PRN7;
            else if (instance.Equals(E_NovatelPRN.PRN8.ToName())) return E_NovatelPRN.PRN8;
            else if (instance.Equals(E_NovatelPRN.PRN9.ToName())) return E_NovatelPRN.PRN9;
            else if (instance.Equals(E_NovatelPRN.PRN10.ToName())) return E_NovatelPRN.PRN10;
            else if (instance.Equals(E_NovatelPRN.PRN11.ToName())) return E_NovatelPRN.PRN11;
            else if (instance.Equals(E_NovatelPRN.PRN12.ToName())) return E_NovatelPRN.PRN12;
            else if (instance.Equals(E_NovatelPRN.PRN13.ToName())) return E_NovatelPRN.PRN13;
            else if (instance.Equals(E_NovatelPRN.PRN14.ToName())) return E_NovatelPRN.PRN14;
            else if (instance.Equals(E_NovatelPRN.PRN15.ToName())) return E_NovatelPRN.PRN15;
            else if (instance.Equals(E_NovatelPRN.PRN16.ToName())) return E_NovatelPRN.PRN16;
            else if (instance.Equals(E_NovatelPRN.PRN17.ToName())) return E_NovatelPRN.PRN17;
            else if (instance.Equals(E_NovatelPRN.PRN18.ToName())) return E_NovatelPRN.PRN18;
            else if (instance.Equals(E_NovatelPRN.PRN19.ToName())) return E_NovatelPRN.PRN19;
            else if (instance.Equals(E_NovatelPRN.PRN20.ToName())) return E_NovatelPRN.PRN20;
            else if (instance.Equals(E_NovatelPRN.PRN21.ToName())) return E_NovatelPRN.PRN21;
            else if (instance.Equals(E_NovatelPRN.PRN22.ToName())) return E_NovatelPRN.PRN22;
            else if (instance.Equals(E_NovatelPRN.PRN23.ToName())) return E_NovatelPRN.PRN23;
            else if (instance.Equals(E_NovatelPRN.PRN24.ToName())) return E_NovatelPRN.PRN24;
            else if (instance.Equals(E_NovatelPRN.PRN25.ToName())) return E_NovatelPRN.PRN25;
            else if (instance.Equals(E_NovatelPRN.PRN26.ToName())) return E_NovatelPRN.PRN26;
            else if (instance.Equals(E_NovatelPRN.PRN27.ToName())) return E_NovatelPRN.PRN27;
            else if (instance.Equals(E_NovatelPRN.PRN28.ToName())) return E_NovatelPRN.PRN28;
            else if (instance.Equals(E_NovatelPRN.PRN29.ToName())) return E_NovatelPRN.PRN29;
            else if (instance.Equals(E_NovatelPRN.PRN30.ToName())) return E_NovatelPRN.PRN30;
            else if (instance.Equals(E_NovatelPRN.PRN31.ToName())) return E_NovatelPRN.PRN31;
            else if (instance.Equals(E_NovatelPRN.PRN32.ToName())) return E_NovatelPRN.PRN32;
            else if (instance.Equals(E_NovatelPRN.PRN33.ToName())) return E_NovatelPRN.PRN33;
            else if (instance.Equals(E_NovatelPRN.PRN34.ToName())) return E_NovatelPRN.PRN34;
            else if (instance.Equals(E_NovatelPRN.PRN35.ToName())) return E_NovatelPRN.PRN35;
            else if (instance.Equals(E_NovatelPRN.PRN36.ToName())) return E_NovatelPRN.PRN36;
            else if (instance.Equals(E_NovatelPRN.PRN37.ToName())) return E_NovatelPRN.PRN37;
            else if (instance.Equals(E_NovatelPRN.PRN38.ToName())) return E_NovatelPRN.PRN38;
            else if (instance.Equals(E_NovatelPRN.PRN39.ToName())) return E_NovatelPRN.PRN39;
            else if (instance.Equals(E_NovatelPRN.PRN40.ToName())) return E_NovatelPRN.PRN40;
            else if (instance.Equals(E_NovatelPRN.PRN41.ToName())) return E_NovatelPRN.PRN41;
            else if (instance.Equals(E_NovatelPRN.PRN42.ToName())) return E_NovatelPRN.PRN42;
            else if (instance.Equals(E_NovatelPRN.PRN43.ToName())) return E_NovatelPRN.PRN43;
            else if (instance.Equals(E_NovatelPRN.PRN44.ToName())) return E_NovatelPRN.PRN44;
            else if (instance.Equals(E_NovatelPRN.PRN45.ToName())) return E_NovatelPRN.PRN45;
            else if (instance.Equals(E_NovatelPRN.PRN46.ToName())) return E_NovatelPRN.PRN46;
            else if (instance.Equals(E_NovatelPRN.PRN47.ToName())) return E_NovatelPRN.PRN47;
            else if (instance.Equals(E_NovatelPRN.PRN48.ToName())) return E_NovatelPRN.PRN48;
            else if (instance.Equals(E_NovatelPRN.PRN49.ToName())) return E_NovatelPRN.PRN49;
            else if (instance.Equals(E_NovatelPRN.PRN50.ToName())) return E_NovatelPRN.PRN50;
            else if (instance.Equals(E_NovatelPRN.PRN51.ToName())) return E_NovatelPRN.PRN51;
            else if (instance.Equals(E_NovatelPRN.PRN52.ToName())) return E_NovatelPRN.PRN52;
            else if (instance.Equals(E_NovatelPRN.PRN53.ToName())) return E_NovatelPRN.PRN53;
            else if (instance.Equals(E_NovatelPRN.PRN54.ToName())) return E_NovatelPRN.PRN54;
            else if (instance.Equals(E_NovatelPRN.PRN55.ToName())) return E_NovatelPRN.PRN55;
            else if (instance.Equals(E_NovatelPRN.PRN56.ToName())) return E_NovatelPRN.PRN56;
            else if (instance.Equals(E_NovatelPRN.PRN57.ToName())) return E_NovatelPRN.PRN57;
            else if (instance.Equals(E_NovatelPRN.PRN58.ToName())) return E_NovatelPRN.PRN58;
            else if (instance.Equals(E_NovatelPRN.PRN59.ToName())) return E_NovatelPRN.PRN59;
            else if (instance.Equals(E_NovatelPRN.PRN60.ToName())) return E_NovatelPRN.PRN60;
            else if (instance.Equals(E_NovatelPRN.PRN61.ToName())) return E_NovatelPRN.PRN61;
            else if (instance.Equals(E_NovatelPRN.PRN62.ToName())) return E_NovatelPRN.PRN62;
            else if (instance.Equals(E_NovatelPRN.PRN63.ToName())) return E_NovatelPRN.PRN63;
            else if (instance.Equals(E_NovatelPRN.PRN120.ToName())) return E_NovatelPRN.PRN120;
            else if (instance.Equals(E_NovatelPRN.PRN121.ToName())) return E_NovatelPRN.PRN121;
            else if (instance.Equals(E_NovatelPRN.PRN122.ToName())) return E_NovatelPRN.PRN122;
            else if (instance.Equals(E_NovatelPRN.PRN123.ToName())) return E_NovatelPRN.PRN123;
            else if (instance.Equals(E_NovatelPRN.PRN124.ToName())) return E_NovatelPRN.PRN124;
            else if (instance.Equals(E_NovatelPRN.PRN125.ToName())) return E_NovatelPRN.PRN125;
            else if (instance.Equals(E_NovatelPRN.PRN126.ToName())) return E_NovatelPRN.PRN126;
            else if (instance.Equals(E_NovatelPRN.PRN127.ToName())) return E_NovatelPRN.PRN127;
            else if (instance.Equals(E_NovatelPRN.PRN128.ToName())) return E_NovatelPRN.PRN128;
            else if (instance.Equals(E_NovatelPRN.PRN129.ToName())) return E_NovatelPRN.PRN129;
            else if (instance.Equals(E_NovatelPRN.PRN130.ToName())) return E_NovatelPRN.PRN130;
            else if (instance.Equals(E_NovatelPRN.PRN131.ToName())) return E_NovatelPRN.PRN131;
            else if (instance.Equals(E_NovatelPRN.PRN132.ToName())) return E_NovatelPRN.PRN132;
            else if (instance.Equals(E_NovatelPRN.PRN133.ToName())) return E_NovatelPRN.PRN133;
            else if (instance.Equals(E_NovatelPRN.PRN134.ToName())) return E_NovatelPRN.PRN134;
            else if (instance.Equals(E_NovatelPRN.PRN135.ToName())) return E_NovatelPRN.PRN135;
            else if (instance.Equals(E_NovatelPRN.PRN136.ToName())) return E_NovatelPRN.PRN136;
            else if (instance.Equals(E_NovatelPRN.PRN137.ToName())) return E_NovatelPRN.PRN137;
            else if (instance.Equals(E_NovatelPRN.PRN138.ToName())) return E_NovatelPRN.PRN138;
            else if (instance.Equals(E_NovatelPRN.PRN139.ToName())) return E_NovatelPRN.PRN139;
            else if (instance.Equals(E_NovatelPRN.PRN140.ToName())) return E_NovatelPRN.PRN140;
            else if (instance.Equals(E_NovatelPRN.PRN141.ToName())) return E_NovatelPRN.PRN141;
            else if (instance.Equals(E_NovatelPRN.PRN142.ToName())) return E_NovatelPRN.PRN142;
            else if (instance.Equals(E_NovatelPRN.PRN143.ToName())) return E_NovatelPRN.PRN143;
            else if (instance.Equals(E_NovatelPRN.PRN144.ToName())) return E_NovatelPRN.PRN144;
            else if (instance.Equals(E_NovatelPRN.PRN145.ToName())) return E_NovatelPRN.PRN145;
            else if (instance.Equals(E_NovatelPRN.PRN146.ToName())) return E_NovatelPRN.PRN146;
            else if (instance.Equals(E_NovatelPRN.PRN147.ToName())) return E_NovatelPRN.PRN147;
            else if (instance.Equals(E_NovatelPRN.PRN148.ToName())) return E_NovatelPRN.PRN148;
            else if (instance.Equals(E_NovatelPRN.PRN149.ToName())) return E_NovatelPRN.PRN149;
            else if (instance.Equals(E_NovatelPRN.PRN150.ToName())) return E_NovatelPRN.PRN150;
            else if (instance.Equals(E_NovatelPRN.PRN151.ToName())) return E_NovatelPRN.PRN151;
            else if (instance.Equals(E_NovatelPRN.PRN152.ToName())) return E_NovatelPRN.PRN152;
            else if (instance.Equals(E_NovatelPRN.PRN153.ToName())) return E_NovatelPRN.PRN153;
            else if (instance.Equals(E_NovatelPRN.PRN154.ToName())) return E_NovatelPRN.PRN154;
            else if (instance.Equals(E_NovatelPRN.PRN155.ToName())) return E_NovatelPRN.PRN155;
            else if (instance.Equals(E_NovatelPRN.PRN156.ToName())) return E_NovatelPRN.PRN156;
            else if (instance.Equals(E_NovatelPRN.PRN157.ToName())) return E_NovatelPRN.PRN157;
            else if (instance.Equals(E_NovatelPRN.PRN158.ToName())) return E_NovatelPRN.PRN158;
            else if (instance.Equals(E_NovatelPRN.PRN183.ToName())) return E_NovatelPRN.PRN183;
            else if (instance.Equals(E_NovatelPRN.PRN184.ToName())) return E_NovatelPRN.PRN184;
            else if (instance.Equals(E_NovatelPRN.PRN185.ToName())) return E_NovatelPRN.PRN185;
            else if (instance.Equals(E_NovatelPRN.PRN186.ToName())) return E_NovatelPRN.PRN186;
            else if (instance.Equals(E_NovatelPRN.PRN187.ToName())) return E_NovatelPRN.PRN187;
            else if (instance.Equals(E_NovatelPRN.PRN193.ToName())) return E_NovatelPRN.PRN193;
            else if (instance.Equals(E_NovatelPRN.PRN194.ToName())) return E_NovatelPRN.PRN194;
            else if (instance.Equals(E_NovatelPRN.PRN195.ToName())) return E_NovatelPRN.PRN195;
            else if (instance.Equals(E_NovatelPRN.PRN196.ToName())) return E_NovatelPRN.PRN196;
            else if (instance.Equals(E_NovatelPRN.PRN197.ToName())) return E_NovatelPRN.PRN197;
            else if (instance.Equals(E_NovatelPRN.PRN198.ToName())) return E_NovatelPRN.PRN198;
            else if (instance.Equals(E_NovatelPRN.PRN199.ToName())) return E_NovatelPRN.PRN199;
            else if (instance.Equals(E_NovatelPRN.PRN200.ToName())) return E_NovatelPRN.PRN200;
            else if (instance.Equals(E_NovatelPRN.PRN201.ToName())) return E_NovatelPRN.PRN201;
            else if (instance.Equals(E_NovatelPRN.PRN202.ToName())) return E_NovatelPRN.PRN202;
            else return E_NovatelPRN.Any;
        }
    }
}
