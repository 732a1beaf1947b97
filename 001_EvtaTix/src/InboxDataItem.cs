/// <summary>
/// Plain mutable record for one inbox message; MailManager builds lists of it from JSON replies.
/// </summary>
public class InboxDataItem
{
    public string ID;
    public long SentTimeMillis;
    public string Type;
    public string SenderName;
    public string ExternalID;
    public MessageTemplate BodyTemplate;

    public BundleData Payload;
    public bool HasBeenProcessed;
    public bool IsGift;
}
