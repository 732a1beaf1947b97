/*
 * Keeps a Pusher connection for the logged-in user, subscribes private channels and turns their
 * messages into server events. Connection starts when an AppOpenEvent supplies the key and
 * cluster, and stops on UserLoggedOutEvent or when the app pauses. Channel messages and
 * connection-state changes are not handled where they arrive: they are wrapped in actions, put on
 * a locked queue and run by the PumpEvents coroutine once per frame. A second coroutine,
 * EnsureConnection, pings a live connection and reconnects a dropped one. Channel authorization
 * requests are sent through NetworkService.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// A facade for interacting with Pusher
    /// </summary>
    public sealed class PusherService : IAuthorizer, IDomainEventHandler<AppOpenEvent>, IDomainEventHandler<UserLoggedOutEvent>
    {
        private readonly NetworkRequestFactory _networkRequestFactory;
        /// <summary>
        /// Filled by OnEventReceived and Pusher_ConnectionStateChanged and drained by PumpEvents;
        /// each of these takes a lock on the queue itself.
        /// </summary>
        private readonly Queue<Action> _events;
        /// <summary>
        /// Set with each enqueue and cleared after a full drain, both under the queue lock;
        /// PumpEvents reads it without locking so frames with nothing queued skip the lock, and
        /// volatile makes a write from another thread visible to that read.
        /// </summary>
        private volatile bool _hasEvents;

        internal Pusher Pusher { get; }
        /// <summary>
        /// Channels subscribed through SubscribeToChannel, keyed by name; entries stay after a
        /// dropped connection so Connect can re-subscribe them, but Disconnect empties the map.
        /// </summary>
        internal Dictionary<string, Channel> PrivateChannels { get; set; }
        /// <summary>
        /// The user's own channel, replaced on each Connect and never stored in PrivateChannels.
        /// </summary>
        internal Channel UserChannel { get; set; }
        public string PusherKey { get; set; }
        public string PusherCluster { get; set; }

        public static PusherService Instance => CommonServiceFactory.GetService<PusherService>();

        public bool DisconnectOnApplicationPause { get; set; }

        internal PusherService(MonoBehaviour coroutineRunner = null)
        {
            // Pausing disconnects by default; setting this to false keeps the connection across
            // pauses.
            DisconnectOnApplicationPause = true;
            _networkRequestFactory = CommonServiceFactory.GetService<NetworkRequestFactory>();
            // Registering here makes this instance receive AppOpenEvent and UserLoggedOutEvent
            // through its two Handle methods.
            DomainEvents.RegisterDomainEventHandler(this);

            Pusher = new Pusher(this);
            PrivateChannels = new Dictionary<string, Channel>();
            _events = new Queue<Action>();
            _hasEvents = false;

            // Both coroutines loop forever on the given MonoBehaviour.
            coroutineRunner.StartCoroutine(EnsureConnection());
            coroutineRunner.StartCoroutine(PumpEvents());

            Pusher.ConnectionStateChanged += Pusher_ConnectionStateChanged;
        }

        public bool IsConnected => Pusher.State == ConnectionState.Connected;

        public void ShutDown()
        {
            Pusher.ConnectionStateChanged -= Pusher_ConnectionStateChanged;
            Pusher.Disconnect();
        }

        internal void HandleApplicationPaused()
        {
            if (DisconnectOnApplicationPause)
            {
                // Disconnect also empties PrivateChannels, so those channels are not re-subscribed
                // when the connection comes back.
                Disconnect();
            }
        }

        /// <summary>
        /// Nothing is done on resume; EnsureConnection reconnects within about five seconds once
        /// Pusher reports Disconnected and a key is known.
        /// </summary>
        internal void HandleApplicationUnpaused() { }

        public void Connect()
        {
            // Returns without action when no user is logged in, no key has arrived yet, or the
            // connection is already up, so repeated calls from EnsureConnection and the
            // AppOpenEvent handler do nothing extra.
            if (!UserService.Instance.IsLoggedIn || PusherKey == null || IsConnected)
            {
                return;
            }
            Logger.Info("Connecting to Pusher with app key {0}", PusherKey);
            Pusher.Connect(PusherKey, PusherCluster);
            // Subscribe to the channel we're going to get notifications through
            UserChannel = Pusher.CreateAndSubscribePrivateChannel(UserService.Instance.User.Id.ToString());

            // Messages on the user channel go through the same queue as those on other channels.
            UserChannel.BindAll((eventName, obj) =>
            {
                OnEventReceived(eventName, obj);
            });

            // Re-subscribes channels remembered from a previous session. Each key is removed from
            // PrivateChannels first so SubscribeToChannel creates, stores and binds a fresh channel.
            foreach (KeyValuePair<string, Channel> channel in new List<KeyValuePair<string, Channel>>(PrivateChannels))
            {
                // The loop walks a copied list because removing entries from a Dictionary while
                // enumerating it throws InvalidOperationException.
                PrivateChannels.Remove(channel.Key);
                SubscribeToChannel(channel.Key);
            }
        }

        public void SubscribeToChannel(string channelName, Action<Error> callback = null)
        {
            // A duplicate name is refused with a warning, and the callback is not invoked in that
            // case.
            if (PrivateChannels.ContainsKey(channelName))
            {
                Logger.Warn("Already subscribed to channel {0}", channelName);
                return;
            }

            PrivateChannel newChannel = Pusher.CreatePrivateChannel(channelName);
            // The channel is stored before the server answers, so a second call for the same name
            // during subscription is refused; on error the entry is removed so a later call can
            // retry.
            PrivateChannels[channelName] = newChannel;
            Pusher.SubscribeToChannel(newChannel, (err, _channel) =>
            {
                if (err != null)
                {
                    PrivateChannels.Remove(channelName);
                }
                else
                {
                    _channel.BindAll((eventName, obj) =>
                    {
                        OnEventReceived(eventName, obj);
                    });
                }

                // The callback receives the error, or null on success, after the map has been
                // updated.
                callback?.Invoke(err);
            });
        }

        public void UnsubscribeFromChannel(string channelId)
        {
            // Unknown channel ids are ignored.
            if (!PrivateChannels.TryGetValue(channelId, out Channel channel))
            {
                return;
            }
            channel.Unsubscribe();
            PrivateChannels.Remove(channelId);
        }

        private static readonly TorneVik.Common.ILogger Logger = LogManager.Instance.GetLogger();

        private void OnEventReceived(string eventName, object obj)
        {
            Pusher.Logger.Trace("OnEventReceived {0} obj {1}", eventName, obj);
            // The payload must be a JSON string with Type and Base64Data entries; parsing and
            // base64 decoding happen on receipt, and only the ServerEvents.Handle call is deferred
            // to PumpEvents.
            var data = CommonServiceFactory.GetService<IJsonSerializer>().Deserialize<Dictionary<string, object>>((string)obj);
            var base64 = (string)data["Base64Data"];
            byte[] binaryData = Convert.FromBase64String(base64);
            string eventType = (string)data["Type"];

            lock (_events)
            {
                _events.Enqueue(() => { ServerEvents.Handle(eventType, binaryData); });
                _hasEvents = true;
            }
        }

        public void Disconnect()
        {
            if (PrivateChannels != null)
            {
                foreach (Channel channel in PrivateChannels.Values)
                {
                    channel.Unsubscribe(false);
                }
                PrivateChannels.Clear();
            }

            if (UserChannel != null)
            {
                UserChannel.Unsubscribe(false);
            }
            // The user channel is unsubscribed but the UserChannel reference is kept until Connect
            // replaces it.
            Pusher.Disconnect();
        }

        public void Authorize(string channelName, string socketId, Action<PusherAuthResponse, Error> completionHandler)
        {
            // Implements IAuthorizer for the Pusher created with this instance; the server
            // response's Data and Error are passed straight to the completion handler.
            NetworkService.QueueNetworkRequest(_networkRequestFactory.AuthorizePusher(
                new PusherAuthRequest
                {
                    ChannelName = channelName,
                    SocketId = socketId
                },
                response => completionHandler(response.Data, response.Error)
                ));
        }

        public void Handle(AppOpenEvent evt)
        {
            try
            {
                // Once the key is set, EnsureConnection also uses it to reconnect after a drop;
                // errors here are logged as warnings, not rethrown.
                PusherKey = evt.Response.PusherKey;
                PusherCluster = evt.Response.PusherCluster;

                Connect();
            }
            catch (Exception e)
            {
                Logger.Warn($"Failed to connect from async notifications {e.Message}");
            }
        }

        public void Handle(UserLoggedOutEvent evt)
        {
            try
            {
                Disconnect();
            }
            catch (Exception e)
            {
                Logger.Warn($"Failed to disconnect from async notifications {e.Message}");
            }
        }

        private void Pusher_ConnectionStateChanged(object sender, ConnectionState state)
        {
            lock (_events)
            {
                // State changes are raised as domain events from PumpEvents, not from inside the
                // Pusher callback.
                _events.Enqueue(() => { DomainEvents.Raise(new PusherConnectionStateDomainEvent(state)); });
                _hasEvents = true;
            }
        }

        private IEnumerator EnsureConnection()
        {
            float previousPingTime = Time.realtimeSinceStartup;
            // One WaitForSeconds is reused for every five-second wait.
            var waiter = new WaitForSeconds(5);
            while (true)
            {
                yield return waiter;
                try
                {
                    if (Pusher.State == ConnectionState.Connected)
                    {
                        // Checks come every 5 s, so with the last ping at 0 s the test fails at
                        // 110 s (110 is not greater than 110) and the next ping goes out at about
                        // 115 s.
                        if (Time.realtimeSinceStartup - previousPingTime > 110) // Seems to die around 120, send it every 110 seconds to be safe
                        {
                            Pusher.SendPing();
                            previousPingTime = Time.realtimeSinceStartup;
                        }
                    }
                    else if (Pusher.State == ConnectionState.Disconnected && PusherKey != null)
                    {
                        // Connect still returns early if no user is logged in, so this retries
                        // every five seconds until one is.
                        Logger.Info("Attempting to reconnect to Pusher using key {0}", PusherKey);
                        Connect();
                    }
                }
                catch (Exception e)
                {
                    Logger.Warn("Failed to reconnect to pusher " + e);
                }
            }
            // ReSharper disable once FunctionNeverReturns
        }

        private IEnumerator PumpEvents()
        {
            while (true)
            {
                // Checked without the lock; the lock is taken only when something was queued.
                if (_hasEvents)
                {
                    lock (_events)
                    {
                        // Actions run while the lock is held, so callbacks enqueueing from other
                        // threads wait until the drain finishes.
                        while (_events.Count > 0)
                        {
                            try
                            {
                                _events.Dequeue()();
                            }
                            catch (Exception e)
                            {
                                // Each failing action is logged with its innermost cause and the
                                // loop goes on, so one failing handler does not stop the rest.
                                var ex = e;
                                if (e.GetBaseException() != null)
                                {
                                    ex = e.GetBaseException();
                                }

                                Logger.Error(string.Format("Exception running server event: {0}", ex));

                            }
                        }
                        _hasEvents = false;
                    }
                }
                // Yields one frame, so the queue is drained at most once per frame.
                yield return null;
            }
            // ReSharper disable once FunctionNeverReturns
        }
    }
}
