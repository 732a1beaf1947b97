/*
 * On Android, moves the app's task to the background through the Unity player's current activity
 * over JNI; on any other platform it does nothing.
 */
using UnityEngine;

namespace EvtaTix.Utilities
{
  public static class PlatformUtils
	{
    public static void SendApplicationToBackground()
    {
      if (Application.platform == RuntimePlatform.Android)
      {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        if (jc == null)
        {
          return;
        }

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo == null)
        {
          return;
        }
        
        // With true, Android moves the task back even when this activity is not the task root.
        jo.Call<bool>("moveTaskToBack", new object[] { true });
      }
    }
  }
}
