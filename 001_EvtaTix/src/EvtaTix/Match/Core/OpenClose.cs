/*
 * Switches a board piece between matchable and unmatchable states, showing an open or a closed
 * sprite for each. ChangeState flips the flag and refreshes the sprite, while Matched ignores
 * matches on a closed piece.
 */
using UnityEngine;

namespace EvtaTix.Match.Core
{
    public class OpenClose: BoardBaseObject
    {
        public override void Init(Board board, BoardPieceInfo info, bool placeholder = false)
        {
            base.Init(board, info, placeholder);

            if (_renderer == null || _contentID == null)
                return;

            SetSprite(info.IsMatchable);
        }

        public override void Matched(bool isAdjacentMatch = false, float visualDelay = 0f)
        {
            // A closed piece swallows the match, so neither the base match handling nor the
            // collection event runs.
            if (Info.IsMatchable)
            {
                base.Matched(isAdjacentMatch, visualDelay);
                RaiseCollectionEvent(visualDelay);
            }
        }

        public void ChangeState()
        {
            // The flag flips before the renderer check, so the state changes even when no sprite
            // can be shown.
            Info.IsMatchable = !Info.IsMatchable;
            if (_renderer == null || _contentID == null)
                return;

            SetSprite(Info.IsMatchable);
        }

        /// <summary>
        /// Sets the correct sprite of the piece depending on if its matchable or not.
        /// </summary>
        private void SetSprite(bool isMatchable)
        {
            string key = _contentID;
            key += isMatchable ? "_Open" : "_Close";

            _renderer.sprite = ContentManager.Instance.GetSprite(key);
        }
    }
}
