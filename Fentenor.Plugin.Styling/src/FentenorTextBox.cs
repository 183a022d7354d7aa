// A plain TextBox for the dialogs of Fentenor.Plugin.Falcon.CustomControls (CalculatorDialog.xaml,
// StringInputDialog, StringSearchDialog): they use only TextBox members (Text, Background, IsFocused,
// SelectAll, ScrollToHome, GotFocus, PreviewTextInput, TextChanged), and it adds none of its own.
using System.Windows.Controls;

namespace Fentenor.Plugin.Styling
{
    /// <summary>
    /// The text entry box of the Falcon dialogs.
    /// </summary>
    public class FentenorTextBox : TextBox
    {
    }
}
