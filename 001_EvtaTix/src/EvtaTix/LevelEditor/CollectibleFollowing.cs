/*
 * Edits the collectible-following setup of the current level: the collectible target for the
 * current region, the scrolling path's maximum distance from bound, and the ordered list of
 * scrolling nodes. OnEnable caches the level, the selected board, the level's ObjectivePaths list
 * and a region-specific objective key. DrawUI then shows the values and rebuilds one node button
 * per path entry. OnEndInput, AddNode and DeleteNode change the level data and then redraw.
 */
using EvtaTix.Match.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor {
    public class CollectibleFollowing : MonoBehaviour {
        [SerializeField]
        private InputField _targetInput;
        [SerializeField]
        private InputField _maxOffsetInput;
        [SerializeField]
        private Transform _scrollingPath;
        [SerializeField]
        private Dropdown _directionDropdown;
        [SerializeField]
        private InputField _moveCountInput;
        [SerializeField]
        private GameObject _nodePrefab;

        private BoardProfile _currentBoard;
        private SingleLevelProfile _currentLevel;
        private List<ObjectiveScrollingNode> _path;
        private string _collectibleKey;

        void OnEnable() {
            _currentLevel = LevelManager.Instance.CurrentLevelInfo;
            _currentBoard = _currentLevel.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];
            // This holds a reference to the level's own list, so AddNode and DeleteNode change the
            // level data directly.
            _path = _currentLevel.ScrollingPath.ObjectivePaths;
            // For region 2 the key is COLLECTIBLE_PIECE_2, so each region keeps its own target.
            _collectibleKey = string.Format("COLLECTIBLE_PIECE_{0}", LevelEditorManager.Instance.CurrentRegionId);
            DrawUI();
        }

        private void DrawUI() {
            var criteria = _currentBoard.BoardObjectives;
            if (!criteria.Objectives.ContainsKey(_collectibleKey)) {
                criteria.Objectives.Add(_collectibleKey, 0);
            }
            _targetInput.text = criteria.Objectives[_collectibleKey].ToString();
            _maxOffsetInput.text = _currentLevel.ScrollingPath.MaxDistanceFromBound.ToString();

            foreach (Transform child in _scrollingPath) {
                Destroy(child.gameObject);
            }
            int i = 0;
            foreach (ObjectiveScrollingNode node in _path) {
                GameObject button = Instantiate(_nodePrefab);
                // Each button gets its position in the list and DeleteNode as its callback.
                // Because every change triggers a full redraw, the buttons are renumbered and
                // their indices stay matched to the list.
                button.GetComponent<ScrollingNodeButton>().Init(i, node, DeleteNode);
                button.transform.SetParent(_scrollingPath);
                i++;
            }
        }

        public void OnEndInput() {
            int target, maxOffset = 0;
            LevelObjective criteria = _currentBoard.BoardObjectives;
            try {
                target = int.Parse(_targetInput.text);
                maxOffset = int.Parse(_maxOffsetInput.text);
            }
            catch {
                Debug.LogError("Cannot parse input");
                // target is parsed first, so if only the offset fails, both values still fall back
                // to 0.
                target = maxOffset = 0;
            }
            // One number sets three values: the target, the initial count and the maximum allowed
            // on the board; for example, entering 4 makes all three 4.
            criteria.Objectives[_collectibleKey] = criteria.CollectibleInitalCount = criteria.CollectibleMaxAllowedOnBoard = target;
            _currentLevel.ScrollingPath.MaxDistanceFromBound = maxOffset;
            DrawUI();
        }

        public void AddNode() {
            ObjectiveScrollingNode node = new ObjectiveScrollingNode();
            // The dropdown text must be a Side name for the parse to succeed.
            node.ScrollingSide = (Side)System.Enum.Parse(typeof(Side), _directionDropdown.options[_directionDropdown.value].text);
            // A bad move count is stored as 0, but the node is still appended to the path.
            try {
                node.ScrollingCount = int.Parse(_moveCountInput.text);
            }
            catch {
                Debug.LogError("Cannot parse the move count");
                node.ScrollingCount = 0;
            }
            _path.Add(node);
            DrawUI();
        }

        private void DeleteNode(int index) {
            _path.RemoveAt(index);
            DrawUI();
        }
    }
}
