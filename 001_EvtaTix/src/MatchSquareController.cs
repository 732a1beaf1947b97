/*
 * Drives one scarab flight between two transforms. Play sounds at once, then after an optional
 * delay shows the meshes, picks one of eight movement curves, plays a take-off animation and hands
 * the start and end points to MoveAlongCurve. When that movement reports OnFinish, an end
 * animation plays and the object destroys itself five seconds later. Combo colours come from the
 * shared sprite asset and are reset to Regular when the object is disabled.
 */
using System.Collections;

using EvtaTix.Match.Core;

using UnityEngine;

public sealed class MatchSquareController : MonoBehaviour
{
    [SerializeField]
    private MatchSquareComboColours	_comboColours;
	[SerializeField]
	private Animator _animator;

	private MoveAlongCurve _moveAlongCurve;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _closeUpperRight;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _farUpperRight;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _closeUpperLeft;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _farUpperLeft;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _closeLowerRight;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _farLowerRight;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _closeLowerLeft;

	[SerializeField]
	private MoveAlongCurve.AnimCurvePair _farLowerLeft;

	[SerializeField]
	private float _animDistance;

	[SerializeField]
	private AnimationClip _takeOffClip;

	[SerializeField]
	private MatchSquareComboColours.ScarabRenderers _renderers;

	/// <summary>
	/// Covers take-off plus flight only; it leaves out the Play delay and the five-second wait
	/// before destruction.
	/// </summary>
	public float Duration
	{
		get
		{
			return _moveAlongCurve.Duration + _takeOffClip.length;
		}
	}

	private const string ACTIVATE_STATE = "Scarab_Activate";
	private const string END_STATE = "Scarab_Execute";
	private const float END_WAIT = 5f;

	private void Awake()
	{
		this._moveAlongCurve = base.GetComponent<MoveAlongCurve>();
		// Subscribing once in Awake ties every finished flight to self-destruction.
		this._moveAlongCurve.OnFinish += delegate
		{
			base.StartCoroutine(this.DestroyAfterFinished());
		};
		this.transform.rotation = Quaternion.identity;
	}

	private void OnDisable()
	{
		// Restores the regular sprites, so the next enable starts from the default look.
		this.ApplyComboColours(ComboMatchType.Regular);
	}

	public void Play(Transform start, Transform end, float delay = 0f)
	{
		SingletonGameObject<AudioManager>.Instance.PlaySound(EvtaTix.Enumerations.AudioIdentifier.SCARAB_ACTIVATED);
		base.StartCoroutine(this.PlayCoroutine(start, end, delay));
	}

	private IEnumerator PlayCoroutine(Transform start, Transform end, float delay)
	{
		yield return new WaitForSeconds(delay);

		SkinnedMeshRenderer[] renderers = this.GetComponentsInChildren<SkinnedMeshRenderer>();

		foreach (SkinnedMeshRenderer renderer in renderers)
		{
			renderer.enabled = true;
		}

		Vector3 dir = end.transform.position - start.transform.position;

		bool closestToUp = false;
		bool closestToDown = false;
		bool closestToRight = false;
		bool closestToLeft = false;

		// Direction is judged against the object's own axes, and a tie in either angle comparison
		// falls to down or left. For example, with identity rotation, dir (1, -2, 0) is nearer -up
		// and nearer right, so it counts as lower right.
		if (Vector3.Angle(transform.up, dir) < Vector3.Angle(-transform.up, dir))
		{
			closestToUp = true;
		}
		else
		{
			closestToDown = true;
		}

		if (Vector3.Angle(transform.right, dir) < Vector3.Angle(-transform.right, dir))
		{
			closestToRight = true;
		}
		else
		{
			closestToLeft = true;
		}

		// Far curves are used only when the distance strictly exceeds _animDistance; an equal
		// distance takes a close curve.
		if (_animDistance < Vector3.Distance(start.position, end.position))
		{
			if (closestToUp && closestToRight)
			{
				_moveAlongCurve.SetMovementCurve(_farUpperRight);
			}
			else if (closestToUp && closestToLeft)
			{
				_moveAlongCurve.SetMovementCurve(_farUpperLeft);
			}
			else if (closestToDown && closestToRight)
			{
				_moveAlongCurve.SetMovementCurve(_farLowerRight);
			}
			else
			{
				_moveAlongCurve.SetMovementCurve(_farLowerLeft);
			}
		}
		else
		{
			if (closestToUp && closestToRight)
			{
				_moveAlongCurve.SetMovementCurve(_closeUpperRight);
			}
			else if (closestToUp && closestToLeft)
			{
				_moveAlongCurve.SetMovementCurve(_closeUpperLeft);
			}
			else if (closestToDown && closestToRight)
			{
				_moveAlongCurve.SetMovementCurve(_closeLowerRight);
			}
			else
			{
				_moveAlongCurve.SetMovementCurve(_closeLowerLeft);
			}
		}

		_animator.CrossFade(ACTIVATE_STATE, 0f);

		// Start and end are assigned only after the take-off clip has had its full length to play.
		yield return new WaitForSeconds(_takeOffClip.length);

		_moveAlongCurve.StartPoint = start;

		_moveAlongCurve.EndPoint = end;

		_moveAlongCurve.Play();
    }

	private IEnumerator DestroyAfterFinished()
	{
		_animator.CrossFade(END_STATE, 0f);

		yield return new WaitForSeconds(END_WAIT);

		Destroy(gameObject);
	}

    public void ApplyComboColours(ComboMatchType matchType)
    {
        this._comboColours.ApplySpritesForCombo(matchType, this._renderers);
    }
}
