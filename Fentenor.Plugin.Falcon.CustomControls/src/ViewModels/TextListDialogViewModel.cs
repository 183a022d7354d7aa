/*
 * Backs a dialog that shows a titled list of text lines, all with one alignment. The constructor
 * copies title, lines and alignment from a TextListDialogInputData. OkCommand hands this view
 * model to the caller's close handler. Closing here does not make the previous view active.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class TextListDialogViewModel : ViewModelBase
    {
        #region properties
        
        public ICommand OkCommand { get; private set; }

        private ObservableCollection<string> _messageList;
        public ObservableCollection<string> MessageList
        {
            get
            {
                return _messageList;
            }

            set
            {
                SetProperty(ref _messageList, value);
            }
        }
        
        private TextAlignment _textAlignment;
        public TextAlignment TextAlignment
        {
            get
            {
                return _textAlignment;
            }

            set
            {
                SetProperty(ref _textAlignment, value);
            }
        }

        private string _dialogTitle;
        public string DialogTitle
        {
            get
            {
                return _dialogTitle;
            }

            set
            {
                SetProperty(ref _dialogTitle, value);
            }
        }

        #endregion properties

        #region constructors
        
        public TextListDialogViewModel(TextListDialogInputData textListDialogInputData, Action<TextListDialogViewModel> closeHandler)
        {
            // The lines are copied into a new collection, so later changes to the caller's
            // collection do not show in the dialog. A null MessageList throws here.
            MessageList = new ObservableCollection<string>(textListDialogInputData.MessageList);
            DialogTitle = textListDialogInputData.Title;

            TextAlignment = textListDialogInputData.TextAlignment;

            // The only command; there is no Cancel flag, so the handler learns only that the
            // dialog closed.
            OkCommand = new SimpleCommand { ExecuteDelegate = o => { closeHandler(this); } };
        }

        #endregion constructors
    }
}
