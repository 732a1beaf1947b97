/*
 * Holds one score target for the in-level scoreboard, either a landmark or a leaderboard friend,
 * together with its marker object and picture. Its ordering sorts targets from highest to lowest
 * score.
 */
using System;
using UnityEngine;

public class SocialScoreData : IComparable<SocialScoreData> {
	public int Score;
	public bool IsLandmark;
	public Sprite PlayerPicture;
	public GameObject MarkerObject;

	public SocialScoreData(LeaderboardManager.LeaderboardElement entry, GameObject markerobj) {
		Score = entry.Score;
		IsLandmark = false;
		MarkerObject = markerobj;

		// The friend's picture arrives through a callback, so PlayerPicture stays null until the
		// texture is delivered.
		SocialManager.Instance.GetFriendTexture(entry.FacebookId, (Texture2D texture) => {
			PlayerPicture = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		});
	}

	public SocialScoreData(int score, bool islandmark, Sprite picture, GameObject markerobj) {
		Score = score;
		IsLandmark = islandmark;
		PlayerPicture = picture;
		MarkerObject = markerobj;
	}


	public int CompareTo(SocialScoreData compareData) {
		// The comparison is reversed to sort in descending order; for example, 300 sorts before
		// 100.
		return compareData.Score.CompareTo(Score);
	}
}
