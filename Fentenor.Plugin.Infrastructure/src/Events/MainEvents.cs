/*
 * Declares Prism events for the main setup and simulator views, dialog requests, search-result
 * actions, the calculator, offset import state and polygon flyout changes.
 */
namespace Fentenor.Plugin.Infrastructure.Events {
    using Prism.Events;

    public class MainSetupViewUpdateEvent : PubSubEvent { }
    public class QuickSettingsViewUpdateEvent : PubSubEvent { }
    public class ManualSimulatorViewUpdateEvent : PubSubEvent { }
    public class RefreshBackgroundMapEvent : PubSubEvent { }

    /// <summary>
    /// The dialog events carry object, so the compiler does not check what is published. Each
    /// subscriber must cast the payload, and a payload of the wrong type fails only at run time.
    /// </summary>
    public class ShowDialog : PubSubEvent<object> { }
    public class ShowNumericDialog : PubSubEvent<object> { }
    public class ShowFractionalDialog : PubSubEvent<object> { }
    public class ShowMarkDialog : PubSubEvent<object> { }
    public class ShowStringInputDialog : PubSubEvent<object> { }
    public class ShowSelectionDialog : PubSubEvent<object> { }
    public class ShowSelectionTabsDialog : PubSubEvent<object> { }
    public class ShowListDialog : PubSubEvent<object> { }
    /// <summary>
    /// ShowPINVerifyDialog and the manual jam events have no payload, so Publish is called without
    /// arguments.
    /// </summary>
    public class ShowPINVerifyDialog : PubSubEvent { }
    public class ShowBigButtonDialog : PubSubEvent<object> { }
    public class BigButtonDialogEvent : PubSubEvent<object> { }
    public class ShowManualJamButtonDialog : PubSubEvent { }
    public class ManualJamDialogEvent : PubSubEvent { }

    public class SearchResultDeleteUpdateEvent : PubSubEvent<object> { }
    public class SearchResultRestoreUpdateEvent : PubSubEvent<object> { }
    public class SearchResultPolygonUpdateEvent : PubSubEvent<object> { }

    public class CalculatorViewUpdateEvent : PubSubEvent { }

    /// <summary>
    /// Enums here is resolved relative to the enclosing namespaces, innermost first.
    /// </summary>
    public class ApplicationOffsetImportEvent : PubSubEvent<Enums.E_ApplicationOffsetImportState> { }
    public class PolySelectionSelectPolyEvent : PubSubEvent<string> { }
    public class PolySelectionSelectPattEvent : PubSubEvent<string> { }
    public class PolyFlyoutModeChangeEvent : PubSubEvent<string> { }
}
