// Stand-in for what the board's screen shows, printed by the player (it is no renderer): the board's
// states as its state machine changes them, each turn's matches, the pieces when the board is ready for
// the next move (top row first: a colour's letter, * for a special piece, . for none), the moves left, the
// objectives still to collect, the popups and the end of the level.
using System.Linq;
using System.Text;
using EvtaTix.Match.Core;
using UnityEngine;

namespace UnityPlayer
{
    public class BoardLog : MonoBehaviour
    {
        private void Awake()
        {
            Events.Instance.AddListener<BoardStateEvent>(OnBoardState);
            Events.Instance.AddListener<BoardHUDUpdateEvent>(OnHUDUpdate);
            Events.Instance.AddListener<LevelStatEvent>(OnLevelStat);
            Events.Instance.AddListener<PopupEvent>(OnPopup);
        }

        private void OnDestroy()
        {
            Events.Instance.RemoveListener<BoardStateEvent>(OnBoardState);
            Events.Instance.RemoveListener<BoardHUDUpdateEvent>(OnHUDUpdate);
            Events.Instance.RemoveListener<LevelStatEvent>(OnLevelStat);
            Events.Instance.RemoveListener<PopupEvent>(OnPopup);
        }

        private static void OnBoardState(BoardStateEvent e)
        {
            if (e.Event != BoardStateEvent.StateEvent.STATE_CHANGED || !BoardManager.Exists)
            {
                return;
            }
            BoardManager board = BoardManager.Instance;
            Debug.Log("Board: state " + e.PreviousStateType?.Name + " -> " + e.CurrentStateType?.Name);
            if (e.CurrentStateType == typeof(Matching) && board.CurrentMatches != null)
            {
                foreach (MatchInfo match in board.CurrentMatches.AllMatchesInfo)
                {
                    Debug.Log("Board: match " + match.AllMatchedPieces.Count + " " + match.Origin.Info.Color + " at "
                        + match.Origin.Info.Row + "," + match.Origin.Info.Column
                        + (match.CreatedBonus != null ? " makes " + match.CreatedBonus.BonusType : "") + (match.IsSpecialMatch ? " (special)" : ""));
                }
            }
            else if (e.CurrentStateType == typeof(Preparation) && board.CurrentSession != null)
            {
                var text = new StringBuilder();
                for (int row = board.CurrentBoard.RowCount - 1; row >= 0; row--)
                {
                    text.Append("\n  ");
                    for (int col = 0; col < board.CurrentBoard.ColCount; col++)
                    {
                        BoardBaseObject piece = board.CurrentBoard.GetPiece(row, col);
                        text.Append(piece == null ? "." : piece.Info.Color.ToString().Substring(0, 1) + (piece.Info.Type == BoardPieceType.Gem ? "" : "*"));
                        text.Append(piece == null || piece.Info.Type == BoardPieceType.Gem ? "  " : " ");
                    }
                }
                Debug.Log("Board: moves left " + board.CurrentSession.Moves + ", score " + board.CurrentSession.Score + ", to collect "
                    + string.Join(" ", board.CurrentSession.TotalTargets.Select(t => t.Key + "=" + t.Value)) + text);
            }
        }

        private static void OnHUDUpdate(BoardHUDUpdateEvent e)
        {
            if (e.Event == BoardHUDUpdateEvent.UpdateEvent.LEVEL_SUCCESS || e.Event == BoardHUDUpdateEvent.UpdateEvent.LEVEL_FAILED)
            {
                Debug.Log("Board: " + e.Event);
            }
        }

        private static void OnLevelStat(LevelStatEvent e)
        {
            Debug.Log("Board: level " + e.Type);
        }

        private static void OnPopup(PopupEvent e)
        {
            if (e.Type == PopupEvent.EventType.OpenPopup && e.PopupController != null)
            {
                Debug.Log("Board: popup " + e.PopupController.GetType().Name);
            }
        }
    }
}
