/*
 * Init sets the name, score and rank texts at once, then asks SocialManager for the friend's
 * texture; when the callback brings one, the whole texture becomes the row's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of a level's friends leaderboard (LeaderboardWidget): the friend's name, score, rank and
/// Facebook picture.
/// </summary>
public class LeaderboardComponent : ComponentController
{
    [SerializeField]
    private Text _name;
    [SerializeField]
    private Text _score;
    [SerializeField]
    private Text _rank;
    [SerializeField]
    private Image _picture;

    public void Init(string playerName, int score, int rank, string facebookId)
    {
        base.Init();

        _name.text = playerName;
        _score.text = score.ToString();
        _rank.text = rank.ToString();

        SingletonGameObject<SocialManager>.Instance.GetFriendTexture(facebookId, (Texture2D texture) =>
        {
            // A missing picture or texture leaves the current sprite as it is.
            if (_picture != null && texture != null)
            {
                // The rect covers the whole texture (for example, 0,0,50,50 for a 50×50 texture),
                // and the pivot is its centre.
                _picture.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
        });
    }
}
