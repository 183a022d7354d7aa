/*
 * Carries the settings a fractional tab dropdown dialog opens with: the dialog kind, a title, the
 * current value, whether 32nds are used, and the lowest and highest option.
 */
using Fentenor.Enums;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class DropdownFractionalTabsDialogInputData
    {
        public E_FractionalTabDialogType InputType { get; set; }

        public string Title { get; set; }

        public int SelectedValue { get; set; }

        public bool Use32nds { get; set; }

        public int MinOption { get; set; }

        public int MaxOption { get; set; }

        /// <summary>
        /// Copies each argument into its property unchanged, with no check that SelectedValue lies
        /// between MinOption and MaxOption.
        /// </summary>
        public DropdownFractionalTabsDialogInputData(E_FractionalTabDialogType pinputType, string pTitle, int pselectedValue, bool pUse32nds, int pMinOption, int pMaxOption)
        {
            InputType = pinputType;
            Title = pTitle;
            SelectedValue = pselectedValue;
            Use32nds = pUse32nds;
            MinOption = pMinOption;
            MaxOption = pMaxOption;
        }
    }
}
