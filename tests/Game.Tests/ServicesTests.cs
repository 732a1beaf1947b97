/*
 * Runs the client services end to end against a local game server. ServicesHost builds each test's
 * setting: it shuts down services left running in the process, starts the server, registers a
 * BackgroundWork component as the coroutine runner, initializes the services with the server's URL
 * and signs out; Dispose shuts the services down and stops the server. Its RunUntil steps engine
 * frames until a condition holds, and every test uses it to wait for callbacks. The tests cover
 * login and inventory replies, request batching, the buff catalog refresh, server errors, the
 * scrambled disk cache and saved files, the decode fallback for scrambled replies, and unpacking
 * content zips.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GameServer;
using TorneVik.Client.Services;
using TorneVik.Common;
using TorneVik.Common.Modules.Buffs;
using TorneVik.Services.Networking;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The client services (005) started as TorneVikBootstrap starts them, against the game-server
    /// stand-in on loopback; the frame loop of the Unity stand-in runs their coroutines.
    /// </summary>
    public sealed class ServicesHost : IDisposable
    {
        /// <summary>
        /// Started for each host; tests read its State for users, logs and content.
        /// </summary>
        public Server Server { get; }
        /// <summary>
        /// The BackgroundWork on the bootstrap object, given to the services as their coroutine
        /// runner and registered with the factory.
        /// </summary>
        public BackgroundWork Runner { get; }

        public ServicesHost()
        {
            EngineHost.Reset();
            // The services are one per process: a game a test started before may have left them running.
            if (TorneVikServices.IsInitialized)
            {
                var shutDown = false;
                TorneVikServices.ShutDown(() => shutDown = true);
                // Shut-down finishes through its callback, so frames are stepped until it runs;
                // the test fails if it never does.
                Assert.True(RunUntil(() => shutDown));
            }
            Server = Server.Start();
            var gameObject = new GameObject("TorneVikBootstrap");
            Runner = gameObject.AddComponent<BackgroundWork>();
            // Registered before Initialize, so code that looks BackgroundWork up through the
            // factory, such as a network request's decode, finds this one.
            CommonServiceFactory.Register(Runner);
            // The configuration points the services at this run's server and turns the buffs
            // service on.
            TorneVikServices.Initialize(() => new UnityDeviceInfo(264, "Pantheon", BuildType.Debug), new TorneVikServicesConfiguration
            {
                ServerUrl = Server.Url,
                ProtobufSerializer = new Pantheon.Client.Serializers(),
                CoroutineRunner = Runner,
                IsBuffsServiceEnabled = true
            });
            // The host is ready only once IsInitialized is true.
            Assert.True(RunUntil(() => TorneVikServices.IsInitialized));
            // The disk cache outlives a run: start each test signed out.
            if (UserService.Instance.IsLoggedIn)
            {
                UserService.Instance.Logout();
            }
        }

        /// <summary>
        /// Steps frames, at the pace of the clock, until the condition holds or the time is up.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, double seconds = 15)
        {
            // The condition is checked before each step, so a condition that already holds returns
            // true without stepping a frame.
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                // The limit is checked only after the condition fails; with the default 15 seconds
                // and 5 ms sleeps, there are at most about 3000 steps.
                if (clock.Elapsed.TotalSeconds > seconds)
                {
                    return false;
                }
                EngineHost.Step();
                // Each frame is followed by a 5 ms sleep, so waits follow the wall clock and not
                // the frame count.
                Thread.Sleep(5);
            }
            return true;
        }

        public void SignUp(string email, string password)
        {
            // The user is created on the server first, and the login then goes through the client.
            Server.State.CreateUser("Hero", email, password);
            Error error = null;
            var done = false;
            UserService.Instance.Login(email, password, e => { error = e; done = true; });
            Assert.True(RunUntil(() => done));
            // A login that fails or never calls back fails the test.
            Assert.Null(error);
        }

        public void Dispose()
        {
            var done = false;
            TorneVikServices.ShutDown(() => done = true);
            // The shut-down wait is not asserted; the server is stopped even if the services never
            // report back.
            RunUntil(() => done);
            Server.Stop();
        }
    }

    [Collection(UnityEngineCollection.Name)]
    public class ServicesTests
    {
        [Fact]
        public void ALoginThenAnInventoryRequestAreDecodedFromTheWire()
        {
            using (var host = new ServicesHost())
            {
                var loggedIn = new List<UserLoggedInEvent>();
                // The handler is registered before sign-up so that it catches the login's event.
                DomainEvents.RegisterDomainEventHandler<UserLoggedInEvent>(loggedIn.Add);
                host.SignUp("hero@example.com", "secret");

                Assert.Single(loggedIn);
                Assert.Equal(host.Server.State.User.Id, UserService.Instance.User.Id);

                var inventoryService = CommonServiceFactory.GetService<InventoryService>();
                // Starts as a non-null error, so the wait lasts until the callback stores its
                // result, which is null on success.
                Error error = new Error();
                NetworkService.QueueNetworkRequest(inventoryService.UpdateInventory(e => error = e));
                Assert.True(ServicesHost.RunUntil(() => error == null));

                Assert.Equal(50, inventoryService.Inventory.GetQuantity("Gem"));
                Assert.Equal(5, inventoryService.Inventory.GetQuantity("Life"));
                Assert.Contains("GET inventory/me/inventory", host.Server.State.Log);
            }
        }

        [Fact]
        public void TwoRequestsQueuedTogetherGoAsOneBatchAndEachGetsItsOwnReplyInOrder()
        {
            using (var host = new ServicesHost())
            {
                host.SignUp("batch@example.com", "secret");
                // Cleared after sign-up so that the log holds only the two queued requests.
                host.Server.State.Log.Clear();
                var factory = CommonServiceFactory.GetService<NetworkRequestFactory>();
                var answered = new List<string>();
                BuffsManifest manifest = null;
                InventoryResponse inventory = null;

                // Both requests are queued before any frame is stepped, so they leave together.
                NetworkService.QueueNetworkRequest(factory.GetBuffsManifest(null, r => { answered.Add("buffs"); manifest = r.Data; }));
                NetworkService.QueueNetworkRequest(CommonServiceFactory.GetService<InventoryService>().UpdateInventory(e => answered.Add("inventory")));
                Assert.True(ServicesHost.RunUntil(() => answered.Count == 2));

                Assert.Equal(new[] { "buffs", "inventory" }, answered);
                // The batch call is logged first, then its two inner requests in queued order, and
                // the callbacks ran in that same order.
                Assert.Equal(new[] { "POST $batch", "GET buffs/manifest", "GET inventory/me/inventory" }, host.Server.State.Log);
                Assert.Contains("UnlimitedLives", manifest.Buffs.Keys);
                Assert.Equal(50, CommonServiceFactory.GetService<InventoryService>().Inventory.GetQuantity("Gem"));
            }
        }

        [Fact]
        public void ABuffCatalogCachedByAnEarlierStartIsStillRefreshedFromTheServer()
        {
            // The first host only writes a stale catalog, version "0" with a single OldBuff, to
            // BuffsManifest.dat, and is then shut down.
            using (new ServicesHost())
            {
                var saved = false;
                var stale = new BuffsManifest { Version = "0", Buffs = new Dictionary<string, BuffDto> { ["OldBuff"] = new BuffDto { Id = "OldBuff", Type = "OldBuff" } } };
                LocalStorage.SaveObjectAsync(Path.Combine(IOUtility.PersistentDataPath, "BuffsManifest.dat"), stale, () => saved = true);
                Assert.True(ServicesHost.RunUntil(() => saved));
            }
            using (var host = new ServicesHost())
            {
                host.SignUp("buffs@example.com", "secret");
                var buffs = CommonServiceFactory.GetService<BuffsService>();
                // UnlimitedLives is not in the stale catalog, so finding it shows the catalog came
                // from the server.
                Assert.True(ServicesHost.RunUntil(() => buffs.GetBuffDetailsByBuffId("UnlimitedLives") != null));
                Assert.Contains("GET buffs/manifest", host.Server.State.Log);
            }
        }

        [Fact]
        public void AServerErrorReachesTheCallersErrorCallback()
        {
            using (var host = new ServicesHost())
            {
                // An error reply with its body: the server's own error.
                host.Server.State.CreateUser("Hero", "wrong@example.com", "secret");
                Error loginError = null;
                var done = false;
                // The email is right and the password wrong, so the server answers with
                // InvalidLogin.
                UserService.Instance.Login("wrong@example.com", "not the password", e => { loginError = e; done = true; });
                Assert.True(ServicesHost.RunUntil(() => done));
                Assert.Equal(Errors.Sessions.InvalidLogin.ErrorCode, loginError.ErrorCode);
                // The failed login leaves the client signed out.
                Assert.False(UserService.Instance.IsLoggedIn);

                // A refused session (403): the error the body names, not a generic one.
                Error inventoryError = null;
                // With no session, the inventory request is refused, and the callback gets
                // SessionTokenRequired from the body.
                NetworkService.QueueNetworkRequest(CommonServiceFactory.GetService<InventoryService>().UpdateInventory(e => inventoryError = e));
                Assert.True(ServicesHost.RunUntil(() => inventoryError != null));
                Assert.Equal(Errors.Sessions.SessionTokenRequired.ErrorCode, inventoryError.ErrorCode);
            }
        }

        [Fact]
        public void TheDiskCacheIsWrittenScrambledAndReadBackThroughObfuscatedFileStream()
        {
            using (new ServicesHost())
            {
                var key = new CacheKey("ServicesTestsProgress", 1);
                var saved = new InventoryResponse { OwnedItems = new Dictionary<string, UserInventoryLineItemDto> { ["Gem"] = new UserInventoryLineItemDto { Count = 42 } } };
                DiskBasedCache.Set(key, saved);
                // Waits until no write is in progress, then until the file appears.
                Assert.True(ServicesHost.RunUntil(() => !LocalStorage.IsWriting));
                var path = Path.Combine(IOUtility.PersistentDataPath, "DiskBasedCacheDirectory", key.Key + ".dat");
                Assert.True(ServicesHost.RunUntil(() => File.Exists(path)));

                var serializer = CommonServiceFactory.GetService<ISerializer>();
                Assert.NotEqual(serializer.Serialize(saved), File.ReadAllBytes(path));
                using (var stream = ObfuscatedFileStream.Read(path))
                {
                    Assert.Equal(42, serializer.Deserialize<InventoryResponse>(stream).OwnedItems["Gem"].Count);
                }

                // With the memory layer cleared, the value comes back from the file.
                DiskBasedCache.ShutDown();
                // With the memory layer cleared, Get has to read the file.
                Assert.Equal(42, DiskBasedCache.Get<InventoryResponse>(key).OwnedItems["Gem"].Count);
            }
        }

        [Fact]
        public void ALocalInventoryChangeBeforeAnyInventoryIsCachedStartsFromAnEmptyOne()
        {
            using (new ServicesHost())
            {
                // The removal waits until no write is in progress.
                Assert.True(ServicesHost.RunUntil(() => !LocalStorage.IsWriting));
                DiskBasedCache.Remove(CacheKeys.InventoryKey);
                var inventoryService = CommonServiceFactory.GetService<InventoryService>();
                Assert.Null(inventoryService.Inventory);

                // The inventory starts from empty, so adding 3 gems gives a count of 3; the call
                // returns null here.
                Assert.Null(inventoryService.AdjustInventoryLocally("Gem", 3));
                Assert.Equal(3, inventoryService.Inventory.GetQuantity("Gem"));
            }
        }

        [Fact]
        public void SavedBytesAreTheOnesPassedEvenIfTheCallerChangesItsArrayAfterTheCall()
        {
            using (new ServicesHost())
            {
                // A unique file name keeps runs apart; the file is deleted at the end.
                var path = Path.Combine(IOUtility.PersistentDataPath, "SavedBytes" + Guid.NewGuid().ToString("N") + ".dat");
                // The background write is held until the caller has changed its array.
                var changed = new ManualResetEventSlim();
                // The hook blocks only work run on a worker thread, and for at most 10 seconds.
                Action<Action, bool> hold = (work, onWorkerThread) => { if (onWorkerThread) changed.Wait(TimeSpan.FromSeconds(10)); };
                BackgroundWork.OnWorkBegin += hold;
                try
                {
                    var bytes = new byte[] { 1, 2, 3, 4 };
                    var saved = false;
                    LocalStorage.SaveDataAsync(path, bytes, () => saved = true);
                    // The caller's array is changed while the write is held, and only then is the
                    // write let go.
                    bytes[0] = 9;
                    changed.Set();
                    Assert.True(ServicesHost.RunUntil(() => saved));
                }
                finally
                {
                    // Removed and released in finally, so a failing assert leaves no hook and no
                    // blocked worker behind.
                    BackgroundWork.OnWorkBegin -= hold;
                    changed.Set();
                }

                using (var stream = ObfuscatedFileStream.Read(path))
                {
                    var written = new byte[stream.Length];
                    Assert.Equal(written.Length, stream.Read(written, 0, written.Length));
                    // The file holds the bytes as they were passed, with 1 still first, not 9.
                    Assert.Equal(new byte[] { 1, 2, 3, 4 }, written);
                }
                File.Delete(path);
            }
        }

        [Fact]
        public void AScrambledRequestsReplyThatIsAPlainServerErrorReachesTheCallerAsThatError()
        {
            using (new ServicesHost())
            {
                // Only a server error, scrambled, for a reply type the model has no typed reader for.
                byte[] reply;
                using (var stream = new ObfuscatedStream())
                {
                    // The reply is a plain Response failure, written through a scrambling stream.
                    CommonServiceFactory.GetService<ISerializer>().Serialize(stream, Response.Failure(Errors.Sessions.InvalidLogin));
                    reply = stream.ToArray();
                }
                Response answer = null;
                // A request typed for string replies and marked scrambled, so its decode reads
                // through the unscrambling stream.
                var request = new NetworkRequest<string>("user/login", r => answer = r, HttpMethod.Post, new UserLoginRequest(), obfuscated: true);

                // Called directly with status 401 and no error: the typed decode throws, the
                // untyped one succeeds, and with no error the decoded Response carrying
                // InvalidLogin goes to the callback.
                request.NetworkRequestFinished(401, false, 0, reply, reply.Length, null);
                Assert.True(ServicesHost.RunUntil(() => answer != null));

                Assert.Equal(Errors.Sessions.InvalidLogin.ErrorCode, answer.Error.ErrorCode);
            }
        }

        [Fact]
        public void AContentZipIsDownloadedAndUnpackedAndAnEntryOutsideItsFolderIsRefused()
        {
            using (var host = new ServicesHost())
            {
                // A unique id for each run keeps content names, the content version and the
                // escaping file's name apart from earlier runs.
                var run = Guid.NewGuid().ToString("N");
                host.Server.State.ContentVersion = run;
                host.Server.State.AddContent("Level" + run, new Dictionary<string, byte[]> { ["levels/level1.txt"] = new byte[] { 1, 2, 3 } });
                // This zip's only entry has a path that climbs out of its folder.
                host.Server.State.AddContent("Evil" + run, new Dictionary<string, byte[]> { ["../evil" + run + ".txt"] = new byte[] { 6, 6, 6 } });
                var content = CommonServiceFactory.GetService<DownloadableContentService>();
                var updated = false;
                content.UpdateContent(ok => updated = ok);
                // Waits until UpdateContent reports success through its callback.
                Assert.True(ServicesHost.RunUntil(() => updated));

                // The sentinel tells a null answer apart from no answer yet.
                string levelFile = null, evilFile = "not answered";
                var levelDone = false;
                content.GetContentFilename(content.GetContentManifestItem("Level" + run), "levels/level1.txt", f => { levelFile = f; levelDone = true; });
                content.GetContentFilename(content.GetContentManifestItem("Evil" + run), "evil.txt", f => evilFile = f);
                Assert.True(ServicesHost.RunUntil(() => levelDone && evilFile != "not answered"));

                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(levelFile));
                // The escaping entry is answered with null.
                Assert.Null(evilFile);
                var contentFolder = Path.Combine(IOUtility.PersistentDataPath, "DownloadableContent");
                // Neither the file the entry points at, one level up, nor a folder for that zip is
                // created.
                Assert.False(File.Exists(Path.Combine(contentFolder, "evil" + run + ".txt")));
                Assert.False(Directory.Exists(Path.Combine(contentFolder, "Evil" + run)));
            }
        }
    }
}
