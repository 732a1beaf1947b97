/*
 * Shows and edits a list of piece and percentage pairs as a column of QueueButton children under
 * this object. The list comes from the level editor's SpawnTable while custom spawner mode is on.
 * Otherwise it comes from the current board's PresetPieceSpawnPercentage, which is created empty
 * when missing. A CustomSpawnSettingEvent switches the mode and the label, while a
 * BoardChangesEvent redraws only outside that mode. Adding appends one entry and one button;
 * deleting removes by index and rebuilds every button.
 */
namespace EvtaTix.LevelEditor
{
    using System.Collections.Generic;

    using EvtaTix.Match.Core;

    using UnityEngine;
    using UnityEngine.UI;

    public class SpawnTableSetting : MonoBehaviour
    {
        [SerializeField]
        private GameObject _queueButton;

        [SerializeField]
        private InputField _percentageInput;

        [SerializeField]
        private Text _label;

        private LevelEditorManager _editor;

        private bool _isEditSpawner;

        /// <summary>
        /// Holds the list object returned by whichever source DrawSpawnTable picked, not a copy
        /// made here, so AddtoTable and DeletefromTable change that list directly. It stays null
        /// until the first draw, which OnEnable performs.
        /// </summary>
        private List<KeyValuePair<BoardPieceInfo, float>> _spawnTable;

        private void Awake()
        {
            // Awake runs before OnEnable, so the editor reference is set before the first
            // DrawSpawnTable needs it in custom mode.
            this._editor = SingletonGameObject<LevelEditorManager>.Instance;
            Events.Instance.AddListener<BoardChangesEvent>(this.OnBoardChanged);
            Events.Instance.AddListener<CustomSpawnSettingEvent>(this.OnEditSpawner);
        }

        private void OnDestroy()
        {
            Events.Instance.RemoveListener<BoardChangesEvent>(this.OnBoardChanged);
            Events.Instance.RemoveListener<CustomSpawnSettingEvent>(this.OnEditSpawner);
        }

        private void OnBoardChanged(BoardChangesEvent msg)
        {
            // In custom mode the shown table is the editor's, which a board switch does not
            // change, so the redraw is skipped.
            if (this._isEditSpawner)
            {
                return;
            }

            this.DrawSpawnTable();
        }

        private void OnEditSpawner(CustomSpawnSettingEvent msg)
        {
            if (!msg.IsSet)
            {
                this._isEditSpawner = false;

                this._label.text = "Spawn Table: ";
                this._label.color = Color.black;
            }
            else
            {
                this._isEditSpawner = true;

                this._label.text = "Custom Spawner\nSpawn Table: ";
                this._label.color = Color.red;
            }

            this.DrawSpawnTable();
        }

        private void OnEnable()
        {
            this.DrawSpawnTable();
        }

        private void DrawSpawnTable()
        {
            if (this._isEditSpawner)
            {
                this._spawnTable = this._editor.SpawnTable;
            }
            else
            {
                var levelBoard = SingletonGameObject<LevelManager>.Instance.CurrentLevelInfo.LevelBoards[SingletonGameObject<LevelEditorManager>.Instance.CurrentBoardIdx];
                this._spawnTable = levelBoard.PresetPieceSpawnPercentage;
                if (this._spawnTable == null)
                {
                    // The chained assignment hands the same new list to the board and to this
                    // field, so entries added later go into the list the board was given.
                    this._spawnTable = levelBoard.PresetPieceSpawnPercentage = new List<KeyValuePair<BoardPieceInfo, float>>();
                }
            }
            // Unity's Destroy takes effect at the end of the frame, so the old children stay under
            // the transform until then, beside the new ones.
            this.DestroyAllChildren();

            var tableEntriesCount = this._spawnTable.Count;
            for (var i = 0; i < tableEntriesCount; i++)
            {
                var pair = this._spawnTable[i];

                var spawnPiece = pair.Key;
                var percentage = pair.Value;

                var tableEntryObj = Instantiate(this._queueButton);

                // Each button gets its list position i, which it passes back to DeletefromTable.
                // The label is the percentage with a percent sign, e.g. 12.5 shows "12.5%".
                tableEntryObj.GetComponent<QueueButton>().Init(i, spawnPiece, this.DeletefromTable, percentage.ToString() + "%");
                tableEntryObj.transform.SetParent(this.transform);
            }
        }

        private void DestroyAllChildren()
        {
            foreach (Transform child in this.transform)
            {
                Destroy(child.gameObject);
            }
        }

        public void AddtoTable()
        {
            var newPiece = this._editor.SpawnablePiecefromOptions();
            var percentage = 0f;
            // When the editor returns no piece, the method returns before the percentage field is
            // read.
            if (newPiece == null)
            {
                return;
            }

            try
            {
                // float.Parse throws on empty or non-numeric text, and the catch logs and leaves
                // the table unchanged. Parsing follows the current culture's number format.
                percentage = float.Parse(this._percentageInput.text);
            }
            catch
            {
                Debug.LogError("Cannot parse percentage");
                return;
            }

            var pair = new KeyValuePair<BoardPieceInfo, float>(newPiece, percentage);
            this._spawnTable.Add(pair);
            // The new entry is last, so its index is Count - 1. The single new button is appended
            // without a full redraw, in the same order DrawSpawnTable would give.
            var index = this._spawnTable.Count - 1;
            var tableEntryObj = Instantiate(this._queueButton);
            tableEntryObj.GetComponent<QueueButton>().Init(index, newPiece, this.DeletefromTable, percentage.ToString() + "%");
            tableEntryObj.transform.SetParent(this.transform);
        }

        private void DeletefromTable(int index)
        {
            // Removing shifts every later entry down by one, so the table is redrawn to give each
            // button its new index. With three entries, deleting index 1 leaves two entries drawn
            // as 0 and 1; the button that held 2 would otherwise point past the end.
            this._spawnTable.RemoveAt(index);
            this.DrawSpawnTable();
        }
    }
}
