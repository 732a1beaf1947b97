// Stand-in for the Leanplum SDK (LeanplumSDK), an experiments service that is not rebuilt: it never starts
// a session, so variables keep the defaults they are defined with.
using System;

namespace LeanplumSDK
{
    public static class Leanplum
    {
        public static event Action<bool> Started;

        public static void ForceContentUpdate()
        {
        }
    }

    public static class Var
    {
        public static Var<T> Define<T>(string name, T defaultValue)
        {
            return new Var<T>(name, defaultValue);
        }
    }

    public class Var<T>
    {
        internal Var(string name, T defaultValue)
        {
            Value = defaultValue;
        }

        public T Value { get; private set; }
    }
}
