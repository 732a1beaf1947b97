/*
 * Backs one row of a list: a label plus a button whose OnClick passes the row's key to the
 * callback given in Init. The three Init overloads set the label as "key:value", as plain text, or
 * as a toggle-style row. In the toggle-style row, the button text and label color show an on or
 * off state.
 */
namespace EvtaTix.LevelEditor
{
    using System;
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.UI;

    public class TableEntry : MonoBehaviour
    {
        [SerializeField]
        private Text _label;

        [SerializeField]
        private Text _btnText;

        private Action<string> _clickCallback;

        private string _key;

        public void Init(KeyValuePair<string, int> entry, Action<string> onDelete)
        {
            this._key = entry.Key;
            // Only the key goes back on click, e.g. the pair ("Gold", 5) shows "Gold:5" and a
            // click sends "Gold".
            this._label.text = string.Format("{0}:{1}", this._key, entry.Value);
            this._clickCallback = onDelete;
        }

        public void Init(string content, Action<string> onDelete)
        {
            this._key = content;
            this._clickCallback = onDelete;
            this._label.text = content;
        }

        public void Init(string content, Action<string> onToggle, List<string> btnTexts, bool initWithOnState)
        {
            this._key = content;
            this._clickCallback = onToggle;
            this._label.text = content;
            // btnTexts needs at least two items. Index 0 is shown for the on state with a red
            // label, and index 1 for off with a black label.
            if (initWithOnState)
            {
                this._btnText.text = btnTexts[0];
                this._label.color = Color.red;
            }
            else
            {
                this._btnText.text = btnTexts[1];
                this._label.color = Color.black;
            }
        }

        public void OnClick()
        {
            // Init must run first, since the callback is only set there.
            this._clickCallback.Invoke(this._key);
        }
    }
}
