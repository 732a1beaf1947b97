/*
 * Declares five generic hooks over IDomainEvent types; three also receive the event arguments,
 * with a handler or action.
 */
using System;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	public interface IDomainEventObserver
	{
		void OnRaise<T>(T args) where T : class, IDomainEvent;
		void OnHandle<T>(IDomainEventHandler<T> handler, T args) where T : class, IDomainEvent;
		void OnAction<T>(Action<T> act, T args) where T : class, IDomainEvent;
		void OnRegisterCallback<T>(Action<T> action) where T : IDomainEvent;
		void OnUnregisterCallback<T>(Action<T> action) where T : IDomainEvent;
	}
}
