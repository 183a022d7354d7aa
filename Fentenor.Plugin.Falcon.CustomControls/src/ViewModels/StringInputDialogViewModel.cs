/*
 * Backs a text entry dialog that checks the value each time it changes. Setting InputData,
 * AllowBlank or CannotEqualStrings reruns StringValidation. The first failing rule group writes
 * its message into DuplicationText and disables OK; if every rule passes, the message is cleared
 * and OK is enabled. OK, Back and Cancel set the Cancel and Back flags, make the previous view
 * active and hand this view model to the caller's close handler, which then reads InputData and
 * the flags.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class StringInputDialogViewModel : ViewModelBase
    {
        #region declarations
        
        /// <summary>
        /// Never shown: the constructor's first assignment to InputData runs StringValidation,
        /// which always overwrites this text.
        /// </summary>
        private string _duplicationText = "test duplication text";
        private string _textLabel;
        private string _inputData;
        private bool _allowBlank;
        private List<string> _cannotEqualStrings;
        private String CannotEqualDefault;
        private List<string> CannotEqualDefaultList;
        private bool _oKEnabled = true;
        private bool CheckAgainstAllJobs;
        private bool _cancel;
        private Visibility _normalTextInputVisibility;
        private Visibility _passwordTextInputVisibility;
        private Visibility _backVisibility;
        bool isPassword;

        #endregion declarations

        #region properties

        public string TextLabel
        {
            get { return _textLabel; }
            set { SetProperty(ref _textLabel, value); }
        }
       
        public string DuplicationText
        {
            get { return _duplicationText; }
            set { SetProperty(ref _duplicationText, value); }
        }

        public string InputData
        {
            get { return _inputData; }

            set
            {
                SetProperty(ref _inputData, value);
                StringValidation();
            }
        }

        public bool AllowBlank
        {
            get { return _allowBlank; }

            set
            {
               _allowBlank = value;
               StringValidation(); 
            }
        }

        public List<string> CannotEqualStrings
        {
            get { return _cannotEqualStrings; }
            
            set 
            { 
                _cannotEqualStrings = value;
                StringValidation();
            }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { SetProperty(ref _cancel, value); }
        }
        
        /// <summary>
        /// Raises no change notification; only the close handler reads it, after BackClick sets it.
        /// </summary>
        public bool Back { get; set; }

        public bool OKEnabled
        {
            get { return _oKEnabled; }
            set { SetProperty(ref _oKEnabled, value); }
        }

        public Visibility NormalTextInputVisibility
        {
            get { return _normalTextInputVisibility; }
            set { SetProperty(ref _normalTextInputVisibility, value); }
        }

        public Visibility PasswordTextInputVisibility
        {
            get { return _passwordTextInputVisibility; }
            set { SetProperty(ref _passwordTextInputVisibility, value); }
        }

        public Visibility BackVisibility
        {
            get { return _backVisibility; }
            set { SetProperty(ref _backVisibility, value); }
        }
        #endregion properties

        #region constructors
        
        public StringInputDialogViewModel(StringDialogInputData stringDialogInputData, bool pShowBackButton, Action<StringInputDialogViewModel> closeHandler)
        {
            TextLabel = stringDialogInputData.TextLabel;
            // Each of these three setters reruns StringValidation. The fields assigned below it do
            // not, so the reserved name, the reserved list and the job check first apply on the
            // next change to InputData.
            InputData = stringDialogInputData.InputData;
            AllowBlank = stringDialogInputData.AllowBlank;
            CannotEqualStrings = stringDialogInputData.CannotEqualStrings;

            CannotEqualDefault = stringDialogInputData.CannotEqualDefault;
            CannotEqualDefaultList = stringDialogInputData.CannotEqualDefaultList;

            isPassword = stringDialogInputData.IsPassword;

            CheckAgainstAllJobs = stringDialogInputData.CheckAgainstAllJobs;

            BackVisibility = pShowBackButton ? Visibility.Visible : Visibility.Collapsed;
            // Exactly one of the plain and password text boxes is visible.
            NormalTextInputVisibility = isPassword ? Visibility.Collapsed : Visibility.Visible;
            PasswordTextInputVisibility = isPassword ? Visibility.Visible : Visibility.Collapsed;

            Cancel = false;
            Back = false;

            CloseCommand = new SimpleCommand { ExecuteDelegate = o => { closeHandler(this); } };
            OKCommand = new SimpleCommand { ExecuteDelegate = o => { OKClick(); } };
            BackCommand = new SimpleCommand { ExecuteDelegate = o => { BackClick(); } };
            CancelCommand = new SimpleCommand { ExecuteDelegate = o => { CancelClick(); } };
        }

        #endregion constructors

        #region ICommand

        public ICommand CloseCommand { get; private set; }
        public ICommand OKCommand { get; private set; }
        public ICommand BackCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Restores the previous view before the close handler runs, the same order as the other
        /// dialogs here.
        /// </summary>
        private void CloseDialog()
        {
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        private void CancelClick()
        {
            Cancel = true;
            Back = false;
            CloseDialog();
        }

        private void OKClick()
        {
            Cancel = false;
            Back = false;
            CloseDialog();
        }

        /// <summary>
        /// Back is true only on this path; OK and Cancel both reset it to false.
        /// </summary>
        private void BackClick()
        {
            Cancel = false;
            Back = true;

            CloseDialog();
        }

        #endregion ICommand

        #region methods

        /// <summary>
        /// Example: TextLabel "Job", CannotEqualStrings ["Alpha"] and input "ALPHA" pass the blank,
        /// reserved-name and "None" checks, then match "alpha" in the loop, so DuplicationText gets
        /// the duplicate message and OK is disabled.
        /// </summary>
        private void StringValidation()
        {
            bool bValid = true;

            // Null and "" both count as blank. The blank, reserved-name, "None" and duplicate
            // checks are an else-if chain, so only the first match sets the message.
            if (string.IsNullOrEmpty(_inputData) && !AllowBlank)
            {
                DuplicationText = string.Format(Languages.TranslationSource.Instance["Dialog_Label_XRequired"], TextLabel);
                bValid = false;
            }
            else if (!string.IsNullOrEmpty(CannotEqualDefault) && string.Equals((_inputData ?? "").ToLower(), CannotEqualDefault.ToLower()))
            {
                DuplicationText = string.Format(Languages.TranslationSource.Instance["Dialog_Label_EnterXName"], TextLabel);
                bValid = false;
            }
            else if (string.Equals((_inputData ?? "").ToLower(), Languages.TranslationSource.Instance["Global_Text_None"].ToLower()))
            {
                // Compared against the translated "None" text, so the reserved word depends on the
                // current language, and it is rejected even when no list is given.
                DuplicationText = string.Format(Languages.TranslationSource.Instance["Dialog_Label_ReservedName"], Languages.TranslationSource.Instance["Global_Text_None"]);
                bValid = false;
            }
            else
            {
                // Each listed item must be non-null, since it is lowercased before the comparison.
                if (CannotEqualStrings != null)
                {
                    foreach (string item in CannotEqualStrings)
                    {
                        if (string.Equals(item.ToLower(), (_inputData ?? "").ToLower()))
                        {
                            DuplicationText = Languages.TranslationSource.Instance["Dialog_Label_DuplicateName"];
                            bValid = false;
                        }
                    }
                }
            }

            // Runs only when every earlier rule passed, so a local duplicate message is never
            // replaced by this one.
            if (bValid && CheckAgainstAllJobs && FalconDataService.JobExistByName(InputData))
            {
                DuplicationText = Languages.TranslationSource.Instance["Dialog_Label_DuplicateName"];
                bValid = false;
            }

            if(bValid && CannotEqualDefaultList != null && CannotEqualDefaultList.Count > 0)
            {
                foreach (string item in CannotEqualDefaultList)
                {
                    if (string.Equals(item.ToLower(), (_inputData ?? "").ToLower()))
                    {
                        // A literal, untranslated message that quotes the list item's own
                        // spelling.
                        DuplicationText = "'"+ item + "' is a reserved keyword";
                        bValid = false;
                    }
                }
            }

            // Success clears any earlier message, so a stale error never stays next to an enabled
            // OK.
            if (bValid)
            {
                DuplicationText = "";
                OKEnabled = true;
            }
            else
            {
                OKEnabled = false;
            }
        }


        #endregion methods
    }
}
