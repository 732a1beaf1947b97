/*
 * Fills in a localized notification text and slides it across the screen. The template's text gets
 * the player name plus either the level number or the buildable's localized name, depending on the
 * notification type. The object then tweens horizontally and snaps back to its offscreen x
 * position when the tween ends, ready for the next Show.
 */
using UnityEngine;
using UnityEngine.UI;

using EvtaTix.Constants;
using EvtaTix.Utilities;

public class FlyByNotification : MonoBehaviour {
    [SerializeField]
    private Text _text;
    [SerializeField]
    private float _moveSpeed;

    [SerializeField]
    private float _offscreenPosition;

    void Start() {
        SetToOffscreenPosition();
    }

    public void Show(FlyByNotificationEvent message) {

        string text = I2.Loc.ScriptLocalization.Get(message.MessageTemplate.TemplateId);

        string regionId, markerId;
        // Both the region and the marker parameter must be present for every notification type,
        // including level-number ones that only use the marker value.
        if (!message.MessageTemplate.Parameters.TryGetValue(PlayerPersistenceManager.NOTIFICATION_REGION_KEY, out regionId) || !message.MessageTemplate.Parameters.TryGetValue(PlayerPersistenceManager.NOTIFICATION_DATA_KEY, out markerId)) {
            DebugLog.LogError("Bad data received for fly by notification - no valid region or marker data");
            return;
        }

        if (message.NotificationType == FlyByNotificationEvent.Type.LevelNumber) {
            text = text.Replace(Constants.PLAYER_NAME_TOKEN, message.PlayerName);
            text = text.Replace(Constants.LEVEL_TOKEN, markerId);
        }
        else if (message.NotificationType == FlyByNotificationEvent.Type.CommonBuildable || message.NotificationType == FlyByNotificationEvent.Type.LastBuildable) {

            // Region and marker ids are stored as strings, and int.Parse throws a FormatException
            // when they are not numeric.
            RegionData regionData = GameManager.Instance.RegionDataManager.GetDataById(int.Parse(regionId));
            // The as-cast yields null when the marker is not a BuildableMarkerData, which the
            // check below catches.
            BuildableMarkerData buildableData = regionData.MarkerDataById[int.Parse(markerId)] as BuildableMarkerData;

            if (buildableData == null) {
                DebugLog.LogError("Bad data received for fly by notification - no valid marker data");
                return;
            }

            text = text.Replace(Constants.PLAYER_NAME_TOKEN, message.PlayerName);
            text = text.Replace(Constants.BUILDABLE_TOKEN, I2.Loc.ScriptLocalization.Get(buildableData.LocalizedNameKey));

        }

        _text.text = text;

        // The target x is twice the negated offscreen x, with the current y kept; for example, an
        // offscreen x of 500 gives an end x of -1000.
        Vector3 endPos = new Vector3(2f * -_offscreenPosition, transform.position.y);
        // The tween time is twice the current x divided by _moveSpeed; for example, x = 400 and
        // speed 800 give 800 / 800 = 1 second.
        float moveDist = 2f * transform.position.x;
        float moveTime = moveDist/_moveSpeed;

        LeanTween.move(gameObject, endPos, moveTime).setOnComplete(SetToOffscreenPosition);
    }

    /// <summary>
    /// Only x is reset, so a vertical placement set elsewhere survives each show.
    /// </summary>
    void SetToOffscreenPosition() {
        gameObject.transform.position = new Vector3(_offscreenPosition, transform.position.y);
    } 
}
