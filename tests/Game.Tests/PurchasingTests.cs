/*
 * Drives the client purchasing services against a server host. StartPurchasing signs up a user,
 * waits for the inventory to load, initializes purchasing and waits until both the service and the
 * Main storefront listings are ready. Each test then changes server state, starts a purchase of
 * the gems listing and either lets the billing side answer on its own or delivers a purchase
 * through TestStore. Afterwards it checks the problems raised, the Gem count on client and server,
 * and the server's request log. RecordProblems, Gems and Gem all read through the same service
 * factory that StartPurchasing set up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using TorneVik.Client.Purchasing;
using TorneVik.Client.Services;
using TorneVik.Common;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Purchasing (004) started as PurchaseManager starts it, with a signed-in user, against the
    /// game-server stand-in and the billing stand-in, which answers unpaid unless a test delivers.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class PurchasingTests
    {
        /// <summary>
        /// The product id the gems listing is looked up by, also passed to
        /// TestStore.DeliverPurchase so that the delivery names the same product as the pending
        /// purchase.
        /// </summary>
        private const string GemsSku = "com.tornevik.pantheon.gems.small";

        private static InAppPurchaseService StartPurchasing(ServicesHost host)
        {
            // A new random store version is set before the listings load; the listings test sets
            // another before its refresh.
            host.Server.State.StoreVersion = Guid.NewGuid().ToString("N");
            host.SignUp("buyer@example.com", "secret");
            // inventoryError starts as a non-null Error, so the wait below ends only after the
            // callback has run and passed null.
            var inventoryError = new Error();
            NetworkService.QueueNetworkRequest(CommonServiceFactory.GetService<InventoryService>().UpdateInventory(e => inventoryError = e));
            Assert.True(ServicesHost.RunUntil(() => inventoryError == null));

            TorneVikPurchasingService.Initialize(host.Runner);
            var purchases = CommonServiceFactory.GetService<InAppPurchaseService>();
            // The purchasing service takes its JSON read and write functions from the caller; they
            // are set here, before the initialization wait.
            purchases.DeserializeFromJson = JsonConvert.DeserializeObject<Dictionary<string, object>>;
            purchases.SerializeToJson = JsonConvert.SerializeObject;
            var storefronts = CommonServiceFactory.GetService<StorefrontsService>();
            storefronts.UpdateVariables(null, null);
            // The wait needs both the service initialized and at least one listing in Main.
            Assert.True(ServicesHost.RunUntil(() => purchases.IsInitialized && storefronts.GetSkusForStorefront("Main").Any()));
            return purchases;
        }

        private static StoreListingSkuDto Gems()
        {
            return CommonServiceFactory.GetService<StorefrontsService>().GetListingByProductId(GemsSku);
        }

        private static int Gem()
        {
            return CommonServiceFactory.GetService<InventoryService>().Inventory.GetQuantity("Gem");
        }

        private static List<PurchaseProblem> RecordProblems()
        {
            var problems = new List<PurchaseProblem>();
            // The handler appends problems in the order they are raised, so tests compare whole
            // sequences; nothing here unregisters it.
            DomainEvents.RegisterDomainEventHandler<PurchaseProblemEvent>(e => problems.Add(e.Problem));
            return problems;
        }

        [Fact]
        public void TheStorefrontListingsLoadWithTheStorePricesAndPurchaseLimitsApplied()
        {
            using (var host = new ServicesHost())
            {
                // A listing that a customer may buy only once, added to Main before purchasing
                // starts.
                var limited = GameServer.GameState.Listing("StarterPack", "com.tornevik.pantheon.starter", "USD", 99, "Gem", 500);
                limited.PurchaseLimitPerCustomer = 1;
                host.Server.State.Storefronts["Main"].Add(limited);
                var purchases = StartPurchasing(host);
                // Bought once already, as the server counts it (the counts come with the store).
                host.Server.State.PurchaseCounts["StarterPack"] = 1;
                var storefronts = CommonServiceFactory.GetService<StorefrontsService>();
                var changed = false;
                storefronts.OnStorefrontsChanged += () => changed = true;
                host.Server.State.StoreVersion = Guid.NewGuid().ToString("N");
                // Setting a new store version, calling UpdateStoreListingsAsync, then waiting for
                // both the change event and the end of the update means the listings read below
                // are the refreshed ones.
                storefronts.UpdateStoreListingsAsync();
                Assert.True(ServicesHost.RunUntil(() => changed && !storefronts.IsUpdatingStoreListings));

                var listings = storefronts.GetSkusForStorefront("Main").ToList();
                // StarterPack is missing from the refreshed listings now that its one allowed
                // purchase is counted, yet its count still reads 1.
                Assert.Equal(new[] { "GemsSmall", "SingleBreakerPack" }, listings.Select(l => l.Name));
                // The price checks all read listings[0], which is GemsSmall.
                Assert.Equal("$0.99", purchases.GetLocalizedPrice(listings[0]));
                Assert.Equal(TestStore.ListPrice, purchases.GetLocalizedPriceDecimal(listings[0]));
                Assert.Equal("USD", purchases.GetLocalCurrencyIso(listings[0]));
                Assert.Equal(1, storefronts.GetNumPurchased("StarterPack"));
            }
        }

        [Fact]
        public void APurchaseTheStoreDeclinesIsReportedAndLeavesTheInventoryAsItWas()
        {
            using (var host = new ServicesHost())
            {
                var purchases = StartPurchasing(host);
                var problems = RecordProblems();
                // Clearing the log lets the last assertion see only requests made during this
                // purchase.
                host.Server.State.Log.Clear();

                purchases.Purchase(Gems(), "test");
                // A condition that never holds makes RunUntil run the host for its 0.5 limit and
                // then return; its result is ignored.
                ServicesHost.RunUntil(() => false, 0.5);

                Assert.Equal(new[] { PurchaseProblem.NativeStorePurchaseFailure }, problems);
                // Both sides still show the starting 50 Gem, so nothing was credited.
                Assert.Equal(50, Gem());
                Assert.Equal(50, host.Server.State.Inventory["Gem"]);
                Assert.DoesNotContain(host.Server.State.Log, line => line.StartsWith("POST store"));
            }
        }

        [Fact]
        public void APaidPurchaseSendsTheReceiptAndCreditsOnlyWhatTheServerGrants()
        {
            using (var host = new ServicesHost())
            {
                var purchases = StartPurchasing(host);
                // The server now grants 80 where the listing the client holds says 100.
                host.Server.State.Storefronts["Main"][0].Credit.Adjustments[0].Quantity = 80;
                var credited = new List<PurchaseCreditedEvent>();
                DomainEvents.RegisterDomainEventHandler<PurchaseCreditedEvent>(credited.Add);
                var problems = RecordProblems();

                purchases.Purchase(Gems(), "test");
                // The receipt is JSON with a base64 payload and transaction id T1, the same id
                // passed to DeliverPurchase.
                var receipt = JsonConvert.SerializeObject(new Dictionary<string, object>
                {
                    { "Payload", Convert.ToBase64String(Encoding.UTF8.GetBytes("receipt of T1")) },
                    { "TransactionID", "T1" }
                });
                TestStore.DeliverPurchase(GemsSku, receipt, "T1");
                Assert.True(ServicesHost.RunUntil(() => credited.Count == 1));

                Assert.Contains("T1", host.Server.State.UsedTransactionIds);
                Assert.Equal(80, credited[0].Adjustments.Adjustments.Single().Quantity);
                // 50 at the start plus the 80 granted gives 130, not the 150 that the listing's
                // 100 would give.
                Assert.Equal(130, Gem());
                // Here too the problem list holds exactly one NativeStorePurchaseFailure.
                Assert.Equal(new[] { PurchaseProblem.NativeStorePurchaseFailure }, problems);
            }
        }

        [Fact]
        public void APurchaseWithoutAReceiptIsReportedAsMissingReceipt()
        {
            using (var host = new ServicesHost())
            {
                var purchases = StartPurchasing(host);
                var problems = RecordProblems();
                host.Server.State.Log.Clear();

                purchases.Purchase(Gems(), "test");
                // An empty receipt string is delivered; the problems then hold MissingReceipt
                // after NativeStorePurchaseFailure, in that order.
                TestStore.DeliverPurchase(GemsSku, "");
                ServicesHost.RunUntil(() => false, 0.5);

                Assert.Equal(new[] { PurchaseProblem.NativeStorePurchaseFailure, PurchaseProblem.MissingReceipt }, problems);
                Assert.DoesNotContain(host.Server.State.Log, line => line.StartsWith("POST store"));
                Assert.Equal(50, Gem());
            }
        }
    }
}
