using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.EventManager;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Falcon.Setups.Views
{
    /// <summary>
    /// Shows DataViewModel (DataContext set in the XAML).
    /// </summary>
    public partial class Data : UserControlBase
    {
        public Data(IEventAggregator eventAggregator, IConfigManagerService configManager)
            : base(eventAggregator, configManager)
        {
            EventAggregator.GetEvent<HotKeysRequestEvent>().Subscribe(ReceiveHotKeyRequestEvent);
            InitializeComponent();
        }

        /// <summary>
        /// The "Log Export" hot key presses its button, as the other sections' hot keys do.
        /// </summary>
        private void ReceiveHotKeyRequestEvent(string displayName)
        {
            if (displayName == "Log Export")
            {
                (new ButtonAutomationPeer(btnLogExport).GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
            }
        }
    }
}
