// Stand-in for the SoftShadow UI text effect (global namespace): a shadow that holds its colour and draws
// nothing.
using UnityEngine;

public class SoftShadow : MonoBehaviour
{
    public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
}
