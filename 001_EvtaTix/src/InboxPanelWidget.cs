using I2.Loc;
using EvtaTix.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inbox panel widget shows mail. Mail is processed when the panel opens.
/// Mail is shown if not processed. Mail can be removed or marked as processed.
/// </summary>
public class InboxPanelWidget : WidgetController
{
    /// <summary>
    /// Only mail whose "OgId" parameter equals this value is grouped into life requests, so it must
    /// match the id the sender side writes.
    /// </summary>
    private const string OPEN_GRAPH_ID = "YOUR_FACEBOOK_OPEN_GRAPH_ID";

    [SerializeField]
    private InboxListView _list;
    [SerializeField]
    private GameObject _noMailMessage;
    [SerializeField]
    private Text _noMailText;
    [SerializeField]
    private string _noMailConnectedStringId;
    [SerializeField]
    private string _noMailNotConnectedStringId;

    [SerializeField]
    private Image _emptyInboxImage;
    [SerializeField]
    private Sprite _emptyNotConnectedSprite;
    [SerializeField]
    private Sprite _emptyConnectedSprite;

    [SerializeField]
    private Button _loginButton;
    [SerializeField]
    private Button _inviteButton;
    [SerializeField]
    private Text _disclaimerText;

    private SocialManager _socialManager;
    private MailManager _mailManager;

    /// <summary>
    /// Listeners registered here are removed in OnDestroy; both lists must stay in step or handlers
    /// outlive the panel.
    /// </summary>
    public override InteractableUIElement Init()
    {
        Events.Instance.AddListener<AppEvent>(HandleAppEvent);

        _socialManager = SingletonGameObject<SocialManager>.Instance;
        _mailManager = SingletonGameObject<GameManager>.Instance.MailManager;

        Events.Instance.AddListener<MailEvent>(OnMailEvent);
        Events.Instance.AddListener<AuthEvent>(OnAuthEvent);

        Refresh();
        return base.Init();
    }

    /// <summary>
    /// ShowMail runs before FetchMail so mail already held is listed at once; the fetch result
    /// arrives later through OnMailEvent, which calls ShowMail again.
    /// </summary>
    public override void Refresh()
    {
        ShowMail();
        FetchMail();
        UpdatePanel();
        base.Refresh();
    }

    private void FetchMail()
    {
        _mailManager.GetMail();
    }

