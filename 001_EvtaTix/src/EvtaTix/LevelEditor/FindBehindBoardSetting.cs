/*
 * Binds one input field to the hidden-object target count for the current region. On enable it
 * picks the objective set (the editor's current objectives for scrolling boards, otherwise the
 * current board's own), adds the region's key with a default of zero if it is absent, and shows
 * the value. When editing ends, the typed number is written back and shown again.
 */
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
    public class FindBehindBoardSetting : MonoBehaviour
    {
        #region Private Field
        /// <summary>
        /// The input field for target number
        /// </summary>
        [SerializeField]
        private InputField _targetInput;
        /// <summary>
        /// The current board profile
        /// </summary>
        private BoardProfile _currentBoard;
        /// <summary>
        /// The current match objective
        /// </summary>
        private LevelObjective _currentObjective;
        /// <summary>
        /// The hidden current objective key
        /// </summary>
        private string _objectiveKey;
        #endregion

        #region Public methods

        private void OnEnable()
        {
            SingleLevelProfile profile = LevelManager.Instance.CurrentLevelInfo;
            _currentBoard = profile.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];
            // Each region has its own key, so region 3 uses "HIDDEN_OBJECT_3".
            _objectiveKey = string.Format("HIDDEN_OBJECT_{0}", LevelEditorManager.Instance.CurrentRegionId);

            if (profile.BoardType == GameBoardType.ScrollingBoard)
            {
                _currentObjective = LevelEditorManager.Instance.CurrentObjectives;
            }
            else
            {
                _currentObjective = _currentBoard.BoardObjectives;
            }
            DrawUI();
        }
        #endregion

        #region Private Methods

        private void DrawUI()
        {
            // Adding the key on first display lets OnInputEnd assign by index without a
            // missing-key check.
            if (!_currentObjective.Objectives.ContainsKey(_objectiveKey))
            {
                _currentObjective.Objectives.Add(_objectiveKey, 0);
            }
            _targetInput.text = _currentObjective.Objectives[_objectiveKey].ToString();
        }

        public void OnInputEnd()
        {
            int target = 0;
            // Text that int.Parse rejects, such as an empty or out-of-range value, is logged and
            // stored as 0, and the redraw then shows "0".
            try
            {
                target = int.Parse(_targetInput.text);
            }
            catch
            {
                Debug.LogError("Cannot parse target");
                target = 0;
            }
            _currentObjective.Objectives[_objectiveKey] = target;
            DrawUI();
        }
        #endregion

    }
}
