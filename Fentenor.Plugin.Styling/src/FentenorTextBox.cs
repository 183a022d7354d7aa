// Written from its callers in 009 (CalculatorDialog.xaml, StringInputDialog, StringSearchDialog): they use
// only TextBox members (Text, Background, IsFocused, SelectAll, ScrollToHome, GotFocus, PreviewTextInput,
// TextChanged) and add none of their own.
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
