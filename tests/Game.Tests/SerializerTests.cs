/*
 * Round-trips game messages through a protobuf TypeModel loaded by name from a serializers
 * assembly, and checks a few raw bytes of the wire format. Encode and Decode wrap the model's
 * Serialize and Deserialize over a MemoryStream. Slice copies a run of bytes out of an encoded
 * message, so an expected tag and value can be compared. The tests cover a success envelope, a
 * failure envelope, a batch whose entries are themselves encoded messages, and how enum members
 * the model does and does not map are written and read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Messages through the precompiled model (002), created by name as TorneVikBootstrap creates it.
    /// </summary>
    public class SerializerTests
    {
        /// <summary>
        /// Activator.CreateInstance(assemblyName, typeName) returns an ObjectHandle, and Unwrap
        /// gives the model itself. Being static readonly, it is created once and shared by every
        /// test in the class.
        /// </summary>
        private static readonly TypeModel Model = (TypeModel)Activator.CreateInstance("Pantheon.Client.Serializers", "Pantheon.Client.Serializers").Unwrap();

        private static byte[] Encode(object value)
        {
            using (var stream = new MemoryStream())
            {
                Model.Serialize(stream, value);
                // ToArray copies the written bytes out before the stream is disposed.
                return stream.ToArray();
            }
        }

        private static T Decode<T>(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                // Passing null as the existing value makes the model build a new instance of
                // typeof(T) rather than merging into one.
                return (T)Model.Deserialize(stream, null, typeof(T));
            }
        }

        [Fact]
        public void ALoginResponseRoundTripsInItsEnvelope()
        {
            var login = new UserLoginResponse
            {
                Id = 42,
                Name = "player42",
                DisplayName = "Player",
                PlayerType = PlayerType.Bot,
                Email = "p@example.com",
                SecretKey = "secret",
                IsGuest = true,
                SsoId = new Dictionary<SsoType, string> { { SsoType.Facebook, "fb-1" } },
                FirstLoginForGame = true,
                FacebookConnectIncentives = new InventoryAdjustmentDto
                {
                    Adjustments = new List<LineItemAdjustmentDto> { new LineItemAdjustmentDto { CommodityKey = "coins", Quantity = 50 } }
                }
            };

            // The login travels in a Response.Success envelope and is read back as
            // Response<UserLoginResponse>, which covers the envelope, the dictionary and the
            // nested adjustment list.
            var read = Decode<Response<UserLoginResponse>>(Encode(Response.Success(login)));

            Assert.True(read.IsSuccess);
            Assert.Null(read.Error);
            Assert.Equal(42, read.Data.Id);
            Assert.Equal("player42", read.Data.Name);
            Assert.Equal(PlayerType.Bot, read.Data.PlayerType);
            Assert.Equal("secret", read.Data.SecretKey);
            Assert.True(read.Data.IsGuest);
            Assert.Equal("fb-1", read.Data.SsoId[SsoType.Facebook]);
            Assert.True(read.Data.FirstLoginForGame);
            Assert.Equal("coins", read.Data.FacebookConnectIncentives.Adjustments[0].CommodityKey);
            Assert.Equal(50, read.Data.FacebookConnectIncentives.Adjustments[0].Quantity);
        }

        [Fact]
        public void AFailedResponseCarriesItsErrorAndNoData()
        {
            // The failure envelope carries an Error with code 404; reading it back must leave Data
            // null.
            var read = Decode<Response<HeartbeatResponse>>(Encode(Response.Failure<HeartbeatResponse>(new Error(404, "missing"))));

            Assert.False(read.IsSuccess);
            Assert.Equal(404, read.Error.ErrorCode);
            Assert.Equal("missing", read.Error.Message);
            Assert.Null(read.Data);
        }

        [Fact]
        public void ABatchCarriesEachRequestAndEachReplyInOrder()
        {
            var requests = new List<BatchedRequest>
            {
                new BatchedRequest { MethodName = "heartbeat", Method = HttpMethod.Get },
                new BatchedRequest { MethodName = "device/open", Method = HttpMethod.Post, Content = new List<byte>(Encode(new OpenRequest { PushToken = "push" })) }
            };
            var heartbeat = Response.Success(new HeartbeatResponse { MachineName = "server", Version = "1.0", Time = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc) });
            var open = Response.Success(new OpenResponse { PusherKey = "key", User = new UserDto { Id = 7 } });
            // Each reply is encoded on its own into a byte array, and each is decoded below with
            // its own response type, chosen by position.
            var batch = new BatchedResponse { IsSuccess = true, Data = new List<byte[]> { Encode(heartbeat), Encode(open) } };

            var readRequests = Decode<List<BatchedRequest>>(Encode(requests));
            var readBatch = Decode<BatchedResponse>(Encode(batch));

            Assert.Equal(new[] { "heartbeat", "device/open" }, readRequests.ConvertAll(r => r.MethodName));
            Assert.Equal(HttpMethod.Post, readRequests[1].Method);
            // The method goes out with the number of the model's HttpMethod table: Post is 4 in field 2.
            byte[] post = Encode(new BatchedRequest { MethodName = "m", Method = HttpMethod.Post });
            // A varint in field 2 has the tag 2 << 3 | 0 = 16, which is 0x10; the slice starts at
            // the first 0x10 in the encoded bytes.
            Assert.Equal(new byte[] { 0x10, 0x04 }, Slice(post, Array.IndexOf(post, (byte)0x10), 2));
            // Content holds an encoded OpenRequest, so the request body is itself a protobuf
            // message, decoded here from the round-tripped bytes.
            Assert.Equal("push", Decode<OpenRequest>(readRequests[1].Content.ToArray()).PushToken);
            Assert.Equal(2, readBatch.Data.Count);
            var readHeartbeat = Decode<Response<HeartbeatResponse>>(readBatch.Data[0]);
            Assert.Equal("server", readHeartbeat.Data.MachineName);
            // DateTime equality compares ticks, so this checks the time value but not its Kind.
            Assert.Equal(heartbeat.Data.Time, readHeartbeat.Data.Time);
            var readOpen = Decode<Response<OpenResponse>>(readBatch.Data[1]);
            Assert.Equal("key", readOpen.Data.PusherKey);
            Assert.Equal(7, readOpen.Data.User.Id);
        }

        [Fact]
        public void AnAddedEnumMemberGoesOutWithTheWriterNumber()
        {
            var reward = new GrantedRewardDto { CommodityKey = "dice", Quantity = 1, ItemType = CommodityItemType.RerollDispenser };

            byte[] data = Encode(reward);

            // The generated writer maps RerollDispenser to 2 in field 5 (varint): tag 0x28, value 2.
            Assert.Equal(new byte[] { 0x28, 0x02 }, Slice(data, Array.IndexOf(data, (byte)0x28), 2));
            // Decoding the same bytes maps 2 back to RerollDispenser.
            Assert.Equal(CommodityItemType.RerollDispenser, Decode<GrantedRewardDto>(data).ItemType);
        }

        [Fact]
        public void AnEnumValueTheModelDoesNotMapIsTheModelsError()
        {
            // GrantedRewardDto field 5 (ItemType) holding 7, which no member maps to.
            byte[] unknownOnTheWire = { 0x28, 0x07 };

            // Reading 7 throws a ProtoException that names the enum type. Writing Subscription, a
            // member the model does not map, throws one that names the member.
            var readError = Assert.Throws<ProtoException>(() => Decode<GrantedRewardDto>(unknownOnTheWire));
            var writeError = Assert.Throws<ProtoException>(() => Encode(new GrantedRewardDto { ItemType = CommodityItemType.Subscription }));

            Assert.Contains("CommodityItemType", readError.Message);
            Assert.Contains("Subscription", writeError.Message);
        }

        private static byte[] Slice(byte[] data, int start, int length)
        {
            // Array.Copy throws when start is -1 from a failed IndexOf or when the run goes past
            // the end, so a missing tag fails the test rather than comparing the wrong bytes.
            var result = new byte[length];
            Array.Copy(data, start, result, 0, length);
            return result;
        }
    }
}
