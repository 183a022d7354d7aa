/*
 * Holds the bindable state for a flight display: a lower button row (Btn15 to Btn19), seven hot
 * key slots numbered 0 to 6 with page indicators, the auto-dispersal and warning flags, five info
 * boxes, three line colours and one extra bottom button. Apart from the combined Btn16Text to
 * Btn19Text properties, each property reads one backing field and writes it through SetProperty
 * from CustomViewModelBase, passing the field by reference with its name from nameof. Each
 * combined Text property has no field of its own. It is built from and split into its TextL and
 * TextR pair, so a caller may set either the whole text or the two halves and both routes end in
 * the same two fields. No property touches another group, so groups can be assigned in any order.
 */
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using System.Windows;
using System.Windows.Media;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Backing fields (declared from the properties below)
        /// <summary>
        /// Btn15 has only margin, enabled state and font weight here, so its text, colours and
        /// visibility come from elsewhere or stay at their defaults.
        /// </summary>
        private Thickness _btn15Margin;
        private bool _btn15IsEnabled;
        private FontWeight _btn15FontWeight;
        /// <summary>
        /// The L and R text fields of Btn16 to Btn19 are the only storage behind the combined Text
        /// properties. Both start as null until something assigns them.
        /// </summary>
        private string _btn16TextL;
        private string _btn16TextR;
        private int _btn16Height;
        private Brush _btn16Background;
        private Visibility _btn16Visibility;
        private Brush _btn16Foreground;
        private Thickness _btn16Margin;
        private bool _btn16IsEnabled;
        private FontWeight _btn16FontWeight;
        private string _btn17TextL;
        private string _btn17TextR;
        private int _btn17Height;
        private Brush _btn17Background;
        private Visibility _btn17Visibility;
        private Brush _btn17Foreground;
        private Thickness _btn17Margin;
        private bool _btn17IsEnabled;
        private FontWeight _btn17FontWeight;
        private string _btn18TextL;
        private string _btn18TextR;
        private int _btn18Height;
        private Brush _btn18Background;
        private Visibility _btn18Visibility;
        private Brush _btn18Foreground;
        private Thickness _btn18Margin;
        private bool _btn18IsEnabled;
        private FontWeight _btn18FontWeight;
        private string _btn19TextL;
        private string _btn19TextR;
        private int _btn19Height;
        private Brush _btn19Background;
        private Visibility _btn19Visibility;
        private Brush _btn19Foreground;
        private Thickness _btn19Margin;
        private bool _btn19IsEnabled;
        private FontWeight _btn19FontWeight;
        /// <summary>
        /// One enable flag per hot key slot 0 to 6. Each flag is kept apart from that slot's text,
        /// visibility and background, so enabling a slot does not show it.
        /// </summary>
        private bool _hotKey0Enable;
        private bool _hotKey1Enable;
        private bool _hotKey2Enable;
        private bool _hotKey3Enable;
        private bool _hotKey4Enable;
        private bool _hotKey5Enable;
        private bool _hotKey6Enable;
        /// <summary>
        /// Text and visibility are declared in pairs for each hot key slot. Nothing in this file
        /// keeps a pair in step, so hiding a slot leaves its text as it was.
        /// </summary>
        private string _hotKey0Text;
        private Visibility _hotKey0Visibility;
        private string _hotKey1Text;
        private Visibility _hotKey1Visibility;
        private string _hotKey2Text;
        private Visibility _hotKey2Visibility;
        private string _hotKey3Text;
        private Visibility _hotKey3Visibility;
        private string _hotKey4Text;
        private Visibility _hotKey4Visibility;
        private string _hotKey5Text;
        private Visibility _hotKey5Visibility;
        private string _hotKey6Text;
        private Visibility _hotKey6Visibility;
        /// <summary>
        /// Visibility of the hot key paging controls: the lower page, higher page and page number
        /// indicators.
        /// </summary>
        private Visibility _hotKeyPageLowerVisibility;
        private Visibility _hotKeyPageHigherVisibility;
        private Visibility _hotKeyPageNumberVisibility;
        /// <summary>
        /// The plain button background is held next to the seven per-slot hot key backgrounds. No
        /// code here copies it into them, so a slot shows the plain colour only if a caller assigns
        /// it.
        /// </summary>
        private Brush _normalButtonBackground;
        private Brush _hotKey0Background;
        private Brush _hotKey1Background;
        private Brush _hotKey2Background;
        private Brush _hotKey3Background;
        private Brush _hotKey4Background;
        private Brush _hotKey5Background;
        private Brush _hotKey6Background;
        /// <summary>
        /// Auto-dispersal and warning state. Each is a set of separate colour, text and visibility
        /// values that a caller must update together.
        /// </summary>
        private Brush _autoDispersalBackground;
        private Brush _autoDispersalForeground;
        private string _autoDispersalText;
        private Visibility _warningVisibility;
        private Brush _warningBackground;
        private string _warningText;
        /// <summary>
        /// Info box backgrounds, visibilities and texts, one of each per box 1 to 5.
        /// </summary>
        private Brush _infobox2Background;
        private Brush _infobox3Background;
        private Brush _infobox4Background;
        private Brush _infobox5Background;
        private Brush _infobox1Background;
        private Visibility _autoDispersalVisibility;
        private Visibility _infobox1Visibility;
        private Visibility _infobox2Visibility;
        private Visibility _infobox3Visibility;
        private Visibility _infobox4Visibility;
        private Visibility _infobox5Visibility;
        private string _infobox1Text;
        private string _infobox2Text;
        private string _infobox3Text;
        private string _infobox4Text;
        private string _infobox5Text;
        /// <summary>
        /// Stroke brushes for the polygon outline, the aircraft route line and the spray line, each
        /// assigned on its own.
        /// </summary>
        private Brush _polygonLineColor;
        private Brush _aircraftRouteLineColor;
        private Brush _sprayLineColor;
        /// <summary>
        /// Visibility and caption for bottom button 3, grouped under the ENGINES_CTRL region.
        /// </summary>
        private Visibility _bottomButton3Visibility;
        private string _bottomButton3Text;
        #endregion

        #region 下部ボタン    

        /// <summary>
        /// 選択列のマージン
        /// </summary>
        public Thickness Btn15Margin
        {
            // The lower button properties follow one pattern: the getter returns the field and the
            // setter hands the field by reference plus the nameof name to SetProperty. Renaming a
            // property renames the string too.
            get { return _btn15Margin; }
            set { SetProperty(ref _btn15Margin, value, nameof(Btn15Margin)); }
        }
        /// <summary>
        /// 選択列の活性・非活性
        /// </summary>
        public bool Btn15IsEnabled
        {
            get { return _btn15IsEnabled; }
            set { SetProperty(ref _btn15IsEnabled, value, nameof(Btn15IsEnabled)); }
        }
        /// <summary>
        /// 選択列のフォントウェイト
        /// </summary>
        public FontWeight Btn15FontWeight
        {
            get { return _btn15FontWeight; }
            set { SetProperty(ref _btn15FontWeight, value, nameof(Btn15FontWeight)); }
        }
        /// <summary>
        /// 左ボタンのテキスト
        /// </summary>
        public string Btn16TextL
        {
            get { return _btn16TextL; }
            // string != compares contents, so assigning an equal string skips SetProperty
            // entirely. The other text setters in this group and the hot key texts use the same
            // guard.
            set { if (_btn16TextL != value) { SetProperty(ref _btn16TextL, value, nameof(Btn16TextL)); } }
        }

        /// <summary>
        /// 右ボタンのテキスト
        /// </summary>
        public string Btn16TextR
        {
            get { return _btn16TextR; }
            set { if (_btn16TextR != value) { SetProperty(ref _btn16TextR, value, nameof(Btn16TextR)); } }
        }

        /// <summary>
        /// テキスト合成時はBtn16TextLとBtn16TextRの間に%%を挿入する
        /// </summary>
        public string Btn16Text
        {
            // The getter rebuilds one string from the two halves and puts "%%" between them only
            // when both halves are non-empty. Example: L = "AB", R = "CD" gives "AB%%CD"; L =
            // "AB", R = "" gives "AB".
            get
            {
                // When either half is exactly string.Empty, the halves are joined with no
                // separator. A value set as "%%CD" splits into "" and "CD" and reads back as "CD",
                // so the separator is not kept.
                if (Btn16TextL == string.Empty || Btn16TextR == string.Empty)
                {
                    return Btn16TextL + Btn16TextR;
                }

                // Reading the text back gives the same string as was set whenever both halves are
                // non-empty. Example: "AB%%CD" splits into "AB" and "CD" and rejoins as "AB%%CD".
                return Btn16TextL + "%%" + Btn16TextR;
            }
            // The setter stores nothing itself. It assigns Btn16TextL and Btn16TextR, so each half
            // goes through its own guarded setter and SetProperty under the half's name, not under
            // Btn16Text. The value must not be null, because the first non-empty step calls
            // IndexOf on it.
            set
            {
                // An empty string clears both halves. Without this branch, IndexOf would return -1
                // and only the right half would be cleared, leaving the left half unchanged... the
                // -1 branch sets L to the empty value anyway, so this is the shorter route to the
                // same two empties.
                if (value == string.Empty)
                {
                    Btn16TextL = string.Empty;
                    Btn16TextR = string.Empty;
                    return;
                }

                // IndexOf finds only the first "%%". Example: "A%%B%%C" gives 1, so L = "A" and R
                // = "B%%C", and any later separators stay inside the right half.
                var nums = value.IndexOf("%%");

                // With no separator the whole value goes to the left half and the right half is
                // cleared. Example: "ABC" gives L = "ABC", R = "", and the getter returns "ABC".
                if (nums == -1)
                {
                    Btn16TextL = value;
                    Btn16TextR = string.Empty;
                    return;
                }

                // The left half is everything before the separator. The right half starts two
                // characters later to skip both percent signs. Example: "AB%%CD" has nums = 2, so
                // Substring(0, 2) is "AB" and Substring(4) is "CD". "AB%%" gives R = "" because
                // Substring at the string's length returns an empty string.
                Btn16TextL = value.Substring(0, nums);
                Btn16TextR = value.Substring(nums + 2);
            }
        }
        /// <summary>
        /// 左ボタンフォントサイズ
        /// </summary>
        public float Btn16FontSize
        {
            // Font size is a float, unlike the int height next to it, and is stored as given with
            // no range check.
            get { return _btn16FontSize; }
            set { SetProperty(ref _btn16FontSize, value, nameof(Btn16FontSize)); }
        }
        /// <summary>
        /// 左ボタン高さ(通常の高さ比率)
        /// </summary>
        public int Btn16Height
        {
            // Height is an int with no bounds check here. Zero or negative values are stored as
            // given.
            get { return _btn16Height; }
            set { SetProperty(ref _btn16Height, value, nameof(Btn16Height)); }
        }
        /// <summary>
        /// 左ボタンバックグランドカラー
        /// </summary>
        public Brush Btn16Background
        {
            // Background, visibility, foreground, margin, enabled state and font weight are
            // independent values. Setting IsEnabled to false does not change the colours or
            // visibility; a caller must set those as well if they should reflect the state.
            get { return _btn16Background; }
            set { SetProperty(ref _btn16Background, value, nameof(Btn16Background)); }
        }
        /// <summary>
        /// 左ボタンビジビリティー
        /// </summary>
        public Visibility Btn16Visibility
        {
            get { return _btn16Visibility; }
            set { SetProperty(ref _btn16Visibility, value, nameof(Btn16Visibility)); }
        }
        /// <summary>
        /// 左ボタン文字色カラー
        /// </summary>
        public Brush Btn16Foreground
        {
            get { return _btn16Foreground; }
            set { SetProperty(ref _btn16Foreground, value, nameof(Btn16Foreground)); }
        }
        /// <summary>
        /// 左ボタンのマージン
        /// </summary>
        public Thickness Btn16Margin
        {
            get { return _btn16Margin; }
            set { SetProperty(ref _btn16Margin, value, nameof(Btn16Margin)); }
        }
        /// <summary>
        /// 左ボタンの活性・非活性
        /// </summary>
        public bool Btn16IsEnabled
        {
            get { return _btn16IsEnabled; }
            set { SetProperty(ref _btn16IsEnabled, value, nameof(Btn16IsEnabled)); }
        }
        /// <summary>
        /// 左ボタンのフォントウェイト
        /// </summary>
        public FontWeight Btn16FontWeight
        {
            get { return _btn16FontWeight; }
            set { SetProperty(ref _btn16FontWeight, value, nameof(Btn16FontWeight)); }
        }
        /// <summary>
        /// 左ボタンのテキスト
        /// </summary>
        public string Btn17TextL
        {
            get { return _btn17TextL; }
            // Btn17 follows the same L and R text scheme as Btn16, with the same not-equal guard
            // before SetProperty.
            set { if (_btn17TextL != value) { SetProperty(ref _btn17TextL, value, nameof(Btn17TextL)); } }
        }

        /// <summary>
        /// 右ボタンのテキスト
        /// </summary>
        public string Btn17TextR
        {
            get { return _btn17TextR; }
            set { if (_btn17TextR != value) { SetProperty(ref _btn17TextR, value, nameof(Btn17TextR)); } }
        }

        /// <summary>
        /// テキスト合成時はBtn17TextLとBtn17TextRの間に%%を挿入する
        /// </summary>
        public string Btn17Text
        {
            // Same joining rule as Btn16Text: the "%%" separator appears only when both Btn17TextL
            // and Btn17TextR are non-empty.
            get
            {
                if (Btn17TextL == string.Empty || Btn17TextR == string.Empty)
                {
                    return Btn17TextL + Btn17TextR;
                }

                return Btn17TextL + "%%" + Btn17TextR;
            }
            set
            {
                // An empty value clears both Btn17 halves. As with Btn16Text, a null value is not
                // handled before IndexOf.
                if (value == string.Empty)
                {
                    Btn17TextL = string.Empty;
                    Btn17TextR = string.Empty;
                    return;
                }

                // Only the first "%%" splits. Example: "X%%Y" gives nums = 1, L = "X", R = "Y".
                var nums = value.IndexOf("%%");

                if (nums == -1)
                {
                    Btn17TextL = value;
                    Btn17TextR = string.Empty;
                    return;
                }

                // The right half starts at nums + 2 so that neither percent sign is kept in either
                // half.
                Btn17TextL = value.Substring(0, nums);
                Btn17TextR = value.Substring(nums + 2);
            }
        }
        /// <summary>
        /// 中央ボタンフォントサイズ
        /// </summary>
        public float Btn17FontSize
        {
            get { return _btn17FontSize; }
            set { SetProperty(ref _btn17FontSize, value, nameof(Btn17FontSize)); }
        }
        /// <summary>
        /// 中央ボタン高さ(通常の高さ比率)
        /// </summary>
        public int Btn17Height
        {
            get { return _btn17Height; }
            // Btn17 height, background, visibility, foreground, margin, enabled state and font
            // weight are stored with no cross-checks, the same as Btn16.
            set { SetProperty(ref _btn17Height, value, nameof(Btn17Height)); }
        }
        /// <summary>
        /// 中央ボタンバックグランドカラー
        /// </summary>
        public Brush Btn17Background
        {
            get { return _btn17Background; }
            set { SetProperty(ref _btn17Background, value, nameof(Btn17Background)); }
        }
        /// <summary>
        /// 中央ボタンビジビリティー
        /// </summary>
        public Visibility Btn17Visibility
        {
            get { return _btn17Visibility; }
            set { SetProperty(ref _btn17Visibility, value, nameof(Btn17Visibility)); }
        }
        /// <summary>
        /// 中央ボタン文字色カラー
        /// </summary>
        public Brush Btn17Foreground
        {
            get { return _btn17Foreground; }
            set { SetProperty(ref _btn17Foreground, value, nameof(Btn17Foreground)); }
        }
        /// <summary>
        /// 中央ボタンのマージン
        /// </summary>
        public Thickness Btn17Margin
        {
            get { return _btn17Margin; }
            set { SetProperty(ref _btn17Margin, value, nameof(Btn17Margin)); }
        }

        /// <summary>
        /// 中央ボタンの活性・非活性
        /// </summary>
        public bool Btn17IsEnabled
        {
            get { return _btn17IsEnabled; }
            set { SetProperty(ref _btn17IsEnabled, value, nameof(Btn17IsEnabled)); }
        }
        /// <summary>
        /// 中央ボタンのフォントウェイト
        /// </summary>
        public FontWeight Btn17FontWeight
        {
            get { return _btn17FontWeight; }
            set { SetProperty(ref _btn17FontWeight, value, nameof(Btn17FontWeight)); }
        }
        /// <summary>
        /// 右ボタンのテキスト
        /// </summary>
        public string Btn18TextL
        {
            get { return _btn18TextL; }
            // Btn18 uses the same guarded L and R text pair. Its Text property splits and joins
            // exactly as Btn16Text does.
            set { if (_btn18TextL != value) { SetProperty(ref _btn18TextL, value, nameof(Btn18TextL)); } }
        }

        /// <summary>
        /// 右ボタンのテキスト
        /// </summary>
        public string Btn18TextR
        {
            get { return _btn18TextR; }
            set { if (_btn18TextR != value) { SetProperty(ref _btn18TextR, value, nameof(Btn18TextR)); } }
        }

        /// <summary>
        /// テキスト合成時はBtn18TextLとBtn18TextRの間に%%を挿入する
        /// </summary>
        public string Btn18Text
        {
            get
            {
                // Returns the halves joined without a separator if either is empty. Otherwise it
                // returns L + "%%" + R.
                if (Btn18TextL == string.Empty || Btn18TextR == string.Empty)
                {
                    return Btn18TextL + Btn18TextR;
                }

                return Btn18TextL + "%%" + Btn18TextR;
            }
            set
            {
                if (value == string.Empty)
                {
                    Btn18TextL = string.Empty;
                    Btn18TextR = string.Empty;
                    return;
                }

                // The first "%%" decides the split. A value without one lands wholly in
                // Btn18TextL.
                var nums = value.IndexOf("%%");

                if (nums == -1)
                {
                    Btn18TextL = value;
                    Btn18TextR = string.Empty;
                    return;
                }

                // Example: "12%%34" has nums = 2, so L = "12" and R = "34".
                Btn18TextL = value.Substring(0, nums);
                Btn18TextR = value.Substring(nums + 2);
            }
        }
        /// <summary>
        /// 右ボタンフォントサイズ
        /// </summary>
        public float Btn18FontSize
        {
            get { return _btn18FontSize; }
            set { SetProperty(ref _btn18FontSize, value, nameof(Btn18FontSize)); }
        }
        /// <summary>
        /// 右ボタン高さ(通常の高さ比率)
        /// </summary>
        public int Btn18Height
        {
            get { return _btn18Height; }
            // The remaining Btn18 properties are plain stored values, each with its own field and
            // no validation.
            set { SetProperty(ref _btn18Height, value, nameof(Btn18Height)); }
        }
        /// <summary>
        /// 右ボタンバックグランドカラー
        /// </summary>
        public Brush Btn18Background
        {
            get { return _btn18Background; }
            set { SetProperty(ref _btn18Background, value, nameof(Btn18Background)); }
        }
        /// <summary>
        /// 右ボタンビジビリティー
        /// </summary>
        public Visibility Btn18Visibility
        {
            get { return _btn18Visibility; }
            set { SetProperty(ref _btn18Visibility, value, nameof(Btn18Visibility)); }
        }
        /// <summary>
        /// 右ボタン文字色カラー
        /// </summary>
        public Brush Btn18Foreground
        {
            get { return _btn18Foreground; }
            set { SetProperty(ref _btn18Foreground, value, nameof(Btn18Foreground)); }
        }
        /// <summary>
        /// 右ボタンのマージン
        /// </summary>
        public Thickness Btn18Margin
        {
            get { return _btn18Margin; }
            set { SetProperty(ref _btn18Margin, value, nameof(Btn18Margin)); }
        }
        /// <summary>
        /// 右ボタンの活性・非活性
        /// </summary>
        public bool Btn18IsEnabled
        {
            get { return _btn18IsEnabled; }
            set { SetProperty(ref _btn18IsEnabled, value, nameof(Btn18IsEnabled)); }
        }
        /// <summary>
        /// 右ボタンのフォントウェイト
        /// </summary>
        public FontWeight Btn18FontWeight
        {
            get { return _btn18FontWeight; }
            set { SetProperty(ref _btn18FontWeight, value, nameof(Btn18FontWeight)); }
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 右ボタンのテキスト
        /// </summary>
        public string Btn19TextL
        {
            get { return _btn19TextL; }
            // Btn19 repeats the L and R text pair with the same not-equal guard.
            set { if (_btn19TextL != value) { SetProperty(ref _btn19TextL, value, nameof(Btn19TextL)); } }
        }

        /// <summary>
        /// 右ボタンのテキスト
        /// </summary>
        public string Btn19TextR
        {
            get { return _btn19TextR; }
            set { if (_btn19TextR != value) { SetProperty(ref _btn19TextR, value, nameof(Btn19TextR)); } }
        }

        /// <summary>
        /// テキスト合成時はBtn19TextLとBtn19TextRの間に%%を挿入する
        /// </summary>
        public string Btn19Text
        {
            get
            {
                // Joined with "%%" only when both Btn19 halves are non-empty. An empty half drops
                // the separator when the text is read back.
                if (Btn19TextL == string.Empty || Btn19TextR == string.Empty)
                {
                    return Btn19TextL + Btn19TextR;
                }

                return Btn19TextL + "%%" + Btn19TextR;
            }
            set
            {
                if (value == string.Empty)
                {
                    Btn19TextL = string.Empty;
                    Btn19TextR = string.Empty;
                    return;
                }

                // Splits at the first "%%". An empty value takes the earlier branch and clears
                // both halves.
                var nums = value.IndexOf("%%");

                if (nums == -1)
                {
                    Btn19TextL = value;
                    Btn19TextR = string.Empty;
                    return;
                }

                // Example: "%%R" has nums = 0, so L = "" and R = "R", and the getter then returns
                // "R".
                Btn19TextL = value.Substring(0, nums);
                Btn19TextR = value.Substring(nums + 2);
            }
        }
        /// <summary>
        /// 右ボタンフォントサイズ
        /// </summary>
        public float Btn19FontSize
        {
            get { return _btn19FontSize; }
            set { SetProperty(ref _btn19FontSize, value, nameof(Btn19FontSize)); }
        }
        /// <summary>
        /// 右ボタン高さ(通常の高さ比率)
        /// </summary>
        public int Btn19Height
        {
            get { return _btn19Height; }
            // Btn19 height and styling properties are plain stored values like those of the other
            // lower buttons.
            set { SetProperty(ref _btn19Height, value, nameof(Btn19Height)); }
        }
        /// <summary>
        /// 右ボタンバックグランドカラー
        /// </summary>
        public Brush Btn19Background
        {
            get { return _btn19Background; }
            set { SetProperty(ref _btn19Background, value, nameof(Btn19Background)); }
        }
        /// <summary>
        /// 右ボタンビジビリティー
        /// </summary>
        public Visibility Btn19Visibility
        {
            get { return _btn19Visibility; }
            set { SetProperty(ref _btn19Visibility, value, nameof(Btn19Visibility)); }
        }
        /// <summary>
        /// 右ボタン文字色カラー
        /// </summary>
        public Brush Btn19Foreground
        {
            get { return _btn19Foreground; }
            set { SetProperty(ref _btn19Foreground, value, nameof(Btn19Foreground)); }
        }
        /// <summary>
        /// 右ボタンのマージン
        /// </summary>
        public Thickness Btn19Margin
        {
            get { return _btn19Margin; }
            set { SetProperty(ref _btn19Margin, value, nameof(Btn19Margin)); }
        }
        /// <summary>
        /// 右ボタンの活性・非活性
        /// </summary>
        public bool Btn19IsEnabled
        {
            get { return _btn19IsEnabled; }
            set { SetProperty(ref _btn19IsEnabled, value, nameof(Btn19IsEnabled)); }
        }
        /// <summary>
        /// 右ボタンのフォントウェイト
        /// </summary>
        public FontWeight Btn19FontWeight
        {
            get { return _btn19FontWeight; }
            set { SetProperty(ref _btn19FontWeight, value, nameof(Btn19FontWeight)); }
        }

        #endregion

        #region ホットキー

        /// <summary>
        /// ホットキー0有効
        /// </summary>
        public bool HotKey0Enable
        {
            get { return _hotKey0Enable; }
            // Each hot key enable flag is a plain stored bool. These setters use no extra guard,
            // so every assignment reaches SetProperty.
            set { SetProperty(ref _hotKey0Enable, value, nameof(HotKey0Enable)); }
        }

        /// <summary>
        /// ホットキー1有効
        /// </summary>
        public bool HotKey1Enable
        {
            get { return _hotKey1Enable; }
            set { SetProperty(ref _hotKey1Enable, value, nameof(HotKey1Enable)); }
        }

        /// <summary>
        /// ホットキー2有効
        /// </summary>
        public bool HotKey2Enable
        {
            get { return _hotKey2Enable; }
            set { SetProperty(ref _hotKey2Enable, value, nameof(HotKey2Enable)); }
        }

        /// <summary>
        /// ホットキー3有効
        /// </summary>
        public bool HotKey3Enable
        {
            get { return _hotKey3Enable; }
            set { SetProperty(ref _hotKey3Enable, value, nameof(HotKey3Enable)); }
        }

        /// <summary>
        /// ホットキー4有効
        /// </summary>
        public bool HotKey4Enable
        {
            get { return _hotKey4Enable; }
            set { SetProperty(ref _hotKey4Enable, value, nameof(HotKey4Enable)); }
        }

        /// <summary>
        /// ホットキー5有効
        /// </summary>
        public bool HotKey5Enable
        {
            get { return _hotKey5Enable; }
            set { SetProperty(ref _hotKey5Enable, value, nameof(HotKey5Enable)); }
        }

        /// <summary>
        /// ホットキー6有効
        /// </summary>
        public bool HotKey6Enable
        {
            get { return _hotKey6Enable; }
            set { SetProperty(ref _hotKey6Enable, value, nameof(HotKey6Enable)); }
        }


        /// <summary>
        /// ホットキー0のテキスト
        /// </summary>
        public string HotKey0Text
        {
            get { return _hotKey0Text; }
            // Hot key texts use the same string not-equal guard as the lower button halves, so an
            // unchanged caption never reaches SetProperty.
            set { if (_hotKey0Text != value) { SetProperty(ref _hotKey0Text, value, nameof(HotKey0Text)); } }
        }

        /// <summary>
        /// ホットキー0ビジビリティー
        /// </summary>
        public Visibility HotKey0Visibility
        {
            get { return _hotKey0Visibility; }
            // Visibility is stored apart from HotKey0Enable, so a slot can be visible but
            // disabled, or enabled but hidden.
            set { SetProperty(ref _hotKey0Visibility, value, nameof(HotKey0Visibility)); }
        }

        /// <summary>
        /// ホットキー0フォントサイズ
        /// </summary>
        public float HotKey0FontSize
        {
            get { return _hotKey0FontSize; }
            // Font size per hot key slot is a float, stored as given with no range check.
            set { SetProperty(ref _hotKey0FontSize, value, nameof(HotKey0FontSize)); }
        }


        /// <summary>
        /// ホットキー1のテキスト
        /// </summary>
        public string HotKey1Text
        {
            get { return _hotKey1Text; }
            // Slot 1 repeats slot 0's text, visibility and font size pattern.
            set { if (_hotKey1Text != value) { SetProperty(ref _hotKey1Text, value, nameof(HotKey1Text)); } }
        }

        /// <summary>
        /// ホットキー1ビジビリティー
        /// </summary>
        public Visibility HotKey1Visibility
        {
            get { return _hotKey1Visibility; }
            set { SetProperty(ref _hotKey1Visibility, value, nameof(HotKey1Visibility)); }
        }

        /// <summary>
        /// ホットキー1フォントサイズ
        /// </summary>
        public float HotKey1FontSize
        {
            get { return _hotKey1FontSize; }
            set { SetProperty(ref _hotKey1FontSize, value, nameof(HotKey1FontSize)); }
        }


        /// <summary>
        /// ホットキー2のテキスト
        /// </summary>
        public string HotKey2Text
        {
            get { return _hotKey2Text; }
            // Slot 2 follows the same pattern. The guarded text setter skips SetProperty for an
            // equal string.
            set { if (_hotKey2Text != value) { SetProperty(ref _hotKey2Text, value, nameof(HotKey2Text)); } }
        }

        /// <summary>
        /// ホットキー2ビジビリティー
        /// </summary>
        public Visibility HotKey2Visibility
        {
            get { return _hotKey2Visibility; }
            set { SetProperty(ref _hotKey2Visibility, value, nameof(HotKey2Visibility)); }
        }

        /// <summary>
        /// ホットキー2フォントサイズ
        /// </summary>
        public float HotKey2FontSize
        {
            get { return _hotKey2FontSize; }
            set { SetProperty(ref _hotKey2FontSize, value, nameof(HotKey2FontSize)); }
        }


        /// <summary>
        /// ホットキー3のテキスト
        /// </summary>
        public string HotKey3Text
        {
            get { return _hotKey3Text; }
            // Slot 3 has the same text, visibility and font size trio.
            set { if (_hotKey3Text != value) { SetProperty(ref _hotKey3Text, value, nameof(HotKey3Text)); } }
        }

        /// <summary>
        /// ホットキー3ビジビリティー
        /// </summary>
        public Visibility HotKey3Visibility
        {
            get { return _hotKey3Visibility; }
            set { SetProperty(ref _hotKey3Visibility, value, nameof(HotKey3Visibility)); }
        }

        /// <summary>
        /// ホットキー3フォントサイズ
        /// </summary>
        public float HotKey3FontSize
        {
            get { return _hotKey3FontSize; }
            set { SetProperty(ref _hotKey3FontSize, value, nameof(HotKey3FontSize)); }
        }


        /// <summary>
        /// ホットキー4のテキスト
        /// </summary>
        public string HotKey4Text
        {
            get { return _hotKey4Text; }
            // Slot 4 has the same trio, each member independent of the others.
            set { if (_hotKey4Text != value) { SetProperty(ref _hotKey4Text, value, nameof(HotKey4Text)); } }
        }

        /// <summary>
        /// ホットキー4ビジビリティー
        /// </summary>
        public Visibility HotKey4Visibility
        {
            get { return _hotKey4Visibility; }
            set { SetProperty(ref _hotKey4Visibility, value, nameof(HotKey4Visibility)); }
        }

        /// <summary>
        /// ホットキー4フォントサイズ
        /// </summary>
        public float HotKey4FontSize
        {
            get { return _hotKey4FontSize; }
            set { SetProperty(ref _hotKey4FontSize, value, nameof(HotKey4FontSize)); }
        }


        /// <summary>
        /// ホットキー5のテキスト
        /// </summary>
        public string HotKey5Text
        {
            get { return _hotKey5Text; }
            // Slot 5 has the same trio.
            set { if (_hotKey5Text != value) { SetProperty(ref _hotKey5Text, value, nameof(HotKey5Text)); } }
        }

        /// <summary>
        /// ホットキー5ビジビリティー
        /// </summary>
        public Visibility HotKey5Visibility
        {
            get { return _hotKey5Visibility; }
            set { SetProperty(ref _hotKey5Visibility, value, nameof(HotKey5Visibility)); }
        }

        /// <summary>
        /// ホットキー5フォントサイズ
        /// </summary>
        public float HotKey5FontSize
        {
            get { return _hotKey5FontSize; }
            set { SetProperty(ref _hotKey5FontSize, value, nameof(HotKey5FontSize)); }
        }


        /// <summary>
        /// ホットキー6のテキスト
        /// </summary>
        public string HotKey6Text
        {
                get { return _hotKey6Text; }
            // Slot 6 is the last hot key slot and has the same guarded text setter.
            set { if (_hotKey6Text != value) { SetProperty(ref _hotKey6Text, value, nameof(HotKey6Text)); } }
        }

        /// <summary>
        /// ホットキー6ビジビリティー
        /// </summary>
        public Visibility HotKey6Visibility
        {
            get { return _hotKey6Visibility; }
            set { SetProperty(ref _hotKey6Visibility, value, nameof(HotKey6Visibility)); }
        }

        /// <summary>
        /// ホットキー6フォントサイズ
        /// </summary>
        public float HotKey6FontSize
        {
            get { return _hotKey6FontSize; }
            set { SetProperty(ref _hotKey6FontSize, value, nameof(HotKey6FontSize)); }
        }

        /// <summary>
        /// ホットキーページ下ビジビリティー
        /// </summary>
        public Visibility HotKeyPageLowerVisibility
        {
            get { return _hotKeyPageLowerVisibility; }
            // Shows or hides the lower page indicator. Nothing here derives it from a page number,
            // so a caller must keep it consistent with the higher page and page number
            // visibilities.
            set { SetProperty(ref _hotKeyPageLowerVisibility, value, nameof(HotKeyPageLowerVisibility)); }
        }

        /// <summary>
        /// ホットキーページ上ビジビリティー
        /// </summary>
        public Visibility HotKeyPageHigherVisibility
        {
            get { return _hotKeyPageHigherVisibility; }
            // Higher page visibility is set independently of the lower page visibility.
            set { SetProperty(ref _hotKeyPageHigherVisibility, value, nameof(HotKeyPageHigherVisibility));}
        }

        /// <summary>
        /// ホットキーページ数ビジビリティー
        /// </summary>
        public Visibility HotKeyPageNumberVisibility
        {
            get { return _hotKeyPageNumberVisibility; }
            // Page number visibility, again with no link to the two arrow visibilities.
            set { SetProperty(ref _hotKeyPageNumberVisibility, value, nameof(HotKeyPageNumberVisibility)); }
        }

        /// <summary>
        /// 通常ボタンバックグランドカラー
        /// </summary>
        public Brush NormalButtonBackground
        {
            get { return _normalButtonBackground; }
            // The plain button background is stored alone. Changing it does not repaint any hot
            // key slot, because each slot reads its own background field.
            set { SetProperty(ref _normalButtonBackground, value, nameof(NormalButtonBackground)); }
        }

        /// <summary>
        /// ホットキー0バックグランドカラー
        /// </summary>
        public Brush HotKey0Background
        {
            get { return _hotKey0Background; }
            // Each hot key slot has its own background field, so slots can be highlighted one at a
            // time.
            set { SetProperty(ref _hotKey0Background, value, nameof(HotKey0Background)); }
        }

        /// <summary>
        /// ホットキー1バックグランドカラー
        /// </summary>
        public Brush HotKey1Background
        {
            get { return _hotKey1Background; }
            set { SetProperty(ref _hotKey1Background, value, nameof(HotKey1Background)); }
        }

        /// <summary>
        /// ホットキー2バックグランドカラー
        /// </summary>
        public Brush HotKey2Background
        {
            get { return _hotKey2Background; }
            set { SetProperty(ref _hotKey2Background, value, nameof(HotKey2Background)); }
        }

        /// <summary>
        /// ホットキー3バックグランドカラー
        /// </summary>
        public Brush HotKey3Background
        {
            get { return _hotKey3Background; }
            set { SetProperty(ref _hotKey3Background, value, nameof(HotKey3Background)); }
        }

        /// <summary>
        /// ホットキー4バックグランドカラー
        /// </summary>
        public Brush HotKey4Background
        {
            get { return _hotKey4Background; }
            set { SetProperty(ref _hotKey4Background, value, nameof(HotKey4Background)); }
        }

        /// <summary>
        /// ホットキー5バックグランドカラー
        /// </summary>
        public Brush HotKey5Background
        {
            get { return _hotKey5Background; }
            set { SetProperty(ref _hotKey5Background, value, nameof(HotKey5Background)); }
        }

        /// <summary>
        /// ホットキー6バックグランドカラー
        /// </summary>
        public Brush HotKey6Background
        {
            get { return _hotKey6Background; }
            set { SetProperty(ref _hotKey6Background, value, nameof(HotKey6Background)); }
        }

        #endregion

        #region Flag
        /// <summary>
        /// オートフェザリング表示
        /// </summary>
        public Brush AutoDispersalBackground
        {
            get { return _autoDispersalBackground; }
            // Auto-dispersal background and foreground are separate brushes. Changing one leaves
            // the other as it was.
            set { SetProperty(ref _autoDispersalBackground, value, nameof(AutoDispersalBackground)); }
        }

        /// <summary>
        /// オートフェザリング文字色
        /// </summary>
        public Brush AutoDispersalForeground
        {
            get { return _autoDispersalForeground; }
            set { SetProperty(ref _autoDispersalForeground, value, nameof(AutoDispersalForeground)); }
        }

        /// <summary>
        /// オートフェザリング
        /// </summary>
        public string AutoDispersalText
        {
            get { return _autoDispersalText; }
            // Unlike the button and hot key texts, this setter has no not-equal guard, so every
            // assignment is passed to SetProperty.
            set { SetProperty(ref _autoDispersalText, value, nameof(AutoDispersalText)); }
        }

        /// <summary>
        /// 警告ビジビリティー
        /// </summary>
        public Visibility WarningVisibility
        {
            get { return _warningVisibility; }
            // Warning visibility, background and text are three separate values, and hiding the
            // warning leaves its text and colour in place.
            set { SetProperty(ref _warningVisibility, value, nameof(WarningVisibility)); }
        }

        /// <summary>
        /// 警告バックグランド
        /// </summary>
        public Brush WarningBackground
        {
            get { return _warningBackground; }
            set { SetProperty(ref _warningBackground, value, nameof(WarningBackground)); }
        }

        /// <summary>
        /// 警告テキスト
        /// </summary>
        public string WarningText
        {
            get { return _warningText; }
            // Warning text has no not-equal guard before SetProperty, like the other flag texts.
            set { SetProperty(ref _warningText, value, nameof(WarningText)); }
        }

        #endregion

        #region インフォボックス
        /// <summary>
        /// インフォボックス2バックグランド
        /// </summary>
        public Brush Infobox2Background
        {
            get { return _infobox2Background; }
            // The info box backgrounds are declared starting with box 2, with box 1 last. Each is
            // still bound to its own field, so the order has no effect.
            set { SetProperty(ref _infobox2Background, value, nameof(Infobox2Background)); }
        }

        /// <summary>
        /// インフォボックス3バックグランド
        /// </summary>
        public Brush Infobox3Background
        {
            get { return _infobox3Background; }
            set { SetProperty(ref _infobox3Background, value, nameof(Infobox3Background)); }
        }

        /// <summary>
        /// インフォボックス4バックグランド
        /// </summary>
        public Brush Infobox4Background
        {
            get { return _infobox4Background; }
            set { SetProperty(ref _infobox4Background, value, nameof(Infobox4Background)); }
        }

        /// <summary>
        /// インフォボックス5バックグランド
        /// </summary>
        public Brush Infobox5Background
        {
            get { return _infobox5Background; }
            set { SetProperty(ref _infobox5Background, value, nameof(Infobox5Background)); }
        }

        /// <summary>
        /// インフォボックス1バックグランド
        /// </summary>
        public Brush Infobox1Background
        {
            get { return _infobox1Background; }
            set { SetProperty(ref _infobox1Background, value, nameof(Infobox1Background)); }
        }

        /// <summary>
        /// オートフェザリングビジビリティー
        /// </summary>
        public Visibility AutoDispersalVisibility
        {
            get { return _autoDispersalVisibility; }
            // Auto-dispersal visibility is declared here among the info box properties, but it
            // stores its own field and does not affect any info box.
            set { SetProperty(ref _autoDispersalVisibility, value, nameof(AutoDispersalVisibility)); }
        }

        /// <summary>
        /// インフォボックス1ビジビリティー
        /// </summary>
        public Visibility Infobox1Visibility
        {
            get { return _infobox1Visibility; }
            // Each info box visibility is independent of its text and background.
            set { SetProperty(ref _infobox1Visibility, value, nameof(Infobox1Visibility)); }
        }

        /// <summary>
        /// インフォボックス2ビジビリティー
        /// </summary>
        public Visibility Infobox2Visibility
        {
            get { return _infobox2Visibility; }
            set { SetProperty(ref _infobox2Visibility, value, nameof(Infobox2Visibility)); }
        }

        /// <summary>
        /// インフォボックス3ビジビリティー
        /// </summary>
        public Visibility Infobox3Visibility
        {
            get { return _infobox3Visibility; }
            set { SetProperty(ref _infobox3Visibility, value, nameof(Infobox3Visibility)); }
        }

        /// <summary>
        /// インフォボックス4ビジビリティー
        /// </summary>
        public Visibility Infobox4Visibility
        {
            get { return _infobox4Visibility; }
            set { SetProperty(ref _infobox4Visibility, value, nameof(Infobox4Visibility)); }
        }

        /// <summary>
        /// インフォボックス5ビジビリティー
        /// </summary>
        public Visibility Infobox5Visibility
        {
            get { return _infobox5Visibility; }
            set { SetProperty(ref _infobox5Visibility, value, nameof(Infobox5Visibility)); }
        }

        /// <summary>
        /// インフォボックス1のテキスト
        /// </summary>
        public string Infobox1Text
        {
            get { return _infobox1Text; }
            // Info box texts go straight to SetProperty with no not-equal guard.
            set { SetProperty(ref _infobox1Text, value, nameof(Infobox1Text)); }
        }

        /// <summary>
        /// インフォボックス2のテキスト
        /// </summary>
        public string Infobox2Text
        {
            get { return _infobox2Text; }
            set { SetProperty(ref _infobox2Text, value, nameof(Infobox2Text)); }
        }

        /// <summary>
        /// インフォボックス3のテキスト
        /// </summary>
        public string Infobox3Text
        {
            get { return _infobox3Text; }
            set { SetProperty(ref _infobox3Text, value, nameof(Infobox3Text)); }
        }

        /// <summary>
        /// インフォボックス4のテキスト
        /// </summary>
        public string Infobox4Text
        {
            get { return _infobox4Text; }
            set { SetProperty(ref _infobox4Text, value, nameof(Infobox4Text)); }
        }

        /// <summary>
        /// インフォボックス5のテキスト
        /// </summary>
        public string Infobox5Text
        {
            get { return _infobox5Text; }
            set { SetProperty(ref _infobox5Text, value, nameof(Infobox5Text)); }
        }
        #endregion

        #region 色(Polygon、Aircraft、Spray)

        /// <summary>
        /// ポリゴン枠線色
        /// </summary>
        public Brush PolygonLineColor
        {
            get { return _polygonLineColor; }
            // Brush for the polygon outline, assigned on its own.
            set { SetProperty(ref _polygonLineColor, value, nameof(PolygonLineColor)); }
        }

        /// <summary>
        /// 中心線色
        /// </summary>
        public Brush AircraftRouteLineColor
        {
            get { return _aircraftRouteLineColor; }
            // Brush for the aircraft route line, independent of the polygon and spray brushes.
            set { SetProperty(ref _aircraftRouteLineColor, value, nameof(AircraftRouteLineColor)); }
        }

        /// <summary>
        /// 散布線色
        /// </summary>
        public Brush SprayLineColor
        {
            get { return _sprayLineColor; }
            // Brush for the spray line, independent of the other two line brushes.
            set { SetProperty(ref _sprayLineColor, value, nameof(SprayLineColor)); }
        }

        #endregion

        #region ENGINES_CTRL

        /// <summary>
        /// 緊急追記ボタン表示/非表示
        /// </summary>
        public Visibility BottomButton3Visibility
        {
            get { return _bottomButton3Visibility; }
            // Bottom button 3 visibility is stored apart from its caption, so hiding it keeps the
            // caption.
            set { SetProperty(ref _bottomButton3Visibility, value, nameof(BottomButton3Visibility)); }
        }

        /// <summary>
        /// 緊急追記ボタン名称
        /// </summary>
        public string BottomButton3Text
        {
            get { return _bottomButton3Text; }
            // Caption of bottom button 3. It has no not-equal guard, so every assignment is passed
            // to SetProperty.
            set { SetProperty(ref _bottomButton3Text, value, nameof(BottomButton3Text)); }
        }
        #endregion
    }
}
