/*
 * Backs a dialog for picking an inch measurement to a chosen fraction, holding every value as a
 * count of 32nds of an inch: value / 32 is the whole inch (the tab, 0 to 7) and value % 32 is the
 * fraction (the slot offset). The constructor stores the mode and the inclusive range, works out
 * which whole-inch tabs overlap that range, selects the tab holding the starting value and calls
 * UpdateDisplay. UpdateDisplay fills the label, visibility, highlight brush and width of up to 32
 * button slots for the selected tab and fraction mode, and runs again whenever a tab flag is set.
 * Pressing a slot runs ButtonClick, which scales the slot index back into 32nds, stores it in
 * SelectedData and closes. OK, Cancel and slot clicks all end in CloseDialog, which executes
 * CloseCommand and so hands this view model to the constructor's close handler, where the caller
 * reads SelectedData and Cancel.
 */
using Prism.Mvvm;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CommonServiceLocator;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Holds the dialog state as flat bindable properties, not collections: one set per tab (0 to
    /// 7) and one set per button slot (0 to 31), so each view element binds to a fixed property
    /// name. Slot k's Text_k, ButtonVisibility_k, Background_k and Command_k belong together; even
    /// and odd slots are declared in separate groups but follow the same scheme, and only even
    /// slots have a width.
    /// </summary>
    public class DropdownFractionalTabsDialogViewModel : ViewModelBase
    {
        #region Declarations

        /// <summary>
        /// Fraction mode fixed at construction. It decides how many slots UpdateDisplay fills (32,
        /// 16, 8 or 4) and the multiplier ButtonClick applies to a slot index. Because it never
        /// changes afterwards, slots collapsed for a coarser mode stay collapsed for the life of
        /// the dialog.
        /// </summary>
        private E_FractionalControlMinFraction _minFraction;
        /// <summary>
        /// Lowest allowed value in 32nds, inclusive. It decides which tabs are shown and which
        /// slots are visible, and, when it lies inside the selected tab, which of the two button
        /// columns gets the half-row offset.
        /// </summary>
        private int _minOption;
        /// <summary>
        /// Highest allowed value in 32nds, inclusive; a slot is visible only when its value is at
        /// most this. If it is below _minOption, no tab passes the constructor's overlap test and
        /// no slot passes the range test.
        /// </summary>
        private int _maxOption;
        /// <summary>
        /// Whole inch currently shown, 0 to 7 in normal use. The constructor sets it from
        /// selectedValue / 32; afterwards only a TabNSelected setter receiving true changes it.
        /// ButtonClick multiplies it by 32 to build the result, and UpdateDisplay uses it for
        /// labels, range tests and highlighting.
        /// </summary>
        private int _selectedTab;
        /// <summary>
        /// The value the dialog opened with, in 32nds, kept so UpdateDisplay can highlight its slot
        /// whenever its tab is shown. A slot click writes SelectedData and closes, so this field
        /// does not follow the user's choice.
        /// </summary>
        private int _selectedValue;

        /// <summary>
        /// Even-slot widths in 32nds mode, stepping down by about 87.5 from 500 to 150: coarser
        /// marks get wider buttons. Level1 is the half, level2 the quarters, level3 the eighths and
        /// level4 the sixteenths.
        /// </summary>
        private const int _32ndLevel0 = 500;
        private const int _32ndLevel1 = 412;
        private const int _32ndLevel2 = 325;
        private const int _32ndLevel3 = 237;
        private const int _32ndLevel4 = 150;

        /// <summary>
        /// Widths for 16ths mode, 500 down to 150 in three steps of about 116.7; level1 is the
        /// half, level2 the quarters, level3 the eighths.
        /// </summary>
        private const int _16thLevel0 = 500;
        private const int _16thLevel1 = 383;
        private const int _16thLevel2 = 267;
        private const int _16thLevel3 = 150;

        /// <summary>
        /// Widths for 8ths mode, 500 down to 150 in two steps of 175; level1 is the half, level2
        /// the quarters.
        /// </summary>
        private const int _8thLevel0 = 500;
        private const int _8thLevel1 = 325;
        private const int _8thLevel2 = 150;

        /// <summary>
        /// Widths for 4ths mode: two levels only, and the half gets 250 rather than 150.
        /// </summary>
        private const int _4thLevel0 = 500;
        private const int _4thLevel1 = 250;

        /// <summary>
        /// Dialog caption, set once from the constructor argument and not touched again.
        /// </summary>
        private string _selectionTitle;
        public string SelectionTitle
        {
            get { return _selectionTitle; }
            set
            {
                SetProperty(ref _selectionTitle, value);
            }
        }

        /// <summary>
        /// Outcome flag read by the close handler: false after OK or a slot click, true only after
        /// CancelClick. Each path sets it before CloseDialog runs, so the handler sees the value
        /// belonging to the button that closed the dialog.
        /// </summary>
        private bool _cancel;
        public bool Cancel
        {
            get { return _cancel; }
            set
            {
                SetProperty(ref _cancel, value);
            }
        }

        /// <summary>
        /// Selection flag for tab 0 (values 0 to 31). Only a true value moves _selectedTab, but
        /// UpdateDisplay runs on every set. When the view deselects one tab and selects another, a
        /// false arriving before or after the other tab's true still recomputes with the newly
        /// chosen tab, so the final display matches the new selection.
        /// </summary>
        private bool _tab0Selected;
        public bool Tab0Selected
        {
            get { return _tab0Selected; }
            set
            {
                SetProperty(ref _tab0Selected, value);
                if (value == true)
                {
                    _selectedTab = 0;
                }
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Tab visibility fields start Collapsed explicitly, because Visibility's zero value is
        /// Visible; the constructor shows tab 0 only when the allowed range reaches into 0 to 31.
        /// </summary>
        private Visibility _tab0Visibility = Visibility.Collapsed;
        public Visibility Tab0Visibility
        {
            get { return _tab0Visibility; }
            set
            {
                SetProperty(ref _tab0Visibility, value);
            }
        }

        /// <summary>
        /// Tab 1 holds values 32 to 63. While it is current, ButtonClick adds 32 to the slot's
        /// offset and labels carry the prefix 1, so slot 16 in 32nds mode reads 1 1/2" and yields
        /// 48.
        /// </summary>
        private bool _tab1Selected;
        public bool Tab1Selected
        {
            get { return _tab1Selected; }
            set
            {
                SetProperty(ref _tab1Selected, value);
                if (value == true)
                {
                    _selectedTab = 1;
                }
                UpdateDisplay();
            }
        }

        private Visibility _tab1Visibility = Visibility.Collapsed;
        public Visibility Tab1Visibility
        {
            get { return _tab1Visibility; }
            set
            {
                SetProperty(ref _tab1Visibility, value);
            }
        }

        /// <summary>
        /// Tab 2 holds values 64 to 95; in 16ths mode slot 5 yields 64 + 10 = 74 and reads 2 5/16".
        /// </summary>
        private bool _tab2Selected;
        public bool Tab2Selected
        {
            get { return _tab2Selected; }
            set
            {
                SetProperty(ref _tab2Selected, value);
                if (value == true)
                {
                    _selectedTab = 2;
                }
                UpdateDisplay();
            }
        }

        private Visibility _tab2Visibility = Visibility.Collapsed;
        public Visibility Tab2Visibility
        {
            get { return _tab2Visibility; }
            set
            {
                SetProperty(ref _tab2Visibility, value);
            }
        }

        /// <summary>
        /// Tab 3 holds values 96 to 127; in 8ths mode slot 3 yields 96 + 12 = 108 and reads 3 3/8".
        /// </summary>
        private bool _tab3Selected;
        public bool Tab3Selected
        {
            get { return _tab3Selected; }
            set
            {
                SetProperty(ref _tab3Selected, value);
                if (value == true)
                {
                    _selectedTab = 3;
                }
                UpdateDisplay();
            }
        }

        private Visibility _tab3Visibility = Visibility.Collapsed;
        public Visibility Tab3Visibility
        {
            get { return _tab3Visibility; }
            set
            {
                SetProperty(ref _tab3Visibility, value);
            }
        }

        /// <summary>
        /// Tab 4 holds values 128 to 159; in 4ths mode slot 2 yields 128 + 16 = 144 and reads 4
        /// 1/2".
        /// </summary>
        private bool _tab4Selected;
        public bool Tab4Selected
        {
            get { return _tab4Selected; }
            set
            {
                SetProperty(ref _tab4Selected, value);
                if (value == true)
                {
                    _selectedTab = 4;
                }
                UpdateDisplay();
            }
        }

        private Visibility _tab4Visibility = Visibility.Collapsed;
        public Visibility Tab4Visibility
        {
            get { return _tab4Visibility; }
            set
            {
                SetProperty(ref _tab4Visibility, value);
            }
        }

        /// <summary>
        /// Tab 5 holds values 160 to 191; this is the highest tab for which UpdateDisplay adapts
        /// the column stagger to _minOption.
        /// </summary>
        private bool _tab5Selected;
        public bool Tab5Selected
        {
            get { return _tab5Selected; }
            set
            {
                SetProperty(ref _tab5Selected, value);
                if (value == true)
                {
                    _selectedTab = 5;
                }
                UpdateDisplay();
            }
        }

        private Visibility _tab5Visibility = Visibility.Collapsed;
        public Visibility Tab5Visibility
        {
            get { return _tab5Visibility; }
            set
            {
                SetProperty(ref _tab5Visibility, value);
            }
        }

        /// <summary>
        /// Tab 6 holds values 192 to 223; with this tab selected the stagger always takes the
        /// default offsets (0 and 25).
        /// </summary>
        private bool _tab6Selected;
        public bool Tab6Selected
        {
            get { return _tab6Selected; }
            set
            {
                SetProperty(ref _tab6Selected, value);
                if (value == true)
                {
                    _selectedTab = 6;
                }
                UpdateDisplay();
            }
        }

        private Visibility _tab6Visibility = Visibility.Collapsed;
        public Visibility Tab6Visibility
        {
            get { return _tab6Visibility; }
            set
            {
                SetProperty(ref _tab6Visibility, value);
            }
        }

        /// <summary>
        /// Tab 7 holds values 224 to 255, the last tab; a selectedValue of 256 or more matches no
        /// flag in the constructor.
        /// </summary>
        private bool _tab7Selected;
        public bool Tab7Selected
        {
            get { return _tab7Selected; }
            set
            {
                SetProperty(ref _tab7Selected, value);
                if (value == true)
                {
                    _selectedTab = 7;
                }
                UpdateDisplay();
            }
        }

        private Visibility _tab7Visibility = Visibility.Collapsed;
        public Visibility Tab7Visibility
        {
            get { return _tab7Visibility; }
            set
            {
                SetProperty(ref _tab7Visibility, value);
            }
        }

        /// <summary>
        /// Headers are assigned only for tabs the constructor makes visible, as the whole inch
        /// followed by an inch mark; hidden tabs keep a null header.
        /// </summary>
        private string _tab0Header;
        public string Tab0Header
        {
            get { return _tab0Header; }
            set
            {
                SetProperty(ref _tab0Header, value);
            }
        }

        private string _tab1Header;
        public string Tab1Header
        {
            get { return _tab1Header; }
            set
            {
                SetProperty(ref _tab1Header, value);
            }
        }

        private string _tab2Header;
        public string Tab2Header
        {
            get { return _tab2Header; }
            set
            {
                SetProperty(ref _tab2Header, value);
            }
        }

        private string _tab3Header;
        public string Tab3Header
        {
            get { return _tab3Header; }
            set
            {
                SetProperty(ref _tab3Header, value);
            }
        }

        private string _tab4Header;
        public string Tab4Header
        {
            get { return _tab4Header; }
            set
            {
                SetProperty(ref _tab4Header, value);
            }
        }

        private string _tab5Header;
        public string Tab5Header
        {
            get { return _tab5Header; }
            set
            {
                SetProperty(ref _tab5Header, value);
            }
        }

        private string _tab6Header;
        public string Tab6Header
        {
            get { return _tab6Header; }
            set
            {
                SetProperty(ref _tab6Header, value);
            }
        }

        private string _tab7Header;
        public string Tab7Header
        {
            get { return _tab7Header; }
            set
            {
                SetProperty(ref _tab7Header, value);
            }
        }

        /// <summary>
        /// Fixed at 20 by the constructor after the final UpdateDisplay; no other code here changes
        /// it.
        /// </summary>
        private float _buttonFontSize;
        public float ButtonFontSize
        {
            get { return _buttonFontSize; }
            set
            {
                SetProperty(ref _buttonFontSize, value);
            }
        }

        /// <summary>
        /// Fixed at 43 by the constructor, separate from ButtonRowHeight, which UpdateDisplay sets
        /// to 50.
        /// </summary>
        private int _buttonHeight;
        public int ButtonHeight
        {
            get { return _buttonHeight; }
            set
            {
                SetProperty(ref _buttonHeight, value);
            }
        }

        /// <summary>
        /// Widths exist only for even slots. UpdateDisplay always gives slot 0, the whole inch, 500
        /// and gives finer marks narrower buttons. Widths of even slots the mode does not use are
        /// never written and stay 0, since the mode does not change.
        /// </summary>
        private int _buttonWidth_0;
        public int ButtonWidth_0
        {
            get { return _buttonWidth_0; }
            set
            {
                SetProperty(ref _buttonWidth_0, value);
            }
        }

        private int _buttonWidth_2;
        public int ButtonWidth_2
        {
            get { return _buttonWidth_2; }
            set
            {
                SetProperty(ref _buttonWidth_2, value);
            }
        }

        private int _buttonWidth_4;
        public int ButtonWidth_4
        {
            get { return _buttonWidth_4; }
            set
            {
                SetProperty(ref _buttonWidth_4, value);
            }
        }

        private int _buttonWidth_6;
        public int ButtonWidth_6
        {
            get { return _buttonWidth_6; }
            set
            {
                SetProperty(ref _buttonWidth_6, value);
            }
        }

        private int _buttonWidth_8;
        public int ButtonWidth_8
        {
            get { return _buttonWidth_8; }
            set
            {
                SetProperty(ref _buttonWidth_8, value);
            }
        }

        private int _buttonWidth_10;
        public int ButtonWidth_10
        {
            get { return _buttonWidth_10; }
            set
            {
                SetProperty(ref _buttonWidth_10, value);
            }
        }

        private int _buttonWidth_12;
        public int ButtonWidth_12
        {
            get { return _buttonWidth_12; }
            set
            {
                SetProperty(ref _buttonWidth_12, value);
            }
        }

        private int _buttonWidth_14;
        public int ButtonWidth_14
        {
            get { return _buttonWidth_14; }
            set
            {
                SetProperty(ref _buttonWidth_14, value);
            }
        }

        private int _buttonWidth_16;
        public int ButtonWidth_16
        {
            get { return _buttonWidth_16; }
            set
            {
                SetProperty(ref _buttonWidth_16, value);
            }
        }

        private int _buttonWidth_18;
        public int ButtonWidth_18
        {
            get { return _buttonWidth_18; }
            set
            {
                SetProperty(ref _buttonWidth_18, value);
            }
        }

        private int _buttonWidth_20;
        public int ButtonWidth_20
        {
            get { return _buttonWidth_20; }
            set
            {
                SetProperty(ref _buttonWidth_20, value);
            }
        }

        private int _buttonWidth_22;
        public int ButtonWidth_22
        {
            get { return _buttonWidth_22; }
            set
            {
                SetProperty(ref _buttonWidth_22, value);
            }
        }

        private int _buttonWidth_24;
        public int ButtonWidth_24
        {
            get { return _buttonWidth_24; }
            set
            {
                SetProperty(ref _buttonWidth_24, value);
            }
        }

        private int _buttonWidth_26;
        public int ButtonWidth_26
        {
            get { return _buttonWidth_26; }
            set
            {
                SetProperty(ref _buttonWidth_26, value);
            }
        }

        private int _buttonWidth_28;
        public int ButtonWidth_28
        {
            get { return _buttonWidth_28; }
            set
            {
                SetProperty(ref _buttonWidth_28, value);
            }
        }

        private int _buttonWidth_30;
        public int ButtonWidth_30
        {
            get { return _buttonWidth_30; }
            set
            {
                SetProperty(ref _buttonWidth_30, value);
            }
        }

        /// <summary>
        /// Labels for even slots. In each mode slot k stands for k steps of the mode's fraction, so
        /// even slots fall on the next coarser fraction: in 32nds mode Text_2 reads 1/16, in 16ths
        /// mode 1/8. Tabs above 0 prefix the whole inch.
        /// </summary>
        private string text_0;
        public string Text_0
        {
            get { return text_0; }
            set
            {
                SetProperty(ref text_0, value);
            }
        }

        private string text_2;
        public string Text_2
        {
            get { return text_2; }
            set
            {
                SetProperty(ref text_2, value);
            }
        }

        private string text_4;
        public string Text_4
        {
            get { return text_4; }
            set
            {
                SetProperty(ref text_4, value);
            }
        }

        private string text_6;
        public string Text_6
        {
            get { return text_6; }
            set
            {
                SetProperty(ref text_6, value);
            }
        }

        private string text_8;
        public string Text_8
        {
            get { return text_8; }
            set
            {
                SetProperty(ref text_8, value);
            }
        }

        private string text_10;
        public string Text_10
        {
            get { return text_10; }
            set
            {
                SetProperty(ref text_10, value);
            }
        }

        private string text_12;
        public string Text_12
        {
            get { return text_12; }
            set
            {
                SetProperty(ref text_12, value);
            }
        }

        private string text_14;
        public string Text_14
        {
            get { return text_14; }
            set
            {
                SetProperty(ref text_14, value);
            }
        }

        private string text_16;
        public string Text_16
        {
            get { return text_16; }
            set
            {
                SetProperty(ref text_16, value);
            }
        }

        private string text_18;
        public string Text_18
        {
            get { return text_18; }
            set
            {
                SetProperty(ref text_18, value);
            }
        }

        private string text_20;
        public string Text_20
        {
            get { return text_20; }
            set
            {
                SetProperty(ref text_20, value);
            }
        }

        private string text_22;
        public string Text_22
        {
            get { return text_22; }
            set
            {
                SetProperty(ref text_22, value);
            }
        }

        private string text_24;
        public string Text_24
        {
            get { return text_24; }
            set
            {
                SetProperty(ref text_24, value);
            }
        }

        private string text_26;
        public string Text_26
        {
            get { return text_26; }
            set
            {
                SetProperty(ref text_26, value);
            }
        }

        private string text_28;
        public string Text_28
        {
            get { return text_28; }
            set
            {
                SetProperty(ref text_28, value);
            }
        }

        private string text_30;
        public string Text_30
        {
            get { return text_30; }
            set
            {
                SetProperty(ref text_30, value);
            }
        }

        /// <summary>
        /// Brushes for even slots, switched by UpdateDisplay between
        /// GlobalBrushes.ButtonSelectedBrush and ButtonDefaultBrush. Only the slot matching
        /// _selectedValue on its own tab gets the selected brush; slots the mode does not use are
        /// never assigned and stay null.
        /// </summary>
        private Brush _background_0;
        public Brush Background_0
        {
            get { return _background_0; }
            set
            {
                SetProperty(ref _background_0, value);
            }
        }

        private Brush _background_2;
        public Brush Background_2
        {
            get { return _background_2; }
            set
            {
                SetProperty(ref _background_2, value);
            }
        }

        private Brush _background_4;
        public Brush Background_4
        {
            get { return _background_4; }
            set
            {
                SetProperty(ref _background_4, value);
            }
        }

        private Brush _background_6;
        public Brush Background_6
        {
            get { return _background_6; }
            set
            {
                SetProperty(ref _background_6, value);
            }
        }

        private Brush _background_8;
        public Brush Background_8
        {
            get { return _background_8; }
            set
            {
                SetProperty(ref _background_8, value);
            }
        }

        private Brush _background_10;
        public Brush Background_10
        {
            get { return _background_10; }
            set
            {
                SetProperty(ref _background_10, value);
            }
        }

        private Brush _background_12;
        public Brush Background_12
        {
            get { return _background_12; }
            set
            {
                SetProperty(ref _background_12, value);
            }
        }

        private Brush _background_14;
        public Brush Background_14
        {
            get { return _background_14; }
            set
            {
                SetProperty(ref _background_14, value);
            }
        }

        private Brush _background_16;
        public Brush Background_16
        {
            get { return _background_16; }
            set
            {
                SetProperty(ref _background_16, value);
            }
        }

        private Brush _background_18;
        public Brush Background_18
        {
            get { return _background_18; }
            set
            {
                SetProperty(ref _background_18, value);
            }
        }

        private Brush _background_20;
        public Brush Background_20
        {
            get { return _background_20; }
            set
            {
                SetProperty(ref _background_20, value);
            }
        }

        private Brush _background_22;
        public Brush Background_22
        {
            get { return _background_22; }
            set
            {
                SetProperty(ref _background_22, value);
            }
        }

        private Brush _background_24;
        public Brush Background_24
        {
            get { return _background_24; }
            set
            {
                SetProperty(ref _background_24, value);
            }
        }

        private Brush _background_26;
        public Brush Background_26
        {
            get { return _background_26; }
            set
            {
                SetProperty(ref _background_26, value);
            }
        }

        private Brush _background_28;
        public Brush Background_28
        {
            get { return _background_28; }
            set
            {
                SetProperty(ref _background_28, value);
            }
        }

        private Brush _background_30;
        public Brush Background_30
        {
            get { return _background_30; }
            set
            {
                SetProperty(ref _background_30, value);
            }
        }

        /// <summary>
        /// Slot visibility fields are not initialized, so each starts as Visible, the enum's zero
        /// value. UpdateDisplay therefore sets all 32 in every mode, collapsing the slots a coarser
        /// mode does not use, so they cannot show up with empty labels.
        /// </summary>
        private Visibility _buttonVisibility_0;
        public Visibility ButtonVisibility_0
        {
            get { return _buttonVisibility_0; }
            set
            {
                SetProperty(ref _buttonVisibility_0, value);
            }
        }

        private Visibility _buttonVisibility_2;
        public Visibility ButtonVisibility_2
        {
            get { return _buttonVisibility_2; }
            set
            {
                SetProperty(ref _buttonVisibility_2, value);
            }
        }

        private Visibility _buttonVisibility_4;
        public Visibility ButtonVisibility_4
        {
            get { return _buttonVisibility_4; }
            set
            {
                SetProperty(ref _buttonVisibility_4, value);
            }
        }

        private Visibility _buttonVisibility_6;
        public Visibility ButtonVisibility_6
        {
            get { return _buttonVisibility_6; }
            set
            {
                SetProperty(ref _buttonVisibility_6, value);
            }
        }

        private Visibility _buttonVisibility_8;
        public Visibility ButtonVisibility_8
        {
            get { return _buttonVisibility_8; }
            set
            {
                SetProperty(ref _buttonVisibility_8, value);
            }
        }

        private Visibility _buttonVisibility_10;
        public Visibility ButtonVisibility_10
        {
            get { return _buttonVisibility_10; }
            set
            {
                SetProperty(ref _buttonVisibility_10, value);
            }
        }

        private Visibility _buttonVisibility_12;
        public Visibility ButtonVisibility_12
        {
            get { return _buttonVisibility_12; }
            set
            {
                SetProperty(ref _buttonVisibility_12, value);
            }
        }

        private Visibility _buttonVisibility_14;
        public Visibility ButtonVisibility_14
        {
            get { return _buttonVisibility_14; }
            set
            {
                SetProperty(ref _buttonVisibility_14, value);
            }
        }

        private Visibility _buttonVisibility_16;
        public Visibility ButtonVisibility_16
        {
            get { return _buttonVisibility_16; }
            set
            {
                SetProperty(ref _buttonVisibility_16, value);
            }
        }

        private Visibility _buttonVisibility_18;
        public Visibility ButtonVisibility_18
        {
            get { return _buttonVisibility_18; }
            set
            {
                SetProperty(ref _buttonVisibility_18, value);
            }
        }

        private Visibility _buttonVisibility_20;
        public Visibility ButtonVisibility_20
        {
            get { return _buttonVisibility_20; }
            set
            {
                SetProperty(ref _buttonVisibility_20, value);
            }
        }

        private Visibility _buttonVisibility_22;
        public Visibility ButtonVisibility_22
        {
            get { return _buttonVisibility_22; }
            set
            {
                SetProperty(ref _buttonVisibility_22, value);
            }
        }

        private Visibility _buttonVisibility_24;
        public Visibility ButtonVisibility_24
        {
            get { return _buttonVisibility_24; }
            set
            {
                SetProperty(ref _buttonVisibility_24, value);
            }
        }

        private Visibility _buttonVisibility_26;
        public Visibility ButtonVisibility_26
        {
            get { return _buttonVisibility_26; }
            set
            {
                SetProperty(ref _buttonVisibility_26, value);
            }
        }

        private Visibility _buttonVisibility_28;
        public Visibility ButtonVisibility_28
        {
            get { return _buttonVisibility_28; }
            set
            {
                SetProperty(ref _buttonVisibility_28, value);
            }
        }

        private Visibility _buttonVisibility_30;
        public Visibility ButtonVisibility_30
        {
            get { return _buttonVisibility_30; }
            set
            {
                SetProperty(ref _buttonVisibility_30, value);
            }
        }

        /// <summary>
        /// Labels for odd slots, which carry the finest fraction of the mode: odd 32nds in 32nds
        /// mode, odd 16ths in 16ths mode, odd 8ths in 8ths mode and 1/4 and 3/4 in 4ths mode.
        /// </summary>
        private string text_1;
        public string Text_1
        {
            get { return text_1; }
            set
            {
                SetProperty(ref text_1, value);
            }
        }

        private string text_3;
        public string Text_3
        {
            get { return text_3; }
            set
            {
                SetProperty(ref text_3, value);
            }
        }

        private string text_5;
        public string Text_5
        {
            get { return text_5; }
            set
            {
                SetProperty(ref text_5, value);
            }
        }

        private string text_7;
        public string Text_7
        {
            get { return text_7; }
            set
            {
                SetProperty(ref text_7, value);
            }
        }

        private string text_9;
        public string Text_9
        {
            get { return text_9; }
            set
            {
                SetProperty(ref text_9, value);
            }
        }

        private string text_11;
        public string Text_11
        {
            get { return text_11; }
            set
            {
                SetProperty(ref text_11, value);
            }
        }

        private string text_13;
        public string Text_13
        {
            get { return text_13; }
            set
            {
                SetProperty(ref text_13, value);
            }
        }

        private string text_15;
        public string Text_15
        {
            get { return text_15; }
            set
            {
                SetProperty(ref text_15, value);
            }
        }

        private string text_17;
        public string Text_17
        {
            get { return text_17; }
            set
            {
                SetProperty(ref text_17, value);
            }
        }

        private string text_19;
        public string Text_19
        {
            get { return text_19; }
            set
            {
                SetProperty(ref text_19, value);
            }
        }

        private string text_21;
        public string Text_21
        {
            get { return text_21; }
            set
            {
                SetProperty(ref text_21, value);
            }
        }

        private string text_23;
        public string Text_23
        {
            get { return text_23; }
            set
            {
                SetProperty(ref text_23, value);
            }
        }

        private string text_25;
        public string Text_25
        {
            get { return text_25; }
            set
            {
                SetProperty(ref text_25, value);
            }
        }

        private string text_27;
        public string Text_27
        {
            get { return text_27; }
            set
            {
                SetProperty(ref text_27, value);
            }
        }

        private string text_29;
        public string Text_29
        {
            get { return text_29; }
            set
            {
                SetProperty(ref text_29, value);
            }
        }

        private string text_31;
        public string Text_31
        {
            get { return text_31; }
            set
            {
                SetProperty(ref text_31, value);
            }
        }

        /// <summary>
        /// Visibility for odd slots, set by the same range test as the even ones but on each odd
        /// slot's own value in 32nds.
        /// </summary>
        private Visibility _buttonVisibility_1;
        public Visibility ButtonVisibility_1
        {
            get { return _buttonVisibility_1; }
            set
            {
                SetProperty(ref _buttonVisibility_1, value);
            }
        }

        private Visibility _buttonVisibility_3;
        public Visibility ButtonVisibility_3
        {
            get { return _buttonVisibility_3; }
            set
            {
                SetProperty(ref _buttonVisibility_3, value);
            }
        }

        private Visibility _buttonVisibility_5;
        public Visibility ButtonVisibility_5
        {
            get { return _buttonVisibility_5; }
            set
            {
                SetProperty(ref _buttonVisibility_5, value);
            }
        }

        private Visibility _buttonVisibility_7;
        public Visibility ButtonVisibility_7
        {
            get { return _buttonVisibility_7; }
            set
            {
                SetProperty(ref _buttonVisibility_7, value);
            }
        }

        private Visibility _buttonVisibility_9;
        public Visibility ButtonVisibility_9
        {
            get { return _buttonVisibility_9; }
            set
            {
                SetProperty(ref _buttonVisibility_9, value);
            }
        }

        private Visibility _buttonVisibility_11;
        public Visibility ButtonVisibility_11
        {
            get { return _buttonVisibility_11; }
            set
            {
                SetProperty(ref _buttonVisibility_11, value);
            }
        }

        private Visibility _buttonVisibility_13;
        public Visibility ButtonVisibility_13
        {
            get { return _buttonVisibility_13; }
            set
            {
                SetProperty(ref _buttonVisibility_13, value);
            }
        }

        private Visibility _buttonVisibility_15;
        public Visibility ButtonVisibility_15
        {
            get { return _buttonVisibility_15; }
            set
            {
                SetProperty(ref _buttonVisibility_15, value);
            }
        }

        private Visibility _buttonVisibility_17;
        public Visibility ButtonVisibility_17
        {
            get { return _buttonVisibility_17; }
            set
            {
                SetProperty(ref _buttonVisibility_17, value);
            }
        }

        private Visibility _buttonVisibility_19;
        public Visibility ButtonVisibility_19
        {
            get { return _buttonVisibility_19; }
            set
            {
                SetProperty(ref _buttonVisibility_19, value);
            }
        }

        private Visibility _buttonVisibility_21;
        public Visibility ButtonVisibility_21
        {
            get { return _buttonVisibility_21; }
            set
            {
                SetProperty(ref _buttonVisibility_21, value);
            }
        }

        private Visibility _buttonVisibility_23;
        public Visibility ButtonVisibility_23
        {
            get { return _buttonVisibility_23; }
            set
            {
                SetProperty(ref _buttonVisibility_23, value);
            }
        }

        private Visibility _buttonVisibility_25;
        public Visibility ButtonVisibility_25
        {
            get { return _buttonVisibility_25; }
            set
            {
                SetProperty(ref _buttonVisibility_25, value);
            }
        }

        private Visibility _buttonVisibility_27;
        public Visibility ButtonVisibility_27
        {
            get { return _buttonVisibility_27; }
            set
            {
                SetProperty(ref _buttonVisibility_27, value);
            }
        }

        private Visibility _buttonVisibility_29;
        public Visibility ButtonVisibility_29
        {
            get { return _buttonVisibility_29; }
            set
            {
                SetProperty(ref _buttonVisibility_29, value);
            }
        }

        private Visibility _buttonVisibility_31;
        public Visibility ButtonVisibility_31
        {
            get { return _buttonVisibility_31; }
            set
            {
                SetProperty(ref _buttonVisibility_31, value);
            }
        }

        /// <summary>
        /// Brushes for odd slots, chosen by the same rule as the even ones; for example,
        /// _selectedValue 33 selects Background_1 while tab 1 is shown in 32nds mode.
        /// </summary>
        private Brush _background_1;
        public Brush Background_1
        {
            get { return _background_1; }
            set
            {
                SetProperty(ref _background_1, value);
            }
        }

        private Brush _background_3;
        public Brush Background_3
        {
            get { return _background_3; }
            set
            {
                SetProperty(ref _background_3, value);
            }
        }

        private Brush _background_5;
        public Brush Background_5
        {
            get { return _background_5; }
            set
            {
                SetProperty(ref _background_5, value);
            }
        }

        private Brush _background_7;
        public Brush Background_7
        {
            get { return _background_7; }
            set
            {
                SetProperty(ref _background_7, value);
            }
        }

        private Brush _background_9;
        public Brush Background_9
        {
            get { return _background_9; }
            set
            {
                SetProperty(ref _background_9, value);
            }
        }

        private Brush _background_11;
        public Brush Background_11
        {
            get { return _background_11; }
            set
            {
                SetProperty(ref _background_11, value);
            }
        }

        private Brush _background_13;
        public Brush Background_13
        {
            get { return _background_13; }
            set
            {
                SetProperty(ref _background_13, value);
            }
        }

        private Brush _background_15;
        public Brush Background_15
        {
            get { return _background_15; }
            set
            {
                SetProperty(ref _background_15, value);
            }
        }

        private Brush _background_17;
        public Brush Background_17
        {
            get { return _background_17; }
            set
            {
                SetProperty(ref _background_17, value);
            }
        }

        private Brush _background_19;
        public Brush Background_19
        {
            get { return _background_19; }
            set
            {
                SetProperty(ref _background_19, value);
            }
        }

        private Brush _background_21;
        public Brush Background_21
        {
            get { return _background_21; }
            set
            {
                SetProperty(ref _background_21, value);
            }
        }

        private Brush _background_23;
        public Brush Background_23
        {
            get { return _background_23; }
            set
            {
                SetProperty(ref _background_23, value);
            }
        }

        private Brush _background_25;
        public Brush Background_25
        {
            get { return _background_25; }
            set
            {
                SetProperty(ref _background_25, value);
            }
        }

        private Brush _background_27;
        public Brush Background_27
        {
            get { return _background_27; }
            set
            {
                SetProperty(ref _background_27, value);
            }
        }

        private Brush _background_29;
        public Brush Background_29
        {
            get { return _background_29; }
            set
            {
                SetProperty(ref _background_29, value);
            }
        }

        private Brush _background_31;
        public Brush Background_31
        {
            get { return _background_31; }
            set
            {
                SetProperty(ref _background_31, value);
            }
        }

        /// <summary>
        /// Top offset of one button column. UpdateDisplay sets it to 0 or to half of
        /// ButtonRowHeight (25), and always the opposite of TopRowColumn2, so the two columns are
        /// staggered by half a row.
        /// </summary>
        private int _topRowColumn0;
        public int TopRowColumn0
        {
            get { return _topRowColumn0; }
            set
            {
                SetProperty(ref _topRowColumn0, value);
            }
        }

        private int _bottomRowColumn0;
        public int BottomRowColumn0
        {
            get { return _bottomRowColumn0; }
            set
            {
                SetProperty(ref _bottomRowColumn0, value);
            }
        }

        private int _topRowColumn2;
        public int TopRowColumn2
        {
            get { return _topRowColumn2; }
            set
            {
                SetProperty(ref _topRowColumn2, value);
            }
        }

        private int _bottomRowColumn2;
        public int BottomRowColumn2
        {
            get { return _bottomRowColumn2; }
            set
            {
                SetProperty(ref _bottomRowColumn2, value);
            }
        }

        /// <summary>
        /// Set to 50 at the start of every UpdateDisplay. The stagger offsets are derived from it
        /// as 50 / 2 = 25, so it has to be set before them.
        /// </summary>
        private int _buttonRowHeight;
        public int ButtonRowHeight
        {
            get { return _buttonRowHeight; }
            set
            {
                SetProperty(ref _buttonRowHeight, value);
            }
        }

        /// <summary>
        /// Width of each tab header, chosen from the number of visible tabs. If no tab is visible,
        /// no switch case matches and it stays 0.
        /// </summary>
        private int _tabWidth;
        public int TabWidth
        {
            get { return _tabWidth; }
            set
            {
                SetProperty(ref _tabWidth, value);
            }
        }

        /// <summary>
        /// Result handed back through the close handler, in 32nds. It starts as the constructor's
        /// selectedValue, so OK and Cancel return that unchanged; only ButtonClick overwrites it,
        /// just before closing.
        /// </summary>
        private int _selectedData;
        public int SelectedData
        {
            get { return _selectedData; }
            set
            {
                SetProperty(ref _selectedData, value);
            }
        }

        /// <summary>
        /// Collapsed only when exactly one tab is in use, because a single tab leaves nothing to
        /// switch to. Otherwise it is Visible, which is also its value when no tab qualifies.
        /// </summary>
        private Visibility _tabsVisibility;
        public Visibility TabsVisibility
        {
            get { return _tabsVisibility; }
            set
            {
                SetProperty(ref _tabsVisibility, value);
            }
        }

        /// <summary>
        /// 330 when the tab strip is collapsed and 290 when it shows, giving the button page 40
        /// more when there is a single tab.
        /// </summary>
        private int _pageHeight;
        public int PageHeight
        {
            get { return _pageHeight; }
            set
            {
                SetProperty(ref _pageHeight, value);
            }
        }

        #endregion Declarations

        #region Constructor

        /// <summary>
        /// selectedValue, minOption and maxOption are in 32nds of an inch, with tab = value / 32;
        /// closeHandler receives this instance when the dialog closes. The order matters: mode and
        /// range are stored before a tab is selected, because selecting a tab runs UpdateDisplay,
        /// which reads them.
        /// </summary>
        public DropdownFractionalTabsDialogViewModel(string selectionTitle, int selectedValue, E_FractionalControlMinFraction minFraction, int minOption, int maxOption, Action<DropdownFractionalTabsDialogViewModel> closeHandler)
        {
            this.SelectionTitle = selectionTitle;
            // Starts not cancelled; only CancelClick sets it to true.
            this.Cancel = false;
            // CloseCommand is the only route back to the caller. Its delegate calls closeHandler
            // with the captured instance and ignores the command parameter; CloseDialog executes
            // it last.
            CloseCommand = new SimpleCommand
            {
                ExecuteDelegate = o => closeHandler(this)
            };
            // OK ignores the parameter's text, but ToString is called on it, so the view has to
            // supply a non-null command parameter.
            OKCommand = new SimpleCommand
            {
                ExecuteDelegate = o => OKClick(o.ToString())
            };
            // Cancel raises the Cancel flag before closing; SelectedData keeps whatever it holds.
            CancelCommand = new SimpleCommand
            {
                ExecuteDelegate = o => CancelClick()
            };
            // These three are stored before the tab switch below, because its setter calls
            // UpdateDisplay at once and UpdateDisplay reads all three.
            _minFraction = minFraction;
            _minOption = minOption;
            _maxOption = maxOption;
            // Integer division gives the whole inch: 70 / 32 = 2, so the dialog opens on tab 2. A
            // value of 256 or more gives 8 or more, which matches no case below, so no tab flag is
            // set while _selectedTab keeps that number.
            _selectedTab = selectedValue / 32;
            // Setting the flag through its property runs the setter, which reassigns the same tab
            // index and calls UpdateDisplay.
            switch (_selectedTab)
            {
                case 0:
                    Tab0Selected = true;
                    break;
                case 1:
                    Tab1Selected = true;
                    break;
                case 2:
                    Tab2Selected = true;
                    break;
                case 3:
                    Tab3Selected = true;
                    break;
                case 4:
                    Tab4Selected = true;
                    break;
                case 5:
                    Tab5Selected = true;
                    break;
                case 6:
                    Tab6Selected = true;
                    break;
                case 7:
                    Tab7Selected = true;
                    break;
            }

            // Assigned only after the tab setter has already run UpdateDisplay with _selectedValue
            // still 0, so the highlight computed then marks value 0 instead. The UpdateDisplay
            // call at the end of the constructor recomputes it with this value.
            _selectedValue = selectedValue;
            // SelectedData starts as the opening value, so OK or Cancel hand it back unchanged.
            SelectedData = selectedValue;
            // Builds the 32 slot commands. UpdateDisplay does not read them, so creating them
            // after the first display pass does not change its result.
            IntializeCommands();

            // Counts visible tabs; the count sizes the tab strip and page below.
            int tabsInUse = 0;
            // Tab n shows when the inclusive range [minOption, maxOption] overlaps 32n to 32n +
            // 31, tested as minOption < 32(n + 1) and maxOption >= 32n. Example: minOption 20 and
            // maxOption 70 show tabs 0, 1 and 2 (70 >= 64) but not tab 3 (70 < 96), so tabsInUse
            // becomes 3.
            if (minOption < 32 && maxOption >= 0) { Tab0Visibility = Visibility.Visible; Tab0Header = "0\""; tabsInUse++; }
            if (minOption < 64 && maxOption >= 32) { Tab1Visibility = Visibility.Visible; Tab1Header = "1\""; tabsInUse++; }
            if (minOption < 96 && maxOption >= 64) { Tab2Visibility = Visibility.Visible; Tab2Header = "2\""; tabsInUse++; }
            if (minOption < 128 && maxOption >= 96) { Tab3Visibility = Visibility.Visible; Tab3Header = "3\""; tabsInUse++; }
            if (minOption < 160 && maxOption >= 128) { Tab4Visibility = Visibility.Visible; Tab4Header = "4\""; tabsInUse++; }
            if (minOption < 192 && maxOption >= 160) { Tab5Visibility = Visibility.Visible; Tab5Header = "5\""; tabsInUse++; }
            if (minOption < 224 && maxOption >= 192) { Tab6Visibility = Visibility.Visible; Tab6Header = "6\""; tabsInUse++; }
            // Tab 7 is the last. A range lying entirely at or above 256 passes no test and leaves
            // tabsInUse at 0.
            if (minOption < 256 && maxOption >= 224) { Tab7Visibility = Visibility.Visible; Tab7Header = "7\""; tabsInUse++; }
            // Tab width shrinks as more tabs share the strip: 365 for one or two tabs, then 240,
            // 180, 145, 120, 102, and 88 for eight. With 0 tabs no case matches, and TabWidth,
            // TabsVisibility and PageHeight keep their defaults (0, Visible, 0).
            switch (tabsInUse)
            {
                // A single tab hides the strip and gives the page the taller 330 height.
                case 1:
                    TabWidth = 365;
                    TabsVisibility = Visibility.Collapsed;
                    PageHeight = 330;
                    break;
                // Two tabs keep the single-tab width but show the strip at the shorter page
                // height.
                case 2:
                    TabWidth = 365;
                    TabsVisibility = Visibility.Visible;
                    PageHeight = 290;
                    break;
                // From three tabs on the page height stays 290 and only the width changes.
                case 3:
                    TabWidth = 240;
                    TabsVisibility = Visibility.Visible;
                    PageHeight = 290;
                    break;
                case 4:
                    TabWidth = 180;
                    TabsVisibility = Visibility.Visible;
                    PageHeight = 290;
                    break;
                case 5:
                    TabWidth = 145;
                    TabsVisibility = Visibility.Visible;
                    PageHeight = 290;
                    break;
                case 6:
                    TabWidth = 120;
                    TabsVisibility = Visibility.Visible;
                    PageHeight = 290;
                    break;
                case 7:
                    TabWidth = 102;
                    TabsVisibility = Visibility.Visible;
                    PageHeight = 290;
                    break;
                case 8:
                    TabWidth = 88;
                    TabsVisibility = Visibility.Visible;
                    PageHeight = 290;
                    break;
            }
            
            // Second display pass, now with _selectedValue set, so the opening value's slot gets
            // the selected brush. Example: selectedValue 70 in 32nds mode highlights slot 6 on tab
            // 2, since 70 % 32 = 6.
            UpdateDisplay();

            // Button height and font size are the same in every mode and tab.
            ButtonHeight = 43;
            ButtonFontSize = 20;
        }

        #endregion Constructor

        #region Button Commands

        /// <summary>
        /// Assigned once in the constructor; the private setters mean only this class sets them.
        /// </summary>
        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Command_n belongs to slot n, alongside Text_n, Background_n and ButtonVisibility_n.
        /// IntializeCommands fills all 32, even and odd.
        /// </summary>
        public ICommand Command_0 { get; private set; }

        public ICommand Command_2 { get; private set; }

        public ICommand Command_4 { get; private set; }

        public ICommand Command_6 { get; private set; }

        public ICommand Command_8 { get; private set; }

        public ICommand Command_10 { get; private set; }

        public ICommand Command_12 { get; private set; }

        public ICommand Command_14 { get; private set; }

        public ICommand Command_16 { get; private set; }

        public ICommand Command_18 { get; private set; }

        public ICommand Command_20 { get; private set; }

        public ICommand Command_22 { get; private set; }

        public ICommand Command_24 { get; private set; }

        public ICommand Command_26 { get; private set; }

        public ICommand Command_28 { get; private set; }

        public ICommand Command_30 { get; private set; }

        /// <summary>
        /// Odd-slot commands, created in the same method as the even ones and routed to the same
        /// ButtonClick.
        /// </summary>
        public ICommand Command_1 { get; private set; }

        public ICommand Command_3 { get; private set; }

        public ICommand Command_5 { get; private set; }

        public ICommand Command_7 { get; private set; }

        public ICommand Command_9 { get; private set; }

        public ICommand Command_11 { get; private set; }

        public ICommand Command_13 { get; private set; }

        public ICommand Command_15 { get; private set; }

        public ICommand Command_17 { get; private set; }

        public ICommand Command_19 { get; private set; }

        public ICommand Command_21 { get; private set; }

        public ICommand Command_23 { get; private set; }

        public ICommand Command_25 { get; private set; }

        public ICommand Command_27 { get; private set; }

        public ICommand Command_29 { get; private set; }

        public ICommand Command_31 { get; private set; }

        /// <summary>
        /// Creates one command per slot, each closing over its fixed slot index, so the index
        /// ButtonClick receives matches the suffix of the command's name. The index is a position,
        /// not a value: ButtonClick scales it by the mode's multiplier.
        /// </summary>
        private void IntializeCommands()
        {
            // Slot 0 always yields the whole inch of the selected tab, since 0 times any
            // multiplier is 0.
            Command_0 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(0)
            };
            Command_2 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(2)
            };
            Command_4 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(4)
            };
            Command_6 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(6)
            };
            Command_8 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(8)
            };
            Command_10 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(10)
            };
            Command_12 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(12)
            };
            Command_14 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(14)
            };
            Command_16 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(16)
            };
            Command_18 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(18)
            };
            Command_20 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(20)
            };
            Command_22 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(22)
            };
            Command_24 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(24)
            };
            Command_26 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(26)
            };
            Command_28 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(28)
            };
            Command_30 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(30)
            };
            // Odd indices reach ButtonClick unchanged, where they become the finest fraction of
            // the current mode.
            Command_1 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(1)
            };
            Command_3 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(3)
            };
            Command_5 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(5)
            };
            Command_7 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(7)
            };
            Command_9 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(9)
            };
            Command_11 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(11)
            };
            Command_13 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(13)
            };
            Command_15 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(15)
            };
            Command_17 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(17)
            };
            Command_19 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(19)
            };
            Command_21 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(21)
            };
            Command_23 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(23)
            };
            Command_25 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(25)
            };
            Command_27 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(27)
            };
            Command_29 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(29)
            };
            Command_31 = new SimpleCommand
            {
                ExecuteDelegate = o => ButtonClick(31)
            };
        }

        /// <summary>
        /// Turns a slot index into a value in 32nds, stores it in SelectedData and closes at once;
        /// _selectedValue and the highlight are not updated, since the dialog is closing.
        /// </summary>
        private void ButtonClick(int button)
        {
            // The multiplier is 32 divided by the mode's denominator: 1, 2, 4 or 8. Example in
            // 16ths mode on tab 2, slot 5: 2 * 32 + 5 * 2 = 74, the value UpdateDisplay labels 2
            // 5/16". A mode outside these four cases leaves SelectedData unchanged but still
            // closes.
            switch (_minFraction)
            {
                // 32nds: slot index equals the offset, so tab 0, slot 31 gives 31, labelled
                // 31/32".
                case E_FractionalControlMinFraction._32nds:
                    SelectedData = (_selectedTab * 32) + button;
                    break;
                // 16ths: tab 1, slot 8 gives 32 + 16 = 48, labelled 1 1/2".
                case E_FractionalControlMinFraction._16ths:
                    SelectedData = (_selectedTab * 32) + (button * 2);
                    break;
                // 8ths: tab 1, slot 3 gives 32 + 12 = 44, labelled 1 3/8".
                case E_FractionalControlMinFraction._8ths:
                    SelectedData = (_selectedTab * 32) + (button * 4);
                    break;
                // 4ths: tab 0, slot 1 gives 8 (1/4"); slot 3 gives 24 (3/4").
                case E_FractionalControlMinFraction._4ths:
                    SelectedData = (_selectedTab * 32) + (button * 8);
                    break;
            }            
            // Cleared before CloseDialog so the close handler reads a confirmed choice.
            Cancel = false;
            CloseDialog();
        }

        #endregion Button Commands

        #region Methods

        /// <summary>
        /// Recomputes every slot property for the current _selectedTab and _minFraction: labels,
        /// column stagger, visibility, highlight brush and even-slot widths. Each mode's block has
        /// the same shape. A slot's value in 32nds is _selectedTab * 32 plus the slot index times
        /// the mode multiplier, and that value drives both the range test and the highlight test.
        /// It reads _minOption, _maxOption and _selectedValue, so those must be set before it runs.
        /// </summary>
        private void UpdateDisplay()
        {
            // Reset on each pass, before the stagger offsets below are derived from it as 50 / 2 =
            // 25.
            ButtonRowHeight = 50;
            // A mode outside the four cases matches nothing and leaves every slot property as it
            // was, apart from ButtonRowHeight.
            switch (_minFraction)
            {
                // 32nds: all 32 slots are used, and slot k lies exactly k/32 of an inch past the
                // whole inch.
                case E_FractionalControlMinFraction._32nds:
                    // Tab 0 labels show only the fraction; higher tabs prefix the whole inch, so
                    // on tab 2 slot 8 reads 2 1/4".
                    if (_selectedTab > 0)
                    {
                        Text_0 = _selectedTab.ToString() + "\"";
                        Text_2 = _selectedTab.ToString() + " 1/16\"";
                        Text_4 = _selectedTab.ToString() + " 1/8\"";
                        Text_6 = _selectedTab.ToString() + " 3/16\"";
                        Text_8 = _selectedTab.ToString() + " 1/4\"";
                        Text_10 = _selectedTab.ToString() + " 5/16\"";
                        Text_12 = _selectedTab.ToString() + " 3/8\"";
                        Text_14 = _selectedTab.ToString() + " 7/16\"";
                        Text_16 = _selectedTab.ToString() + " 1/2\"";
                        Text_18 = _selectedTab.ToString() + " 9/16\"";
                        Text_20 = _selectedTab.ToString() + " 5/8\"";
                        Text_22 = _selectedTab.ToString() + " 11/16\"";
                        Text_24 = _selectedTab.ToString() + " 3/4\"";
                        Text_26 = _selectedTab.ToString() + " 13/16\"";
                        Text_28 = _selectedTab.ToString() + " 7/8\"";
                        Text_30 = _selectedTab.ToString() + " 15/16\"";

                        // Odd slots are the odd 32nds, which do not reduce.
                        Text_1 = _selectedTab.ToString() + " 1/32\"";
                        Text_3 = _selectedTab.ToString() + " 3/32\"";
                        Text_5 = _selectedTab.ToString() + " 5/32\"";
                        Text_7 = _selectedTab.ToString() + " 7/32\"";
                        Text_9 = _selectedTab.ToString() + " 9/32\"";
                        Text_11 = _selectedTab.ToString() + " 11/32\"";
                        Text_13 = _selectedTab.ToString() + " 13/32\"";
                        Text_15 = _selectedTab.ToString() + " 15/32\"";
                        Text_17 = _selectedTab.ToString() + " 17/32\"";
                        Text_19 = _selectedTab.ToString() + " 19/32\"";
                        Text_21 = _selectedTab.ToString() + " 21/32\"";
                        Text_23 = _selectedTab.ToString() + " 23/32\"";
                        Text_25 = _selectedTab.ToString() + " 25/32\"";
                        Text_27 = _selectedTab.ToString() + " 27/32\"";
                        Text_29 = _selectedTab.ToString() + " 29/32\"";
                        Text_31 = _selectedTab.ToString() + " 31/32\"";
                    }
                    else
                    {
                        // With no whole-inch prefix, slot 0 needs its own label for the zero
                        // value.
                        Text_0 = "0\"";
                        Text_2 = "1/16\"";
                        Text_4 = "1/8\"";
                        Text_6 = "3/16\"";
                        Text_8 = "1/4\"";
                        Text_10 = "5/16\"";
                        Text_12 = "3/8\"";
                        Text_14 = "7/16\"";
                        Text_16 = "1/2\"";
                        Text_18 = "9/16\"";
                        Text_20 = "5/8\"";
                        Text_22 = "11/16\"";
                        Text_24 = "3/4\"";
                        Text_26 = "13/16\"";
                        Text_28 = "7/8\"";
                        Text_30 = "15/16\"";

                        Text_1 = "1/32\"";
                        Text_3 = "3/32\"";
                        Text_5 = "5/32\"";
                        Text_7 = "7/32\"";
                        Text_9 = "9/32\"";
                        Text_11 = "11/32\"";
                        Text_13 = "13/32\"";
                        Text_15 = "15/32\"";
                        Text_17 = "17/32\"";
                        Text_19 = "19/32\"";
                        Text_21 = "21/32\"";
                        Text_23 = "23/32\"";
                        Text_25 = "25/32\"";
                        Text_27 = "27/32\"";
                        Text_29 = "29/32\"";
                        Text_31 = "31/32\"";
                    }

                    // Stagger rule: it adapts only when _minOption lies inside the selected tab.
                    // An odd _minOption, whose slot is odd, puts the half-row offset on
                    // TopRowColumn0; an even one puts it on TopRowColumn2. Example: _minOption 37
                    // on tab 1 gives TopRowColumn0 = 25 and TopRowColumn2 = 0.
                    if (_minOption < 32 && _selectedTab == 0)
                    {
                        if (_minOption % 2 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 32 && _minOption < 64 && _selectedTab == 1)
                    {
                        // Same test for tab 1 (32 to 63). Testing parity on the full value gives
                        // the same answer as on the offset, because 32 is even.
                        if (_minOption % 2 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 64 && _minOption < 96 && _selectedTab == 2)
                    {
                        if (_minOption % 2 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 96 && _minOption < 128 && _selectedTab == 3)
                    {
                        if (_minOption % 2 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 128 && _minOption < 160 && _selectedTab == 4)
                    {
                        if (_minOption % 2 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 160 && _minOption < 192 && _selectedTab == 5)
                    {
                        if (_minOption % 2 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else
                    {
                        // Every other combination, including _minOption in a tab other than the
                        // one shown or a selected tab of 6 or 7, uses offsets 0 and 25.
                        TopRowColumn0 = 0;
                        TopRowColumn2 = ButtonRowHeight / 2;
                    }

                    // A slot is visible only if its value in 32nds lies in [_minOption,
                    // _maxOption]. Example: tab 1 with _minOption 40 and _maxOption 50 shows slots
                    // 8 to 18 (values 40 to 50) and collapses the rest.
                    ButtonVisibility_0 = ((_selectedTab * 32) >= _minOption && (_selectedTab * 32) <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_2 = ((_selectedTab * 32) + 2 >= _minOption && (_selectedTab * 32) + 2 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_4 = ((_selectedTab * 32) + 4 >= _minOption && (_selectedTab * 32) + 4 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_6 = ((_selectedTab * 32) + 6 >= _minOption && (_selectedTab * 32) + 6 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_8 = ((_selectedTab * 32) + 8 >= _minOption && (_selectedTab * 32) + 8 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_10 = ((_selectedTab * 32) + 10 >= _minOption && (_selectedTab * 32) + 10 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_12 = ((_selectedTab * 32) + 12 >= _minOption && (_selectedTab * 32) + 12 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_14 = ((_selectedTab * 32) + 14 >= _minOption && (_selectedTab * 32) + 14 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_16 = ((_selectedTab * 32) + 16 >= _minOption && (_selectedTab * 32) + 16 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_18 = ((_selectedTab * 32) + 18 >= _minOption && (_selectedTab * 32) + 18 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_20 = ((_selectedTab * 32) + 20 >= _minOption && (_selectedTab * 32) + 20 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_22 = ((_selectedTab * 32) + 22 >= _minOption && (_selectedTab * 32) + 22 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_24 = ((_selectedTab * 32) + 24 >= _minOption && (_selectedTab * 32) + 24 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_26 = ((_selectedTab * 32) + 26 >= _minOption && (_selectedTab * 32) + 26 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_28 = ((_selectedTab * 32) + 28 >= _minOption && (_selectedTab * 32) + 28 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_30 = ((_selectedTab * 32) + 30 >= _minOption && (_selectedTab * 32) + 30 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // Odd slots use the same inclusive test, with the offset equal to the slot
                    // index.
                    ButtonVisibility_1 = ((_selectedTab * 32) + 1 >= _minOption && (_selectedTab * 32) + 1 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_3 = ((_selectedTab * 32) + 3 >= _minOption && (_selectedTab * 32) + 3 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_5 = ((_selectedTab * 32) + 5 >= _minOption && (_selectedTab * 32) + 5 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_7 = ((_selectedTab * 32) + 7 >= _minOption && (_selectedTab * 32) + 7 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_9 = ((_selectedTab * 32) + 9 >= _minOption && (_selectedTab * 32) + 9 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_11 = ((_selectedTab * 32) + 11 >= _minOption && (_selectedTab * 32) + 11 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_13 = ((_selectedTab * 32) + 13 >= _minOption && (_selectedTab * 32) + 13 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_15 = ((_selectedTab * 32) + 15 >= _minOption && (_selectedTab * 32) + 15 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_17 = ((_selectedTab * 32) + 17 >= _minOption && (_selectedTab * 32) + 17 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_19 = ((_selectedTab * 32) + 19 >= _minOption && (_selectedTab * 32) + 19 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_21 = ((_selectedTab * 32) + 21 >= _minOption && (_selectedTab * 32) + 21 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_23 = ((_selectedTab * 32) + 23 >= _minOption && (_selectedTab * 32) + 23 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_25 = ((_selectedTab * 32) + 25 >= _minOption && (_selectedTab * 32) + 25 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_27 = ((_selectedTab * 32) + 27 >= _minOption && (_selectedTab * 32) + 27 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_29 = ((_selectedTab * 32) + 29 >= _minOption && (_selectedTab * 32) + 29 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_31 = ((_selectedTab * 32) + 31 >= _minOption && (_selectedTab * 32) + 31 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // The highlight needs both parts of _selectedValue to match: its whole inch
                    // must be the shown tab, and its remainder must be the slot's offset. Example:
                    // _selectedValue 70 gives 70 / 32 = 2 and 70 % 32 = 6, so only Background_6 is
                    // selected, and only while tab 2 is shown.
                    Background_0 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 0)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_2 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 2)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_4 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 4)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_6 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 6)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_8 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 8)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_10 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 10)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_12 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 12)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_14 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 14)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_16 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 16)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_18 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 18)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_20 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 20)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_22 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 22)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_24 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 24)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_26 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 26)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_28 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 28)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_30 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 30)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    // Odd slots match odd remainders the same way.
                    Background_1 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 1)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_3 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 3)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_5 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 5)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_7 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 7)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_9 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 9)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_11 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 11)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_13 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 13)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_15 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 15)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_17 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 17)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_19 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 19)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_21 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 21)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_23 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 23)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_25 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 25)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_27 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 27)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_29 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 29)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_31 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 31)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    // Even-slot widths follow the size of the mark: whole inch 500, the half (slot
                    // 16) 412, quarters (slots 8 and 24) 325, eighths 237 and sixteenths 150. Odd
                    // slots have no width property.
                    ButtonWidth_0 = 500;
                    ButtonWidth_2 = _32ndLevel4;
                    ButtonWidth_4 = _32ndLevel3;
                    ButtonWidth_6 = _32ndLevel4;
                    ButtonWidth_8 = _32ndLevel2;
                    ButtonWidth_10 = _32ndLevel4;
                    ButtonWidth_12 = _32ndLevel3;
                    ButtonWidth_14 = _32ndLevel4;
                    ButtonWidth_16 = _32ndLevel1;
                    ButtonWidth_18 = _32ndLevel4;
                    ButtonWidth_20 = _32ndLevel3;
                    ButtonWidth_22 = _32ndLevel4;
                    ButtonWidth_24 = _32ndLevel2;
                    ButtonWidth_26 = _32ndLevel4;
                    ButtonWidth_28 = _32ndLevel3;
                    ButtonWidth_30 = _32ndLevel4;
                    break;
                // 16ths: 16 slots are used. Slot k is k/16 of an inch and sits at 2k in 32nds, so
                // slot 5 has offset 10.
                case E_FractionalControlMinFraction._16ths:
                    // Labels are written only for slots 0 to 15; slots 16 to 31 are collapsed
                    // below.
                    if (_selectedTab > 0)
                    {
                        Text_0 = _selectedTab.ToString() + "\"";
                        Text_2 = _selectedTab.ToString() + " 1/8\"";
                        Text_4 = _selectedTab.ToString() + " 1/4\"";
                        Text_6 = _selectedTab.ToString() + " 3/8\"";
                        Text_8 = _selectedTab.ToString() + " 1/2\"";
                        Text_10 = _selectedTab.ToString() + " 5/8\"";
                        Text_12 = _selectedTab.ToString() + " 3/4\"";
                        Text_14 = _selectedTab.ToString() + " 7/8\"";

                        // Odd slots carry the odd 16ths.
                        Text_1 = _selectedTab.ToString() + " 1/16\"";
                        Text_3 = _selectedTab.ToString() + " 3/16\"";
                        Text_5 = _selectedTab.ToString() + " 5/16\"";
                        Text_7 = _selectedTab.ToString() + " 7/16\"";
                        Text_9 = _selectedTab.ToString() + " 9/16\"";
                        Text_11 = _selectedTab.ToString() + " 11/16\"";
                        Text_13 = _selectedTab.ToString() + " 13/16\"";
                        Text_15 = _selectedTab.ToString() + " 15/16\"";
                    }
                    else
                    {
                        // Tab 0 labels again drop the whole-inch prefix.
                        Text_0 = "0\"";
                        Text_2 = "1/8\"";
                        Text_4 = "1/4\"";
                        Text_6 = "3/8\"";
                        Text_8 = "1/2\"";
                        Text_10 = "5/8\"";
                        Text_12 = "3/4\"";
                        Text_14 = "7/8\"";

                        Text_1 = "1/16\"";
                        Text_3 = "3/16\"";
                        Text_5 = "5/16\"";
                        Text_7 = "7/16\"";
                        Text_9 = "9/16\"";
                        Text_11 = "11/16\"";
                        Text_13 = "13/16\"";
                        Text_15 = "15/16\"";
                    }

                    // The stagger test uses % 4 here. A 16th at slot k sits at 2k, which is a
                    // multiple of 4 exactly when k is even. Example: _minOption 34 is slot 1 of
                    // tab 1, and 34 % 4 = 2 moves the offset to TopRowColumn0.
                    if (_minOption < 32 && _selectedTab == 0)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 32 && _minOption < 64 && _selectedTab == 1)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 64 && _minOption < 96 && _selectedTab == 2)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 96 && _minOption < 128 && _selectedTab == 3)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 128 && _minOption < 160 && _selectedTab == 4)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 160 && _minOption < 192 && _selectedTab == 5)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else
                    {
                        TopRowColumn0 = 0;
                        TopRowColumn2 = ButtonRowHeight / 2;
                    }

                    // Slot k is tested at offset 2k: slot 2 at +4, slot 14 at +28.
                    ButtonVisibility_0 = ((_selectedTab * 32) >= _minOption && (_selectedTab * 32) <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_2 = ((_selectedTab * 32) + 4 >= _minOption && (_selectedTab * 32) + 4 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_4 = ((_selectedTab * 32) + 8 >= _minOption && (_selectedTab * 32) + 8 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_6 = ((_selectedTab * 32) + 12 >= _minOption && (_selectedTab * 32) + 12 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_8 = ((_selectedTab * 32) + 16 >= _minOption && (_selectedTab * 32) + 16 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_10 = ((_selectedTab * 32) + 20 >= _minOption && (_selectedTab * 32) + 20 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_12 = ((_selectedTab * 32) + 24 >= _minOption && (_selectedTab * 32) + 24 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_14 = ((_selectedTab * 32) + 28 >= _minOption && (_selectedTab * 32) + 28 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // Slots 16 to 30 are collapsed explicitly, because slot visibility starts as
                    // Visible.
                    ButtonVisibility_16 = Visibility.Collapsed;
                    ButtonVisibility_18 = Visibility.Collapsed;
                    ButtonVisibility_20 = Visibility.Collapsed;
                    ButtonVisibility_22 = Visibility.Collapsed;
                    ButtonVisibility_24 = Visibility.Collapsed;
                    ButtonVisibility_26 = Visibility.Collapsed;
                    ButtonVisibility_28 = Visibility.Collapsed;
                    ButtonVisibility_30 = Visibility.Collapsed;

                    // Odd slot k sits at 2k: slot 1 at +2, slot 15 at +30.
                    ButtonVisibility_1 = ((_selectedTab * 32) + 2 >= _minOption && (_selectedTab * 32) + 2 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_3 = ((_selectedTab * 32) + 6 >= _minOption && (_selectedTab * 32) + 6 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_5 = ((_selectedTab * 32) + 10 >= _minOption && (_selectedTab * 32) + 10 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_7 = ((_selectedTab * 32) + 14 >= _minOption && (_selectedTab * 32) + 14 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_9 = ((_selectedTab * 32) + 18 >= _minOption && (_selectedTab * 32) + 18 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_11 = ((_selectedTab * 32) + 22 >= _minOption && (_selectedTab * 32) + 22 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_13 = ((_selectedTab * 32) + 26 >= _minOption && (_selectedTab * 32) + 26 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_15 = ((_selectedTab * 32) + 30 >= _minOption && (_selectedTab * 32) + 30 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // Odd slots 17 to 31 are collapsed for the same reason.
                    ButtonVisibility_17 = Visibility.Collapsed;
                    ButtonVisibility_19 = Visibility.Collapsed;
                    ButtonVisibility_21 = Visibility.Collapsed;
                    ButtonVisibility_23 = Visibility.Collapsed;
                    ButtonVisibility_25 = Visibility.Collapsed;
                    ButtonVisibility_27 = Visibility.Collapsed;
                    ButtonVisibility_29 = Visibility.Collapsed;
                    ButtonVisibility_31 = Visibility.Collapsed;

                    // The remainder is compared with 2k, so a _selectedValue with an odd remainder
                    // (not on a 16th) highlights no slot.
                    Background_0 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 0)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_2 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 4)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_4 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 8)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_6 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 12)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_8 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 16)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_10 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 20)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_12 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 24)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_14 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 28)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    Background_1 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 2)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_3 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 6)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_5 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 10)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_7 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 14)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_9 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 18)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_11 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 22)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_13 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 26)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_15 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 30)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    // Widths: whole inch 500, the half (slot 8) 383, quarters (slots 4 and 12)
                    // 267, eighths 150. Widths for slots 16 to 30 are not written, because those
                    // slots are hidden.
                    ButtonWidth_0 = 500;
                    ButtonWidth_2 = _16thLevel3;
                    ButtonWidth_4 = _16thLevel2;
                    ButtonWidth_6 = _16thLevel3;
                    ButtonWidth_8 = _16thLevel1;
                    ButtonWidth_10 = _16thLevel3;
                    ButtonWidth_12 = _16thLevel2;
                    ButtonWidth_14 = _16thLevel3;
                    break;
                // 8ths: 8 slots are used. Slot k is k/8 and sits at 4k in 32nds.
                case E_FractionalControlMinFraction._8ths:
                    if (_selectedTab > 0)
                    {
                        // On tab 3, for example, slot 4 reads 3 1/2" and yields 96 + 16 = 112.
                        Text_0 = _selectedTab.ToString() + "\"";
                        Text_2 = _selectedTab.ToString() + " 1/4\"";
                        Text_4 = _selectedTab.ToString() + " 1/2\"";
                        Text_6 = _selectedTab.ToString() + " 3/4\"";

                        Text_1 = _selectedTab.ToString() + " 1/8\"";
                        Text_3 = _selectedTab.ToString() + " 3/8\"";
                        Text_5 = _selectedTab.ToString() + " 5/8\"";
                        Text_7 = _selectedTab.ToString() + " 7/8\"";

                    }
                    else
                    {
                        Text_0 = "0\"";
                        Text_2 = "1/4\"";
                        Text_4 = "1/2\"";
                        Text_6 = "3/4\"";

                        Text_1 = "1/8\"";
                        Text_3 = "3/8\"";
                        Text_5 = "5/8\"";
                        Text_7 = "7/8\"";
                    }

                    if (_minOption < 32 && _selectedTab == 0)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 32 && _minOption < 64 && _selectedTab == 1)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 64 && _minOption < 96 && _selectedTab == 2)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 96 && _minOption < 128 && _selectedTab == 3)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 128 && _minOption < 160 && _selectedTab == 4)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 160 && _minOption < 192 && _selectedTab == 5)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else
                    {
                        TopRowColumn0 = 0;
                        TopRowColumn2 = ButtonRowHeight / 2;
                    }

                    // Slot k is tested at offset 4k: slots 0, 2, 4 and 6 at +0, +8, +16 and +24.
                    ButtonVisibility_0 = ((_selectedTab * 32) >= _minOption && (_selectedTab * 32) <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_2 = ((_selectedTab * 32) + 8 >= _minOption && (_selectedTab * 32) + 8 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_4 = ((_selectedTab * 32) + 16 >= _minOption && (_selectedTab * 32) + 16 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_6 = ((_selectedTab * 32) + 24 >= _minOption && (_selectedTab * 32) + 24 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // Even slots 8 to 30 are collapsed; they are not part of this mode.
                    ButtonVisibility_8 = Visibility.Collapsed;
                    ButtonVisibility_10 = Visibility.Collapsed;
                    ButtonVisibility_12 = Visibility.Collapsed;
                    ButtonVisibility_14 = Visibility.Collapsed;
                    ButtonVisibility_16 = Visibility.Collapsed;
                    ButtonVisibility_18 = Visibility.Collapsed;
                    ButtonVisibility_20 = Visibility.Collapsed;
                    ButtonVisibility_22 = Visibility.Collapsed;
                    ButtonVisibility_24 = Visibility.Collapsed;
                    ButtonVisibility_26 = Visibility.Collapsed;
                    ButtonVisibility_28 = Visibility.Collapsed;
                    ButtonVisibility_30 = Visibility.Collapsed;

                    // Odd slots 1, 3, 5 and 7 sit at +4, +12, +20 and +28, the odd eighths.
                    ButtonVisibility_1 = ((_selectedTab * 32) + 4 >= _minOption && (_selectedTab * 32) + 4 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_3 = ((_selectedTab * 32) + 12 >= _minOption && (_selectedTab * 32) + 12 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_5 = ((_selectedTab * 32) + 20 >= _minOption && (_selectedTab * 32) + 20 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_7 = ((_selectedTab * 32) + 28 >= _minOption && (_selectedTab * 32) + 28 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // Odd slots 9 to 31 are collapsed likewise.
                    ButtonVisibility_9 = Visibility.Collapsed;
                    ButtonVisibility_11 = Visibility.Collapsed;
                    ButtonVisibility_13 = Visibility.Collapsed;
                    ButtonVisibility_15 = Visibility.Collapsed;
                    ButtonVisibility_17 = Visibility.Collapsed;
                    ButtonVisibility_19 = Visibility.Collapsed;
                    ButtonVisibility_21 = Visibility.Collapsed;
                    ButtonVisibility_23 = Visibility.Collapsed;
                    ButtonVisibility_25 = Visibility.Collapsed;
                    ButtonVisibility_27 = Visibility.Collapsed;
                    ButtonVisibility_29 = Visibility.Collapsed;
                    ButtonVisibility_31 = Visibility.Collapsed;

                    // Only remainders that are multiples of 4 can be highlighted in this mode.
                    Background_0 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 0)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_2 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 8)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_4 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 16)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_6 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 24)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    Background_1 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 4)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_3 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 12)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_5 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 20)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_7 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 28)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    // Whole inch 500, the half (slot 4) 325, the quarters (slots 2 and 6) 150.
                    ButtonWidth_0 = 500;
                    ButtonWidth_2 = _8thLevel2;
                    ButtonWidth_4 = _8thLevel1;
                    ButtonWidth_6 = _8thLevel2;
                    break;
                // 4ths: 4 slots are used. Slot k is k/4 and sits at 8k in 32nds.
                case E_FractionalControlMinFraction._4ths:
                    if (_selectedTab > 0)
                    {
                        // On tab 3, for example, slot 2 reads 3 1/2" and yields 96 + 16 = 112.
                        Text_0 = _selectedTab.ToString() + "\"";
                        Text_2 = _selectedTab.ToString() + " 1/2\"";

                        Text_1 = _selectedTab.ToString() + " 1/4\"";
                        Text_3 = _selectedTab.ToString() + " 3/4\"";
                    }
                    else
                    {
                        Text_0 = "0\"";
                        Text_2 = "1/2\"";

                        Text_1 = "1/4\"";
                        Text_3 = "3/4\"";
                    }

                    if (_minOption < 32 && _selectedTab == 0)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 32 && _minOption < 64 && _selectedTab == 1)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 64 && _minOption < 96 && _selectedTab == 2)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 96 && _minOption < 128 && _selectedTab == 3)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 128 && _minOption < 160 && _selectedTab == 4)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else if (_minOption >= 160 && _minOption < 192 && _selectedTab == 5)
                    {
                        if (_minOption % 4 == 0)
                        {
                            TopRowColumn0 = 0;
                            TopRowColumn2 = ButtonRowHeight / 2;
                        }
                        else
                        {
                            TopRowColumn0 = ButtonRowHeight / 2;
                            TopRowColumn2 = 0;
                        }
                    }
                    else
                    {
                        TopRowColumn0 = 0;
                        TopRowColumn2 = ButtonRowHeight / 2;
                    }

                    // Slot 0 is tested at +0 and slot 2 at +16, the half.
                    ButtonVisibility_0 = ((_selectedTab * 32) >= _minOption && (_selectedTab * 32) <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_2 = ((_selectedTab * 32) + 16 >= _minOption && (_selectedTab * 32) + 16 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // All even slots from 4 upward are collapsed.
                    ButtonVisibility_4 = Visibility.Collapsed;
                    ButtonVisibility_6 = Visibility.Collapsed;
                    ButtonVisibility_8 = Visibility.Collapsed;
                    ButtonVisibility_10 = Visibility.Collapsed;
                    ButtonVisibility_12 = Visibility.Collapsed;
                    ButtonVisibility_14 = Visibility.Collapsed;
                    ButtonVisibility_16 = Visibility.Collapsed;
                    ButtonVisibility_18 = Visibility.Collapsed;
                    ButtonVisibility_20 = Visibility.Collapsed;
                    ButtonVisibility_22 = Visibility.Collapsed;
                    ButtonVisibility_24 = Visibility.Collapsed;
                    ButtonVisibility_26 = Visibility.Collapsed;
                    ButtonVisibility_28 = Visibility.Collapsed;
                    ButtonVisibility_30 = Visibility.Collapsed;

                    // Odd slots 1 and 3 sit at +8 and +24, the quarter and three-quarter marks.
                    ButtonVisibility_1 = ((_selectedTab * 32) + 8 >= _minOption && (_selectedTab * 32) + 8 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;
                    ButtonVisibility_3 = ((_selectedTab * 32) + 24 >= _minOption && (_selectedTab * 32) + 24 <= _maxOption) ? Visibility.Visible : Visibility.Collapsed;

                    // Odd slots from 5 upward are collapsed.
                    ButtonVisibility_5 = Visibility.Collapsed;
                    ButtonVisibility_7 = Visibility.Collapsed;
                    ButtonVisibility_9 = Visibility.Collapsed;
                    ButtonVisibility_11 = Visibility.Collapsed;
                    ButtonVisibility_13 = Visibility.Collapsed;
                    ButtonVisibility_15 = Visibility.Collapsed;
                    ButtonVisibility_17 = Visibility.Collapsed;
                    ButtonVisibility_19 = Visibility.Collapsed;
                    ButtonVisibility_21 = Visibility.Collapsed;
                    ButtonVisibility_23 = Visibility.Collapsed;
                    ButtonVisibility_25 = Visibility.Collapsed;
                    ButtonVisibility_27 = Visibility.Collapsed;
                    ButtonVisibility_29 = Visibility.Collapsed;
                    ButtonVisibility_31 = Visibility.Collapsed;

                    // Only remainders 0, 8, 16 and 24 can be highlighted here.
                    Background_0 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 0)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_2 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 16)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    Background_1 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 8)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;
                    Background_3 = ((_selectedValue / 32) == _selectedTab && ((_selectedValue % 32) == 24)) ? GlobalBrushes.ButtonSelectedBrush : GlobalBrushes.ButtonDefaultBrush;

                    // Whole inch 500 and the half 250; these are the only two even slots in this
                    // mode.
                    ButtonWidth_0 = 500;
                    ButtonWidth_2 = _4thLevel1;
                    break;
            }
        }

        /// <summary>
        /// Marks the dialog cancelled and closes. SelectedData is not touched, so it still holds
        /// the opening value unless a slot click already replaced it.
        /// </summary>
        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();
        }

        /// <summary>
        /// Confirms without choosing a new slot. The parameter's text is not used, SelectedData
        /// keeps its current value and Cancel ends false.
        /// </summary>
        private void OKClick(string parameter)
        {
            Cancel = false;
            CloseDialog();
        }

        /// <summary>
        /// Shared exit for OK, Cancel and slot clicks. Callers set Cancel and SelectedData before
        /// calling it, so the close handler reached through CloseCommand sees their final values.
        /// </summary>
        private void CloseDialog()
        {
            // Runs before CloseCommand, so ConfigManagerService.SetPreviousViewAsActive completes
            // before the caller's close handler is invoked.
            ConfigManagerService.SetPreviousViewAsActive();
            // Passes this instance as the parameter, although the command's delegate ignores it
            // and hands closeHandler the instance captured in the constructor.
            CloseCommand.Execute(this);
        }

        #endregion Methods
    }
}
