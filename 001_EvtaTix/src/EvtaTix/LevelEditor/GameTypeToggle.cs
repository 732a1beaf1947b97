/*
 * Binds one game mode to a UI toggle: Init labels it with the mode name and stores two callbacks,
 * and the toggle and objectives-button handlers forward that mode to them. Init must run before
 * either handler, because both invoke callbacks that only Init assigns.
 */
using System;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
	public class GameTypeToggle : MonoBehaviour
	{
		[SerializeField]
		private GameObject _objectivesButton;
		[SerializeField]
		private Toggle _toggle;
		[SerializeField]
		private Text _label;
		public GameMode GameType { get; private set; }
		public Toggle Toggle { get { return _toggle; } }

		private Action<GameMode, bool> _toggleAction;
		private Action<GameMode> _objectivesAction;

		public void Init(GameMode gameType, Action<GameMode, bool> toggleAction, Action<GameMode> objectivesAction)
		{
			_label.text = gameType.ToString();
			GameType = gameType;
			_toggleAction = toggleAction;
			_objectivesAction = objectivesAction;
		}

		public void OnToggle(bool value)
		{
            // The objectives button is visible only while the toggle is on.
            _objectivesButton.SetActive(value);
			_toggleAction.Invoke(GameType, value);
		}
		
		public void OnObjectivesPressed()
		{
			_objectivesAction.Invoke(GameType);
		}
	}
}
