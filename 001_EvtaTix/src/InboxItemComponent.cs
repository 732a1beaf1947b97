/*
 * Renders one inbox entry and keeps its accept button in step with the player's lives. Awake
 * caches the localized button labels and subscribes to lives updates, and OnDestroy removes that
 * subscription. SetData uses the request type to pick which of the send, accept and decline
 * buttons appear, and the message type to set the accept label. It also appends the reward amounts
 * to the message and fills up to MailManager.MAX_GROUPING sender pictures for the social mail
 * type. For send-type requests it sets _disableWhenLivesFull, and then both SetData and
 * OnLivesUpdated disable accept while lives are at the maximum.
 */
using System.Linq;
using I2.Loc;
using EvtaTix;
using EvtaTix.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

public class InboxItemComponent : ListViewItem, IResizableItem
{
	[SerializeField]
	Image _icon;

	[SerializeField]
	Text _message;

	[SerializeField]
	Button _buttonSend;

	[SerializeField]
	Button _buttonAccept;

	[SerializeField]
	Text _buttonAcceptText;

	[SerializeField]
	Button _buttonDecline;

	[SerializeField]
	GridLayoutGroup _gridLayout;

	[SerializeField]
	Image[] _senderImageFrames;

	[SerializeField]
	Image[] _senderImages;

	[SerializeField] 
	RectTransform _senderBacking;

	/// <summary>
	/// Set by SetData only for ReplySend and Send requests; OnLivesUpdated reads it to decide
	/// whether a lives change affects this row.
	/// </summary>
	bool _disableWhenLivesFull;
	private string _acceptText;
	private string _claimText;
	private string _okayText;

	public bool SetNativeSize = true;

	public GameObject[] ObjectsToResize 
	{
		get { return new GameObject[] { Icon.transform.parent.gameObject, ButtonSend.gameObject, ButtonAccept.gameObject, Message.gameObject, GridLayout.gameObject	}; }
	}

	public Image Icon { get { return _icon; } }

	public Button ButtonSend { get { return _buttonSend; } }

	public Button ButtonAccept { get { return _buttonAccept; } }

	public Text ButtonAcceptText { get { return _buttonAcceptText; } }

	public Button ButtonDecline { get { return _buttonDecline; } }

	public Text Message { get { return _message; } }

	public GridLayoutGroup GridLayout { get { return _gridLayout; } }

	protected override void Awake()
	{
		// Cached here so SetData can switch the accept label without a lookup on each bind.
		_acceptText = ScriptLocalization.Get("Btn_Accept");
		_claimText = ScriptLocalization.Get("Btn_Claim");
		_okayText = ScriptLocalization.Get("Okay");

		// The subscription lasts the row's whole lifetime, including while it shows no data;
		// OnDestroy removes it.
		Events.Instance.AddListener<PlayerLivesUpdatedEvent>( new Events.EventDelegate<PlayerLivesUpdatedEvent>( OnLivesUpdated ), false );
		base.Awake();
	}

	protected override void OnDestroy()
	{
		Events.Instance.RemoveListener<PlayerLivesUpdatedEvent>( OnLivesUpdated );
		base.OnDestroy();
	}

