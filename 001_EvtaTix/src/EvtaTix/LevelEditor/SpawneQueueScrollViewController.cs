/*
 * Lists the current board's SpawnQueue as QueueButton children, and lets the editor append to it
 * or delete from it. DrawSpawnQueue reads the board picked by LevelManager's current level and the
 * editor's CurrentBoardIdx, and caches it in _currentBoard. It runs on enable and on every
 * BoardChangesEvent. AddToQueue appends one piece and one button, while DeletefromQueue removes by
 * index and redraws so that the remaining buttons carry shifted indices.
 */
namespace EvtaTix.LevelEditor
{
    using EvtaTix.Match.Core;

    using UnityEngine;

    public class SpawneQueueScrollViewController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _queueButton;

        /// <summary>
        /// Set only by DrawSpawnQueue, so AddToQueue relies on a draw having happened first;
        /// OnEnable provides that draw.
        /// </summary>
        private BoardProfile _currentBoard;

        private LevelEditorManager _editor;

        private void Awake()
        {
            this._editor = SingletonGameObject<LevelEditorManager>.Instance;
            Events.Instance.AddListener<BoardChangesEvent>(this.OnBoardChanged);
        }

        private void OnDestroy()
        {
            Events.Instance.RemoveListener<BoardChangesEvent>(this.OnBoardChanged);
        }

        private void OnEnable()
        {
            this.DrawSpawnQueue();
        }

        public void AddToQueue()
        {
            var newPiece = this._editor.SpawnablePiecefromOptions();
            if (newPiece == null)
            {
                return;
            }

            this._currentBoard.SpawnQueue.Add(newPiece);
            // The appended piece sits at Count - 1, which becomes the index its button reports on
            // delete.
            var index = this._currentBoard.SpawnQueue.Count - 1;
            var queueBtnObj = Instantiate(this._queueButton);
            queueBtnObj.GetComponent<QueueButton>().Init(index, newPiece, this.DeletefromQueue);
            queueBtnObj.transform.SetParent(this.transform);
        }

        private void DeletefromQueue(int index)
        {
            // Deleting index 0 of a two-piece queue leaves one piece, which the redraw shows again
            // at index 0.
            this._currentBoard.SpawnQueue.RemoveAt(index);
            this.DrawSpawnQueue();
        }

        private void OnBoardChanged(BoardChangesEvent msg)
        {
            this.DrawSpawnQueue();
        }

        private void DrawSpawnQueue()
        {
            this.DestroyAllChildren();
            this._currentBoard = SingletonGameObject<LevelManager>.Instance.CurrentLevelInfo.LevelBoards[SingletonGameObject<LevelEditorManager>.Instance.CurrentBoardIdx];

            var queue = this._currentBoard.SpawnQueue;

            // A missing or empty queue is replaced by a fresh empty list so that AddToQueue can
            // always call Add on it. No buttons are built in that case.
            if (queue == null || queue.Count == 0)
            {
                this._currentBoard.SpawnQueue = new System.Collections.Generic.List<BoardPieceInfo>();
                return;
            }

            var queueSize = queue.Count;
            for (var i = 0; i < queueSize; i++)
            {
                var piece = queue[i];

                var queueBtnObj = Instantiate(this._queueButton);
                queueBtnObj.GetComponent<QueueButton>().Init(i, piece, this.DeletefromQueue);
                queueBtnObj.transform.SetParent(this.transform);
            }
        }

        private void DestroyAllChildren()
        {
            foreach (Transform child in this.transform)
            {
                Destroy(child.gameObject);
            }
        }
    }
}
