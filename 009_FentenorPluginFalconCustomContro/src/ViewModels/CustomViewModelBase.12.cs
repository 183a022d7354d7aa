using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Model.Infrastructure.MeasurementSystems;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Shared base for the custom screen view models. It adds a private helper that maps a shown
    /// channel label back to its enum value, which only code inside this class can call.
    /// </summary>
    public class CustomViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Turns a displayed satellite correction channel label back into its E_NovatelPRN value by
        /// comparing it with the label each listed value gives through ToName, and returns UNKNOWN
        /// when none of them match.
        /// </summary>
        private E_NovatelPRN GetGPSUpdateSBASPRNEnum(string instance)
        {
            // Tests run top to bottom and the first label that matches wins, so if two values ever
            // rendered the same label through ToName, the one listed earlier would always be
            // returned and the later one could never be picked from the screen.
            if (instance.Equals(E_NovatelPRN.PRN_0.ToName())) return E_NovatelPRN.PRN_0;
            else if (instance.Equals(E_NovatelPRN.PRN_1.ToName())) return E_NovatelPRN.PRN_1; 
            else if (instance.Equals(E_NovatelPRN.PRN_2.ToName())) return E_NovatelPRN.PRN_2;
            else if (instance.Equals(E_NovatelPRN.PRN_3.ToName())) return E_NovatelPRN.PRN_3;
            else if (instance.Equals(E_NovatelPRN.PRN_4.ToName())) return E_NovatelPRN.PRN_4;
            else if (instance.Equals(E_NovatelPRN.PRN_5.ToName())) return E_NovatelPRN.PRN_5;
            else if (instance.Equals(E_NovatelPRN.PRN_6.ToName())) return E_NovatelPRN.PRN_6;
            else if (instance.Equals(E_NovatelPRN.PRN_7.ToName())) return E_NovatelPRN.PRN_7;
            else if (instance.Equals(E_NovatelPRN.PRN_8.ToName())) return E_NovatelPRN.PRN_8;
            else if (instance.Equals(E_NovatelPRN.PRN_9.ToName())) return E_NovatelPRN.PRN_9;
            else if (instance.Equals(E_NovatelPRN.PRN_10.ToName())) return E_NovatelPRN.PRN_10;
            else if (instance.Equals(E_NovatelPRN.PRN_11.ToName())) return E_NovatelPRN.PRN_11;
            else if (instance.Equals(E_NovatelPRN.PRN_12.ToName())) return E_NovatelPRN.PRN_12;
            else if (instance.Equals(E_NovatelPRN.PRN_13.ToName())) return E_NovatelPRN.PRN_13;
            else if (instance.Equals(E_NovatelPRN.PRN_14.ToName())) return E_NovatelPRN.PRN_14;
            else if (instance.Equals(E_NovatelPRN.PRN_15.ToName())) return E_NovatelPRN.PRN_15;
            else if (instance.Equals(E_NovatelPRN.PRN_16.ToName())) return E_NovatelPRN.PRN_16;
            else if (instance.Equals(E_NovatelPRN.PRN_17.ToName())) return E_NovatelPRN.PRN_17;
            else if (instance.Equals(E_NovatelPRN.PRN_18.ToName())) return E_NovatelPRN.PRN_18;
            else if (instance.Equals(E_NovatelPRN.PRN_19.ToName())) return E_NovatelPRN.PRN_19;
            else if (instance.Equals(E_NovatelPRN.PRN_20.ToName())) return E_NovatelPRN.PRN_20;
            else if (instance.Equals(E_NovatelPRN.PRN_21.ToName())) return E_NovatelPRN.PRN_21;
            else if (instance.Equals(E_NovatelPRN.PRN_22.ToName())) return E_NovatelPRN.PRN_22;
            else if (instance.Equals(E_NovatelPRN.PRN_23.ToName())) return E_NovatelPRN.PRN_23;
            else if (instance.Equals(E_NovatelPRN.PRN_24.ToName())) return E_NovatelPRN.PRN_24;
            else if (instance.Equals(E_NovatelPRN.PRN_25.ToName())) return E_NovatelPRN.PRN_25;
            else if (instance.Equals(E_NovatelPRN.PRN_26.ToName())) return E_NovatelPRN.PRN_26;
            else if (instance.Equals(E_NovatelPRN.PRN_27.ToName())) return E_NovatelPRN.PRN_27;
            else if (instance.Equals(E_NovatelPRN.PRN_28.ToName())) return E_NovatelPRN.PRN_28;
            else if (instance.Equals(E_NovatelPRN.PRN_29.ToName())) return E_NovatelPRN.PRN_29;
            else if (instance.Equals(E_NovatelPRN.PRN_30.ToName())) return E_NovatelPRN.PRN_30;
            else if (instance.Equals(E_NovatelPRN.PRN_31.ToName())) return E_NovatelPRN.PRN_31;
            else if (instance.Equals(E_NovatelPRN.PRN_32.ToName())) return E_NovatelPRN.PRN_32;
            else if (instance.Equals(E_NovatelPRN.PRN_33.ToName())) return E_NovatelPRN.PRN_33;
            else if (instance.Equals(E_NovatelPRN.PRN_34.ToName())) return E_NovatelPRN.PRN_34;
            else if (instance.Equals(E_NovatelPRN.PRN_35.ToName())) return E_NovatelPRN.PRN_35;
            else if (instance.Equals(E_NovatelPRN.PRN_36.ToName())) return E_NovatelPRN.PRN_36;
            else if (instance.Equals(E_NovatelPRN.PRN_37.ToName())) return E_NovatelPRN.PRN_37;
            else if (instance.Equals(E_NovatelPRN.PRN_38.ToName())) return E_NovatelPRN.PRN_38;
            else if (instance.Equals(E_NovatelPRN.PRN_39.ToName())) return E_NovatelPRN.PRN_39;
            else if (instance.Equals(E_NovatelPRN.PRN_40.ToName())) return E_NovatelPRN.PRN_40;
            else if (instance.Equals(E_NovatelPRN.PRN_41.ToName())) return E_NovatelPRN.PRN_41;
            else if (instance.Equals(E_NovatelPRN.PRN_42.ToName())) return E_NovatelPRN.PRN_42;
            else if (instance.Equals(E_NovatelPRN.PRN_43.ToName())) return E_NovatelPRN.PRN_43;
            else if (instance.Equals(E_NovatelPRN.PRN_44.ToName())) return E_NovatelPRN.PRN_44;
            else if (instance.Equals(E_NovatelPRN.PRN_45.ToName())) return E_NovatelPRN.PRN_45;
            else if (instance.Equals(E_NovatelPRN.PRN_46.ToName())) return E_NovatelPRN.PRN_46;
            else if (instance.Equals(E_NovatelPRN.PRN_47.ToName())) return E_NovatelPRN.PRN_47;
            else if (instance.Equals(E_NovatelPRN.PRN_48.ToName())) return E_NovatelPRN.PRN_48;
            else if (instance.Equals(E_NovatelPRN.PRN_49.ToName())) return E_NovatelPRN.PRN_49;
            else if (instance.Equals(E_NovatelPRN.PRN_50.ToName())) return E_NovatelPRN.PRN_50;
            else if (instance.Equals(E_NovatelPRN.PRN_51.ToName())) return E_NovatelPRN.PRN_51;
            else if (instance.Equals(E_NovatelPRN.PRN_52.ToName())) return E_NovatelPRN.PRN_52;
            else if (instance.Equals(E_NovatelPRN.PRN_53.ToName())) return E_NovatelPRN.PRN_53;
            else if (instance.Equals(E_NovatelPRN.PRN_54.ToName())) return E_NovatelPRN.PRN_54;
            else if (instance.Equals(E_NovatelPRN.PRN_55.ToName())) return E_NovatelPRN.PRN_55;
            else if (instance.Equals(E_NovatelPRN.PRN_56.ToName())) return E_NovatelPRN.PRN_56;
            else if (instance.Equals(E_NovatelPRN.PRN_57.ToName())) return E_NovatelPRN.PRN_57;
            else if (instance.Equals(E_NovatelPRN.PRN_58.ToName())) return E_NovatelPRN.PRN_58;
            else if (instance.Equals(E_NovatelPRN.PRN_59.ToName())) return E_NovatelPRN.PRN_59;
            else if (instance.Equals(E_NovatelPRN.PRN_60.ToName())) return E_NovatelPRN.PRN_60;
            else if (instance.Equals(E_NovatelPRN.PRN_61.ToName())) return E_NovatelPRN.PRN_61;
            else if (instance.Equals(E_NovatelPRN.PRN_62.ToName())) return E_NovatelPRN.PRN_62;
            else if (instance.Equals(E_NovatelPRN.PRN_63.ToName())) return E_NovatelPRN.PRN_63;
            else if (instance.Equals(E_NovatelPRN.PRN_120.ToName())) return E_NovatelPRN.PRN_120;
            else if (instance.Equals(E_NovatelPRN.PRN_121.ToName())) return E_NovatelPRN.PRN_121;
            else if (instance.Equals(E_NovatelPRN.PRN_122.ToName())) return E_NovatelPRN.PRN_122;
            else if (instance.Equals(E_NovatelPRN.PRN_123.ToName())) return E_NovatelPRN.PRN_123;
            else if (instance.Equals(E_NovatelPRN.PRN_124.ToName())) return E_NovatelPRN.PRN_124;
            else if (instance.Equals(E_NovatelPRN.PRN_125.ToName())) return E_NovatelPRN.PRN_125;
            else if (instance.Equals(E_NovatelPRN.PRN_126.ToName())) return E_NovatelPRN.PRN_126;
            else if (instance.Equals(E_NovatelPRN.PRN_127.ToName())) return E_NovatelPRN.PRN_127;
            else if (instance.Equals(E_NovatelPRN.PRN_128.ToName())) return E_NovatelPRN.PRN_128;
            else if (instance.Equals(E_NovatelPRN.PRN_129.ToName())) return E_NovatelPRN.PRN_129;
            else if (instance.Equals(E_NovatelPRN.PRN_130.ToName())) return E_NovatelPRN.PRN_130;
            else if (instance.Equals(E_NovatelPRN.PRN_131.ToName())) return E_NovatelPRN.PRN_131;
            else if (instance.Equals(E_NovatelPRN.PRN_132.ToName())) return E_NovatelPRN.PRN_132;
            else if (instance.Equals(E_NovatelPRN.PRN_133.ToName())) return E_NovatelPRN.PRN_133;
            else if (instance.Equals(E_NovatelPRN.PRN_134.ToName())) return E_NovatelPRN.PRN_134;
            else if (instance.Equals(E_NovatelPRN.PRN_135.ToName())) return E_NovatelPRN.PRN_135;
            else if (instance.Equals(E_NovatelPRN.PRN_136.ToName())) return E_NovatelPRN.PRN_136;
            else if (instance.Equals(E_NovatelPRN.PRN_137.ToName())) return E_NovatelPRN.PRN_137;
            else if (instance.Equals(E_NovatelPRN.PRN_138.ToName())) return E_NovatelPRN.PRN_138;
            else if (instance.Equals(E_NovatelPRN.PRN_139.ToName())) return E_NovatelPRN.PRN_139;
            else if (instance.Equals(E_NovatelPRN.PRN_140.ToName())) return E_NovatelPRN.PRN_140;
            else if (instance.Equals(E_NovatelPRN.PRN_141.ToName())) return E_NovatelPRN.PRN_141;
            else if (instance.Equals(E_NovatelPRN.PRN_142.ToName())) return E_NovatelPRN.PRN_142;
            else if (instance.Equals(E_NovatelPRN.PRN_143.ToName())) return E_NovatelPRN.PRN_143;
            else if (instance.Equals(E_NovatelPRN.PRN_144.ToName())) return E_NovatelPRN.PRN_144;
            else if (instance.Equals(E_NovatelPRN.PRN_145.ToName())) return E_NovatelPRN.PRN_145;
            else if (instance.Equals(E_NovatelPRN.PRN_146.ToName())) return E_NovatelPRN.PRN_146;
            else if (instance.Equals(E_NovatelPRN.PRN_147.ToName())) return E_NovatelPRN.PRN_147;
            else if (instance.Equals(E_NovatelPRN.PRN_148.ToName())) return E_NovatelPRN.PRN_148;
            else if (instance.Equals(E_NovatelPRN.PRN_149.ToName())) return E_NovatelPRN.PRN_149;
            else if (instance.Equals(E_NovatelPRN.PRN_150.ToName())) return E_NovatelPRN.PRN_150;
            else if (instance.Equals(E_NovatelPRN.PRN_151.ToName())) return E_NovatelPRN.PRN_151;
            else if (instance.Equals(E_NovatelPRN.PRN_152.ToName())) return E_NovatelPRN.PRN_152;
            else if (instance.Equals(E_NovatelPRN.PRN_153.ToName())) return E_NovatelPRN.PRN_153;
            else if (instance.Equals(E_NovatelPRN.PRN_154.ToName())) return E_NovatelPRN.PRN_154;
            else if (instance.Equals(E_NovatelPRN.PRN_155.ToName())) return E_NovatelPRN.PRN_155;
            else if (instance.Equals(E_NovatelPRN.PRN_156.ToName())) return E_NovatelPRN.PRN_156;
            else if (instance.Equals(E_NovatelPRN.PRN_157.ToName())) return E_NovatelPRN.PRN_157;
            else if (instance.Equals(E_NovatelPRN.PRN_158.ToName())) return E_NovatelPRN.PRN_158;
            else if (instance.Equals(E_NovatelPRN.PRN_183.ToName())) return E_NovatelPRN.PRN_183;
            else if (instance.Equals(E_NovatelPRN.PRN_184.ToName())) return E_NovatelPRN.PRN_184;
            else if (instance.Equals(E_NovatelPRN.PRN_185.ToName())) return E_NovatelPRN.PRN_185;
            else if (instance.Equals(E_NovatelPRN.PRN_186.ToName())) return E_NovatelPRN.PRN_186;
            else if (instance.Equals(E_NovatelPRN.PRN_187.ToName())) return E_NovatelPRN.PRN_187;
            else if (instance.Equals(E_NovatelPRN.PRN_193.ToName())) return E_NovatelPRN.PRN_193;
            else if (instance.Equals(E_NovatelPRN.PRN_194.ToName())) return E_NovatelPRN.PRN_194;
            else if (instance.Equals(E_NovatelPRN.PRN_195.ToName())) return E_NovatelPRN.PRN_195;
            else if (instance.Equals(E_NovatelPRN.PRN_196.ToName())) return E_NovatelPRN.PRN_196;
            else if (instance.Equals(E_NovatelPRN.PRN_197.ToName())) return E_NovatelPRN.PRN_197;
            else if (instance.Equals(E_NovatelPRN.PRN_198.ToName())) return E_NovatelPRN.PRN_198;
            else if (instance.Equals(E_NovatelPRN.PRN_199.ToName())) return E_NovatelPRN.PRN_199;
            else if (instance.Equals(E_NovatelPRN.PRN_200.ToName())) return E_NovatelPRN.PRN_200;
            else if (instance.Equals(E_NovatelPRN.PRN_201.ToName())) return E_NovatelPRN.PRN_201;
            else return E_NovatelPRN.UNKNOWN;
        }
    }
}
