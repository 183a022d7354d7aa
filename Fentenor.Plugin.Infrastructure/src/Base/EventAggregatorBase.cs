using CommonServiceLocator;
using Prism.Events;

namespace Fentenor.Plugin.Infrastructure.Base
{
    /// <summary>
    /// Base of plug-in classes that talk over the shared event aggregator; it takes the registered
    /// aggregator from the service locator.
    /// </summary>
    public class EventAggregatorBase
    {
        public EventAggregatorBase()
        {
            EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        protected IEventAggregator EventAggregator { get; private set; }
    }
}
