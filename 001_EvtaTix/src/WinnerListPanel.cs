using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using EvtaTix.Constants;

/// <summary>
/// UI element for a winner list panel.
/// </summary>
public class WinnerListPanel : MonoBehaviour
{
	[SerializeField]
	GameObject _displayRoot = null;

	[SerializeField]
	GameObject _componentListRoot = null;

	List<SimplePlayerComponent> _eventWinnerList = new List<SimplePlayerComponent>();

	// Use this for initialization
	void Start()
	{
		// Subscribed in Start, so updates raised before this object's first frame are not
		// received.
		Events.Instance.AddListener<LadderEventWinnersUpdateEvent>(OnLadderEventWinnersUpdateEvent);
	}

	void OnDestroy()
	{
		Events.Instance.RemoveListener<LadderEventWinnersUpdateEvent>(OnLadderEventWinnersUpdateEvent);
		// Destroys the rows this panel created.
		ClearEventWinnerList();
	}

	void ClearEventWinnerList()
	{
		foreach (SimplePlayerComponent component in _eventWinnerList)
		{
			// Destroy is deferred, but the list is cleared at once so new rows are tracked apart
			// from old ones.
			Destroy(component.gameObject);
		}
		_eventWinnerList.Clear();
	}

	/// <summary>
	/// When we've got the response back with the event's top 3 winners we will update the list
	/// </summary>
	/// <param name="msg"></param>
	void OnLadderEventWinnersUpdateEvent(LadderEventWinnersUpdateEvent msg)
	{
		ClearEventWinnerList();

		// An empty winner list hides the whole panel.
		if (msg.WinnerInfoList.Count <= 0)
		{
			_displayRoot.SetActive(false);
			return;
		}

		foreach (LadderEventWinnersUpdateEvent.WinnerInfo winnerInfo in msg.WinnerInfoList)
		{
			AddWinner(winnerInfo);
		}

		// Shown once all rows are added, although each row stays inactive until its picture loads.
		_displayRoot.SetActive(true);
	}

	void AddWinner(LadderEventWinnersUpdateEvent.WinnerInfo winnerInfo)
	{
		// Don't add more than max number of winners to show
		if (_eventWinnerList.Count >= Constants.MaxWinnersInEventWinnersList)
		{
			return;
		}

		// Add UI component to display this winner
        SimplePlayerComponent comp = SingletonGameObject<UIManager>.Instance.AddComponent<SimplePlayerComponent>(_componentListRoot);
        _eventWinnerList.Add(comp);
        // Kept hidden until its picture arrives; if the picture never loads, the row never
        // appears.
        comp.gameObject.SetActive(false);

		// Load the player's profile picture
		string pictureUrl = FacebookUtils.GetPictureURL(
			winnerInfo.facebookId, 100, 100);

		SingletonGameObject<SocialManager>.Instance.LoadPictureAPI(pictureUrl, (Texture2D texture) =>
		{
            if (comp == null || !_eventWinnerList.Contains(comp))
            {
                return;
            }
            // The sprite covers the whole texture, with its pivot at the centre.
            Sprite ProfileSprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            comp.Init(winnerInfo.facebookName, ProfileSprite);
            comp.gameObject.SetActive(true);
        });
	}
}
