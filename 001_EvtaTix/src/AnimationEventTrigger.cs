/*
 * Fires Animator triggers from one text command so a single call can drive several serialized
 * animators: each comma-separated group holds an animator index and a trigger name joined by a
 * colon.
 */
using UnityEngine;

public class AnimationEventTrigger : MonoBehaviour
{
    [SerializeField]
    private Animator[] _animators = null;

    private char[] _groupSeparators = new char[] { ',' };
    private char[] _itemSeparators = new char[] { ':' };

    void SetAnimTrigger(string command)
    {
        Debug.LogWarning(command);
        
        // For "0:Open,2:Close" this gives the groups "0:Open" and "2:Close", which are handled in
        // order.
        string[] animations = command.Split(_groupSeparators);
        foreach (string animation in animations)
        {
            string[] animationParts = animation.Split(_itemSeparators);
            // A group without exactly one colon, such as "Open" or "0:Open:x", is skipped without
            // any warning.
            if (animationParts.Length == 2)
            {
                int animationIndex = -1;
                if (int.TryParse(animationParts[0], out animationIndex))
                {
                    if (_animators.Length > animationIndex)
                    {
                        _animators[animationIndex].SetTrigger(animationParts[1]);
                    }
                    else
                    {
                        Debug.LogWarning(string.Format("Animator index {0} is out of range", animationIndex));
                    }
                }
                else
                {
                    Debug.LogWarning(string.Format("Error converting animator index {0} to int", animationParts[0]));
                }
            }
        }
    }
}
