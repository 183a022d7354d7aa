/*
 * Declares general application Prism events and the payload each carries, a FalconGlobal helper
 * whose CanExecute checks always return true, and the message wizard response events.
 */
using Prism.Events;
using Fentenor.Enums;

namespace Fentenor.Plugin.Infrastructure.Events
{
    public class LightbarIncDecDataEvent : PubSubEvent<int> { }
    public class IncDecAgLaserDataEvent : PubSubEvent<double> { }
    /// <summary>
    /// The object payload is untyped, so subscribers must cast it to whatever the publisher sent.
    /// </summary>
    public class SwitchZoomModeEvent : PubSubEvent<object> { }
    public class ZoomInEvent : PubSubEvent { }
    public class ZoomOutEvent : PubSubEvent { }
    public class DropPinEvent : PubSubEvent { }

    public class ZoomEvent : PubSubEvent<int> { }
    public class MarkerDataEvent : PubSubEvent<object> { }
    public class MessageDisplayEvent : PubSubEvent<string> { }
    public class IterateTabIndex : PubSubEvent<int> { }
    public class IncDecDataEvent : PubSubEvent<int> { }
    public class ClickButtonEvent : PubSubEvent<object> { }

    public class FalconGlobal 
    {
        /// <summary>
        /// Always returns true, so anything gated on it stays enabled.
        /// </summary>
        public static bool CanExecute()
        {
            return true;
        }
        /// <summary>
        /// The parameter is ignored, and the result is true for any value, null included.
        /// </summary>
        public static bool CanExecute(object parameter)
        {
            return true;
        }
    }

    #region Message Wizard UI

    /// <summary>
    /// The payload is an E_MessageDialogResult value.
    /// </summary>
    public class WizardResponse : PubSubEvent<E_MessageDialogResult> { }
    public class WizardShortcutResponse : PubSubEvent<object> { }
    public class WizardSelectionResponse : PubSubEvent<object> { }
    
    #endregion


}
