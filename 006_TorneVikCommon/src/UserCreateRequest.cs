/*
 * Login request extended with account-creation fields: a name, a display name and whether to
 * auto-generate a name.
 */
using ProtoBuf;
using TorneVik.Common;

namespace TorneVik.Common
{
    [ProtoContract]
    public class UserCreateRequest : UserLoginRequest
    {
        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public string DisplayName { get; set; }

        [ProtoMember(3)]
        public bool AutoGenerateName { get; set; }

        /// <summary>
        /// A request counts as a guest only when Email is null or empty and none of the five
        /// provider flags is set. Any email, or any single flag, makes it a non-guest.
        /// </summary>
        public bool IsGuest{
            get{
                return string.IsNullOrEmpty(Email) && !IsFacebook && !IsGoogle && !IsAmazon && !IsGameCenter && !IsGooglePlayGame;
            }
        }

        public override string ToString()
        {
            return string.Format("[UserCreateRequest Name={0} DisplayName={1} AutoGenerateName={2} Email={3} SsoType={4} GameCenterAuthRequest={5}]", Name, DisplayName, AutoGenerateName, Email, this.SsoType, this.GameCenterAuthRequest);
            
        }

 
    }
}
