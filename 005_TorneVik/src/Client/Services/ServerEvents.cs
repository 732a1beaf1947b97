/*
 * Maps server event names to typed forwarders that deserialize a payload and raise it as a domain
 * event. Forwarders exist only for types passed to RegisterServerEvent, which DomainEvents calls
 * from its generic registration. Handle ignores names with no forwarder.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public static class ServerEvents
    {
        private static readonly ILogger Logger = LogManager.Instance.GetLogger();
        private static readonly Dictionary<string, IEventForwarder> Forwarders = new Dictionary<string, IEventForwarder>();
        private static readonly HashSet<Type> RegisteredServerEvents = new HashSet<Type>(); 

        public static void RegisterServerEvent<T>() where T : class, IDomainEvent
        {
            var t = typeof (T);
            if (!RegisteredServerEvents.Contains(t))
            {
                // The wire name is the class name unless ServerEventDataAttribute gives a
                // non-empty EventName.
                string eventName = t.Name;
                var attributes = t.GetCustomAttributes(typeof(ServerEventDataAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    var attr = (ServerEventDataAttribute)attributes[0];
                    if (!string.IsNullOrEmpty(attr.EventName))
                    {
                        eventName = attr.EventName;
                    }
                }

                // The first type registered under a name keeps it; a later type with the same name
                // is marked registered but gets no forwarder.
                if (!Forwarders.ContainsKey(eventName))
                {
                    Forwarders[eventName] = new EventForwarder<T>();
                }

                RegisteredServerEvents.Add(t);
            }
        }

        public static void Handle(string eventName, byte[] data)
        {
            IEventForwarder forwarder;
            if (Forwarders.TryGetValue(eventName, out forwarder))
            {
                try
                {
                    // Exceptions from deserialization or from raising are logged here, so a bad
                    // payload never reaches the caller.
                    forwarder.Forward(data);
                }
                catch (Exception e)
                {
                    Logger.Error(string.Format("Exception forwarding server event for eventName {0}: {1}", eventName, e));
                }
            }
        }

        private interface IEventForwarder
        {
            void Forward(byte[] data);
        }

        private class EventForwarder<T> : IEventForwarder where T : class, IDomainEvent
        {
            public void Forward(byte[] data)
            {
                var ev = CommonServiceFactory.GetService<ISerializer>().Deserialize<T>(data);
                // A null deserialization result is dropped without raising anything.
                if (ev != null)
                {
                    DomainEvents.Raise(ev);
                }
            }
        }
    }
}
