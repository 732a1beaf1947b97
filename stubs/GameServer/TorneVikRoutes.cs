// Stand-in for the game's server: the TorneVik service routes the client services (005) and
// purchasing (004) call, answered from GameState.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using TorneVik.Common;
using TorneVik.Common.Gifting;
using TorneVik.Common.Modules.Buffs;

namespace GameServer
{
    /// <summary>
    /// Registers the account, inventory, buff, content, store and batch routes on the Server; each
    /// handler reads its request through RouteRequest and answers from the shared GameState. Store
    /// purchases look up the listing by name across all storefronts. App-store purchases then pass
    /// a receipt-form check and a used-receipt check, while gem purchases first take the Debit.
    /// Grant then adds the Credit and counts the purchase. $batch sends each inner call back
    /// through the same server and collects the reply bodies in request order.
    /// </summary>
    public static class TorneVikRoutes
    {
        public static void Add(Server server)
        {
            // Users and sessions
            server.Post("users", r =>
            {
                var request = r.Read<UserCreateRequest>() ?? new UserCreateRequest();
                return LoggedIn(r, r.State.CreateUser(request.Name, request.Email, request.Password), true);
            }, needsUser: false);
            server.Post("me/sessions", Login, needsUser: false);
            server.Get("me/sessions", r => LoggedIn(r, r.User, false));
            server.Post("device/open", r => new OpenResponse { User = UserDto(r.User) });
            server.Put("me/profile", r => new UserUpdateResponse());

            // Inventory
            server.Get("inventory/me/inventory", r => r.State.InventoryResponse());
            server.Post("inventory/adjust", AdjustInventory);

            // Buffs and gifting
            server.Get("buffs/manifest", r => r["version"] == r.State.Buffs.Version ? new BuffsManifest { Version = r.State.Buffs.Version } : r.State.Buffs);
            server.Get("buffs/me/active", r => r.State.ActiveBuffs);
            server.Get("me/facebook-gifting/cooldowns", r => new FacebookGiftingCooldownResponse { FriendsOnCooldown = new Dictionary<string, DateTime>(), ServerTime = DateTime.UtcNow });

            // Downloadable content
            server.Get("content/{formFactor}/{fidelity}", ContentList, needsUser: false);
            server.Get("content-files/{file}", r =>
            {
                byte[] zip;
                return r.State.Content.TryGetValue(r["file"].Replace(".zip", ""), out zip)
                    ? new RawReply { Body = zip, ContentType = "application/zip" }
                    : new RawReply { Body = new byte[0], StatusCode = 404 };
            }, needsUser: false);

            // Store
            server.Get("store/productids", r => new ProductIdsResponseDto
            {
                Version = r.State.StoreVersion,
                ProductIds = r.State.Storefronts.Values.SelectMany(l => l).Where(l => l.IapSku != null).Select(l => l.IapSku).ToList()
            });
            server.Get("store", Store);
            server.Post("store/purchase", Purchase);
            server.Post("store/internal/purchase", InternalPurchase);

            // The push service is not run here: every channel authorisation is refused.
            server.Post("pusher/authenticate", r => Errors.General.Unauthorized);

            server.Post("$batch", Batch, needsUser: false);
        }

        private static object Login(RouteRequest r)
        {
            var request = r.Read<UserLoginRequest>();
            var user = r.State.User;
            if (user == null || request == null || user.IsGuest || request.Email != user.Email || request.Password != user.Password)
            {
                return Errors.Sessions.InvalidLogin;
            }
            return LoggedIn(r, user, false);
        }

        private static object LoggedIn(RouteRequest r, ServerUser user, bool firstLogin)
        {
            return new UserLoginResponse
            {
                Id = user.Id,
                Name = user.Name,
                DisplayName = user.Name,
                Email = user.Email,
                IsGuest = user.IsGuest,
                SecretKey = user.SecretKey,
                FirstLoginForGame = firstLogin
            };
        }

        private static UserDto UserDto(ServerUser user)
        {
            return new UserDto { Id = user.Id, Name = user.Name, DisplayName = user.Name };
        }

        private static object AdjustInventory(RouteRequest r)
        {
            var request = r.Read<CommodityCreditRequest>();
            var error = r.State.Adjust(new InventoryAdjustmentDto
            {
                Adjustments = new List<LineItemAdjustmentDto> { new LineItemAdjustmentDto { CommodityKey = request.CommodityKey, Quantity = request.Quantity } }
            }, 1);
            if (error != null)
            {
                return error;
            }
            return new InventoryGetResponse
            {
                Items = r.State.Inventory.Select(item => new InventoryInfo { CommodityKey = item.Key, Quantity = item.Value, ModifiedDate = DateTime.UtcNow }).ToList()
            };
        }

        private static object ContentList(RouteRequest r)
        {
            if (r["version"] == r.State.ContentVersion)
            {
                return new GetContentResponse { Version = r.State.ContentVersion };
            }
            return new GetContentResponse
            {
                Version = r.State.ContentVersion,
                Content = r.State.Content.Select(item => new ContentItem
                {
                    Item = item.Key,
                    Url = r.Server.Url + "/content-files/" + Uri.EscapeDataString(item.Key) + ".zip",
                    TimeStamp = 1,
                    ContentSizeBytes = item.Value.Length
                }).ToList()
            };
        }

