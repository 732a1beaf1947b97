/*
 * Keeps the client's buff definitions and the user's active buffs up to date and raises a domain
 * event when active buffs change. The constructor loads a locally cached manifest, then starts
 * coroutines on the supplied MonoBehaviour that refresh the manifest from the server, fetch active
 * buffs, and expire timed buffs once a second. Fetching active buffs waits until login and until
 * some manifest is loaded. Each refresh is diffed against the previous list by buff Type to fill
 * activated and deactivated lists. One reused event object carries these lists, so they are
 * cleared before every raise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using TorneVik.Common;
using TorneVik.Common.Modules.Buffs;

namespace TorneVik.Client.Services
{
    public class BuffsService
    {
        private static readonly TorneVik.Common.ILogger Logger = LogManager.Instance.GetLogger();

        private BuffsManifest _manifest;

        /// <summary>
        /// Owns every coroutine this service starts, so its lifetime bounds the refresh and expiry
        /// loops.
        /// </summary>
        private readonly MonoBehaviour _coroutineRunner;
        private readonly List<UserBuffDto> _activeUserBuffs = new List<UserBuffDto>();
        private readonly ActiveBuffsChangedDomainEvent _activeBuffsChangedEvent = new ActiveBuffsChangedDomainEvent();

        internal BuffsService(MonoBehaviour coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;

            // Loading the cached copy first lets lookups and the active-buff fetch proceed before
            // the server answers.
            var cachedManifest = LocalStorage.GetObject<BuffsManifest>(CachedBuffsManifestFilename);
            if (cachedManifest != null)
            {
                _manifest = cachedManifest;
            }

            UpdateBuffManifest();
            UpdateActiveUserBuffs();

            _coroutineRunner.StartCoroutine(ExpireActiveBuffs());
        }

        public bool IsBuffManifestLoaded { get { return _manifest != null; } }
        public bool AreUserBuffsLoaded { get; private set; }

        public void UpdateBuffManifest()
        {
            _coroutineRunner.StartCoroutine(UpdateBuffsManifestAsync());
        }

        public void UpdateActiveUserBuffs()
        {
            _coroutineRunner.StartCoroutine(UpdateActiveUserBuffsAsync());
        }

        public BuffDto GetBuffDetailsByBuffId(string buffId)
        {
            BuffDto buff = null;
            // Returns null when no manifest is loaded yet or the id is unknown.
            _manifest?.Buffs?.TryGetValue(buffId, out buff);
            return buff;
        }

        public BuffDto GetBuffDetailsByCommodityKey(string commodityKey)
        {
            // Linear scan that returns the first definition whose key matches, or null.
            return _manifest?.Buffs?.Values?.FirstOrDefault(x => x.CommodityKey == commodityKey);
        }

        public BuffDto GetBuffDetailsByBuffType(string type)
        {
            return _manifest?.Buffs?.Values?.FirstOrDefault(x => x.Type == type);
        }

        public IEnumerable<UserBuffDto> ActiveUserBuffs { get { return _activeUserBuffs; } }

        /// <summary>
        /// Lazily maps each active buff to its definition by Id, silently skipping buffs the
        /// current manifest does not define.
        /// </summary>
        public IEnumerable<BuffDto> ActiveUserBuffDefinitions
        {
            get
            {
                foreach (var buff in _activeUserBuffs)
                {
                    var definition = GetBuffDetailsByBuffId(buff.Id);
                    if (definition != null)
                        yield return definition;
                }
            }
        }

        public IEnumerable<BuffDto> AllBuffDefinitions { get { return _manifest?.Buffs?.Values ?? Enumerable.Empty<BuffDto>(); } }

        private string CachedBuffsManifestFilename { get { return Path.Combine(IOUtility.PersistentDataPath, "BuffsManifest.dat"); } }

        private IEnumerator UpdateBuffsManifestAsync()
        {
            yield return new WaitUntil(() => UserService.Instance.IsLoggedIn);

            Logger.Trace("BuffsService updating manifest...");
            var retryPeriod = .25f;
            var isUpdated = false;
            while (!isUpdated)
            {
                var isRequesting = true;
                // Sends the current manifest version, which is null when nothing is cached.
                NetworkService.QueueNetworkRequest(CommonServiceFactory.GetService<NetworkRequestFactory>().GetBuffsManifest(_manifest?.Version, response =>
                {
                    if (response == null)
                        Logger.Warn("NULL response for buffs manifest from server, will retry...");
                    Logger.Trace($"BuffsService received manifest with {response?.Data?.Buffs?.Count} entries");
                    // An empty or missing buff list never replaces an existing manifest, and only
                    // a non-empty one is saved to disk.
                    if (response?.Data?.Buffs?.Count > 0)
                    {
                        _manifest = response.Data;
                        LocalStorage.SaveObjectAsync(CachedBuffsManifestFilename, _manifest);
                    }
                    // An answer with no buffs still ends the loop if a cached manifest is already
                    // loaded. With nothing loaded it keeps retrying.
                    isUpdated = response != null && IsBuffManifestLoaded;
                    isRequesting = false;
                }));

                // The callback sets these locals, so the coroutine blocks here until the queued
                // request finishes.
                yield return new WaitWhile(() => isRequesting);

                if (!isUpdated)
                {
                    // Backoff delays run 0.25, 0.5, 1, 2, 4, 8 seconds, then stay capped at 10.
                    yield return new WaitForSeconds(retryPeriod);
                    retryPeriod *= 2;
                    if (retryPeriod > 10)
                        retryPeriod = 10;
                    Logger.Trace("BuffsService retrying update manifest...");
                }
            }
        }

        private IEnumerator UpdateActiveUserBuffsAsync()
        {
            yield return new WaitUntil(() => UserService.Instance.IsLoggedIn && IsBuffManifestLoaded);

            Logger.Trace("BuffsService getting active user buffs...");
            var isRequesting = true;
            NetworkService.QueueNetworkRequest(CommonServiceFactory.GetService<NetworkRequestFactory>().GetUserActiveBuffs(response =>
            {
                // Local UTC minus estimated server time. If the local clock runs 5 s ahead, the
                // offset is +5 s and expiry checks subtract it back out.
                _serverTimeOffset = DateTime.UtcNow.Subtract((DateTime)NetworkService.ApproximateServerTime);
                isRequesting = false;
                Logger.Trace($"BuffsService got {response?.Data?.Count} active user buffs...");
                // Must run before the list is replaced, because the diff compares the old contents
                // with the new data.
                RaiseBuffActivationEvents(response?.Data);
                _activeUserBuffs.Clear();
                if (response?.Data?.Count > 0)
                {
                    _activeUserBuffs.AddRange(response.Data);
                }
                AreUserBuffsLoaded = true;
            }));

            yield return new WaitWhile(() => isRequesting);
        }

        /// <summary>
        /// Buffs are matched by Type, not Id. A buff whose Type already exists is neither activated
        /// nor deactivated. A null list counts every current buff as deactivated, and the event
        /// fires only when at least one list is non-empty.
        /// </summary>
        private void RaiseBuffActivationEvents(List<UserBuffDto> updatedActiveBuffs)
        {
            _activeBuffsChangedEvent.BuffsActivated.Clear();
            _activeBuffsChangedEvent.BuffsDeactivated.Clear();

            if (updatedActiveBuffs == null)
            {
                foreach (var buff in _activeUserBuffs)
                {
                    _activeBuffsChangedEvent.BuffsDeactivated.Add(buff);
                }
            }
            else
            {
                foreach (var buff in updatedActiveBuffs)
                {
                    if (!_activeUserBuffs.Any(x => x.Type == buff.Type))
                    {
                        _activeBuffsChangedEvent.BuffsActivated.Add(buff);
                    }
                }
                foreach (var buff in _activeUserBuffs)
                {
                    if (!updatedActiveBuffs.Any(x => x.Type == buff.Type))
                    {
                        _activeBuffsChangedEvent.BuffsDeactivated.Add(buff);
                    }
                }
            }

            if (_activeBuffsChangedEvent.BuffsActivated.Count > 0 || _activeBuffsChangedEvent.BuffsDeactivated.Count > 0)
            {
                DomainEvents.Raise(_activeBuffsChangedEvent);
            }
        }

        private TimeSpan _serverTimeOffset = TimeSpan.Zero;

        /// <summary>
        /// The one-second waiter is reused across iterations. Permanent buffs and buffs without an
        /// expiry are never removed here.
        /// </summary>
        private IEnumerator ExpireActiveBuffs()
        {
            var waiter = new WaitForSeconds(1);

            while (true)
            {
                foreach (var buff in _activeUserBuffs)
                {
                    if (buff.IsPermanent)
                        continue;
                    if (!buff.Expiry.HasValue)
                        continue;

                    // Compares the expiry against the clock shifted into server time. With a +5 s
                    // offset, a buff expiring at 12:00:00 server time goes when the local clock
                    // reads 12:00:05.
                    if (DateTime.UtcNow - _serverTimeOffset >= buff.Expiry)
                    {
                        _activeUserBuffs.Remove(buff);
                        _activeBuffsChangedEvent.BuffsActivated.Clear();
                        _activeBuffsChangedEvent.BuffsDeactivated.Clear();
                        _activeBuffsChangedEvent.BuffsDeactivated.Add(buff);
                        DomainEvents.Raise(_activeBuffsChangedEvent);
                        // Leaving the loop after removal avoids continuing an enumeration of a
                        // list that just changed. Any other expired buff is removed on a later
                        // tick, one per second.
                        break;
                    }
                }

                yield return waiter;
            }
        }
    }

    public class DownloadableContentReadyEvent : IDomainEvent
    {
    }
}
