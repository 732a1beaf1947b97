/*
 * A Unity UI Button that plays a sound on every click, TAP_BUTTON unless set in the Inspector; the
 * listener is added in Awake and removed in OnDestroy.
 */
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

public class ButtonComponent : Button
{
	[SerializeField] private AudioIdentifier _onClickAudioId = AudioIdentifier.TAP_BUTTON;

	public AudioIdentifier OnClickAudioId { get { return _onClickAudioId; } }

	protected override void Awake()
	{
		base.Awake();

		onClick.AddListener(OnButtonPressed);
	}

	protected override void OnDestroy()
	{
		onClick.RemoveListener(OnButtonPressed);

		base.OnDestroy();
	}

	private void OnButtonPressed()
	{
		SingletonGameObject<AudioManager>.Instance.PlaySound(_onClickAudioId);
	}
}
