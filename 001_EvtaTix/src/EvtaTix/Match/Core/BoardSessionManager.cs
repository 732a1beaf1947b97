/*
 * Holds the state of one match: score, remaining and made moves, target counts, and board progress
 * for single, scrolling and multi-board levels. Init must run first. It subscribes to match and
 * collect events, copies values from the level profile and, for scrolling or multi-board levels,
 * sets up the targets of the current segment, which LoadNewObjectives or LoadNextBoard later
 * advance. Assigning Score or Moves raises a HUD event at once, while OnCollect decrements the
 * target counters and starts a board tween. Update releases events queued by EnqueueHUDEvent, and
 * OnDestroy removes the two listeners added in Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaTix.Constants;
using EvtaTix.Constants.Event;
using EvtaTix.Database;
using EvtaTix.Utilities;
using EvtaTix.LevelEditor;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    public class BoardSessionManager
    {
        public BoardSessionManager() { }
        public bool IsFirstMoveMade { get; set; }
        public bool TurnMade { get; set; }
        public bool LevelEditingEnabled { get; set; }

        private int _score = 0;
        /// <summary>
        /// Each assignment, including Init's reset to 0 and every += in OnMatch, raises an
        /// UPDATE_SCORE HUD event.
        /// </summary>
        public int Score
        {
            get
            {
                return _score;
            }

            set
            {
                _score = value;
                Events.Instance.Raise(new BoardHUDUpdateEvent() { Event = BoardHUDUpdateEvent.UpdateEvent.UPDATE_SCORE, Score = _score });
            }
        }

        public GameMode Mode { get; private set; }

        public int Difficulty { get; set; }

        private int _moves = 0;
        /// <summary>
        /// Each assignment raises UPDATE_MOVES; ResetMoves writes the backing field and so raises
        /// nothing.
        /// </summary>
        public int Moves
        {
            get
            {
                return _moves;
            }

            set
            {
                _moves = value;
                Events.Instance.Raise(new BoardHUDUpdateEvent() { Event = BoardHUDUpdateEvent.UpdateEvent.UPDATE_MOVES, Moves = _moves });
            }
        }

        /// <summary>
        /// Counted only by DecreaseMoves; moves added through IncreaseMoves do not change it.
        /// </summary>
        public int MovesMade;

        public int LevelId { get; private set; }

        public int MaxAllowedCollectiblesOnBoard { get; private set; }

        public int InitialCollectibleCount { get; private set; }

        public bool IsLevelSucceed { get; private set; }

        /// <summary>
        /// Remaining count per target name for the whole level; OnCollect decrements it, and
        /// IsLevelObjectivesMet completes the level when every count is 0.
        /// </summary>
        public Dictionary<string, int> TotalTargets { get; private set; }

        /// <summary>
        /// Targets of the current scrolling segment or board; assigned only for scrolling and
        /// multi-board levels.
        /// </summary>
        public Dictionary<string, int> CurrentTargets { get; private set; }

        /// <summary>
        /// Starts as a copy of the level totals.
        /// </summary>
        public Dictionary<string, int> CollectedPieces { get; private set; }

        public GameBoardType CurrentBoardType { get; private set; }

        public int TotalBoardCount { get; private set; }
        public ScrollingBoardPaths DefinedBoardPaths { get; private set; }

        public Side ScrollingDirection { get; private set; }

        public int ScrollingCount { get; private set; }

        public bool LastNodeOnPath { get; private set; }

        public int MaxOffsetFromBound { get; private set; }
        
        public int CurrentOutOfMovesCount { get; set; }

        public int CurrentAbilityUseCount { get; set; }

        /// <summary>
        /// Runs of the scrolling path, each a direction and the summed scroll count of consecutive
        /// nodes in that direction; filled by PreCalculatePath.
        /// </summary>
        public List<KeyValuePair<Side, int>> TotalPaths { get; private set; }

        public SingleLevelProfile CurrentLevelProfile { get; private set; }
        
        public bool IsHardLevel { get; private set; }

        /// <summary>
        /// Per-board objectives in board order; LoadNextBoard consumes them from the front.
        /// </summary>
        private List<LevelObjective> _multiBoardObjectives;
        
        /// <summary>
        /// One queue per HUD event type, so Update can release one event of each type per interval.
        /// </summary>
        private Dictionary<BoardHUDUpdateEvent.UpdateEvent, Queue<BoardHUDUpdateEvent>> _boardHUDEventQueues;
        private float _lastCheckTime;

        public int PiecesNeededToChargePower
        {
            get
            {
                // Power-up gating is ignored while level editing.
                if (!LevelEditingEnabled && !SingletonGameObject<GameManager>.Instance.FeatureGates.PowerUpEnabled)
                {
                    return 0;
                }

                CharacterAbility characterPower = SingletonGameObject<CharacterManager>.Instance.GetCurrentCharacterPower();

                //Check to see if this power is speeded up by the character
                Dictionary<CharacterAbility, float> powerRates = SingletonGameObject<CharacterManager>.Instance.PowerupChargeRate;
                if (powerRates.ContainsKey(characterPower))
                {
                    // The base count is divided by the character's rate and rounded by
                    // Convert.ToInt32 (to even on ties): 10 pieces at rate 2.0 give 5, and at rate
                    // 4.0, 2.5 rounds to 2.
                    int piecesToCharge = Convert.ToInt32(CurrentLevelProfile.PiecesToChargePower / powerRates[characterPower]);

                    // A fast rate can round to 0, e.g. 10 / 25 = 0.4; a level that needs charging
                    // then still needs at least 1 piece.
                    if (piecesToCharge == 0 && CurrentLevelProfile.PiecesToChargePower != 0)
                    {
                        piecesToCharge = 1;
                    }

                    return piecesToCharge;
                }

                return CurrentLevelProfile.PiecesToChargePower;
            }
        }

        public void Init(SingleLevelProfile level, bool isHard)
        {
            // Each Init adds these listeners; OnDestroy is the only place that removes them.
            Events.Instance.AddListener<MatchEvent>(OnMatch);
            Events.Instance.AddListener<CollectEvent>(OnCollect);

            Score = 0;

            CurrentLevelProfile = level;
            Moves = level.Moves;
            MovesMade = 0;
            Difficulty = level.DifficultyID;
            LevelId = level.LevelID;
            Mode = level.GameType;
            IsLevelSucceed = false;
            IsFirstMoveMade = false;
            TurnMade = false;
            CurrentBoardType = level.BoardType;
            TotalBoardCount = level.LevelBoards.Count;
            // PreCalculatePath and LoadNewObjectives change this object's ObjectivePaths list.
            DefinedBoardPaths = new ScrollingBoardPaths(level.ScrollingPath);
            TotalTargets = level.GetTotalTargets();
            CollectedPieces = new Dictionary<string, int>(TotalTargets);
            TotalPaths = new List<KeyValuePair<Side, int>>();
            _boardHUDEventQueues = new Dictionary<BoardHUDUpdateEvent.UpdateEvent, Queue<BoardHUDUpdateEvent>>();
            _lastCheckTime = Time.time;
            CurrentAbilityUseCount = 0;
            IsHardLevel = isHard;

            if (CurrentBoardType == GameBoardType.ScrollingBoard)
            {
                // Must run before LoadNewObjectives, because it appends the end node that later
                // marks LastNodeOnPath.
                PreCalculatePath();

                if(DefinedBoardPaths.Type == ScrollingBoardType.ObjectiveTriggered)
                {
                    LoadNewObjectives();
                } else
                {
                    // Needs at least one board in the profile; the collectible limits come from
                    // the first board.
                    LevelObjective firstObj = level.LevelBoards[0].BoardObjectives;

                    MaxAllowedCollectiblesOnBoard = firstObj.CollectibleMaxAllowedOnBoard;
                    InitialCollectibleCount = firstObj.CollectibleInitalCount;

                    MaxOffsetFromBound = DefinedBoardPaths.MaxDistanceFromBound;

                    // A separate copy of the totals, so both dictionaries are decremented
                    // independently in OnCollect.
                    CurrentTargets = new Dictionary<string, int>(TotalTargets);
                }

            }
            else if (CurrentBoardType == GameBoardType.MultipleBoards)
            {
                _multiBoardObjectives = new List<LevelObjective>();
                foreach (BoardProfile boardProfile in level.LevelBoards)
                {
                    _multiBoardObjectives.Add(new LevelObjective(boardProfile.BoardObjectives));
                }

                // Loads the first board's targets and raises CurrentTargetsResetEvent during Init.
                LoadNextBoard();
                ScrollingDirection = level.NextBoardSide;
            }
            else if (Mode == GameMode.Collection)
            {
                // Single-board collection levels take their collectible limits from the first
                // board, as the scrolling branch does.
                LevelObjective firstObj = level.LevelBoards[0].BoardObjectives;
                MaxAllowedCollectiblesOnBoard = firstObj.CollectibleMaxAllowedOnBoard;
                InitialCollectibleCount = firstObj.CollectibleInitalCount;
            }
        }

        /// <summary>
        /// Appends an end node if missing, then merges consecutive nodes with the same side. Nodes
        /// (Up,2),(Up,3),(Left,1),End give TotalPaths [(Up,5),(Left,1)]: the switch to Left records
        /// (Up,5), and the end node records (Left,1).
        /// </summary>
        private void PreCalculatePath()
        {
            List<ObjectiveScrollingNode> path = DefinedBoardPaths.ObjectivePaths;

            Side prev = Side.Null;

            int sides = 0;

            if(path.Count == 0 ||  !path.Last().IsEndNode)  // Add end of path if we don't have it already.
            {
                ObjectiveScrollingNode endNode = new ObjectiveScrollingNode();
                endNode.IsEndNode = true;
                // The node is added to DefinedBoardPaths.ObjectivePaths itself, so
                // LoadNewObjectives later reaches it and sets LastNodeOnPath.
                path.Add(endNode);
            }
            // This is calculating the number of piece to go before you change direction.
            foreach(ObjectiveScrollingNode node in path)
            {
                
                // If no run has built up yet, the end node falls through and is handled like any
                // other node.
                if(node.IsEndNode && prev != Side.Null && sides != 0)
                {
                    TotalPaths.Add(new KeyValuePair<Side, int>(prev, sides));
                    return;

                }

                if(prev != node.ScrollingSide)  // We found a new orientation
                {
                    // A run whose count sums to 0 is never recorded.
                    if(prev != Side.Null && sides != 0)
                    {
                        TotalPaths.Add(new KeyValuePair<Side, int>(prev, sides));

                    }
                    prev = node.ScrollingSide;
                    sides = node.ScrollingCount;
                } else
                {
                    sides += node.ScrollingCount;
                }

            }
        }

        /// <summary>
        /// Decrease moves using the current mode
        /// </summary>
        public void DecreaseMoves()
        {

            // At 0 moves this does nothing, so no move is made or charged.
            if (Moves > 0)
            {
                Moves--;
                MovesMade++;
                TurnMade = true;
                DecreaseLives();
            }
        }

        public void ResetMoves()
        {
            _moves = 0;
        }

        /// <summary>
        /// Only the first call after Init can consume a life; the flag is set even in level
        /// editing, where no life is taken.
        /// </summary>
        public void DecreaseLives()
        {
            //According to the spec, we only reduce one live per match regardless of how many total moves they actually made
            if (IsFirstMoveMade)
                return;
            IsFirstMoveMade = true;

            if (LevelEditingEnabled)
                return;

            SingletonGameObject<PlayerPersistenceManager>.Instance.ConsumeLife(LevelId, Difficulty);
        }

        /// <summary>
        /// Add moves to the current move count
        /// </summary>
        public void IncreaseMoves(int moreMoves)
        {
            // Goes through the Moves setter, so the HUD gets an UPDATE_MOVES event.
            Moves += moreMoves;
        }

        public void OnDestroy()
        {
            Events.Instance.RemoveListener<MatchEvent>(OnMatch);
            Events.Instance.RemoveListener<CollectEvent>(OnCollect);
        }

        private void OnMatch(MatchEvent msg)
        {
            // Base score for the match type times Difficulty times the multiplier: a base of 10 at
            // difficulty 2 with multiplier 3 adds 60.
            Score += MatchEvent.Scores[msg.EventType] * Difficulty * msg.Multipler;
        }

        private void OnCollect(CollectEvent msg)
        {
            // Names that are not targets, or are already at 0, are ignored.
            if (!TotalTargets.ContainsKey(msg.Name) || TotalTargets[msg.Name] <= 0)
            {
                return;
            }

            // Check to see which list to update
            if(CurrentTargets != null &&  CurrentTargets.ContainsKey(msg.Name) && CurrentTargets[msg.Name] > 0)
            {
                CurrentTargets[msg.Name]--;
            } else if(CurrentBoardType == GameBoardType.MultipleBoards)
            {
                return;
            }


            // The HUD event is not raised here; it goes to the BoardManager tween chosen by mode.
            TotalTargets[msg.Name]--;

            BoardHUDUpdateEvent eventMsg = new BoardHUDUpdateEvent()
            {
                Event = BoardHUDUpdateEvent.UpdateEvent.UPDATE_TARGET_COUNT,
                Name = msg.Name,
                OriginatedPosition = msg.Position,
                Delay = msg.Delay,
                SpecialId = msg.SpecialId,
                OriginatedRotation = msg.Rotation
            };
            if (Mode == GameMode.Generic)
            {
                SingletonGameObject<BoardManager>.Instance.InitObjectiveTween(eventMsg, msg.Color);
            }
            else if (Mode == GameMode.Collection)
            {
                SingletonGameObject<BoardManager>.Instance.InitCollectionTween(eventMsg);
            } else if(Mode == GameMode.FindBehindBoard)
            {
                SingletonGameObject<BoardManager>.Instance.InitHiddenObjectTween(eventMsg);
            } else
            {
                SingletonGameObject<BoardManager>.Instance.InitBehindBoardPieceTween(eventMsg);
            }


        }

        /// <summary>
        /// This method is different from the isCurrentTargetsMet.  This method is used to check the Main targets instead of just the current targets for multi boards.
        /// </summary>
        /// <returns></returns>
        public bool IsLevelObjectivesMet()
        {
            // The success flag latches, so LevelComplete is raised at most once per Init. An empty
            // TotalTargets counts as met.
            if (IsLevelSucceed) return true;

            foreach(int value in TotalTargets.Values)
            {
                if(value != 0)
                {
                    return false;
                }
            }

            if (!IsLevelSucceed)
            {
                Events.Instance.Raise(new LevelEvent()
                {
                    LevelID = LevelId,
                    DifficultyID = Difficulty,
                    Type = LevelEvent.EventType.LevelComplete,
                    MovesRemaining = Moves,
                    MovesMade = MovesMade,
                    Score = Score,
                });
            }
            
            IsLevelSucceed = true;
            return true;
        }

        public bool IsLevelConstraintsMet()
        {
            // The constraints count as met only when the moves reach exactly 0.
            if (Moves == 0)
                return true;

            return false;
        }

        /// <summary>
        /// This method is only used to see if current specified objectives are met.
        /// </summary>
        /// <returns></returns>
        public bool IsCurrentObjectivesMet()
        {
            // Needs CurrentTargets to be set, i.e. a scrolling or multi-board level. An empty
            // dictionary counts as met.
            bool objectiveMet = true;
            foreach(int value in CurrentTargets.Values)
            {
                if(value != 0)
                {
                    objectiveMet = false;
                    break;
                }
            }


            return objectiveMet;
        }

        public void LoadNewObjectives()
        {
            // With an empty path nothing changes, including LastNodeOnPath.
            if (DefinedBoardPaths.ObjectivePaths.Count == 0)
                return;

            ObjectiveScrollingNode nextNode = DefinedBoardPaths.ObjectivePaths.First();
            // Assigned by reference, so OnCollect decrements the node's own Objectives dictionary.
            CurrentTargets = nextNode.Objective.Objectives;
            ScrollingDirection = nextNode.ScrollingSide;
            ScrollingCount = nextNode.ScrollingCount;
            LastNodeOnPath = nextNode.IsEndNode;


            if (Mode == GameMode.Collection)
            {
                MaxAllowedCollectiblesOnBoard = nextNode.Objective.CollectibleMaxAllowedOnBoard;
                InitialCollectibleCount = nextNode.Objective.CollectibleInitalCount;
            }
            // Removing the front node makes the next call take the following segment.
            DefinedBoardPaths.ObjectivePaths.Remove(nextNode);


        }

        public void LoadNextBoard()
        {
            // Once every board is used this leaves the targets unchanged.
            if (_multiBoardObjectives.Count == 0)
                return;

            LevelObjective nextObjective = _multiBoardObjectives.First();
            CurrentTargets = nextObjective.Objectives;

            if(Mode == GameMode.Collection)
            {
                MaxAllowedCollectiblesOnBoard = nextObjective.CollectibleMaxAllowedOnBoard;
                InitialCollectibleCount = nextObjective.CollectibleInitalCount;
            }

            Events.Instance.Raise(new CurrentTargetsResetEvent());

            _multiBoardObjectives.Remove(nextObjective);
            // True after the last board's objectives have been taken.
            LastNodeOnPath = (_multiBoardObjectives.Count == 0) ? true : false;
        }

        private void EnqueueHUDEvent(BoardHUDUpdateEvent newEvent)
        {
            // Queues are created on demand, one per event type.
            if (!_boardHUDEventQueues.ContainsKey(newEvent.Event))
            {
                _boardHUDEventQueues.Add(newEvent.Event, new Queue<BoardHUDUpdateEvent>());
            }
            _boardHUDEventQueues[newEvent.Event].Enqueue(newEvent);
        }

        public void Update()
        {
            // Throttled: nothing is released until BoardHUDUpdateInterval has passed since the
            // last pass. For example, three queued score events go out on three passes at least
            // one interval apart.
            if (_boardHUDEventQueues == null || _boardHUDEventQueues.Count() == 0 || Time.time - _lastCheckTime < Constants.Constants.BoardHUDUpdateInterval)
                return;

            foreach (BoardHUDUpdateEvent.UpdateEvent key in _boardHUDEventQueues.Keys)
            {
                if (_boardHUDEventQueues[key].Count() == 0)
                    continue;
                BoardHUDUpdateEvent newEvent = _boardHUDEventQueues[key].Dequeue();
                Events.Instance.Raise(newEvent);
            }

            // Updated only after a pass has run, even when every queue was empty.
            _lastCheckTime = Time.time;
        }

        public bool IsObjective(string objectID)
        {

            // Always use the Totaltargets if we aren't multi boards
            Dictionary<string, int>  temp = null;
            // Single boards check the level totals; scrolling and multi-board levels check only
            // the current segment's targets.
            if(CurrentBoardType == GameBoardType.SingleBoard)
            {
                temp = TotalTargets;
            } else
            {
                temp = CurrentTargets;
            }


            if(temp != null)
            {
                if (temp.ContainsKey(objectID))
                {
                    // A target that is already at 0 no longer counts as an objective.
                    if (temp[objectID] == 0)    // Objectives have already been met. Any collectibles left over shouldn't effect the board.
                        return false;

                    return true;
                }
            } 

            return false;
        }
    }
}
