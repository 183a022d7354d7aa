// A MahApps NumericUpDown whose text part the dialogs select whole (SelectAll) and give keyboard
// focus (KeyboardFocus) from code. Used in Fentenor.Plugin.Falcon.CustomControls by NumericInputDialog,
// CoordinateInputDialog, FalconUnlockDialog, PINVerifyDialog and DependencyObjectExtension.SetFocusControl.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace Fentenor.Plugin.Styling
{
    /// <summary>
    /// The number entry box of the Falcon dialogs.
    /// </summary>
    public class FentenorNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// The text box of the template (MahApps names it PART_TextBox); null until the template is applied.
        /// </summary>
        private TextBox TextPart => GetTemplateChild("PART_TextBox") as TextBox;

        /// <summary>
        /// Selects the whole text, so the first digit typed replaces the value.
        /// </summary>
        public void SelectAll()
        {
            TextPart?.SelectAll();
        }

        /// <summary>
        /// Moves the keyboard focus into the text, so keys typed go to the value.
        /// </summary>
        public void KeyboardFocus()
        {
            Keyboard.Focus((IInputElement)TextPart ?? this);
        }
    }
}