    public void OnLoginClick()
    {
        Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.FBLoginRequested });
    }

    public void OnInviteRequest()
    {
        SingletonGameObject<SocialManager>.Instance.InviteFriends();
    }

    /// <summary>
    /// Accepting only disables the button and asks the manager to consume; the row is removed when
    /// the Consumed event comes back with a matching hash.
    /// </summary>
    public void OnSelected(ListViewItem component)
    {
        InboxItemDescription description = _list.DataSource[component.Index];

        if (description == null)
        {
            return;
        }

        // With no connection nothing is disabled, so the player can retry the same row.
        if (!SingletonGameObject<GameManager>.Instance.AssertInternetReachability(true, null, null))
        {
            return;
        }

        // Ask rows show a Send button instead of Accept, so the button to lock depends on the
        // request type.
        if (description.FacebookRequestType == Enum.GetName(typeof(RequestType), RequestType.Ask))
        {
            ((InboxItemComponent)component).ButtonSend.interactable = false;
        }
        else
        {
            ((InboxItemComponent)component).ButtonAccept.interactable = false;
        }

        _mailManager.ConsumeMail(description.MessageIds);
    }

    /// <summary>
    /// Decline deletes only the first message id, yet the whole row is removed, so grouped rows
    /// with several ids leave the other messages undeleted.
    /// </summary>
    public void OnSelectedDecline(ListViewItem component)
    {
        InboxItemDescription description = _list.DataSource[component.Index];

        if (description == null)
        {
            return;
        }

        ((InboxItemComponent)component).ButtonDecline.interactable = false;
        ((InboxItemComponent)component).ButtonAccept.interactable = false;

        _mailManager.DeleteMail(description.MessageIds[0]);
        RemoveFromList(description);
    }

    public void OnMailEvent(MailEvent msg)
    {
        if (msg.EventType == MailEvent.Type.Consumed ||
            msg.EventType == MailEvent.Type.SocialLivesConsumed)
        {
            // Rows are matched by an order-independent hash of their message ids, so the event
            // must carry the hash of the same id set the row was built with.
            InboxItemDescription description = _list.DataSource.Find(obj => (obj.MessageIds.GetOrderIndependentHashCode() == msg.HashId));
            if (description == null)
            {
                return;
            }

            RemoveFromList(description);
        }

        // Runs for every mail event, not just consumption, so newly fetched mail is picked up;
        // already processed mail is skipped, which keeps rows from doubling.
        ShowMail();
    }

    public void OnAuthEvent(AuthEvent msg)
    {
        if (msg.EventType == AuthEvent.Type.FBLoginRequestComplete ||
            msg.EventType == AuthEvent.Type.IdentityChanged)
        {
            Refresh();
        }
    }

    /// <summary>
    /// Each mail is added once because AddItem and AddGuildInvite mark it processed; OnDestroy
    /// resets those marks so the next panel shows it again.
    /// </summary>
    private void ShowMail()
    {
        // non-social and non-processed mail.
        foreach (InboxDataItem mail in _mailManager.Mail.FindAll(item => item.Type != MailManager.MAIL_FACEBOOK && !item.HasBeenProcessed))
        {
            AddItem(mail);
        }

        // clan invites
        foreach (InboxDataItem mail in _mailManager.Mail.FindAll(item => item.Type == MailManager.MAIL_FACEBOOK 
            && item.BodyTemplate.TemplateId == Enum.GetName(typeof(RequestType), RequestType.GuildInvite) 
            && !item.HasBeenProcessed))
        {
            AddGuildInvite(mail);
        }

        // group ask for life.
        GroupMail(Enum.GetName(typeof(RequestType), RequestType.Ask), OPEN_GRAPH_ID);

        // group send for life.
        GroupMail(Enum.GetName(typeof(RequestType), RequestType.Send), OPEN_GRAPH_ID);

        // group reply send for life
        GroupMail(Enum.GetName(typeof(RequestType), RequestType.ReplySend), OPEN_GRAPH_ID);
    }

    private void AddItem(InboxDataItem mail)
    {
        // Ad reward mail gets its template replaced so ProcessMailTemplate looks up a fixed
        // localization key.
        if (mail.Type == MailManager.MAIL_AD_REWARD)
        {
            mail.BodyTemplate = new MessageTemplate()
            {
                TemplateId = "Ads_Mail_Oferwall_Reward"
            };
        }

        // show it.
        InboxItemDescription item = new InboxItemDescription()
        {
            MessageIds = new List<string>(new[] { mail.ID }),
            MessageType = mail.Type,
            Sender = mail.SenderName,
            Payload = mail.Payload,
            Message = ProcessMailTemplate(mail.BodyTemplate),
        };

        if (mail.Type == MailManager.MAIL_CUSTOMER_SERVICE)
        {
            item.Icon = ContentManager.Instance.GetSprite(Constants.MailCS);
        }
        else if (mail.Type == MailManager.MAIL_EVENT_REWARD ||
            mail.Type == MailManager.MAIL_AD_REWARD)
        {
            item.Icon = ContentManager.Instance.GetSprite(Constants.MailReward);
        }

        AddToList(item);

        _mailManager.MarkMailProcessed(mail);
    }

    /// <summary>
    /// Builds one row for up to five life requests of one type, each from a different sender.
    /// </summary>
    private void AddItem(List<InboxDataItem> mails, RequestType type)
    {
        // show it.
        InboxItemDescription item = new InboxItemDescription()
        {
            Message = SetGroupMessage(mails, type),
            MessageIds = new List<string>(mails.Select(m => m.ID).ToList()),
            MessageType = mails[0].Type,
            FacebookRequestType = mails[0].BodyTemplate.TemplateId,
        };

        item.SocialSenders = new List<Sprite>();


        foreach (var mail in mails)
        {
            _socialManager.GetFriendTexture(
            mail.BodyTemplate.Parameters["FbId"],
            (texture) => 
            { 
                // Textures arrive through callbacks after the row is already listed, so each one
                // refreshes the list; avatars may appear in any order.
                item.SocialSenders.Add(Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
                _list.UpdateItems();
            }
            );


            // Marks every Facebook mail from this sender with this template as processed, so
            // duplicates beyond the one shown are folded into this row and never listed alone.
            List<InboxDataItem> messagesToProcess = 
                _mailManager.Mail.FindAll(
                    entry => entry.Type == MailManager.MAIL_FACEBOOK &&
                    entry.BodyTemplate.Parameters["FbId"] == mail.BodyTemplate.Parameters["FbId"] &&
                    entry.BodyTemplate.TemplateId == mail.BodyTemplate.TemplateId
                    ).ToList();

            _mailManager.MarkMailProcessed(messagesToProcess);
        }

        item.Icon = ContentManager.Instance.GetSprite(Constants.MailLife);

        AddToList(item);
    }

    private void AddGuildInvite(InboxDataItem mail)
    {
        string message;
        string guildName;
        // Without a club name parameter the shorter text is used, which has no club name token.
        if (mail.BodyTemplate.Parameters.TryGetValue("GName", out guildName))
        {
            message = ScriptLocalization.Get("FB_Invite_Club_Name");
            message = message.Replace(Constants.PLAYER_NAME_TOKEN, mail.SenderName);
            message = message.Replace(Constants.GUILD_NAME_TOKEN, guildName);
        }
        else
        {
            message = ScriptLocalization.Get("FB_Invite_Club");
            message = message.Replace(Constants.PLAYER_NAME_TOKEN, mail.SenderName);
        }

        // show it.
        InboxItemDescription item = new InboxItemDescription()
        {
            Message = message,
            MessageIds = new List<string>(new[] { mail.ID }),
            MessageType = mail.Type,
            FacebookRequestType = mail.BodyTemplate.TemplateId,
        };

        item.SocialSenders = new List<Sprite>();

        _socialManager.GetFriendTexture(
            mail.BodyTemplate.Parameters["FbId"],
            (texture) =>
            {
                item.SocialSenders.Add(Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
                _list.UpdateItems();
            }
            );

        item.Icon = ContentManager.Instance.GetSprite(Constants.MailGuild);

        AddToList(item);

        _mailManager.MarkMailProcessed(mail);
    }

    /// <summary>
    /// Takes the first unprocessed mail from each distinct sender, five at most, and recurses until
    /// none remain. Example: 12 senders give rows of 5, 5 and 2. Recursion ends only because
    /// AddItem marks every taken mail processed.
    /// </summary>
    private void GroupMail(string requestType, string openGraphId)
    {
        List<InboxDataItem> group =
            _mailManager.Mail.Where(mail => mail.BodyTemplate.TemplateId == requestType &&
                                    mail.BodyTemplate.Parameters["OgId"] == openGraphId &&
                                    !mail.HasBeenProcessed)
                .GroupBy(mail => new { FbId = mail.BodyTemplate.Parameters["FbId"] })
                .Select(grp => grp.First()).Take(5).ToList();

        if (group.Count > 0)
        {
            AddItem(group, (RequestType)Enum.Parse(typeof(RequestType), requestType));
            GroupMail(requestType, openGraphId);
        }
    }

    /// <summary>
    /// The count shown is the other senders besides the first named one; with 4 mails the "More"
    /// text shows the first name and 3.
    /// </summary>
    private string SetGroupMessage(List<InboxDataItem> mails, RequestType type)
    {
        string message = string.Empty;

        switch (type)
        {
            case RequestType.Ask:
                if (mails.Count == 1)
                {
                    message = ScriptLocalization.Get("FB_Ask_Life_Single");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                }
                else
                    if (mails.Count == 2)
                {
                    message = ScriptLocalization.Get("FB_Ask_Life_Two");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                }
                else
                {
                    message = ScriptLocalization.Get("FB_Ask_Life_More");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                    message = message.Replace(Constants.COUNT_TOKEN, (mails.Count - 1).ToString());
                }
                break;
            case RequestType.Send:
                if (mails.Count == 1)
                {
                    message = ScriptLocalization.Get("FB_Send_Life_Single");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                }
                else
                    if (mails.Count == 2)
                {
                    message = ScriptLocalization.Get("FB_Send_Life_Two");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                }
                else
                {
                    message = ScriptLocalization.Get("FB_Send_Life_More");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                    message = message.Replace(Constants.COUNT_TOKEN, (mails.Count - 1).ToString());
                }
                break;
            case RequestType.ReplySend:
                if (mails.Count == 1)
                {
                    message = ScriptLocalization.Get("FB_Reply_Send_Life_Single");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                }
                else
                    if (mails.Count == 2)
                {
                    message = ScriptLocalization.Get("FB_Reply_Send_Life_Two");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                }
                else
                {
                    message = ScriptLocalization.Get("FB_Reply_Send_Life_More");
                    message = message.Replace(Constants.PLAYER_NAME_TOKEN, mails[0].SenderName);
                    message = message.Replace(Constants.COUNT_TOKEN, (mails.Count - 1).ToString());
                }
                break;
        }

        return message;
    }

    /// <summary>
    /// Free response mail carries its text directly; other template ids are used as localization
    /// keys.
    /// </summary>
    private string ProcessMailTemplate(MessageTemplate template)
    {
        string message = string.Empty;

        if (template == null)
        {
            return message;
        }

        if (template.TemplateId == MailManager.FREE_RESPONSE_TEMPLATE)
        {
            message = template.Parameters[MailManager.FREE_RESPONSE_KEY];
        }
        else
        {
            message = ScriptLocalization.Get(template.TemplateId);
        }

        return message;
    }

    public override void OnDestroy()
    {
        Events.Instance.RemoveListener<AppEvent>(HandleAppEvent);
        ClearList();

        Events.Instance.RemoveListener<MailEvent>(OnMailEvent);
        Events.Instance.RemoveListener<AuthEvent>(OnAuthEvent);
        // Clears processed marks so the rebuilt list on the next Init shows all unhandled mail.
        _mailManager.MarkMailUnprocessed();

        _socialManager = null;
        _mailManager = null;

        base.OnDestroy();
    }

    private void ClearList()
    {
        if (_list.DataSource.Count > 0)
            _list.Clear();

        UpdatePanel();
    }

    private void HandleAppEvent(AppEvent msg)
    {
        if (msg.EventType != AppEvent.Type.Open)
        {
            return;
        }

        FetchMail();
    }

    private void AddToList(InboxItemDescription item)
    {
        _list.Add(item);
        UpdatePanel();
    }

    private void RemoveFromList(InboxItemDescription item)
    {
        _list.Remove(item);
        UpdatePanel();
    }

    /// <summary>
    /// The empty state depends on Facebook login: logged-in players see invite, others see login
    /// and the disclaimer.
    /// </summary>
    private void UpdatePanel()
    {
        if (_list.GetItemsCount() <= 0)
        {
            bool fbLogon = SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn;

            _noMailMessage.SetActive(true);
            _list.gameObject.SetActive(false);

            if (fbLogon)
            {
                _noMailText.text = ScriptLocalization.Get(_noMailConnectedStringId);
                _emptyInboxImage.sprite = _emptyConnectedSprite;
                _loginButton.gameObject.SetActive(false);
                _inviteButton.gameObject.SetActive(true);
                _disclaimerText.gameObject.SetActive(false);
            }
            else
            {
                _noMailText.text = ScriptLocalization.Get(_noMailNotConnectedStringId);
                _emptyInboxImage.sprite = _emptyNotConnectedSprite;
                _loginButton.gameObject.SetActive(true);
                _inviteButton.gameObject.SetActive(false);
                _disclaimerText.gameObject.SetActive(true);
            }
        }
        else
        {
            _noMailMessage.SetActive(false);
            _list.gameObject.SetActive(true);
        }
    }
}
