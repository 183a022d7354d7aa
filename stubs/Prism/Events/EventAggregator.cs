// Stand-in for Prism 6 Prism.Events (not served here): IEventAggregator, EventAggregator,
// EventBase, PubSubEvent and PubSubEvent<TPayload> as the project calls them. Publish hands the
// payload to every live subscriber at once, on the publishing thread (Prism's default
// ThreadOption.PublisherThread; no caller asks for another). As in Prism, a subscriber is held by
// a weak reference to its target, so a subscription does not keep its subscriber alive.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>Keeps one instance of each event type.</summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out EventBase existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    /// <summary>The subscriber list shared by both kinds of event.</summary>
    public abstract class EventBase
    {
        private readonly List<DelegateReference> _subscriptions = new List<DelegateReference>();

        internal void AddSubscription(Delegate action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            lock (_subscriptions)
            {
                _subscriptions.Add(new DelegateReference(action));
            }
        }

        internal void RemoveSubscription(Delegate action)
        {
            lock (_subscriptions)
            {
                int index = _subscriptions.FindIndex(s => s.Matches(action));
                if (index >= 0)
                {
                    _subscriptions.RemoveAt(index);
                }
            }
        }

        /// <summary>The subscribers still alive, in subscription order; dead ones are dropped.</summary>
        internal List<Delegate> LiveSubscribers()
        {
            var live = new List<Delegate>();
            lock (_subscriptions)
            {
                for (int i = _subscriptions.Count - 1; i >= 0; i--)
                {
                    Delegate target = _subscriptions[i].Target;
                    if (target == null)
                    {
                        _subscriptions.RemoveAt(i);
                    }
                    else
                    {
                        live.Insert(0, target);
                    }
                }
            }
            return live;
        }

        /// <summary>
        /// A delegate whose target is held weakly. A static method has no target and is held as
        /// it is.
        /// </summary>
        private sealed class DelegateReference
        {
            private readonly Delegate _strong;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;
            private readonly Type _delegateType;

            public DelegateReference(Delegate action)
            {
                if (action.Target == null)
                {
                    _strong = action;
                }
                else
                {
                    _target = new WeakReference(action.Target);
                    _method = action.Method;
                    _delegateType = action.GetType();
                }
            }

            /// <summary>True when the delegate calls the same method on the same target.</summary>
            public bool Matches(Delegate action)
            {
                if (_strong != null)
                    return _strong.Equals(action);
                return ReferenceEquals(_target.Target, action.Target) && _method.Equals(action.Method);
            }

            public Delegate Target
            {
                get
                {
                    if (_strong != null)
                        return _strong;
                    object target = _target.Target;
                    return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
                }
            }
        }
    }

    /// <summary>An event without a payload.</summary>
    public class PubSubEvent : EventBase
    {
        public void Subscribe(Action action)
        {
            AddSubscription(action);
        }

        public void Unsubscribe(Action subscriber)
        {
            RemoveSubscription(subscriber);
        }

        public void Publish()
        {
            foreach (Delegate subscriber in LiveSubscribers())
            {
                ((Action)subscriber)();
            }
        }
    }

    /// <summary>An event that carries a payload to its subscribers.</summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action)
        {
            AddSubscription(action);
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            RemoveSubscription(subscriber);
        }

        public void Publish(TPayload payload)
        {
            foreach (Delegate subscriber in LiveSubscribers())
            {
                ((Action<TPayload>)subscriber)(payload);
            }
        }
    }
}
