/*
 * Checks rules held by shared request and response types. These cover validation through IsValid
 * and its message lists, and the guest test on user creation. They also cover the Response
 * envelope, built either by its factory methods or by implicit conversion from data or an Error.
 * The remaining tests cover the service factory's one instance per type and the conversion of a
 * puzzle start request into a level start request. Most tests build their objects directly and
 * assert on them; the factory test goes through static registration.
 */
using System.Collections.Generic;
using Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request;
using TorneVik.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rules the shared data types (006 TorneVik.Common, 003 Pantheon.Common) hold.
    /// </summary>
    public class DataTests
    {
        [Fact]
        public void ARequestWithoutRulesOfItsOwnIsValidThroughValidationUtil()
        {
            // A request with no validation rules of its own comes back valid with an empty message
            // list.
            ValidationResult result = new OpenRequest { PushToken = "token" }.IsValid();

            Assert.True(result.IsValid);
            Assert.Empty(result.Messages);
        }

        [Fact]
        public void AGoogleCheckoutPurchaseNeedsItsReceiptAndSignatureAndOtherStoresDoNot()
        {
            var google = new BasePurchaseCreateRequest { Store = PlatformStore.GoogleCheckout };

            ValidationResult first = google.IsValid();
            ValidationResult second = google.IsValid();

            Assert.False(first.IsValid);
            // Messages come in a fixed order, receipt data before signature, and each is the
            // property name followed by "is required".
            Assert.Equal(new[] { "StoreReceiptData is required", "StoreReceiptSignature is required" }, first.Messages);
            // Each call starts from a new result, so errors do not pile up between calls.
            Assert.Equal(2, second.Messages.Count);
            Assert.True(new BasePurchaseCreateRequest { Store = PlatformStore.GoogleCheckout, StoreReceiptData = "data", StoreReceiptSignature = "signature" }.IsValid().IsValid);
            // With AppleAppStore, neither receipt field is required, so the same empty request is
            // valid.
            Assert.True(new BasePurchaseCreateRequest { Store = PlatformStore.AppleAppStore }.IsValid().IsValid);
        }

        [Fact]
        public void ACreateRequestIsAGuestOnlyWithoutEmailAndSignIn()
        {
            // A new request with no email, no sign-in type and no Game Center request is a guest;
            // setting any one of the three makes it not a guest.
            Assert.True(new UserCreateRequest().IsGuest);
            Assert.False(new UserCreateRequest { Email = "a@b.c" }.IsGuest);
            Assert.False(new UserCreateRequest { SsoType = SsoType.Facebook }.IsGuest);
            Assert.False(new UserCreateRequest { SsoType = SsoType.GoogleNew }.IsGuest);
            Assert.False(new UserCreateRequest { GameCenterAuthRequest = new GameCenterAuthRequest("url", "player", "name", "bundle", "signature", "salt", 1) }.IsGuest);
        }

        [Fact]
        public void SuccessAndFailureSetTheEnvelope()
        {
            var error = new Error(7, "failed");

            Response success = Response.Success();
            Response<string> successWithData = Response.Success("data");
            Response failure = Response.Failure(error);
            Response<string> failureOfT = Response.Failure<string>(error);

            Assert.True(success.IsSuccess);
            Assert.Null(success.Error);
            Assert.True(successWithData.IsSuccess);
            Assert.Equal("data", successWithData.Data);
            Assert.False(failure.IsSuccess);
            // Same rather than Equal: the failure holds the very Error instance passed in.
            Assert.Same(error, failure.Error);
            Assert.False(failureOfT.IsSuccess);
            Assert.Same(error, failureOfT.Error);
            // A failed typed response leaves Data at its default, which is null for string.
            Assert.Null(failureOfT.Data);
        }

        [Fact]
        public void ATypedResponseConvertsFromItsDataOrAnErrorAndKeepsOnlyTheErrorState()
        {
            var error = new Error(7, "failed");

            // Implicit conversions: the list becomes a success that holds it, and the Error
            // becomes a failure that holds it.
            Response<List<int>> fromData = new List<int> { 1 };
            Response<List<int>> fromError = error;

            Assert.True(fromData.IsSuccess);
            Assert.Equal(new[] { 1 }, (List<int>)fromData);
            Assert.True(fromData.ToResponse().IsSuccess);
            Assert.False(fromError.IsSuccess);
            // ToResponse drops the data but carries over the success flag and the same Error
            // instance.
            Assert.Same(error, fromError.ToResponse().Error);
            Assert.False(fromError.ToResponse().IsSuccess);
        }

        [Fact]
        public void TheServiceFactoryKeepsOneInstanceATypeAndCreatesUnregisteredOnesOnDemand()
        {
            // OnDemandService is never registered, so GetService creates it on first request.
            // Later requests, and Singleton<T>.Instance, return that same object.
            Assert.False(CommonServiceFactory.ServiceExists<OnDemandService>());
            OnDemandService created = CommonServiceFactory.GetService<OnDemandService>();

            Assert.True(CommonServiceFactory.ServiceExists<OnDemandService>());
            Assert.Same(created, CommonServiceFactory.GetService<OnDemandService>());
            Assert.Same(created, Singleton<OnDemandService>.Instance);

            var registered = new RegisteredService();
            CommonServiceFactory.Register<IRegisteredService>(registered);
            Assert.Same(registered, CommonServiceFactory.GetService<IRegisteredService>());
            // Unregister removes the registration, so ServiceExists turns false again.
            CommonServiceFactory.Unregister<IRegisteredService>();
            Assert.False(CommonServiceFactory.ServiceExists<IRegisteredService>());
        }

        [Fact]
        public void ATempleOfChampionsStartBecomesALevelStartWithItsBoosters()
        {
            var boosters = new List<string> { "hammer" };

            // The conversion keeps the same booster list object and sets LocationMeta to an empty
            // string.
            var start = new StartPuzzleRequest { PreLevelBoosters = boosters }.ToStartLevelRequest();

            Assert.Same(boosters, start.PreLevelBoosters);
            Assert.Equal(string.Empty, start.LocationMeta);
        }

        /// <summary>
        /// Empty types that serve only as keys for the service factory test.
        /// </summary>
        private class OnDemandService
        {
        }

        private interface IRegisteredService
        {
        }

        private class RegisteredService : IRegisteredService
        {
        }
    }
}
