using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Prism.Commands;
using Fentenor.Enums;
using Fentenor.Languages;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Dialog for numeric input with an on-screen keypad
    /// </summary>
    public partial class DialogTemplatePage : CustomDialog
    {
        /// <summary>
        /// Main Class. Loads the dialog layout.
        /// </summary>
        public DialogTemplatePage()
        {
            // InitializeComponent builds the XAML layout and assigns the named fields such as
            // NumberInput and Keyboard, so any code touching those elements must run after this
            // call.
            InitializeComponent();
            
        }
    }
}
