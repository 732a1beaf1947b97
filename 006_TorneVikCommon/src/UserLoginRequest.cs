/*
 * The Is... properties derive the sign-in kind from SsoType; they have no ProtoMember attribute,
 * so protobuf-net does not send them and each read computes them anew.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Signs a user in by email and password, by a sign-in service's token, or by Game Center.
    /// </summary>
    [ProtoContract]
    public class UserLoginRequest : Request
    {
        [ProtoMember(1)]
        public string Email { get; set; }

        [ProtoMember(2)]
        public string Password { get; set; }

        [ProtoMember(3)]
        public string SsoToken { get; set; }

        [ProtoMember(4)]
        public SsoType? SsoType { get; set; }

        [ProtoMember(5)]
        public GameCenterAuthRequest GameCenterAuthRequest { get; set; }

        public bool IsFacebook { get { return SsoType == Common.SsoType.Facebook; } }

        /// <summary>
        /// Either of the two Google SsoType values counts as Google.
        /// </summary>
        public bool IsGoogle { get { return SsoType == Common.SsoType.Google || SsoType == Common.SsoType.GoogleNew; } }

        public bool IsAmazon { get { return SsoType == Common.SsoType.Amazon; } }

        public bool IsGooglePlayGame { get { return SsoType == Common.SsoType.GooglePlayGame; } }

        /// <summary>
        /// Game Center counts when SsoType says so or when a GameCenterAuthRequest is attached, so
        /// it can be true alongside another flag; a null SsoType makes every other flag false.
        /// </summary>
        public bool IsGameCenter { get { return SsoType == Common.SsoType.GameCenter || GameCenterAuthRequest != null; } }
    }
}