        private static object Store(RouteRequest r)
        {
            var counts = new PurchaseCountsDto { UserStoreListingPurchaseCounts = new Dictionary<string, int>(r.State.PurchaseCounts) };
            if (r["version"] == r.State.StoreVersion)
            {
                // The client's copy is current: no storefronts, it loads its cached ones.
                return new StoreResponseDto { Store = new StoreDto { Version = r.State.StoreVersion }, PurchaseCounts = counts };
            }
            return new StoreResponseDto
            {
                Store = new StoreDto
                {
                    Version = r.State.StoreVersion,
                    StoreFronts = r.State.Storefronts.ToDictionary(sf => sf.Key, sf => new StoreFrontMappingDto
                    {
                        StoreFront = new StoreFrontDto
                        {
                            Name = sf.Key,
                            Listings = sf.Value.Select(l => new StoreFrontStoreListingDto { Name = l.Name, StoreListing = l }).ToList()
                        }
                    })
                },
                PurchaseCounts = counts
            };
        }

        private static StoreListingSkuDto FindListing(RouteRequest r, string name)
        {
            return r.State.Storefronts.Values.SelectMany(l => l).FirstOrDefault(l => l.Name == name);
        }

        /// <summary>
        /// An app-store purchase: the receipt must be there in the form the client sends it (iOS:
        /// JSON with Base64ReceiptData and environment; Android: the purchase JSON and its
        /// signature) and not used before; the listing's Credit is then granted.
        /// </summary>
        private static object Purchase(RouteRequest r)
        {
            var request = r.Read<PurchaseRequest>();
            var listing = FindListing(r, request?.StoreListingName);
            if (listing == null || listing.IapSku == null)
            {
                return Errors.Purchases.CannotFindSku;
            }
            var receiptId = ReceiptId(request);
            if (receiptId == null)
            {
                return Errors.Purchases.CannotVerifyReceipt;
            }
            if (!r.State.UsedTransactionIds.Add(receiptId))
            {
                return Errors.Economy.ExternalTransactionAlreadyProcessed;
            }
            return Grant(r, listing);
        }

        private static string ReceiptId(PurchaseRequest request)
        {
            if (string.IsNullOrEmpty(request.StoreReceiptData))
            {
                return null;
            }
            if (!string.IsNullOrEmpty(request.StoreReceiptSignature))
            {
                return request.StoreReceiptData + request.StoreReceiptSignature;
            }
            try
            {
                using (var receipt = JsonDocument.Parse(request.StoreReceiptData))
                {
                    JsonElement data, environment;
                    if (receipt.RootElement.TryGetProperty("Base64ReceiptData", out data) && data.GetString().Length > 0
                        && receipt.RootElement.TryGetProperty("environment", out environment))
                    {
                        Convert.FromBase64String(data.GetString());
                        return request.TransactionId ?? data.GetString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// A purchase paid with commodities (gems): the Debit is taken, then the Credit given.
        /// </summary>
        private static object InternalPurchase(RouteRequest r)
        {
            var listing = FindListing(r, r.Read<PurchaseRequest>()?.StoreListingName);
            if (listing == null || listing.IapSku != null)
            {
                return Errors.Purchases.CannotFindSku;
            }
            var error = r.State.Adjust(listing.Debit, -1);
            return error ?? Grant(r, listing);
        }

        private static object Grant(RouteRequest r, StoreListingSkuDto listing)
        {
            r.State.Adjust(listing.Credit, 1);
            int count;
            r.State.PurchaseCounts.TryGetValue(listing.Name, out count);
            r.State.PurchaseCounts[listing.Name] = count + 1;
            return new PurchaseResponse
            {
                PurchasedStoreListing = listing,
                TransactionResponse = new InventoryTransactionResponse { Inventory = r.State.InventoryResponse(), Adjustments = listing.Credit }
            };
        }

        /// <summary>
        /// Each call of the batch answered in turn, its reply bytes in the same position.
        /// </summary>
        private static object Batch(RouteRequest r)
        {
            var requests = r.Read<List<BatchedRequest>>() ?? new List<BatchedRequest>();
            var response = new BatchedResponse { IsSuccess = true, Data = new List<byte[]>() };
            foreach (var request in requests)
            {
                var query = new Dictionary<string, string>(r.Query);
                if (request.QueryParams != null)
                {
                    foreach (var param in request.QueryParams)
                    {
                        query[param.Key] = param.Value;
                    }
                }
                var reply = r.Server.Dispatch(request.Method.ToString().ToUpperInvariant(), request.MethodName, query, request.Content?.ToArray());
                response.Data.Add(reply.Body);
            }
            return new RawReply { Body = r.Server.Serialize(response), ContentType = "application/x-protobuf" };
        }
    }
}
