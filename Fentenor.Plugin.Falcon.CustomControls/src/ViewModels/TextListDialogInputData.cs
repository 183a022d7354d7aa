/*
 * Carries the title, text lines and alignment that TextListDialogViewModel copies when it is
 * built.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public class TextListDialogInputData
    {
        public ObservableCollection<string> MessageList { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public string Title { get; set; } = "";

        /// <summary>
        /// TextAlignment keeps its enum default, TextAlignment.Left, when this constructor is used.
        /// </summary>
        public TextListDialogInputData(string title, ObservableCollection<string> messageList)
        {
            MessageList = messageList;
            Title = title;
        }

        public TextListDialogInputData(string title, ObservableCollection<string> messageList, TextAlignment textAlignment)
        {
            MessageList = messageList;
            TextAlignment = textAlignment;
            Title = title;
        }
    }
}
