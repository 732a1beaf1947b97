using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Hands the board's states the player's touches (the mouse where there is no touch screen):
    /// each frame a finger is down or lifted, a TouchEvent with its point in the world, through the
    /// main camera.
    /// </summary>
    public class BoardTouchInput : MonoBehaviour
    {
        private void Update()
        {
            if (Input.touchCount == 0 || Camera.main == null)
            {
                return;
            }

            Touch touch = Input.GetTouch(0);
            Vector3 screenPoint = new Vector3(touch.position.x, touch.position.y, -Camera.main.transform.position.z);
            Events.Instance.Raise(new TouchEvent
            {
                TouchPoint = Camera.main.ScreenToWorldPoint(screenPoint),
                TouchState = touch.phase,
                TouchCount = Input.touchCount
            });
        }
    }
}
