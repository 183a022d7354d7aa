using Fentenor.Enums;
using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Setup data for the message dialog: the text, which buttons it offers and the dialog type
    /// that the ShowDialog event handlers pass on to ShowMessageDialog. Every caller passes "",
    /// false, false for the title and the two flags.
    /// </summary>
    public class MessageDialogInputData
    {
        public string MessageBoxText { get; set; }

        public E_MessageDialogButtons MessageDialogButtons { get; set; }

        public string Title { get; set; }

        public bool IsWarning { get; set; }

        public bool IsError { get; set; }

        public E_MessageDialogType MessageDialogType { get; set; }

        public TextAlignment TextAlignment { get; set; } = TextAlignment.Center;

        public MessageDialogInputData(string pMessageBoxText, E_MessageDialogButtons pMessageDialogButtons = E_MessageDialogButtons.Ok, string pTitle = "", bool pIsWarning = false, bool pIsError = false, E_MessageDialogType pMessageDialogType = E_MessageDialogType.MESSAGEDIALOG)
        {
            MessageBoxText = pMessageBoxText;
            MessageDialogButtons = pMessageDialogButtons;
            Title = pTitle;
            IsWarning = pIsWarning;
            IsError = pIsError;
            MessageDialogType = pMessageDialogType;
        }
    }
}
