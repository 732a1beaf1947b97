namespace EvtaTix.LevelEditor
{
    using System;

    using EvtaTix.Match.Core;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// One row of a board's spawn queue or spawn table: the piece's name, with the row's note (a spawn
    /// table's percentage) after it; clicking it passes the row's index back to the callback it was given.
    /// </summary>
    public class QueueButton : MonoBehaviour
    {
        [SerializeField]
        private Text _label;

        private Action<int> _clickCallback;

        private int _index;

        public void Init(int index, BoardPieceInfo piece, Action<int> onDelete, string note = null)
        {
            this._index = index;
            this._clickCallback = onDelete;
            this._label.text = note == null ? piece.Name : string.Format("{0} {1}", piece.Name, note);
        }

        public void OnClick()
        {
            this._clickCallback.Invoke(this._index);
        }
    }
}
