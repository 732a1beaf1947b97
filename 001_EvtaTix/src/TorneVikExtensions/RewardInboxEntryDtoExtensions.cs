/*
 * Turns a reward inbox entry from the services into a mail item for the game's inbox. Entries
 * whose id starts with "FacebookGift" are retyped as a Facebook connect incentive and marked as
 * gifts. Customer-service entries become customer-service mail, and every other entry becomes
 * event-reward mail. The rewards become a payload that maps commodity keys to quantities. The body
 * uses the free-response template, filled with the entry's title.
 */
namespace TorneVikExtensions
{
    using System.Collections.Generic;
    using TorneVik.Common;
        
    public static class RewardInboxEntryDtoExtensions
    {
        public static InboxDataItem ToInboxDataItem(this RewardInboxEntryDto reward)
        {
            // This changes the passed entry itself, so SenderName below shows the new type name.
            if (reward.RewardId.StartsWith("FacebookGift"))
            {
                reward.ItemType = RewardInboxItemTypeV2.FacebookConnectIncentive;
            }

            var inboxDataItem = new InboxDataItem
            {
                ID = reward.RewardId,
                SentTimeMillis = reward.Created.EpochMs(),
                SenderName = reward.ItemType.ToString(),
                HasBeenProcessed = false,
                Type = GetMailType(reward),
                Payload = GetBundleData(reward),
                BodyTemplate = new MessageTemplate()
                {
                    TemplateId = MailManager.FREE_RESPONSE_TEMPLATE,
                    Parameters = new Dictionary<string, string>
                    {
                        { MailManager.FREE_RESPONSE_KEY, reward.Title  }
                    }
                },
                IsGift = reward.RewardId.StartsWith("FacebookGift")
            };

            return inboxDataItem;
        }

        private static string GetMailType(RewardInboxEntryDto reward)
        {
            if (reward.ItemType == RewardInboxItemTypeV2.CustomerService)
            {
                return MailManager.MAIL_CUSTOMER_SERVICE;
            }
            else
            {
                return MailManager.MAIL_EVENT_REWARD;
            }
        }

        private static BundleData GetBundleData(RewardInboxEntryDto reward)
        {
            var bundleData = new BundleData();
            // Dictionary.Add throws if two rewards share a CommodityKey; an empty reward list
            // gives an empty map.
            bundleData.reward = new Dictionary<string, int>(reward.Rewards.Count);
            foreach (var lineItemAdjustment in reward.Rewards)
            {
                bundleData.reward.Add(lineItemAdjustment.CommodityKey, lineItemAdjustment.Quantity);
            }
            return bundleData;
        }
    }
}
