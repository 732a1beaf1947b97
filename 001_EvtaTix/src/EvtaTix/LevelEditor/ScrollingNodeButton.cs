namespace EvtaTix.LevelEditor
{
    using System;

    using EvtaTix.Match.Core;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// One step of a scrolling board's path: its side and how far it scrolls; clicking it passes the
    /// step's index back to the callback it was given.
    /// </summary>
    public class ScrollingNodeButton : MonoBehaviour
    {
        [SerializeField]
        private Text _label;

        private Action<int> _clickCallback;

        private int _index;

        public void Init(int index, ObjectiveScrollingNode node, Action<int> onDelete)
        {
            this._index = index;
            this._clickCallback = onDelete;
            this._label.text = string.Format("{0} {1}", node.ScrollingSide, node.ScrollingCount);
        }

        public void OnClick()
        {
            this._clickCallback.Invoke(this._index);
        }
    }
}
