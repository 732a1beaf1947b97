// Stand-in for the UIWidgets Tabs component (UIWidgets): holds the name of the tab shown first.
using UnityEngine;

namespace UIWidgets
{
    public class Tabs : MonoBehaviour
    {
        public string DefaultTabName = string.Empty;
    }
}
