/*
 * Keeps a local cache of inbox mail and keeps it in step with the server, persistence layer and
 * Facebook requests. GetMail fetches server mail into Mail, dropping items whose ID is already
 * cached. When the player is logged in to Facebook, the fetch stays open until a ReceivedRequests
 * social event runs PopulateFromFacebook. That step uploads new requests and adds the server's
 * reply to Mail. Consumption is split between ConsumeMail, which only forwards ids to persistence,
 * and the MailEvent handler, which removes the items locally. Grouped Facebook requests are then
 * also consumed through SocialManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;

public class MailManager
{
    /// <summary>
    /// Values compared with InboxDataItem.Type; FACEBOOK items get special counting, grouping,
    /// consumption and a size cap below.
    /// </summary>
    public static readonly string MAIL_FACEBOOK = "FACEBOOK";
    public static readonly string MAIL_CUSTOMER_SERVICE = "CUSTOMER_SERVICE";
    public static readonly string MAIL_AD_REWARD = "AD_REWARD";
    public static readonly string MAIL_EVENT_REWARD = "EVENT_REWARD";
    public static string FREE_RESPONSE_TEMPLATE = "FREE_RESPONSE";
    public static string FREE_RESPONSE_KEY = "Message";

    public static readonly int MAX_GROUPING = 5;
    /// <summary>
    /// Ceiling on Facebook mail held plus newly imported requests; other mail types are not capped
    /// here.
    /// </summary>
    private static readonly int MAX_MAIL = 50;

    /// <summary>
    /// Local cache; added to by both fetch paths and emptied on application restart.
    /// </summary>
    public List<InboxDataItem> Mail { get; set; }

    /// <summary>
    /// Spans both stages of a fetch: server mail in OnMailFetched and, when logged in to Facebook,
    /// request import in PopulateFromFacebook.
    /// </summary>
    private bool _isFetchingMail;

    /// <summary>
    /// Listeners are added for the lifetime of the instance; none are removed in this class.
    /// </summary>
    public MailManager()
    {
        Mail = new List<InboxDataItem>();
        Events.Instance.AddListener<MailEvent>(OnMailConsumed);
        Events.Instance.AddListener<GuildSetEvent>(OnGuildSetEvent);
        Events.Instance.AddListener<SocialEvent>(OnRequestsLoaded);
        Events.Instance.AddListener<ApplicationRestartEvent>(OnGameRestarted);
    }

    /// <summary>
    /// Non-Facebook mail and Facebook guild invites count one each, while Ask, Send and ReplySend
    /// requests count once per sender. For example, 2 system mails, 1 invite and 3 Send requests
    /// from two FbIds give 2 + 1 + 2 = 5. Facebook mail with any other template is not counted.
    /// </summary>
    public int GetDisplayableMailCount()
    {
        int count = Mail.Count(item => item.Type != MAIL_FACEBOOK);
        count += Mail.Count(item => item.Type == MAIL_FACEBOOK &&
                                         item.BodyTemplate.TemplateId == Enum.GetName(typeof(RequestType), RequestType.GuildInvite));

        count += GroupMailCount(Enum.GetName(typeof(RequestType), RequestType.Ask), "OPEN_GRAPH_ID_PLACEHOLDER");
        count += GroupMailCount(Enum.GetName(typeof(RequestType), RequestType.Send), "OPEN_GRAPH_ID_PLACEHOLDER");
        count += GroupMailCount(Enum.GetName(typeof(RequestType), RequestType.ReplySend), "OPEN_GRAPH_ID_PLACEHOLDER");

        return count;
    }

    /// <summary>
    /// Counts distinct FbId values among Facebook mail with the given template and open-graph id,
    /// so several requests from one sender count as one.
    /// </summary>
    private int GroupMailCount(string requestType, string openGraphId)
    {
        int count = Mail.Where(mail => mail.Type == MAIL_FACEBOOK &&
                                       mail.BodyTemplate.TemplateId == requestType &&
                                       mail.BodyTemplate.Parameters["OgId"] == openGraphId)
            .GroupBy(mail => new { FbId = mail.BodyTemplate.Parameters["FbId"] }, mail => mail)
            .Select(grp => grp)
            .Count();

        return count;
    }

    public void GetMail()
    {
        // Guards against overlapping fetches; the flag is cleared only once population finishes or
        // stops early, or when a fetch fails.
        if (_isFetchingMail)
        {
            return;
        }

        _isFetchingMail = true;

        // Get the players messages
        SingletonGameObject<PlayerTransactionManager>.Instance.FetchMail(OnMailFetched);
    }

    /// <summary>
    /// Unknown ids are skipped. Facebook Send/ReplySend ids go to the lives-specific persistence
    /// call and everything else to the general one. Mail itself is left unchanged here; local
    /// removal happens when a consumed MailEvent arrives.
    /// </summary>
    public void ConsumeMail(List<string> messageIds)
    {
        var mailItems = new List<string>();
        var socialLivesMessageIds = new List<string>();

        // Check mail in case we got there while the mail was being fetched
        foreach (string id in messageIds)
        {
            InboxDataItem mail = GetMailByID(id);
            if (mail == null)
            {
                continue;
            }

            // Handle the social lives request differently
            if (mail.Type == MAIL_FACEBOOK)
            {
                if (mail.BodyTemplate.TemplateId == Enum.GetName(typeof(RequestType), RequestType.Send) ||
                    mail.BodyTemplate.TemplateId == Enum.GetName(typeof(RequestType), RequestType.ReplySend))
                {
                    socialLivesMessageIds.Add(id);
                    continue;
                }
            }

            mailItems.Add(id);
        }

        if (mailItems.Count > 0)
        {
            SingletonGameObject<PlayerPersistenceManager>.Instance.ConsumeMail(mailItems);
        }

        if (socialLivesMessageIds.Count > 0)
        {
            SingletonGameObject<PlayerPersistenceManager>.Instance.ConsumeFacebookLivesMails(socialLivesMessageIds);
        }
    }

    /// <summary>
    /// Does nothing for an unknown id; otherwise removes the item locally before asking persistence
    /// to delete it.
    /// </summary>
    public void DeleteMail(string messageId)
    {
        InboxDataItem mail = GetMailByID(messageId);
        if (mail == null)
        {
            return;
        }

        Mail.Remove(mail);
        SingletonGameObject<PlayerPersistenceManager>.Instance.DeleteMail(messageId);
    }

    /// <summary>
    /// Imports pending Facebook requests as mail, up to the MAX_MAIL cap. It always ends by raising
    /// Populated and clearing the fetch flag, whether nothing was new, the upload failed or it
    /// succeeded.
    /// </summary>
    public void PopulateFromFacebook()
    {
        int count = 0;
        int numFbMail = Mail.Where(item => item.Type == MAIL_FACEBOOK)
            .Count();

        var cloudMails = new List<object>(SingletonGameObject<SocialManager>.Instance.Requests.Count);
        foreach (Dictionary<string, object> request in SingletonGameObject<SocialManager>.Instance.Requests)
        {
            // If already sent, delete locally but ignore
            if (GetMailByExternalID(request["id"].ToString()) != null)
            {
                // An ExternalID already in Mail means the request was imported before; it is
                // deleted from SocialManager and does not count toward the cap.
                SingletonGameObject<SocialManager>.Instance.DeleteRequest(request["id"].ToString());
                continue;
            }

            // For example, with 48 Facebook mails held, only 2 new requests are sent before
            // stopping; whatever was collected so far is still sent below.
            if (numFbMail + count >= MAX_MAIL)
            {
                break;
            }

            // Each request must hold a FacebookPayload under "payload" and a dictionary with
            // "name" under "from", or the cast or lookup throws.
            string templateID = ((FacebookPayload)request["payload"]).TemplateId;
            Dictionary<string, string> parameters = ((FacebookPayload)request["payload"]).Parameters;

            // Only sender, external id and template are uploaded; the items added to Mail come
            // from the deserialized reply, not from these objects.
            var mail = new
            {
                SenderName = ((Dictionary<string, object>)request["from"])["name"].ToString(),
                ExternalID = request["id"].ToString(),
                BodyTemplate = new { TemplateId = templateID, Parameters = parameters }
            };

            cloudMails.Add(mail);

            count++;
        }

        // With nothing new, no transaction is sent and the fetch finishes at once.
        if (count == 0)
        {
            Events.Instance.Raise(new MailEvent { EventType = MailEvent.Type.Populated });
            _isFetchingMail = false;
            return;
        }

        // send them all to the cloud
        SingletonGameObject<PlayerTransactionManager>.Instance.SendFacebookMails(cloudMails,
            (TransactionResult result) =>
            {
                // On failure the fetch flag is cleared and Populated is still raised.
                if (!result.Successful)
                {
                    string outcome = "Error sending fb requests. " + result.StatusCode + " - " + result.Data;
                    DebugLog.LogError(outcome);
                    Events.Instance.Raise(new TransactionErrorEvent(outcome));
                    Events.Instance.Raise(new MailEvent { EventType = MailEvent.Type.Populated });
                    _isFetchingMail = false;
                    return;
                }

                // Returned items are added without the ID check used in OnMailFetched, and each
                // one's source request is deleted by its ExternalID.
                var newMail = JsonConvert.DeserializeObject<List<InboxDataItem>>(result.Data);

                foreach (InboxDataItem item in newMail)
                {
                    Mail.Add(item);
                    SingletonGameObject<SocialManager>.Instance.DeleteRequest(item.ExternalID);
                }

                Events.Instance.Raise(new MailEvent { EventType = MailEvent.Type.Populated });
                _isFetchingMail = false;
            });
    }

    /// <summary>
    /// Ignores other event types. A hash matching plain mail removes just that item; an unknown
    /// hash or an imported Facebook request is handled through the event's list of message ids.
    /// </summary>
    private void OnMailConsumed(MailEvent msg)
    {
        if (msg.EventType != MailEvent.Type.Consumed && msg.EventType != MailEvent.Type.SocialLivesConsumed)
        {
            return;
        }

        // Remove mail, but don't delete from cloud to so we don't spend a transaction every time the message is cleared
        InboxDataItem mail = GetMailByHash(msg.HashId);

        if (mail == null)
        {
            ProcessConsumedFacebookMessages(msg);
            return;
        }

        if (mail.ExternalID != null && mail.Type == MAIL_FACEBOOK)
        {
            ProcessConsumedFacebookMessages(msg);
            return;
        }

        Mail.Remove(mail);
    }

    /// <summary>
    /// Removes every listed mail that is still cached and collects each one's FbId. It then
    /// consumes them as one request batch. Template, OgId and GId come from the first removed mail
    /// with a non-empty template id; a missing OgId or GId is passed on as null.
    /// </summary>
    private void ProcessConsumedFacebookMessages(MailEvent msg)
    {
        var facebookConsumedIds = new List<string>();
        string templateID = null;
        string ogID = null;
        string gID = null;
        foreach (string id in msg.MessageIds)
        {
            InboxDataItem mail = GetMailByID(id);
            if (mail == null)
            {
                continue;
            }

            Mail.Remove(mail);
            if (string.IsNullOrEmpty(templateID))
            {
                templateID = mail.BodyTemplate.TemplateId;

                mail.BodyTemplate.Parameters.TryGetValue("OgId", out ogID);
                mail.BodyTemplate.Parameters.TryGetValue("GId", out gID);
            }

            // The same FbId can appear more than once when a sender sent several requests.
            facebookConsumedIds.Add(mail.BodyTemplate.Parameters["FbId"]);
        }

        if (facebookConsumedIds.Count == 0)
        {
            return;
        }

        // Mail has already been removed locally even when no template id was found and the batch
        // is not consumed.
        if (string.IsNullOrEmpty(templateID))
        {
            return;
        }

        SingletonGameObject<SocialManager>.Instance.ConsumeRequest(facebookConsumedIds, templateID, ogID, gID);
    }

    /// <summary>
    /// On failure the fetch flag is cleared but no Populated event is raised.
    /// </summary>
    private void OnMailFetched(TransactionResult result)
    {
        if (!result.Successful)
        {
            string outcome = "Error fetching mail: " + result.StatusCode + " - " + result.Data;
            DebugLog.LogError(outcome);
            Events.Instance.Raise(new TransactionErrorEvent(outcome));
            _isFetchingMail = false;
            return;
        }

        var tmp = JsonConvert.DeserializeObject<List<InboxDataItem>>(result.Data);

        foreach (InboxDataItem item in tmp)
        {
            // Updates from fetch or get will cause duplicate messages to show in inbox otherwise...
            if (GetMailByID(item.ID) == null)
            {
                Mail.Add(item);
            }
        }

        // Without a Facebook login there is no request import, so the fetch finishes here.
        if (!SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn)
        {
            Events.Instance.Raise(new MailEvent { EventType = MailEvent.Type.Populated });
            _isFetchingMail = false;
            return;
        }

        // Leaves the fetch flag set; it is cleared by PopulateFromFacebook when the
        // ReceivedRequests event arrives.
        Events.Instance.Raise(new MailEvent { EventType = MailEvent.Type.Fetched });
    }

    /// <summary>
    /// Once a guild is set, every cached Facebook guild invite is dropped locally and deleted
    /// through persistence in a single call.
    /// </summary>
    private void OnGuildSetEvent(GuildSetEvent msg)
    {
        List<string> messageIds = Mail.Where(item => item.Type == MAIL_FACEBOOK &&
                                                     item.BodyTemplate.TemplateId == Enum.GetName(typeof(RequestType), RequestType.GuildInvite))
            .Select(item => item.ID).ToList();

        if (messageIds.Count == 0)
        {
            return;
        }

        Mail.RemoveAll(item => messageIds.Contains(item.ID));
        SingletonGameObject<PlayerPersistenceManager>.Instance.DeleteMail(messageIds);
    }

    private void OnRequestsLoaded(SocialEvent msg)
    {
        if (msg.EventType != SocialEvent.Type.ReceivedRequests)
        {
            return;
        }

        // Only ReceivedRequests events trigger the Facebook import.
        PopulateFromFacebook();
    }

    /// <summary>
    /// Returns the first item with this ID, or null when none matches.
    /// </summary>
    public InboxDataItem GetMailByID(string messageID)
    {
        return Mail.Find(item => item.ID == messageID);
    }

    /// <summary>
    /// Matches on ID.GetHashCode(), so the hash must come from the same string hashing; the first
    /// match is returned, or null.
    /// </summary>
    public InboxDataItem GetMailByHash(int hash)
    {
        return Mail.Find(item => item.ID.GetHashCode() == hash);
    }

    private InboxDataItem GetMailByExternalID(string externalID)
    {
        return Mail.Find(item => item.ExternalID == externalID);
    }

    public void MarkMailProcessed(InboxDataItem mail)
    {
        mail.HasBeenProcessed = true;
    }

    /// <summary>
    /// Sets the flag on each listed item; the items need not be in Mail.
    /// </summary>
    public void MarkMailProcessed(List<InboxDataItem> mails)
    {
        foreach (InboxDataItem mail in mails)
        {
            MarkMailProcessed(mail);
        }
    }

    /// <summary>
    /// Clears the processed flag on every cached item.
    /// </summary>
    public void MarkMailUnprocessed()
    {
        foreach (InboxDataItem mail in Mail)
        {
            MarkMailUnProcessed(mail);
        }
    }

    private void MarkMailUnProcessed(InboxDataItem mail)
    {
        mail.HasBeenProcessed = false;
    }

    /// <summary>
    /// Empties the cache so the next fetch starts from nothing.
    /// </summary>
    private void OnGameRestarted(ApplicationRestartEvent evt)
    {
        Mail.Clear();
    }
}
