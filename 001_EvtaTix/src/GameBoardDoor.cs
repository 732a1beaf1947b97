/*
 * Shows the current game mode's localized name and icon on the board door and plays its open and
 * reset animations. Start caches the Animator and listens for BoardReadyEvent, and the handler
 * removes itself so the info is filled in once. In edit mode, Open skips the animation and raises
 * BoardDoorsOpenedEvent directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using EvtaTix.Match.Core;
using EvtaTix.Match.HelpText;
using I2.Loc;
using EvtaTix.LevelEditor;

public class GameBoardDoor : MonoBehaviour
{
	[SerializeField]
	private Text _text = null;

	[SerializeField]
	private Image _gameModeIcon = null;

    private Animator _thisAnimator;
    private const float OFFSET_Y = 16f;
	private static readonly string GAME_MODE_KEY_PREFIX = "GAME_MODE_";
    private void Start()
    {
        _thisAnimator = GetComponent<Animator>();
		Events.Instance.AddListener<BoardReadyEvent>(BoardReady, false);
    }
	private void BoardReady(BoardReadyEvent ev)
	{
		Events.Instance.RemoveListener<BoardReadyEvent>(BoardReady);
		PopulateGameModeInfo();
	}
	private void PopulateGameModeInfo()
	{
		GameMode gameMode = SingletonGameObject<BoardManager>.Instance.CurrentSession.Mode;
		// None has no text or icon of its own and is shown as Generic.
		if (gameMode == GameMode.None)
		{
			gameMode = GameMode.Generic;
		}
		// The key is the prefix plus the upper-cased enum name; GameMode.Generic gives
		// "GAME_MODE_GENERIC".
		string key = GAME_MODE_KEY_PREFIX + Enum.GetName(typeof(GameMode), gameMode).ToUpper();
		_text.text = ScriptLocalization.Get(key);

		string spriteKey = key;
		// Collection mode first tries an icon for the current region by appending "_" and the
		// region's DataId, and falls back to the plain key when no sprite is found.
		if (SingletonGameObject<PlayerPersistenceManager>.Exists && gameMode == GameMode.Collection)
		{
			spriteKey = key + "_" + SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;
		}
		_gameModeIcon.sprite = ContentManager.Instance.GetSprite(spriteKey);
		if (_gameModeIcon.sprite == null)
		{
			_gameModeIcon.sprite = ContentManager.Instance.GetSprite(key);
		}
	}

    public void Open()
    {
        if (LevelEditorManager.IsEditMode)
        {
			SendDoorsOpenedEvent();
            return;
        }
        _thisAnimator.SetTrigger("Popup");
    }

	private void SendDoorsOpenedEvent()
	{
		Events.Instance.Raise(new BoardDoorsOpenedEvent());
	}
		
    public void Close()
    {
        _thisAnimator.SetTrigger("Reset");
    }
}
