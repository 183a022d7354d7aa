/*
 * Turns the requested button set into a list of answers, one per button, and closes on the first
 * press. ButtonCommand stores the pressed answer, makes the previous view active and runs
 * CloseCommand, which hands this instance to the owner's close handler. The static
 * GetButtonResults does the set-to-answers mapping and can be called without an instance. Text,
 * title and alignment are copied once from the input data.
 */
using Fentenor.Enums;
using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Message dialog state. Each button passes its E_MessageDialogResult to ButtonCommand, which
    /// stores it in MessageDialogResult and runs the close handler, where the owner reads it.
    /// </summary>
    public class MessageDialogViewModel : ViewModelBase
    {
        private string _messageBoxText;
        public string MessageBoxText
        {
            get { return _messageBoxText; }
            set { SetProperty(ref _messageBoxText, value); }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private TextAlignment _textAlignment;
        public TextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { SetProperty(ref _textAlignment, value); }
        }

        private E_MessageDialogResult _messageDialogResult;
        public E_MessageDialogResult MessageDialogResult
        {
            get { return _messageDialogResult; }
            set { SetProperty(ref _messageDialogResult, value); }
        }

        /// <summary>
        /// The answers offered, one button each, in the order shown.
        /// </summary>
        public ObservableCollection<E_MessageDialogResult> ButtonList { get; private set; }

        public MessageDialogViewModel(MessageDialogInputData inputData, Action<MessageDialogViewModel> closeHandler)
        {
            MessageBoxText = inputData.MessageBoxText;
            Title = inputData.Title;
            TextAlignment = inputData.TextAlignment;
            // None until a button is pressed; a close through CloseCommand alone leaves None,
            // which no list from GetButtonResults contains, so the handler can tell it from every
            // answer.
            MessageDialogResult = E_MessageDialogResult.None;
            // A new collection per dialog, filled from the array GetButtonResults returns; e.g.
            // YesNoCancel gives Yes, No, Cancel, so three buttons.
            ButtonList = new ObservableCollection<E_MessageDialogResult>(GetButtonResults(inputData.MessageDialogButtons));

            CloseCommand = new SimpleCommand { ExecuteDelegate = o => closeHandler(this) };
            // The parameter must be a boxed E_MessageDialogResult, as the ButtonList entries are;
            // any other object fails the cast, and a null parameter throws on unboxing.
            ButtonCommand = new SimpleCommand { ExecuteDelegate = o => ButtonClick((E_MessageDialogResult)o) };
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand ButtonCommand { get; private set; }

        private void ButtonClick(E_MessageDialogResult result)
        {
            MessageDialogResult = result;
            // The answer is stored before the view switch and the handler call, so the handler
            // reads the pressed one.
            ConfigManagerService.SetPreviousViewAsActive();
            CloseCommand.Execute(this);
        }

        /// <summary>
        /// The answers each button set offers. A set with no buttons of its own (None, Default,
        /// Close) still gets OK, so the dialog can always be closed. SaveCancel answers Yes: its only
        /// callers are the totalizer reset questions, whose cases act on Yes.
        /// </summary>
        public static E_MessageDialogResult[] GetButtonResults(E_MessageDialogButtons buttons)
        {
            // Several sets share one answer list: OkCancel, OK_TwoButtons and ContinueCancel all
            // report Ok or Cancel, and YesNoMinimize reports only Yes or No.
            switch (buttons)
            {
                case E_MessageDialogButtons.OkCancel:
                case E_MessageDialogButtons.OK_TwoButtons:
                case E_MessageDialogButtons.ContinueCancel:
                    return new[] { E_MessageDialogResult.Ok, E_MessageDialogResult.Cancel };
                case E_MessageDialogButtons.AbortRetryIgnore:
                    return new[] { E_MessageDialogResult.Abort, E_MessageDialogResult.Retry, E_MessageDialogResult.Ignore };
                case E_MessageDialogButtons.YesNoCancel:
                    return new[] { E_MessageDialogResult.Yes, E_MessageDialogResult.No, E_MessageDialogResult.Cancel };
                case E_MessageDialogButtons.YesNo:
                case E_MessageDialogButtons.YesNoMinimize:
                    return new[] { E_MessageDialogResult.Yes, E_MessageDialogResult.No };
                case E_MessageDialogButtons.SaveCancel:
                    return new[] { E_MessageDialogResult.Yes, E_MessageDialogResult.Cancel };
                case E_MessageDialogButtons.RetryCancel:
                    return new[] { E_MessageDialogResult.Retry, E_MessageDialogResult.Cancel };
                case E_MessageDialogButtons.YesNoBackCancel:
                    return new[] { E_MessageDialogResult.Yes, E_MessageDialogResult.No, E_MessageDialogResult.Back, E_MessageDialogResult.Cancel };
                case E_MessageDialogButtons.ReplaceReplaceAllSkipSkipAll:
                    return new[] { E_MessageDialogResult.Replace, E_MessageDialogResult.ReplaceAll, E_MessageDialogResult.Skip, E_MessageDialogResult.SkipAll };
                case E_MessageDialogButtons.RenameOverwriteCancel:
                    return new[] { E_MessageDialogResult.Rename, E_MessageDialogResult.Overwrite, E_MessageDialogResult.Cancel };
                // The one set with a single answer other than Ok: one Yes button and no way to
                // decline.
                case E_MessageDialogButtons.Yes:
                    return new[] { E_MessageDialogResult.Yes };
                // Any value not named above falls back to a lone Ok, whatever the enum holds.
                default:
                    return new[] { E_MessageDialogResult.Ok };
            }
        }
    }
}
