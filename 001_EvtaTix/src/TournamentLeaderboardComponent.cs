/*
 * Fills one leaderboard row with the player's name, score, rank number and rank badge sprite,
 * after the base initialization.
 */
using Pantheon;
using UnityEngine;
using UnityEngine.UI;

public class TournamentLeaderboardComponent : ComponentController
{
    [SerializeField]
    Text _score;
    [SerializeField]
    Text _name;
    [SerializeField]
    Text _rank;
    [SerializeField]
    Image _picture;
    [SerializeField]
    Sprite[] _rankSprites;
    [SerializeField]
    Image _rankImage;

    public void Init(string playerName, int score, int rank, string playerId)
    {
        base.Init();

        SetName(playerName, playerId);
        SetScore(score);
        SetRank(rank);
    }

    /// <summary>
    /// When the row's id matches the signed-in identity, it shows the localized "Me" in place of
    /// the player's name.
    /// </summary>
    void SetName(string playerName, string playerId)
    {
        if (playerId == SingletonGameObject<GameManager>.Instance.AuthManager.IdentityId)
        {
            _name.text = LocalizationManager.GetString("Me");
        }
        else
        {
            _name.text = playerName;
        }
    }

    void SetScore(int score)
    {
        _score.text = score.ToString();
    }

    /// <summary>
    /// _rankSprites is ordered from third place up: index 0 for rank 3, index 2 for rank 1. Index 3
    /// covers every other rank, including 0 and negative values, so the array needs at least four
    /// sprites.
    /// </summary>
    void SetRank(int rank)
    {
        _rank.text = rank.ToString();
        switch (rank)
        {
            case 3:
                _rankImage.sprite = _rankSprites[0];
                break;
            case 2:
                _rankImage.sprite = _rankSprites[1];
                break;
            case 1:
                _rankImage.sprite = _rankSprites[2];
                break;
            default:
                _rankImage.sprite = _rankSprites[3];
                break;
        }
    }
}
