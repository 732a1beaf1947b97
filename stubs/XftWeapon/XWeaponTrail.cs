// Stand-in for the Xft weapon trail effect (XftWeapon): holds its colour and draws nothing.
using UnityEngine;

namespace XftWeapon
{
    public class XWeaponTrail : MonoBehaviour
    {
        public Color MyColor = Color.white;
    }
}
