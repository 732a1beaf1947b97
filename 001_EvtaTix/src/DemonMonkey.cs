using UnityEngine;
using System.Collections;

using EvtaTix.Match.Core;
using EvtaTix.Utilities;

/// <summary>
/// Controls The Demon Monkey animations and states.
/// </summary>
public class DemonMonkey : MonoBehaviour
{
	/// <summary>
	/// Seconds that must pass between two irritated responses.
	/// </summary>
	private const float IRRITATED_RESPONSE_TIME = 9f;
	
	/// <summary>
	/// The transform that holds the stun fx on top of the demon monkey.
	/// </summary>
	[SerializeField]
	private Transform _stunHolder = null;

	/// <summary>
	/// The animator.
	/// </summary>
	[SerializeField]
	private Animator _animator = null;

	/// <summary>
	/// The gameObject that represents the board column prop.
	/// </summary>
	[SerializeField]
	private GameObject _propColumn = null;

	/// <summary>
	/// The particle system that plays when the column breaks.
	/// </summary>
	[SerializeField]
	private ParticleSystem _columnBreakEffect = null;

	/// <summary>
	/// The gameObject that represents the idol prop.
	/// </summary>
	[SerializeField]
	private GameObject _propIdol = null;

	/// <summary>
	/// The most recent time the Demon Monkey responded to unsatisfactory match events.
	/// </summary>
	private float _lastIrritatedResponseTime;

	/// <summary>
	/// Determines whether this instance is dazed.
	/// </summary>
	/// <returns><c>true</c> if this instance is dazed; otherwise, <c>false</c>.</returns>
	public bool IsDazed
	{
		get;
		private set;
	}

	/// <summary>
	/// Gets or sets a value indicating whether this instance is taunting.
	/// </summary>
	/// <value><c>true</c> if this instance is taunting; otherwise, <c>false</c>.</value>
	public bool IsTaunting
	{
		get;
		private set;
	}

	/// <summary>
	/// Gets or sets the game mode.
	/// </summary>
	/// <value>The game mode.</value>
	public DemonMonkeyGameMode GameMode
	{
		get;
		set;
	}

	private void Awake()
	{
		EnableRenderers(false);
		_lastIrritatedResponseTime = 0;

		_propColumn.SetActive(false);
		_propIdol.SetActive(false);
		_columnBreakEffect.gameObject.SetActive(false);
	}

	/// <summary>
	/// Renderers are shown for one frame and hidden again, then stay hidden until the intro enables
	/// them.
	/// </summary>
	private IEnumerator Start()
	{
		EnableRenderers(true);
		yield return new WaitForEndOfFrame();
		EnableRenderers(false);

		// Listeners are added only in the demon monkey mode, and OnDestroy removes them under the
		// same check so add and remove stay paired.
		if (PantheonGameMode.CurrentMode is DemonMonkeyGameMode)
		{
			Events.Instance.AddListener<MatchEvent>(OnMatchEvent, false);
			Events.Instance.AddListener<PowerupTargetSelectedEvent>(OnPowerTargetSelected, false);
		}
	}

	/// <summary>
	/// Triggers the intro animation.
	/// </summary>
	public void DoIntro()
	{
		StartCoroutine(PlayIntroAnimation());
	}

	/// <summary>
	/// Plays the intro animation.
	/// </summary>
	/// <returns>The intro animation.</returns>
	private IEnumerator PlayIntroAnimation()
	{
		// Wait for the animation to come to this part.
		yield return new WaitForSeconds(0.75f);

		_animator.SetTrigger("entry");

		yield return new WaitForSeconds(0.2f);

		EnableRenderers(true);

		yield return new WaitForSeconds(1f);
	}

	private void EnableRenderers(bool rendering)
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		foreach (Renderer rend in renderers)
		{
			rend.enabled = rendering;
		}
	}

	private void OnDestroy()
	{
		if (PantheonGameMode.CurrentMode is DemonMonkeyGameMode)
		{
			Events.Instance.RemoveListener<MatchEvent>(OnMatchEvent);
			Events.Instance.RemoveListener<PowerupTargetSelectedEvent>(OnPowerTargetSelected);
		}
	}

	/// <summary>
	/// Listens to all match events to determine proper actions to take.
	/// </summary>
	/// <param name="matchEvent">Match event.</param>
	private void OnMatchEvent(MatchEvent matchEvent)
	{
		var eventType = (MatchEvent.Type)matchEvent.EventType;
		// Any match larger than a plain three counts as a quick match.
		var isQuickMatch = eventType == MatchEvent.Type.Match4 || eventType == MatchEvent.Type.MatchL || eventType == MatchEvent.Type.MatchT || eventType == MatchEvent.Type.Match5 || eventType == MatchEvent.Type.Match6;
		// A dazed monkey recovers on the next match of any kind.
		if (IsDazed)
		{
			EndDaze();
		} else if (GameMode.AllowBonus)
		{
			if (isQuickMatch) // Change how Demon Monkey is reacting depending on what the player's move achieved.
			{
				// Entering and leaving daze in the same call sets both triggers at once; IsDazed
				// ends false.
				StartDaze();
				EndDaze();
			} else
			{
				PlayIrritatedResponse();
			}
		}
	}

	/// <summary>
	/// Handles all responses when Demon Monkey is mad that the player has not made a quick match
	/// </summary>
	private void PlayIrritatedResponse()
	{
		// Calls within the cooldown are ignored and do not reset the timer.
		if (Time.time < _lastIrritatedResponseTime + IRRITATED_RESPONSE_TIME)
		{
			return;
		}
		// The integer Range excludes its upper bound, so this is always 0 and only TauntPlayer is
		// reached.
		var response = UnityEngine.Random.Range(0, 1);
		if (response == 0)
		{
			TauntPlayer();
		} else if (response == 1)
		{
			SlamBoard();
		}

		_lastIrritatedResponseTime = Time.time;
	}

	private void OnPowerTargetSelected(PowerupTargetSelectedEvent e)
	{
		StartDaze();
	}

	public void SlamBoard()
	{
		_animator.SetTrigger("slam");
	}

	public void TauntPlayer()
	{
		// IsTaunting is only ever set true in this class.
		IsTaunting = true;
		_animator.SetTrigger("taunt");
	}

	public void Swipe()
	{
		_animator.SetTrigger("swipe");
	}

	public void StartDaze()
	{
		IsDazed = true;
		_animator.SetTrigger("dazeenter");
	}

	public void EndDaze()
	{
		IsDazed = false;
		_animator.SetTrigger("dazeexit");
	}

	public void TriggerDefeat()
	{
		_animator.SetTrigger("defeat");
	}

	public void TriggerWin()
	{
		_animator.SetTrigger("win");
	}

	public void TriggerDanger()
	{
		_animator.SetTrigger("danger");
	}

	public void TriggerContinue()
	{
		_animator.SetTrigger("continue");
	}

	public void EnableIdol()
	{
		_propIdol.SetActive(true);
	}

	public void EnableColumn()
	{
		_propColumn.SetActive(true);
	}

	public void DisableColumn()
	{
		_propColumn.SetActive(false);
		_columnBreakEffect.gameObject.SetActive(true);
		_columnBreakEffect.Play();
	}
}
