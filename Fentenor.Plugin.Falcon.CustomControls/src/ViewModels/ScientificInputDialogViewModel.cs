/*
 * Backs a dialog for entering a number, optionally as a mantissa and a power-of-ten exponent. The
 * constructor takes a ScientificDialogInputData and, when the exponent is shown, splits its value
 * into ValueData and ExponentData; the keypad, labels and commands are set up at the same time. OK
 * and Cancel set the Cancel flag, make the previous view active and run CloseCommand, which hands
 * this view model to the caller's close handler. That handler then reads Cancel and InputData,
 * which recombines the two parts.
 */
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class ScientificInputDialogViewModel : ViewModelBase
    {
        #region declarations

        private int _keyboardWidth;
        /// <summary>
        /// Overwritten by the constructor; InputData reads it to decide whether ExponentData takes
        /// part in the result.
        /// </summary>
        private bool _showExponent = true;
        private KeyboardState _keyboardType;
        private string _textLabel;
        private string _unitLabel;
        private double _valueData;
        private int _exponentData;
        private bool _cancel;
        private Visibility _keypadVisibility;
        private Visibility _exponentVisibility;

        #endregion declarations

        #region properties
        
        public int KeyboardWidth
        {
            get { return _keyboardWidth; }
            set { SetProperty(ref _keyboardWidth, value); }
        }

        public KeyboardState KeyboardType
        {
            get { return _keyboardType; }
            set { SetProperty(ref _keyboardType, value); }
        }

        public string TextLabel
        {
            get { return _textLabel; }
            set { SetProperty(ref _textLabel, value); }
        }

        public string UnitLabel
        {
            get { return _unitLabel; }
            set { SetProperty(ref _unitLabel, value); }
        }

        /// <summary>
        /// Read-only and computed on each read from the two edited parts.
        /// </summary>
        public double InputData
        {
            get
            {
                if(_showExponent)
                {
                    // Example: ValueData 1.5 and ExponentData 3 give 1.5 × 10^3 = 1500;
                    // ExponentData -4 with 2.5 gives 0.00025.
                    return _valueData * System.Math.Pow(10.0, _exponentData);
                }
                else
                {
                    return _valueData;
                }
                
            }
        }

        public double ValueData
        {
            get { return _valueData; }
            set { 
                SetProperty(ref _valueData, value);
            }
        }

        public int ExponentData
        {
            get { return _exponentData; }
            set { 
                SetProperty(ref _exponentData, value);
            }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }

        public Visibility KeypadVisibility
        {
            get { return _keypadVisibility; }
            set { SetProperty(ref _keypadVisibility, value); }
        }

        public Visibility ExponentVisibility
        {
            get { return _exponentVisibility; }
            set { SetProperty(ref _exponentVisibility, value); }
        }
              

        #endregion properties
     
        #region constructors
       
        public ScientificInputDialogViewModel(ScientificDialogInputData ScientificDialogInputData, Action<ScientificInputDialogViewModel> closeHandler)
        {
            TextLabel = ScientificDialogInputData.TextLabel;

            _showExponent = ScientificDialogInputData.ShowExponent;
            ExponentVisibility = _showExponent ? Visibility.Visible : Visibility.Collapsed;
                        
            if(_showExponent)
            {
                // The "E" format gives a mantissa and a signed three-digit exponent, e.g. 1500
                // becomes "1.500000E+003", which splits into "1.500000" and "+003" and parses to
                // 1.5 and 3. ToString and TryParse both use the current culture, so the decimal
                // separator round-trips.
                String[] strInput = ScientificDialogInputData.InputData.ToString("E").Split('E');
                double dErrorIn;
                Int32 iErrorIn;

                // NaN and infinities format without an 'E', so the split yields one part and the
                // value falls back to 0 × 10^0.
                if ((strInput.Length == 2) && double.TryParse(strInput[0], out dErrorIn) && Int32.TryParse(strInput[1], out iErrorIn))
                {
                    ValueData = dErrorIn;
                    ExponentData = iErrorIn;
                }
                else
                {
                    ValueData = 0.0;
                    ExponentData = 0;
                }
            }
            else
            {
                // ExponentData stays at its default 0 here, and InputData ignores it anyway while
                // the exponent is hidden.
                ValueData = ScientificDialogInputData.InputData;                  
            }
                        
            UnitLabel = ScientificDialogInputData.UnitLabel;
            KeypadVisibility = Visibility.Visible;
            KeyboardType = KeyboardState.NumericCustom;
            KeyboardWidth = 325;
            Cancel = false;

            // The close handler receives this instance, so it can read Cancel and InputData after
            // the dialog closes.
            CloseCommand = new SimpleCommand{ExecuteDelegate = o => { closeHandler(this); }};
            // CanExecute always returns true, so OK and Cancel are never disabled.
            OKCommand = new DelegateCommand(OKClick, CanExecute);
            CancelCommand = new DelegateCommand(CancelClick, CanExecute);
        }

        #endregion constructors

        #region ICommand

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
            
        /// <summary>
        /// Restores the previous view before the close handler runs, so the handler sees that view
        /// already active.
        /// </summary>
        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        private void CancelClick()
        {
            Cancel = true;
            CloseDialog();

        }

        private void OKClick()
        {
            Cancel = false;
            CloseDialog();
        }

        #endregion ICommand

        #region methods

        /// <summary>
        /// The parameterless overload is the one OKCommand and CancelCommand use; both overloads
        /// always return true.
        /// </summary>
        public static bool CanExecute()
        {
            return true;
        }

        public static bool CanExecute(object parameter)
        {
            return true;
        }

        #endregion methods
    }
}
