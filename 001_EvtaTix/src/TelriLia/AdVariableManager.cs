using System.Collections.Generic;

namespace TelriLia
{
    /// <summary>
    /// The ad variables by key: their original state (the switches and caps as set; nothing in the
    /// game sets one, so every placement is open) and their current state (the display counts that
    /// AdShowOption keeps against the caps).
    /// </summary>
    public class AdVariableManager
    {
        private static AdVariableManager _instance;

        private readonly Dictionary<string, object> _originalState = new Dictionary<string, object>();
        private readonly Dictionary<string, long> _currentState = new Dictionary<string, long>();

        private AdVariableManager()
        {
        }

        public static AdVariableManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AdVariableManager();
                }
                return _instance;
            }
        }

        public bool OriginalVariableStateContains(string key)
        {
            return _originalState.ContainsKey(key);
        }

        /// <summary>
        /// The value as set, or null for a key that is not.
        /// </summary>
        public object GetOriginalVariableState(string key)
        {
            object value;
            return _originalState.TryGetValue(key, out value) ? value : null;
        }

        public bool CurrentVariableStateContains(string key)
        {
            return _currentState.ContainsKey(key);
        }

        /// <summary>
        /// The count kept under the key, 0 for a key not kept yet.
        /// </summary>
        public long GetCurrentVariableState(string key)
        {
            long value;
            return _currentState.TryGetValue(key, out value) ? value : 0;
        }

        public void UpdateVariableState(string key, long value)
        {
            _currentState[key] = value;
        }
    }
}
