// Stand-in for the AWS SDK for Unity's UnityInitializer (Amazon): the SDK needs no host object here.
using UnityEngine;

namespace Amazon
{
    public static class UnityInitializer
    {
        public static void AttachToGameObject(GameObject gameObject)
        {
        }
    }
}
