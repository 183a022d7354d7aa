/*
 * Carries what StringInputDialogViewModel needs to validate a name: the starting text, label,
 * blank rule and the names the entry must not equal. The second constructor forwards to the first.
 * The third takes a list of reserved names instead of a single reserved name and leaves
 * CannotEqualDefault empty.
 */
using Fentenor.Enums;
using System.Collections.Generic;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class StringDialogInputData
    {
        public string TextLabel { get; set; }
        public string InputData { get; set; }
        public bool AllowBlank { get; set; }
        /// <summary>
        /// Matched case-insensitively by the dialog's view model; null skips that duplicate check.
        /// </summary>
        public List<string> CannotEqualStrings { get; set; }

        public string CannotEqualDefault { get; set; }
        public List<string> CannotEqualDefaultList { get; set; }

        public E_StringDialogType StringDialogType { get; set; }

        public bool Adding { get; set; }

        public int lastIndex { get; set; }

        public bool IsPassword { get; set; }

        /// <summary>
        /// When true, the view model also rejects any name for which
        /// FalconDataService.JobExistByName returns true.
        /// </summary>
        public bool CheckAgainstAllJobs { get; set; }
        /// <summary>
        /// StringInputDialogViewModel takes its back button visibility from its own constructor
        /// argument, not from this property.
        /// </summary>
        public bool ShowBack { get; set; }

        public StringDialogInputData() { }

        public StringDialogInputData(string pInputData, string pTextLabel, bool pAllowBlank, List<string> pCannotEqualStrings, bool pCheckAgainstAllJobs, string pCannotEqualDefault = "", bool pIsPassword = false, bool pShowBack = false)
        {
            InputData = pInputData;
            TextLabel = pTextLabel;
            AllowBlank = pAllowBlank;
            CannotEqualStrings = pCannotEqualStrings;
            // Defaults to "", which reserves no name, so an empty input stays allowed when blanks
            // are allowed.
            CannotEqualDefault = pCannotEqualDefault;
            IsPassword = pIsPassword;

            // Null makes the view model skip the reserved-keyword list check.
            CannotEqualDefaultList = null;

            CheckAgainstAllJobs = pCheckAgainstAllJobs;

            ShowBack = pShowBack;
        }

        /// <summary>
        /// The form the setup screens use: the reserved name comes fifth and the name is not
        /// checked against all jobs.
        /// </summary>
        public StringDialogInputData(string pInputData, string pTextLabel, bool pAllowBlank, List<string> pCannotEqualStrings, string pCannotEqualDefault = "")
            : this(pInputData, pTextLabel, pAllowBlank, pCannotEqualStrings, false, pCannotEqualDefault)
        {
        }

        public StringDialogInputData(string pInputData, string pTextLabel, bool pAllowBlank, List<string> pCannotEqualStrings, bool pCheckAgainstAllJobs, List<string> pCannotEqualDefaultList, bool pIsPassword = false, bool pShowBack = false)
        {
            InputData = pInputData;
            TextLabel = pTextLabel;
            AllowBlank = pAllowBlank;
            CannotEqualStrings = pCannotEqualStrings;

            CannotEqualDefaultList = pCannotEqualDefaultList;

            IsPassword = pIsPassword;
            // Empty, so the single reserved-name rule is skipped and only the list applies.
            CannotEqualDefault = "";

            CheckAgainstAllJobs = pCheckAgainstAllJobs;

            ShowBack = pShowBack;
        }
    }
}
