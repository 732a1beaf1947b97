/*
 * Keeps a static in-process publish/subscribe registry: handlers are stored per event type, either
 * found by scanning assemblies for concrete auto-handler classes or added explicitly as objects or
 * delegates. Raise dispatches an event to every handler listed under its compile-time type. The
 * generic registration overloads also call ServerEvents.RegisterServerEvent, so messages from the
 * server for that type can come back in as Raise calls. An optional observer sees each raise and
 * each handler call, and OnFirstRaise can intercept the first raise of each type. Nothing here is
 * synchronized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public static class DomainEvents
    {
        private static readonly ILogger Logger = LogManager.Instance.GetLogger("DomainEvents");

        // ReSharper disable once RedundantNameQualifier
        private static readonly Dictionary<Type, List<IDomainEventHandler>> Handlers = new Dictionary<Type, List<IDomainEventHandler>>();
        /// <summary>
        /// Optional; it is notified before handlers run and before each handler call, and its
        /// exceptions are logged without stopping dispatch.
        /// </summary>
        public static IDomainEventObserver EventObserver;
        /// <summary>
        /// Types already offered to OnFirstRaise; once a type is in here the callback is not
        /// consulted for it again until ShutDown clears the set.
        /// </summary>
        private static HashSet<Type> _domainEventsEverRaised = new HashSet<Type>();

        /// <summary>
        /// Called at most once per event type with the type and an action that repeats the raise,
        /// and returning false suppresses this dispatch. Example: the first Raise(new A()) adds A
        /// to the set, the callback stores the action and returns false; invoking the action later
        /// runs Raise again, which skips this check because A is already in the set, and dispatches
        /// normally.
        /// </summary>
        public static Func<Type, Action, bool> OnFirstRaise { get; set; }

        public static void RegisterDomainEventHandlers(params System.Reflection.Assembly[] assemblies)
        {
            foreach (var assembly in assemblies)
            {
                // Only concrete, non-generic classes implementing IDomainEventAutoHandler<> are
                // picked. Activator.CreateInstance needs a public parameterless constructor, and
                // Cast throws if a found type does not also implement IDomainEventHandler.
                var handlers = assembly.GetTypes().Where(IsHandler).Select(t => Activator.CreateInstance(t)).Cast<IDomainEventHandler>().ToList();
                foreach (var handler in handlers)
                {
                    // Each handler is listed under every T of the IDomainEventHandler<T>
                    // interfaces it implements; these registrations create no server event
                    // forwarders.
                    var types = GetIDomainEventTypes(handler);
                    RegisterDomainEventHandler(handler, types);
                }
            }
        }

        public static void RemoveAllHandlers()
        {
            // Leaves OnFirstRaise, the observer and the first-raise history in place; ShutDown
            // resets those too.
            Handlers.Clear();
        }

        public static void ShutDown()
        {
            OnFirstRaise = null;
            Handlers.Clear();
            EventObserver = null;
            // Clearing the history means a newly set OnFirstRaise will again see the first raise
            // of each type. ServerEvents forwarders are not reset.
            _domainEventsEverRaised.Clear();
        }

        /// <summary>
        /// Add a handler to the list 
        /// </summary>
        public static void RegisterDomainEventHandler<T>(IDomainEventHandler<T> handler) 
            where T : class, IDomainEvent
        {
            // Auto handlers are registered only by the assembly scan, so both explicit object
            // overloads reject them.
            if (handler is IDomainEventAutoHandler<T>)
            {
                throw new ArgumentException("Handler should not be of type IDomainEventAutoHandler", "handler");
            }

            var types = new [] { typeof(T) };
            RegisterDomainEventHandler(handler, types);
            // Makes server messages for T reach this handler too; further calls for the same T add
            // nothing in ServerEvents.
            ServerEvents.RegisterServerEvent<T>();
        }

        /// <summary>
        /// Create an anonymous handler and add it to the list 
        /// </summary>
        public static IDomainEventHandler<T> RegisterDomainEventHandler<T>(Action<T> action) 
            where T : class, IDomainEvent
        {
            var handler = new GenericHandler<T>(action);
            var type = typeof (T);
            List<IDomainEventHandler> list = null;
            if (!Handlers.TryGetValue(type, out list))
            {
                list = new List<IDomainEventHandler>();
                Handlers[type] = list;
            }

            list.Add(handler);
            ServerEvents.RegisterServerEvent<T>();

            // The returned wrapper is the only way to unregister this delegate later.
            return handler;
        }

        public static void RegisterDomainEventHandler(IDomainEventHandler handler)
        {
            // Checks the runtime type's interfaces because the parameter is non-generic.
            if (handler.GetType().GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDomainEventAutoHandler<>)))
            {
                throw new ArgumentException("Handler should not be of type IDomainEventAutoHandler", "handler");
            }

            var types = GetIDomainEventTypes(handler);
            // Unlike the generic overloads, this path does not call
            // ServerEvents.RegisterServerEvent.
            RegisterDomainEventHandler(handler, types);
        }

        private static void RegisterDomainEventHandler(IDomainEventHandler handler, IEnumerable<Type> types)
        {
            foreach (var type in types)
            {
                if (!Handlers.ContainsKey(type))
                {
                    Handlers[type] = new List<IDomainEventHandler>();
                }

                // There is no duplicate check: registering a handler twice makes Raise call it
                // twice, and one unregister removes only one occurrence.
                Handlers[type].Add(handler);
            }
        }

        /// <summary>
        /// Removes a handler from the list
        /// </summary>
        public static void UnregisterDomainEventHandler<T>(IDomainEventHandler<T> handler)
            where T : IDomainEvent
        {
            var types = new[] { typeof(T) };
            UnregisterDomainEventHandler(handler, types);
        }

        /// <summary>
        /// Removes a handler from the list
        /// </summary>
        public static void UnregisterDomainEventHandler(IDomainEventHandler handler)
        {
            var types = GetIDomainEventTypes(handler);
            UnregisterDomainEventHandler(handler, types);
        }

        private static void UnregisterDomainEventHandler(IDomainEventHandler handler, IEnumerable<Type> types)
        {
            // Types with no list are skipped. List.Remove drops the first equal entry and does
            // nothing if the handler is absent, and emptied lists stay in the dictionary.
            foreach (var type in types.Where(type => Handlers.ContainsKey(type)))
            {
                Handlers[type].Remove(handler);
            }
        }

        /// <summary>
        /// Raise a new event to all registered handlers of <typeparamref name="T"/>
        /// </summary>
        public static void Raise<T>(T args)
            where T : class, IDomainEvent
        {
            // Lookup uses the compile-time T, so an event raised through a base-typed variable
            // reaches the base type's handlers, not those of its runtime type.
            var type = typeof(T);

            if (OnFirstRaise != null && !_domainEventsEverRaised.Contains(type))
            {
                _domainEventsEverRaised.Add(type);
                if (!OnFirstRaise(type, () => Raise(args)))
                {
                    return;
                }
            }

            try
            {
                EventObserver?.OnRaise(args);
            }
            catch (Exception e)
            {
                Logger.ErrorException("Error OnRaise", e);
            }

            if (Handlers.ContainsKey(type))
            {
                // The cast holds because a handler is listed under T only when it implements
                // IDomainEventHandler<T>. ToList takes a snapshot, so handlers may register or
                // unregister during dispatch without breaking the loop.
                foreach (var handler in Handlers[type].Cast<IDomainEventHandler<T>>().ToList())
                {
                    // Observer and handler have separate try blocks, so a failing observer does
                    // not skip the handler and a failing handler does not stop later ones.
                    try
                    {
                        EventObserver?.OnHandle(handler, args);
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException("Error EventObserver OnHandle", e);
                    }

                    try
                    {
                        handler.Handle(args);
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException("Error handler Handle", e);
                    }
                }
            }
        }

        private static IEnumerable<Type> GetIDomainEventTypes(IDomainEventHandler handler)
        {
            // Yields one type per closed IDomainEventHandler<T> the class implements; for example,
            // a class handling A and B yields A and B. An empty result registers nothing.
            return handler.GetType().GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDomainEventHandler<>)).Select(i => i.GetGenericArguments()[0]);
        }

        private static bool IsHandler(Type t)
        {
            if (t.IsInterface || t.IsAbstract || t.IsGenericType)
            {
                return false;
            }

            return t.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDomainEventAutoHandler<>));
        }
        private static bool IsServerEvent(Type t)
        {
            var attributes = t.GetCustomAttributes(typeof(ServerEventDataAttribute), false);
            return attributes != null && attributes.Any();
        }
    }

    /// <summary>
    /// Creates an anonymous handler for <typeparamref name="T"/> 
    /// </summary>
    internal class GenericHandler<T> : IDomainEventHandler<T> where T : IDomainEvent
    {
        internal Action<T> Callback;

        internal GenericHandler(Action<T> callback)
        {
            Callback = callback;
        }

        public void Handle(T evt)
        {
            Callback(evt);
        }
    }
}
