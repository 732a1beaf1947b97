/*
 * Records the domain event handlers and singletons registered through it so Dispose can undo them.
 * Dispose unregisters each handler from DomainEvents and runs each stored
 * CommonServiceFactory.Unregister<T>. It then clears both lists, so a second Dispose does nothing.
 * Typical use wraps IsolatedScope.Open() in a using block.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// Useful for testing purposes
    /// </summary>
    public sealed class IsolatedScope : IDisposable
    {
        private readonly IList<IDomainEventHandler> _domainEventHandlers;
        private readonly IList<Action> _unregisterSingletons;

        public IsolatedScope()
        {
            _domainEventHandlers = new List<IDomainEventHandler>();
            _unregisterSingletons = new List<Action>();
        }

        public static IsolatedScope Open()
        {
            return new IsolatedScope();
        }

        public void RegisterDomainEventHandler<T>(IDomainEventHandler<T> handler)
            where T : class, IDomainEvent
        {
            // Recorded before registering globally so Dispose knows which handlers to remove.
            _domainEventHandlers.Add(handler);
            DomainEvents.RegisterDomainEventHandler<T>(handler);
        }

        public void RegisterSingleton<T>(T service)
            where T : class
        {
            CommonServiceFactory.Register(service);
            // The method group is bound with this call's T, so Dispose unregisters under the same
            // type the service was registered as.
            _unregisterSingletons.Add(CommonServiceFactory.Unregister<T>);
        }

        public void RegisterSingleton<T>()
            where T : class, new()
        {
            T service = new T();
            // Delegates to the instance overload so the created service is tracked the same way.
            RegisterSingleton(service);
        }

        public void Dispose()
        {
            foreach (IDomainEventHandler handler in _domainEventHandlers)
            {
                DomainEvents.UnregisterDomainEventHandler(handler);
            }

            _domainEventHandlers.Clear();

            foreach (Action unregister in _unregisterSingletons)
            {
                unregister();
            }

            _unregisterSingletons.Clear();
        }
    }
}
