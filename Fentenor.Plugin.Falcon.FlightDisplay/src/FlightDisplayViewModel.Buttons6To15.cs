namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// The view model for the custom
    /// device, and thus has visibility over
    /// the entire application
    /// </summary>
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Backing fields (declared from the properties below)
        private string _btn6TextL;
        private string _btn6TextR;
        private int _btn6Height;
        private Brush _btn6Background;
        private Visibility _btn6Visibility;
        private Brush _btn6Foreground;
        private Thickness _btn6Margin;
        private bool _btn6IsEnabled;
        private FontWeight _btn6FontWeight;
        private string _btn7TextL;
        private string _btn7TextR;
        private int _btn7Height;
        private Brush _btn7Background;
        private Visibility _btn7Visibility;
        private Brush _btn7Foreground;
        private Thickness _btn7Margin;
        private bool _btn7IsEnabled;
        private FontWeight _btn7FontWeight;
        private string _btn8TextL;
        private string _btn8TextR;
        private int _btn8Height;
        private Brush _btn8Background;
        private Visibility _btn8Visibility;
        private Brush _btn8Foreground;
        private Thickness _btn8Margin;
        private bool _btn8IsEnabled;
        private FontWeight _btn8FontWeight;
        private string _btn9TextL;
        private string _btn9TextR;
        private int _btn9Height;
        private Brush _btn9Background;
        private Visibility _btn9Visibility;
        private Brush _btn9Foreground;
        private Thickness _btn9Margin;
        private bool _btn9IsEnabled;
        private FontWeight _btn9FontWeight;
        private string _btn10TextL;
        private string _btn10TextR;
        private int _btn10Height;
        private Brush _btn10Background;
        private Visibility _btn10Visibility;
        private Brush _btn10Foreground;
        private Thickness _btn10Margin;
        private bool _btn10IsEnabled;
        private FontWeight _btn10FontWeight;
        private string _btn11TextL;
        private string _btn11TextR;
        private int _btn11Height;
        private Brush _btn11Background;
        private Visibility _btn11Visibility;
        private Brush _btn11Foreground;
        private Thickness _btn11Margin;
        private bool _btn11IsEnabled;
        private FontWeight _btn11FontWeight;
        private string _btn12TextL;
        private string _btn12TextR;
        private int _btn12Height;
        private Brush _btn12Background;
        private Visibility _btn12Visibility;
        private Brush _btn12Foreground;
        private Thickness _btn12Margin;
        private bool _btn12IsEnabled;
        private FontWeight _btn12FontWeight;
        private string _btn13TextL;
        private string _btn13TextR;
        private int _btn13Height;
        private Brush _btn13Background;
        private Visibility _btn13Visibility;
        private Brush _btn13Foreground;
        private Thickness _btn13Margin;
        private bool _btn13IsEnabled;
        private FontWeight _btn13FontWeight;
        private string _btn14TextL;
        private string _btn14TextR;
        private int _btn14Height;
        private Brush _btn14Background;
        private Visibility _btn14Visibility;
        private Brush _btn14Foreground;
        private Thickness _btn14Margin;
        private bool _btn14IsEnabled;
        private FontWeight _btn14FontWeight;
        private string _btn15TextL;
        private string _btn15TextR;
        private int _btn15Height;
        private Brush _btn15Background;
        private Visibility _btn15Visibility;
        private Brush _btn15Foreground;
        #endregion

        #region Custom Properties

        /// <summary>
        /// Contains a value given when the Button6 left text is updated
        /// </summary>
        public string Btn6TextL
        {
            get => _btn6TextL;
            set
            {
                // Strings compare by value here, so assigning equal text raises no change
                // notification.
                if (_btn6TextL != value)
                {
                    SetProperty(ref _btn6TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button6 right text is updated
        /// </summary>
        public string Btn6TextR
        {
            get => _btn6TextR;
            set
            {
                if (_btn6TextR != value)
                {
                    SetProperty(ref _btn6TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn6Left and Btn6Right and
        /// splits them with a %%
        /// </summary>
        public string Btn6Text
        {
            get
            {
                // The marker is added only when both halves hold text, so a one-sided label shows
                // with no "%%". A null half fails both tests against string.Empty and joins the
                // other half as empty, since string concatenation treats null as empty.
                if (Btn6TextL == string.Empty || Btn6TextR == string.Empty)
                {
                    return Btn6TextL + Btn6TextR;
                }
                else
                {
                    return Btn6TextL + "%%" + Btn6TextR;
                }
            }
            set
            {
                // The setter expects a non-null value. Null fails this test and then throws at
                // IndexOf below, before either half changes.
                if (value == string.Empty)
                {
                    // Both halves are cleared, so each raises its own change notification if it
                    // held text. No notification is raised under the combined name Btn6Text.
                    Btn6TextL = string.Empty;
                    Btn6TextR = string.Empty;
                    return;
                }

                // The search is ordinal and stops at the first marker. For "A%%B%%C", the left
                // half becomes "A" and the right half keeps "B%%C".
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // With no marker, all the text goes to the left half. Feeding the getter's
                    // result back in therefore turns L="", R="X" into L="X", R="".
                    Btn6TextL = value;
                    Btn6TextR = string.Empty;
                    return;
                }

                // For "RATE%%12", index is 4, so the left half is "RATE" and the right half starts
                // at 4 + 2 = 6, giving "12".
                Btn6TextL = value.Substring(0, index);
                // A trailing marker, as in "RATE%%", leaves the right half empty rather than out
                // of range, because Substring at the string's length returns "".
                Btn6TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 6 font size
        /// </summary>
        public float Btn6FontSize
        {
            get => _btn6FontSize;
            set
            {
                // A float font size is stored as given. Zero or negative values are not rejected
                // here.
                SetProperty(ref _btn6FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 6 height
        /// </summary>
        public int Btn6Height
        {
            get => _btn6Height;
            set
            {
                // The height is an int in device-independent units as WPF reads it. Zero or
                // negative values are not checked here.
                SetProperty(ref _btn6Height, value);
            }
        }

        /// <summary>
        /// Contains the button 6 background
        /// </summary>
        public Brush Btn6Background
        {
            get => _btn6Background;
            set => SetProperty(ref _btn6Background, value);
        }

        /// <summary>
        /// Contains the button 6 visibility
        /// </summary>
        public Visibility Btn6Visibility
        {
            get => _btn6Visibility;
            set => SetProperty(ref _btn6Visibility, value);
        }

        /// <summary>
        /// Contains the button 6 foreground
        /// </summary>
        public Brush Btn6Foreground
        {
            get => _btn6Foreground;
            set => SetProperty(ref _btn6Foreground, value);
        }

        /// <summary>
        /// Contains the button 6 for margin
        /// </summary>
        public Thickness Btn6Margin
        {
            get => _btn6Margin;
            set => SetProperty(ref _btn6Margin, value);
        }

        /// <summary>
        /// Contains the button 6 for isEnabled
        /// </summary>
        public bool Btn6IsEnabled
        {
            get => _btn6IsEnabled;
            set => SetProperty(ref _btn6IsEnabled, value);
        }

        /// <summary>
        /// This is the weight for both halves of button 6's label. It is set and notified like the
        /// other styling values.
        /// </summary>
        public FontWeight Btn6FontWeight
        {
            get => _btn6FontWeight;
            set => SetProperty(ref _btn6FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button7 left text is updated
        /// </summary>
        public string Btn7TextL
        {
            get => _btn7TextL;
            set
            {
                // Equal text assigns nothing and raises no notification.
                if (_btn7TextL != value)
                {
                    SetProperty(ref _btn7TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button7 right text is updated
        /// </summary>
        public string Btn7TextR
        {
            get => _btn7TextR;
            set
            {
                if (_btn7TextR != value)
                {
                    SetProperty(ref _btn7TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn7Left and Btn7Right and
        /// splits them with a %%
        /// </summary>
        public string Btn7Text
        {
            get
            {
                // As with button 6, the "%%" marker is added only when both halves hold text. A
                // null half is joined as empty.
                if (Btn7TextL == string.Empty || Btn7TextR == string.Empty)
                {
                    return Btn7TextL + Btn7TextR;
                }
                else
                {
                    return Btn7TextL + "%%" + Btn7TextR;
                }
            }
            set
            {
                // A null value skips this branch and throws at IndexOf below.
                if (value == string.Empty)
                {
                    Btn7TextL = string.Empty;
                    Btn7TextR = string.Empty;
                    return;
                }

                // Only the first "%%" splits. Any later marker stays in the right half.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // With no marker, the whole value becomes the left half and the right half is
                    // cleared.
                    Btn7TextL = value;
                    Btn7TextR = string.Empty;
                    return;
                }

                // With the marker at index i, the left half is the first i characters and the
                // right half starts at i + 2.
                Btn7TextL = value.Substring(0, index);
                Btn7TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 7 font size
        /// </summary>
        public float Btn7FontSize
        {
            get => _btn7FontSize;
            set
            {
                SetProperty(ref _btn7FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 7 height
        /// </summary>
        public int Btn7Height
        {
            get => _btn7Height;
            set
            {
                SetProperty(ref _btn7Height, value);
            }
        }

        /// <summary>
        /// Contains the button 7 background
        /// </summary>
        public Brush Btn7Background
        {
            get => _btn7Background;
            set => SetProperty(ref _btn7Background, value);
        }

        /// <summary>
        /// Contains the button 7 visibility
        /// </summary>
        public Visibility Btn7Visibility
        {
            get => _btn7Visibility;
            set => SetProperty(ref _btn7Visibility, value);
        }

        /// <summary>
        /// Contains the button 7 foreground
        /// </summary>
        public Brush Btn7Foreground
        {
            get => _btn7Foreground;
            set => SetProperty(ref _btn7Foreground, value);
        }

        /// <summary>
        /// Contains the button 7 for margin
        /// </summary>
        public Thickness Btn7Margin
        {
            get => _btn7Margin;
            set => SetProperty(ref _btn7Margin, value);
        }

        /// <summary>
        /// Contains the button 7 for isEnabled
        /// </summary>
        public bool Btn7IsEnabled
        {
            get => _btn7IsEnabled;
            set => SetProperty(ref _btn7IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 7's label.
        /// </summary>
        public FontWeight Btn7FontWeight
        {
            get => _btn7FontWeight;
            set => SetProperty(ref _btn7FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button8 left text is updated
        /// </summary>
        public string Btn8TextL
        {
            get => _btn8TextL;
            set
            {
                if (_btn8TextL != value)
                {
                    SetProperty(ref _btn8TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button8 right text is updated
        /// </summary>
        public string Btn8TextR
        {
            get => _btn8TextR;
            set
            {
                if (_btn8TextR != value)
                {
                    SetProperty(ref _btn8TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn8Left and Btn8Right and
        /// splits them with a %%
        /// </summary>
        public string Btn8Text
        {
            get
            {
                // The marker appears only when both halves are non-empty. Otherwise the halves are
                // joined plainly, and an empty or null half contributes nothing.
                if (Btn8TextL == string.Empty || Btn8TextR == string.Empty)
                {
                    return Btn8TextL + Btn8TextR;
                }
                else
                {
                    return Btn8TextL + "%%" + Btn8TextR;
                }
            }
            set
            {
                // An empty value clears both halves. A null value passes this test and throws on
                // IndexOf.
                if (value == string.Empty)
                {
                    Btn8TextL = string.Empty;
                    Btn8TextR = string.Empty;
                    return;
                }

                // The search stops at the first marker. For "X%%Y%%Z", the left half is "X" and
                // the right half is "Y%%Z".
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // Text without a marker is placed wholly on the left.
                    Btn8TextL = value;
                    Btn8TextR = string.Empty;
                    return;
                }

                Btn8TextL = value.Substring(0, index);
                // Skipping "%%".Length, which is 2, drops the marker itself from the right half.
                Btn8TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 8 font size
        /// </summary>
        public float Btn8FontSize
        {
            get => _btn8FontSize;
            set
            {
                SetProperty(ref _btn8FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 8 height
        /// </summary>
        public int Btn8Height
        {
            get => _btn8Height;
            set
            {
                SetProperty(ref _btn8Height, value);
            }
        }

        /// <summary>
        /// Contains the button 8 background
        /// </summary>
        public Brush Btn8Background
        {
            get => _btn8Background;
            set => SetProperty(ref _btn8Background, value);
        }

        /// <summary>
        /// Contains the button 8 visibility
        /// </summary>
        public Visibility Btn8Visibility
        {
            get => _btn8Visibility;
            set => SetProperty(ref _btn8Visibility, value);
        }

        /// <summary>
        /// Contains the button 8 foreground
        /// </summary>
        public Brush Btn8Foreground
        {
            get => _btn8Foreground;
            set => SetProperty(ref _btn8Foreground, value);
        }

        /// <summary>
        /// Contains the button 8 for margin
        /// </summary>
        public Thickness Btn8Margin
        {
            get => _btn8Margin;
            set => SetProperty(ref _btn8Margin, value);
        }

        /// <summary>
        /// Contains the button 8 for isEnabled
        /// </summary>
        public bool Btn8IsEnabled
        {
            get => _btn8IsEnabled;
            set => SetProperty(ref _btn8IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 8's label.
        /// </summary>
        public FontWeight Btn8FontWeight
        {
            get => _btn8FontWeight;
            set => SetProperty(ref _btn8FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button9 left text is updated
        /// </summary>
        public string Btn9TextL
        {
            get => _btn9TextL;
            set
            {
                if (_btn9TextL != value)
                {
                    SetProperty(ref _btn9TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button9 right text is updated
        /// </summary>
        public string Btn9TextR
        {
            get => _btn9TextR;
            set
            {
                if (_btn9TextR != value)
                {
                    SetProperty(ref _btn9TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn9Left and Btn9Right and
        /// splits them with a %%
        /// </summary>
        public string Btn9Text
        {
            get
            {
                // The marker is inserted only when both halves hold text.
                if (Btn9TextL == string.Empty || Btn9TextR == string.Empty)
                {
                    return Btn9TextL + Btn9TextR;
                }
                else
                {
                    return Btn9TextL + "%%" + Btn9TextR;
                }
            }
            set
            {
                // The value must not be null. Null reaches IndexOf and throws before either half
                // is touched.
                if (value == string.Empty)
                {
                    Btn9TextL = string.Empty;
                    Btn9TextR = string.Empty;
                    return;
                }

                // Only the first marker is used as the split point.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // A label with no marker is kept as left text only.
                    Btn9TextL = value;
                    Btn9TextR = string.Empty;
                    return;
                }

                Btn9TextL = value.Substring(0, index);
                // For "AB%%", the right half starts at index 4, which equals the length, so it is
                // "".
                Btn9TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 9 font size
        /// </summary>
        public float Btn9FontSize
        {
            get => _btn9FontSize;
            set
            {
                SetProperty(ref _btn9FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 9 height
        /// </summary>
        public int Btn9Height
        {
            get => _btn9Height;
            set
            {
                SetProperty(ref _btn9Height, value);
            }
        }

        /// <summary>
        /// Contains the button 9 background
        /// </summary>
        public Brush Btn9Background
        {
            get => _btn9Background;
            set => SetProperty(ref _btn9Background, value);
        }

        /// <summary>
        /// Contains the button 9 visibility
        /// </summary>
        public Visibility Btn9Visibility
        {
            get => _btn9Visibility;
            set => SetProperty(ref _btn9Visibility, value);
        }

        /// <summary>
        /// Contains the button 9 foreground
        /// </summary>
        public Brush Btn9Foreground
        {
            get => _btn9Foreground;
            set => SetProperty(ref _btn9Foreground, value);
        }

        /// <summary>
        /// Contains the button 9 for margin
        /// </summary>
        public Thickness Btn9Margin
        {
            get => _btn9Margin;
            set => SetProperty(ref _btn9Margin, value);
        }

        /// <summary>
        /// Contains the button 9 for isEnabled
        /// </summary>
        public bool Btn9IsEnabled
        {
            get => _btn9IsEnabled;
            set => SetProperty(ref _btn9IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 9's label.
        /// </summary>
        public FontWeight Btn9FontWeight
        {
            get => _btn9FontWeight;
            set => SetProperty(ref _btn9FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button10 left text is updated
        /// </summary>
        public string Btn10TextL
        {
            get => _btn10TextL;
            set
            {
                if (_btn10TextL != value)
                {
                    SetProperty(ref _btn10TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button10 right text is updated
        /// </summary>
        public string Btn10TextR
        {
            get => _btn10TextR;
            set
            {
                if (_btn10TextR != value)
                {
                    SetProperty(ref _btn10TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn10Left and Btn10Right and
        /// splits them with a %%
        /// </summary>
        public string Btn10Text
        {
            get
            {
                // "%%" joins the halves only when neither is empty. A lone right half is returned
                // without the marker.
                if (Btn10TextL == string.Empty || Btn10TextR == string.Empty)
                {
                    return Btn10TextL + Btn10TextR;
                }
                else
                {
                    return Btn10TextL + "%%" + Btn10TextR;
                }
            }
            set
            {
                // An empty value blanks both halves. Null is not handled and throws below.
                if (value == string.Empty)
                {
                    Btn10TextL = string.Empty;
                    Btn10TextR = string.Empty;
                    return;
                }

                // The first "%%" decides the split, and any later one stays in the right half.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // With no marker, all the text is treated as left text.
                    Btn10TextL = value;
                    Btn10TextR = string.Empty;
                    return;
                }

                Btn10TextL = value.Substring(0, index);
                // For "%%R", index is 0, so the left half is "" and the right half is "R".
                Btn10TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 10 font size
        /// </summary>
        public float Btn10FontSize
        {
            get => _btn10FontSize;
            set
            {
                SetProperty(ref _btn10FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 10 height
        /// </summary>
        public int Btn10Height
        {
            get => _btn10Height;
            set
            {
                SetProperty(ref _btn10Height, value);
            }
        }

        /// <summary>
        /// Contains the button 10 background
        /// </summary>
        public Brush Btn10Background
        {
            get => _btn10Background;
            set => SetProperty(ref _btn10Background, value);
        }

        /// <summary>
        /// Contains the button 10 visibility
        /// </summary>
        public Visibility Btn10Visibility
        {
            get => _btn10Visibility;
            set => SetProperty(ref _btn10Visibility, value);
        }

        /// <summary>
        /// Contains the button 10 foreground
        /// </summary>
        public Brush Btn10Foreground
        {
            get => _btn10Foreground;
            set => SetProperty(ref _btn10Foreground, value);
        }

        /// <summary>
        /// Contains the button 10 for margin
        /// </summary>
        public Thickness Btn10Margin
        {
            get => _btn10Margin;
            set => SetProperty(ref _btn10Margin, value);
        }

        /// <summary>
        /// Contains the button 10 for isEnabled
        /// </summary>
        public bool Btn10IsEnabled
        {
            get => _btn10IsEnabled;
            set => SetProperty(ref _btn10IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 10's label.
        /// </summary>
        public FontWeight Btn10FontWeight
        {
            get => _btn10FontWeight;
            set => SetProperty(ref _btn10FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button11 left text is updated
        /// </summary>
        public string Btn11TextL
        {
            get => _btn11TextL;
            set
            {
                if (_btn11TextL != value)
                {
                    SetProperty(ref _btn11TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button11 right text is updated
        /// </summary>
        public string Btn11TextR
        {
            get => _btn11TextR;
            set
            {
                if (_btn11TextR != value)
                {
                    SetProperty(ref _btn11TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn11Left and Btn11Right and
        /// splits them with a %%
        /// </summary>
        public string Btn11Text
        {
            get
            {
                // This follows the same joining rule: the marker appears only between two
                // non-empty halves.
                if (Btn11TextL == string.Empty || Btn11TextR == string.Empty)
                {
                    return Btn11TextL + Btn11TextR;
                }
                else
                {
                    return Btn11TextL + "%%" + Btn11TextR;
                }
            }
            set
            {
                // A null value gets past this test and throws at IndexOf.
                if (value == string.Empty)
                {
                    Btn11TextL = string.Empty;
                    Btn11TextR = string.Empty;
                    return;
                }

                // Only the first marker counts.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // A value with no marker moves entirely to the left half.
                    Btn11TextL = value;
                    Btn11TextR = string.Empty;
                    return;
                }

                Btn11TextL = value.Substring(0, index);
                // The offset index + 2 skips the two marker characters.
                Btn11TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 11 font size
        /// </summary>
        public float Btn11FontSize
        {
            get => _btn11FontSize;
            set
            {
                SetProperty(ref _btn11FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 11 height
        /// </summary>
        public int Btn11Height
        {
            get => _btn11Height;
            set
            {
                SetProperty(ref _btn11Height, value);
            }
        }

        /// <summary>
        /// Contains the button 11 background
        /// </summary>
        public Brush Btn11Background
        {
            get => _btn11Background;
            set => SetProperty(ref _btn11Background, value);
        }

        /// <summary>
        /// Contains the button 11 visibility
        /// </summary>
        public Visibility Btn11Visibility
        {
            get => _btn11Visibility;
            set => SetProperty(ref _btn11Visibility, value);
        }

        /// <summary>
        /// Contains the button 11 foreground
        /// </summary>
        public Brush Btn11Foreground
        {
            get => _btn11Foreground;
            set => SetProperty(ref _btn11Foreground, value);
        }

        /// <summary>
        /// Contains the button 11 for margin
        /// </summary>
        public Thickness Btn11Margin
        {
            get => _btn11Margin;
            set => SetProperty(ref _btn11Margin, value);
        }

        /// <summary>
        /// Contains the button 11 for isEnabled
        /// </summary>
        public bool Btn11IsEnabled
        {
            get => _btn11IsEnabled;
            set => SetProperty(ref _btn11IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 11's label.
        /// </summary>
        public FontWeight Btn11FontWeight
        {
            get => _btn11FontWeight;
            set => SetProperty(ref _btn11FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button12 left text is updated
        /// </summary>
        public string Btn12TextL
        {
            get => _btn12TextL;
            set
            {
                if (_btn12TextL != value)
                {
                    SetProperty(ref _btn12TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button12 right text is updated
        /// </summary>
        public string Btn12TextR
        {
            get => _btn12TextR;
            set
            {
                if (_btn12TextR != value)
                {
                    SetProperty(ref _btn12TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn12Left and Btn12Right and
        /// splits them with a %%
        /// </summary>
        public string Btn12Text
        {
            get
            {
                // The marker is added only when both halves are non-empty. Reading back one-sided
                // text loses which side it was on.
                if (Btn12TextL == string.Empty || Btn12TextR == string.Empty)
                {
                    return Btn12TextL + Btn12TextR;
                }
                else
                {
                    return Btn12TextL + "%%" + Btn12TextR;
                }
            }
            set
            {
                // Empty clears both halves. Null throws at IndexOf below.
                if (value == string.Empty)
                {
                    Btn12TextL = string.Empty;
                    Btn12TextR = string.Empty;
                    return;
                }

                // The split uses the first "%%" only.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // All text without a marker lands in the left half.
                    Btn12TextL = value;
                    Btn12TextR = string.Empty;
                    return;
                }

                Btn12TextL = value.Substring(0, index);
                // For "L%%R", index is 1 and the right half starts at 3, giving "R".
                Btn12TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 12 font size
        /// </summary>
        public float Btn12FontSize
        {
            get => _btn12FontSize;
            set
            {
                SetProperty(ref _btn12FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 12 height
        /// </summary>
        public int Btn12Height
        {
            get => _btn12Height;
            set
            {
                SetProperty(ref _btn12Height, value);
            }
        }

        /// <summary>
        /// Contains the button 12 background
        /// </summary>
        public Brush Btn12Background
        {
            get => _btn12Background;
            set => SetProperty(ref _btn12Background, value);
        }

        /// <summary>
        /// Contains the button 12 visibility
        /// </summary>
        public Visibility Btn12Visibility
        {
            get => _btn12Visibility;
            set => SetProperty(ref _btn12Visibility, value);
        }

        /// <summary>
        /// Contains the button 12 foreground
        /// </summary>
        public Brush Btn12Foreground
        {
            get => _btn12Foreground;
            set => SetProperty(ref _btn12Foreground, value);
        }

        /// <summary>
        /// Contains the button 12 for margin
        /// </summary>
        public Thickness Btn12Margin
        {
            get => _btn12Margin;
            set => SetProperty(ref _btn12Margin, value);
        }

        /// <summary>
        /// Contains the button 12 for isEnabled
        /// </summary>
        public bool Btn12IsEnabled
        {
            get => _btn12IsEnabled;
            set => SetProperty(ref _btn12IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 12's label.
        /// </summary>
        public FontWeight Btn12FontWeight
        {
            get => _btn12FontWeight;
            set => SetProperty(ref _btn12FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button13 left text is updated
        /// </summary>
        public string Btn13TextL
        {
            get => _btn13TextL;
            set
            {
                if (_btn13TextL != value)
                {
                    SetProperty(ref _btn13TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button13 right text is updated
        /// </summary>
        public string Btn13TextR
        {
            get => _btn13TextR;
            set
            {
                if (_btn13TextR != value)
                {
                    SetProperty(ref _btn13TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn13Left and Btn13Right and
        /// splits them with a %%
        /// </summary>
        public string Btn13Text
        {
            get
            {
                // Same rule: "%%" is placed only between two non-empty halves.
                if (Btn13TextL == string.Empty || Btn13TextR == string.Empty)
                {
                    return Btn13TextL + Btn13TextR;
                }
                else
                {
                    return Btn13TextL + "%%" + Btn13TextR;
                }
            }
            set
            {
                // Null is not accepted and throws on IndexOf.
                if (value == string.Empty)
                {
                    Btn13TextL = string.Empty;
                    Btn13TextR = string.Empty;
                    return;
                }

                // Only the first marker splits the value.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // With no marker, the whole value becomes left text.
                    Btn13TextL = value;
                    Btn13TextR = string.Empty;
                    return;
                }

                Btn13TextL = value.Substring(0, index);
                // Adding 2 to the index drops the marker from the right half.
                Btn13TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 13 font size
        /// </summary>
        public float Btn13FontSize
        {
            get => _btn13FontSize;
            set
            {
                SetProperty(ref _btn13FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 13 height
        /// </summary>
        public int Btn13Height
        {
            get => _btn13Height;
            set
            {
                SetProperty(ref _btn13Height, value);
            }
        }

        /// <summary>
        /// Contains the button 13 background
        /// </summary>
        public Brush Btn13Background
        {
            get => _btn13Background;
            set => SetProperty(ref _btn13Background, value);
        }

        /// <summary>
        /// Contains the button 13 visibility
        /// </summary>
        public Visibility Btn13Visibility
        {
            get => _btn13Visibility;
            set => SetProperty(ref _btn13Visibility, value);
        }

        /// <summary>
        /// Contains the button 13 foreground
        /// </summary>
        public Brush Btn13Foreground
        {
            get => _btn13Foreground;
            set => SetProperty(ref _btn13Foreground, value);
        }

        /// <summary>
        /// Contains the button 13 for margin
        /// </summary>
        public Thickness Btn13Margin
        {
            get => _btn13Margin;
            set => SetProperty(ref _btn13Margin, value);
        }

        /// <summary>
        /// Contains the button 13 for isEnabled
        /// </summary>
        public bool Btn13IsEnabled
        {
            get => _btn13IsEnabled;
            set => SetProperty(ref _btn13IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 13's label.
        /// </summary>
        public FontWeight Btn13FontWeight
        {
            get => _btn13FontWeight;
            set => SetProperty(ref _btn13FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button14 left text is updated
        /// </summary>
        public string Btn14TextL
        {
            get => _btn14TextL;
            set
            {
                if (_btn14TextL != value)
                {
                    SetProperty(ref _btn14TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button14 right text is updated
        /// </summary>
        public string Btn14TextR
        {
            get => _btn14TextR;
            set
            {
                if (_btn14TextR != value)
                {
                    SetProperty(ref _btn14TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn14Left and Btn14Right and
        /// splits them with a %%
        /// </summary>
        public string Btn14Text
        {
            get
            {
                // The marker appears only when both halves hold text.
                if (Btn14TextL == string.Empty || Btn14TextR == string.Empty)
                {
                    return Btn14TextL + Btn14TextR;
                }
                else
                {
                    return Btn14TextL + "%%" + Btn14TextR;
                }
            }
            set
            {
                // An empty value clears both halves. A null value throws at IndexOf.
                if (value == string.Empty)
                {
                    Btn14TextL = string.Empty;
                    Btn14TextR = string.Empty;
                    return;
                }

                // The first "%%" is the split point, and later markers stay on the right.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // Text without a marker is kept on the left only.
                    Btn14TextL = value;
                    Btn14TextR = string.Empty;
                    return;
                }

                Btn14TextL = value.Substring(0, index);
                // A trailing marker yields an empty right half.
                Btn14TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 14 font size
        /// </summary>
        public float Btn14FontSize
        {
            get => _btn14FontSize;
            set
            {
                SetProperty(ref _btn14FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 14 height
        /// </summary>
        public int Btn14Height
        {
            get => _btn14Height;
            set
            {
                SetProperty(ref _btn14Height, value);
            }
        }

        /// <summary>
        /// Contains the button 14 background
        /// </summary>
        public Brush Btn14Background
        {
            get => _btn14Background;
            set => SetProperty(ref _btn14Background, value);
        }

        /// <summary>
        /// Contains the button 14 visibility
        /// </summary>
        public Visibility Btn14Visibility
        {
            get => _btn14Visibility;
            set => SetProperty(ref _btn14Visibility, value);
        }

        /// <summary>
        /// Contains the button 14 foreground
        /// </summary>
        public Brush Btn14Foreground
        {
            get => _btn14Foreground;
            set => SetProperty(ref _btn14Foreground, value);
        }

        /// <summary>
        /// Contains the button 14 for margin
        /// </summary>
        public Thickness Btn14Margin
        {
            get => _btn14Margin;
            set => SetProperty(ref _btn14Margin, value);
        }

        /// <summary>
        /// Contains the button 14 for isEnabled
        /// </summary>
        public bool Btn14IsEnabled
        {
            get => _btn14IsEnabled;
            set => SetProperty(ref _btn14IsEnabled, value);
        }

        /// <summary>
        /// This is the weight shared by both halves of button 14's label.
        /// </summary>
        public FontWeight Btn14FontWeight
        {
            get => _btn14FontWeight;
            set => SetProperty(ref _btn14FontWeight, value);
        }

        /// <summary>
        /// Contains a value given when the Button15 left text is updated
        /// </summary>
        public string Btn15TextL
        {
            get => _btn15TextL;
            set
            {
                if (_btn15TextL != value)
                {
                    SetProperty(ref _btn15TextL, value);
                }
            }
        }

        /// <summary>
        /// Contains a value given when the Button15 right text is updated
        /// </summary>
        public string Btn15TextR
        {
            get => _btn15TextR;
            set
            {
                if (_btn15TextR != value)
                {
                    SetProperty(ref _btn15TextR, value);
                }
            }
        }

        /// <summary>
        /// Contains a value that pulls Btn15Left and Btn15Right and
        /// splits them with a %%
        /// </summary>
        public string Btn15Text
        {
            get
            {
                // Same joining rule: the marker appears only between two non-empty halves, and a
                // null half counts as empty text.
                if (Btn15TextL == string.Empty || Btn15TextR == string.Empty)
                {
                    return Btn15TextL + Btn15TextR;
                }
                else
                {
                    return Btn15TextL + "%%" + Btn15TextR;
                }
            }
            set
            {
                // The value must be non-null, since null throws at IndexOf.
                if (value == string.Empty)
                {
                    Btn15TextL = string.Empty;
                    Btn15TextR = string.Empty;
                    return;
                }

                // Only the first marker splits the value.
                var index = value.IndexOf("%%");
                if (index == -1)
                {
                    // A value with no marker becomes left text, and the right half is cleared.
                    Btn15TextL = value;
                    Btn15TextR = string.Empty;
                    return;
                }

                Btn15TextL = value.Substring(0, index);
                // For "RATE%%12", the right half starts at index 6 and is "12".
                Btn15TextR = value.Substring(index + "%%".Length);
                return;
            }
        }

        /// <summary>
        /// Contains the button 15 font size
        /// </summary>
        public float Btn15FontSize
        {
            get => _btn15FontSize;
            set
            {
                SetProperty(ref _btn15FontSize, value);
            }
        }

        /// <summary>
        /// Contains the button 15 height
        /// </summary>
        public int Btn15Height
        {
            get => _btn15Height;
            set
            {
                SetProperty(ref _btn15Height, value);
            }
        }

        /// <summary>
        /// Contains the button 15 background
        /// </summary>
        public Brush Btn15Background
        {
            get => _btn15Background;
            set => SetProperty(ref _btn15Background, value);
        }

        /// <summary>
        /// Contains the button 15 visibility
        /// </summary>
        public Visibility Btn15Visibility
        {
            get => _btn15Visibility;
            set => SetProperty(ref _btn15Visibility, value);
        }

        /// <summary>
        /// Contains the button 15 foreground
        /// </summary>
        public Brush Btn15Foreground
        {
            get => _btn15Foreground;
            set => SetProperty(ref _btn15Foreground, value);
        }

        #endregion Custom Properties
    }
}
