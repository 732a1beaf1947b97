/*
 * Tracks per-friend gift cooldowns and sends gift requests through NetworkService. The constructor
 * and RefreshCooldowns start a coroutine on the supplied MonoBehaviour that waits for UserService
 * to report a login, then queues a cooldown fetch. Replies to that fetch and to gift sends both go
 * to HandleCooldownsResponse, which replaces the map from friend id to the UTC time when sending
 * is allowed again. Queries compare that map against DateTime.UtcNow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TorneVik.Common;
using TorneVik.Common.Gifting;

namespace TorneVik.Client.Services
{
    // Logic for facebook gifting to friends
    // Fetches the facebookId of friends that you have on cooldown from the server
    // This allows us to know whether or not we can send to a particular friend as well as let us know when we can send again
    public class GiftingService
    {
        private static readonly ILogger Logger = LogManager.Instance.GetLogger();

        private readonly MonoBehaviour _coroutineRunner;
        /// <summary>
        /// Keys are friend ids and values are UTC times from the server; the whole map is swapped
        /// on each usable reply, never merged.
        /// </summary>
        private Dictionary<string, DateTime> _friendsOnCooldown = new Dictionary<string, DateTime>();
        private bool _areCooldownsLoaded;

        internal GiftingService(MonoBehaviour coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;
            _coroutineRunner.StartCoroutine(RefreshCooldownsCor());
        }

        public void RefreshCooldowns()
        {
            _coroutineRunner.StartCoroutine(RefreshCooldownsCor());
        }

        public bool AreCooldownsLoaded { get { return _areCooldownsLoaded; } }

        public bool IsFriendOnCooldown(string friendFacebookId)
        {
            DateTime whenCanSend;
            if (_friendsOnCooldown.TryGetValue(friendFacebookId, out whenCanSend))
            {
                // An entry whose time has passed counts as not on cooldown, so stale entries need
                // no cleanup.
                if (DateTime.UtcNow < whenCanSend)
                {
                    return true;
                }
            }
            
            return false;
        }

        public DateTime GetWhenCanSendGiftToFriend(string friendFacebookId)
        {
            DateTime whenCanSend;
            if (_friendsOnCooldown.TryGetValue(friendFacebookId, out whenCanSend))
            {
                return whenCanSend;
            }
            // No entry means sending is allowed now, so the current time is returned; an entry's
            // time is returned as is, even when already past.
            return DateTime.UtcNow;
        }

        public void SendGiftsToFriends(string[] giftConfigIds, string[] friendFacebookIds)
        {
            if (giftConfigIds == null)
            {
                throw new ArgumentNullException(paramName: "giftConfigIds");
            }
            if (friendFacebookIds == null)
            {
                throw new ArgumentNullException(paramName: "friendFacebookIds");
            }
            if (giftConfigIds.Length == 0)
            {
                throw new ArgumentException(string.Format("{0} can't be empty", "giftConfigIds"));
            }
            if (friendFacebookIds.Length == 0)
            {
                throw new ArgumentException(string.Format("{0} can't be empty", "friendFacebookIds"));
            }
            if (giftConfigIds.Length != friendFacebookIds.Length)
            {
                throw new ArgumentException(string.Format("{0} must be the same length as {1}", "giftConfigIds", "friendFacebookIds"));
            }

            var request = new FacebookGiftingSendRequest
            {
                FriendsAndGifts = new Dictionary<string, string>()
            };
            // Keyed by friend id, so if a friend appears twice the later gift id wins and only one
            // gift goes to them.
            for (var i = 0; i < giftConfigIds.Length; i++)
            {
                request.FriendsAndGifts[friendFacebookIds[i]] = giftConfigIds[i];
            }

            // Sends without checking cooldowns. The reply is read as a cooldown response, so one
            // carrying FriendsOnCooldown refreshes the map.
            NetworkService.QueueNetworkRequest(CommonServiceFactory.GetService<NetworkRequestFactory>().SendFacebookGift(request, HandleCooldownsResponse));
        }

        public void SendGiftToFriend(string giftConfigId, string friendFacebookId)
        {
            // Friends still on cooldown are skipped silently.
            if (IsFriendOnCooldown(friendFacebookId))
            {
                return;
            }
            SendGiftsToFriends(new[] { giftConfigId }, new[] { friendFacebookId });
        }

        private IEnumerator RefreshCooldownsCor()
        {
            // Unity re-checks the condition each frame; the fetch is queued only after login, and
            // the coroutine ends unrun if the runner is destroyed first.
            yield return new WaitUntil(() => Singleton<UserService>.Instance.IsLoggedIn);

            NetworkService.QueueNetworkRequest(CommonServiceFactory.GetService<NetworkRequestFactory>().GetFacebookGiftingCooldowns(response =>
            {
                HandleCooldownsResponse(response);   
            }));
        }

        private void HandleCooldownsResponse(Response<FacebookGiftingCooldownResponse> response)
        {
            if (response == null)
            {
                Logger.Warn("Got null response for gifting cooldowns");
            }
            else if (response.Error != null)
            {
                Logger.Warn("Error response while getting gifting cooldowns: " + response.Error);
            }
            else if (response.Data?.FriendsOnCooldown != null)
            {
                _friendsOnCooldown = response.Data.FriendsOnCooldown;                
            }

            // Set even after a null or error reply, so it means a reply arrived, not that the map
            // is current; a reply without data keeps the previous map.
            _areCooldownsLoaded = true;
        }
    }
}
