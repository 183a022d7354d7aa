/*
 * Holds the text for the message flyout. The constructor subscribes to MessageDisplayEvent, and
 * each published string replaces DisplayContent, so the latest message is the one shown.
 */
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;

namespace Fentenor.Plugin.Falcon.Main.ViewModels
{
    public class MessageFlyoutViewModel : ViewModelBase
    {
        private string _displayContent;
        public string DisplayContent {
            get {
                return _displayContent;
            }
            set {
                SetProperty(ref _displayContent, value);
            }
        }
        public MessageFlyoutViewModel()
        {
            EventAggregator.GetEvent<MessageDisplayEvent>().Subscribe(UpdateDisplayValue);
        }

        private void UpdateDisplayValue(string value)
        {
            // The payload goes to the setter unchecked, with null or empty strings included.
            DisplayContent = value;
        }
    }
}
