/*
 * Plays sound effects in response to gameplay events on the shared Events bus. Start subscribes
 * one handler for audio events and one for match events, and OnDestroy removes both with the same
 * method groups. Audio events look up the named item in ContentManager and play its secondary or
 * primary audio ID. Match events choose a clip only for Match3, scaled by the multiplier; every
 * other listed match type plays nothing.
 */
using UnityEngine;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;

public class AudioGameplayEventListener : MonoBehaviour
{
    /// <summary>
    /// The event delegate that registers the correct audio clip from an input item
    /// </summary>
    private void Start()
    {
        // Each listener added here is removed in OnDestroy with the same method group, so the bus
        // stops calling this object once it is destroyed.
        Events.Instance.AddListener<MatchEvent>(HandleMatchEvents);
        Events.Instance.AddListener<AudioEvent>(HandleAudioEvents);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<MatchEvent>(HandleMatchEvents);
        Events.Instance.RemoveListener<AudioEvent>(HandleAudioEvents);
    }

    private void HandleAudioEvents(AudioEvent msg)
    {
        switch (msg.Event)
        {
            // The collect-count HUD update plays the item's SecondaryAudioID, while the collect
            // tween below plays its AudioID.
            case AudioEvent.EventType.HUD_UPDATE_COLLECT_COUNT:
			ItemEntry collectItem = ContentManager.Instance.GetItem(msg.Name);
			// An audio ID of 0 is treated as having no sound, and an unknown name (null entry) is
			// skipped the same way.
			if (collectItem != null && collectItem.SecondaryAudioID != 0)
			{
				AudioManager.Instance.PlaySound(collectItem.SecondaryAudioID);
			}
			break;
		   
            case AudioEvent.EventType.COLLECT_PIECE_TWEEN:
			ItemEntry tweenItem = ContentManager.Instance.GetItem(msg.Name);
			if (tweenItem != null && tweenItem.AudioID != 0)
			{
				AudioManager.Instance.PlaySound(tweenItem.AudioID);
			}
			break;
		   
			default:
			break;
        }
    }

    private void HandleMatchEvents(MatchEvent msg)
    {
        MatchEvent.Type type = (MatchEvent.Type) msg.EventType;
        switch (type)
        {
            case MatchEvent.Type.Destroy:
                break;

            case MatchEvent.Type.Match3:
                // The multiplier picks the clip: 1 or less plays MATCH3, 2 gives 207 + 2 - 2 =
                // 207, 3 gives 208, and 4 or more plays MATCH_SERIES_03.
                if (msg.Multipler <= 1)
                {
                    AudioManager.Instance.PlaySound(AudioIdentifier.MATCH3);
                }
                else if (msg.Multipler < 4)
                {
                    AudioManager.Instance.PlaySound((AudioIdentifier) (207 + msg.Multipler - 2));
                }
                else
                {
                    AudioManager.Instance.PlaySound(AudioIdentifier.MATCH_SERIES_03);
                }
                break;

            case MatchEvent.Type.LayerRemoval:
                // Temporarily remove layer removal feedback until we have clear design.
                break;

            case MatchEvent.Type.RegularBlocker:
                break;
			
			case MatchEvent.Type.Match4:
                break;

            case MatchEvent.Type.MatchL:
                break;

            case MatchEvent.Type.MatchT:
                break;
			
			case MatchEvent.Type.Match5:
                break;

            case MatchEvent.Type.Match6:
                break;
             
			case MatchEvent.Type.Collect:
                // Removed complete sound effect as it was too intrusive.
                break;

            case MatchEvent.Type.SpecialBonus:
                // Removed bonus_fish because it was too intrusive for its frequency.
                break;

            // Only types without a case reach here; the listed types with empty cases stay silent
            // without logging.
            default:
                DebugLog.LogError("Unrecognized MatchEvent.Type: " + type.ToString());
                break;
        }
    }
}
