using System.Collections.Generic;

/// <summary>
/// Reads the Facebook Graph API's JSON replies (friends, app requests, pictures) into the plain
/// objects the social code uses: objects as Dictionary&lt;string, object&gt;, lists as List&lt;object&gt;.
/// </summary>
public static class FacebookUtils
{
    /// <summary>
    /// The field of a "me" reply listing the friends who play the game.
    /// </summary>
    public const string FRIENDS_WITH_APP = "friends";

    /// <summary>
    /// The field of a "me" reply listing the friends who can be invited.
    /// </summary>
    public const string INVITABLE_FRIENDS = "invitable_friends";

    /// <summary>
    /// The friends under the reply's field (its "data" list), or an empty list.
    /// </summary>
    public static List<object> DeserializeJSONFriends(string response, string friendsKey)
    {
        var reply = Json.Deserialize(response) as Dictionary<string, object>;
        object friends;
        if (reply == null || !reply.TryGetValue(friendsKey, out friends))
        {
            return new List<object>();
        }

        return DataList(friends as Dictionary<string, object>);
    }

    /// <summary>
    /// The app requests of an "apprequests" reply (its "data" list), or an empty list.
    /// </summary>
    public static List<object> DeseralizeRequests(string response)
    {
        return DataList(Json.Deserialize(response) as Dictionary<string, object>);
    }

    /// <summary>
    /// The Graph API path that answers with a user's picture URL.
    /// </summary>
    public static string GetPictureURL(string facebookId, int width, int height, string type = null)
    {
        string url = "/" + facebookId + "/picture?redirect=false&width=" + width + "&height=" + height;
        if (!string.IsNullOrEmpty(type))
        {
            url += "&type=" + type;
        }

        return url;
    }

    /// <summary>
    /// The URL of a picture reply ({"data": {"url": ...}}), or null.
    /// </summary>
    public static string DeserializePictureURLString(string response)
    {
        var reply = Json.Deserialize(response) as Dictionary<string, object>;
        return reply == null ? null : PictureUrl(reply);
    }

    /// <summary>
    /// The picture URL a friend list gives for the friend, or null when the friend or the picture
    /// is not listed.
    /// </summary>
    public static string GetFullPictureUrl(List<object> friends, string facebookId)
    {
        if (friends == null)
        {
            return null;
        }

        foreach (var friend in friends)
        {
            var entry = friend as Dictionary<string, object>;
            object id, picture;
            if (entry != null && entry.TryGetValue("id", out id) && id.ToString() == facebookId
                && entry.TryGetValue("picture", out picture) && picture is Dictionary<string, object>)
            {
                return PictureUrl((Dictionary<string, object>)picture);
            }
        }

        return null;
    }

    private static List<object> DataList(Dictionary<string, object> reply)
    {
        object data;
        if (reply == null || !reply.TryGetValue("data", out data) || !(data is List<object>))
        {
            return new List<object>();
        }

        return (List<object>)data;
    }

    private static string PictureUrl(Dictionary<string, object> picture)
    {
        object data, url;
        var pictureData = picture.TryGetValue("data", out data) ? data as Dictionary<string, object> : null;
        return pictureData != null && pictureData.TryGetValue("url", out url) && url != null ? url.ToString() : null;
    }
}
