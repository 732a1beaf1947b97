using System;
using System.Collections.Generic;

namespace TorneVik.Common
{
    /// <summary>
    /// Holds one shared instance per service type. A type that was never registered is created on
    /// first use (through its parameterless constructor, public or not) and kept from then on.
    /// </summary>
    public static class CommonServiceFactory
    {
        private static readonly object Lock = new object();
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        public static void Register<T>(T service) where T : class
        {
            lock (Lock)
            {
                Services[typeof(T)] = service;
            }
        }

        public static T GetService<T>()
        {
            lock (Lock)
            {
                object service;
                if (!Services.TryGetValue(typeof(T), out service))
                {
                    if (typeof(T).IsAbstract)
                    {
                        throw new InvalidOperationException("No service registered for " + typeof(T));
                    }
                    service = Activator.CreateInstance(typeof(T), true);
                    Services[typeof(T)] = service;
                }
                return (T)service;
            }
        }

        public static bool ServiceExists<T>()
        {
            lock (Lock)
            {
                return Services.ContainsKey(typeof(T));
            }
        }

        public static void Unregister<T>()
        {
            lock (Lock)
            {
                Services.Remove(typeof(T));
            }
        }

        internal static void Clear()
        {
            lock (Lock)
            {
                Services.Clear();
            }
        }
    }

    /// <summary>
    /// Forgets every service of CommonServiceFactory, so that the next start creates them anew.
    /// </summary>
    public static class CommonServiceFactoryRegistry
    {
        public static void ShutDownAll()
        {
            CommonServiceFactory.Clear();
        }
    }
}
