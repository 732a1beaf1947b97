/*
 * Renders one guild leaderboard row: icon, score icon, name, size and score text, plus one rank
 * badge. SetData first hides every rank badge, then fills the fields from the description or
 * blanks them for null. SetRank then turns on a single badge. Icons without a sprite are made
 * transparent.
 */
using I2.Loc;
using EvtaTix;
using EvtaTix.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

public class GuildRankItemComponent : ListViewItem, IResizableItem
{
	[SerializeField]
	Image _icon;
	
	[SerializeField]
	Text _name;
	
	[SerializeField]
	Text[] _rank;

	[SerializeField]
	Image[] _rankBacking;

	[SerializeField]
	Text _score;
	
	[SerializeField]
	Text _size;
	
	[SerializeField]
	Image _scoreIcon;

	public bool SetNativeSize = true;

	public GameObject[] ObjectsToResize 
	{
		get { return new GameObject[] { Icon.transform.parent.gameObject, ScoreIcon.transform.parent.gameObject, Name.gameObject, Size.gameObject, Score.gameObject}; }
	}

	public Image Icon { get { return _icon; } }

	public Image ScoreIcon { get { return _scoreIcon; } }

	public Text Name { get { return _name; } }

	public Text[] Rank { get { return _rank; } }

	public Text Size { get { return _size; } }

	public Text Score { get { return _score; } }

	public void SetData( GuildRankItemDescription item )
	{
		// This loop indexes _rank by the backing count, so _rank must be at least as long as
		// _rankBacking. Hiding every badge first keeps a reused row from showing an old badge.
		for( int i=0; i < _rankBacking.Length; i++ )
		{
			_rankBacking[i].gameObject.SetActive(false);
			_rank[i].gameObject.SetActive(false);
		}

		if( item == null )
		{
			Icon.sprite = null;
			ScoreIcon.sprite = null;
			Name.text = string.Empty;
			Size.text = string.Empty;
			Score.text = string.Empty;
		}
		else
		{
			Icon.sprite = item.Icon;
			ScoreIcon.sprite = item.ScoreIcon;
			Name.text = item.Name;
			Size.text = item.Size;
			Score.text = item.Score;
			SetRank(item.Rank);
		}

		if( SetNativeSize == true )
		{
			Icon.SetNativeSize();
			ScoreIcon.SetNativeSize();
		}

		Icon.color = ( Icon.sprite == null ) ? Color.clear : Color.white;
		ScoreIcon.color = ( ScoreIcon.sprite == null ) ? Color.clear : Color.white;
	}

	/// <summary>
	/// Ranks 1 to 4 light the badge at index rank minus one. Any other rank, such as 7 or 0, uses
	/// the fourth badge and shows its own number, so both arrays need at least four entries.
	/// </summary>
	void SetRank(int rank)
	{
		switch(rank)
		{
		case 1:
		case 2:
		case 3:
		case 4:
			_rankBacking[rank-1].gameObject.SetActive(true);
			_rank[rank-1].gameObject.SetActive(true);
			_rank[rank-1].text = rank.ToString();
			break;
		default:
			_rankBacking[3].gameObject.SetActive(true);
			_rank[3].gameObject.SetActive(true);
			_rank[3].text = rank.ToString();
			break;
		}
	}
}