	public void SetData( InboxItemDescription item )
	{
		// Reset on each bind so that a reused row that showed a send request stops reacting to
		// lives updates.
		_disableWhenLivesFull = false;
		
		// Every sender frame starts hidden, and only the social mail type turns some on below.
		// Both sender arrays need at least MAX_GROUPING entries.
		for(int i=0; i < MailManager.MAX_GROUPING; i++)
		{
			_senderImageFrames[i].gameObject.SetActive(false);
		}

		_buttonAcceptText.text = string.Empty;

		if( item == null )
		{
			Icon.sprite = null;
			Message.text = string.Empty;

			for(int i=0; i < MailManager.MAX_GROUPING; i++)
			{
				_senderImages[i].sprite = null;
			}
		}
		else
		{
			Icon.sprite = item.Icon;
			
			// Request types are compared by enum name because the description stores them as
			// strings. An Ask request shows only the send button.
			if( item.FacebookRequestType == System.Enum.GetName( typeof(RequestType), RequestType.Ask ) )
			{
				ButtonSend.gameObject.SetActive( true );
				ButtonAccept.gameObject.SetActive( false );
				ButtonDecline.gameObject.SetActive( false );

				ButtonSend.interactable = true;
				ButtonAccept.interactable = false;
				ButtonDecline.interactable = false;
			}
			else
			{
				ButtonSend.gameObject.SetActive( false );
				ButtonAccept.gameObject.SetActive( true );

				// A guild invite is the only request type that also offers decline.
				if( item.FacebookRequestType == System.Enum.GetName( typeof(RequestType), RequestType.GuildInvite ) )
				{
					ButtonDecline.gameObject.SetActive( true );
					ButtonDecline.interactable = true;
				}
				else
				{
					ButtonDecline.gameObject.SetActive( false );
					ButtonDecline.interactable = false;

					if (item.FacebookRequestType == System.Enum.GetName( typeof(RequestType), RequestType.ReplySend ) || 
                        item.FacebookRequestType == System.Enum.GetName( typeof(RequestType), RequestType.Send ))
					{
						_disableWhenLivesFull = true;
					}
				}

				ButtonSend.interactable = false;

				// Accept is disabled when the request is a send type and lives are already full,
				// and enabled in every other case.
				if( _disableWhenLivesFull == true
				    && SingletonGameObject<PlayerPersistenceManager>.Instance.HasMaxLives == true)
				{
					ButtonAccept.interactable = false;
				}
				else
				{
					ButtonAccept.interactable = true;
				}

			    if(item.MessageType == MailManager.MAIL_EVENT_REWARD)
                {
			        // Event reward mail reads Claim when it has a payload and Okay when it has
			        // none; every other mail type reads Accept.
			        ButtonAcceptText.text = item.Payload != null ? _claimText : _okayText;
			    }
                else
                {
                    ButtonAcceptText.text = _acceptText;
                }
			}
			
			string message = item.Message;
			// Rewards go on a new line as "amount name" pairs; for example, amounts 1 and 3 give
			// "1 name, 3 plural name". Vehicles use the vehicle name whatever the amount, and
			// other items use the singular name only for an amount of exactly 1.
			if( item.Payload != null)
			{
				message += '\n';
				foreach(var kvp in item.Payload.reward)
				{
					string itemName = null;

					if(SingletonGameObject<GameManager>.Instance.DisplayInventoryManager.ItemHasTag(kvp.Key, EvtaTix.Store.InventoryItem.Tag.VEHICLE))
					{
						itemName = VehicleUtilities.GetLocalizedName(kvp.Key);
					}
					else
					{
						if(kvp.Value == 1)
						{
							itemName = ContentManager.Instance.GetLocalizedName(kvp.Key);
						}
						else
						{
							itemName = ContentManager.Instance.GetLocalizedPluralName(kvp.Key);
						}
					}
					
					message += kvp.Value + " " + itemName;
					
					// A comma follows each entry except one whose key matches the last entry's
					// key.
					if(kvp.Key != item.Payload.reward.Last().Key)
					{
						message += ", ";
					}
				}
			}
			
			Message.text = message;

			if(item.MessageType == MailManager.MAIL_FACEBOOK)
			{
				// SocialSenders must have no more entries than the sender arrays, and only as many
				// frames are shown as there are senders.
				for(int i=0; i < item.SocialSenders.Count; i++)
				{
					_senderImageFrames[i].gameObject.SetActive(true);
					_senderImages[i].sprite = item.SocialSenders[i];
				}
			}
		}

		if( SetNativeSize == true )
		{
			Icon.SetNativeSize();
		}

		Icon.color = ( Icon.sprite == null ) ? Color.clear : Color.white;

		// Sender slots with no sprite are made transparent, including every slot that a null bind
		// cleared.
		for(int i=0; i < MailManager.MAX_GROUPING; i++)
		{
			_senderImages[i].color = ( _senderImages[i].sprite == null ) ? Color.clear : Color.white;
		}
	}

    /// <summary>
    /// Only rows flagged in SetData respond, and accept becomes enabled again once lives drop below
    /// the maximum.
    /// </summary>
    private void OnLivesUpdated( PlayerLivesUpdatedEvent ev )
    {
        if (_disableWhenLivesFull)
        {
            ButtonAccept.interactable = !SingletonGameObject<PlayerPersistenceManager>.Instance.HasMaxLives;
        }
    }
}
