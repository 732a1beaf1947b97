/*
 * Builds a UserDto from a numeric string id and an optional dictionary of profile values.
 */
using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public class Member : UserDto
    {
        public Member(string userId, IDictionary<string, object> userInfo)
        {
            // int.Parse throws on an id that is not a valid integer.
            Id = int.Parse(userId);
            // With null info only Id is set. With info present, every listed key must exist, or
            // the indexer throws.
            if (userInfo != null)
            {
                Name = (string)userInfo["Name"];
                DisplayName = (string)userInfo["DisplayName"];
                UserPicture = new UserPicture
                              {
                                  Small = (string)userInfo["PictureSmall"],
                                  Medium = (string)userInfo["PictureMedium"],
                                  Large = (string)userInfo["PictureLarge"],
                                  XLarge = (string)userInfo["PictureXLarge"],
                                  XXLarge = (string)userInfo["PictureXXLarge"]
                              };
                // The value must be boxed exactly as a long: it is unboxed to long first, since
                // casting the boxed object straight to sbyte would throw InvalidCastException. It
                // is then narrowed to sbyte before becoming the enum.
                PlayerType = (PlayerType)(sbyte)(long)userInfo["PlayerType"];
            }
        }
    }
}
