// Stand-in for the Scopely platform SDK (Scopely): experiments profile and runtime permissions. A service that
// is not rebuilt: profile values are logged and a permission request is answered denied.
using System;
using UnityEngine;

namespace Scopely
{
    public class ScopelyPlatform
    {
        private static readonly ScopelyPlatform _instance = new ScopelyPlatform();

        private ScopelyPlatform()
        {
            experimentsService = new ExperimentsService();
        }

        public static ScopelyPlatform Instance { get { return _instance; } }

        public ExperimentsService experimentsService { get; private set; }

        public void RequestPermission(DangerousAndroidPermission permission, Action<string> onGranted,
            Action<string> onDeniedShowRationale, Action<string> onDenied)
        {
            if (onDenied != null)
            {
                onDenied(permission.ToString());
            }
        }
    }

    public class ExperimentsService
    {
        public void SetProfileCustom(string key, string value)
        {
            Debug.Log("Scopely: profile " + key + " = " + value);
        }
    }
}
