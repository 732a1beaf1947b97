/*
 * Runs level play-tests, optionally with an AI player, and keeps running averages of play
 * statistics across attempts for an on-screen summary. One PlayStatistics instance listens to game
 * events during each attempt. On every Win or Lose event this manager folds that attempt into its
 * averages, keeps a clone as the last attempt, and resets the live tracker. While AI play
 * continues in edit mode, the board restarts after a short delay. Once the attempt count reaches
 * TotalRuns, the AI is switched off and OnGUI starts drawing the summary.
 */
using System.Collections.Generic;
using EvtaTix.LevelEditor;
using EvtaTix.Match.Core;
using UnityEngine;

public class LevelTestManager : SingletonGameObject<LevelTestManager>
{
        /// <summary>
        /// Attempts finished since the last Reset. The averages below are means over this count
        /// unless noted otherwise.
        /// </summary>
        private int _numPlayed;
        private int _numWins;
        private float _avgPlaytime;
        private float _avgScore;
        private float _avgBonusCreated;
        /// <summary>
        /// Mean, across attempts, of each attempt's objectives collected per move.
        /// </summary>
        private float _avgAvgObjectivePerTurn;
        private float _avgAvgBrokenPerTurn;
        /// <summary>
        /// Averaged over won attempts only, using _numWins as its count.
        /// </summary>
        private float _avgMovesRemainingAfterWin;

        private PlayStatistics _currentPlayStats;
        private PlayStatistics _lastPlayStats;
        /// <summary>
        /// For each objective name, the mean remaining amount over lost attempts only.
        /// </summary>
        private Dictionary<string, float> _averageObjectivesRemaining;

        private GUIStyle _debugTextStyle;

        public bool Paused
        {
            get { return _paused; }
            set { _paused = value; }
        }

        private bool _paused = false;

        /// <summary>
        /// When true and the level editor is in edit mode, each finished attempt schedules a board
        /// restart.
        /// </summary>
        public bool ShouldUseAI { get; set; }

        /// <summary>
        /// Attempt count at which AI play stops and the summary is shown. At its default of 0, the
        /// first finished attempt already reaches it.
        /// </summary>
        public int TotalRuns { get; set; }

        public AIPlayer AIPlayer { get; private set; }

        public bool ShowStats { get; set; }

        private void Start()
        {
            _debugTextStyle = new GUIStyle();
            _debugTextStyle.normal.textColor = Color.green;
            _debugTextStyle.fontSize = 18;
            _debugTextStyle.fontStyle = FontStyle.Bold;
            // A one-pixel texture gives the labels a mostly opaque black backing.
            _debugTextStyle.normal.background = MakeTex(1, 1, new Color(0f, 0f, 0f, 0.8f));

            // Reset runs before the tracker exists, which is why Reset checks it for null. The
            // tracker then starts listening before this manager adds its own listener.
            Reset();
            _currentPlayStats = new PlayStatistics();
            _currentPlayStats.StartTracking();
            Events.Instance.AddListener<LevelStatEvent>(OnLevelStatEvent);
        }

        Texture2D MakeTex(int width, int height, Color col)
        {
            Color[] pix = new Color[width * height];
            for (int i = 0; i < pix.Length; ++i)
            {
                pix[i] = col;
            }
            Texture2D result = new Texture2D(width, height);
            result.SetPixels(pix);
            result.Apply();
            return result;
        }

        /// <summary>
        /// Clears all counters and averages and drops the last attempt, the AI player and the
        /// summary display. The live tracker is reset in place and keeps listening.
        /// </summary>
        public void Reset()
        {
            _averageObjectivesRemaining = new Dictionary<string, float>();
            _numPlayed = 0;
            _numWins = 0;
            _avgPlaytime = 0;
            _avgScore = 0;
            _avgBonusCreated = 0;
            _avgAvgObjectivePerTurn = 0;
            _avgAvgBrokenPerTurn = 0;
            _avgMovesRemainingAfterWin = 0;

            if (_currentPlayStats != null) { _currentPlayStats.Reset(); }
            _lastPlayStats = null;
            AIPlayer = null;

            ShowStats = false;
        }

        public void CreateAIPlayer()
        {
            AIPlayer = AIPlayer.Create(SingletonGameObject<BoardManager>.Instance.CurrentSession);
        }

        public override void OnDestroy()
        {
            // Removes the listeners that Start and StartTracking added.
            Events.Instance.RemoveListener<LevelStatEvent>(OnLevelStatEvent);

            if (_currentPlayStats != null) { _currentPlayStats.StopTracking(); }

            base.OnDestroy();
        }

        private void OnLevelStatEvent(LevelStatEvent ev)
        {
            switch (ev.Type)
            {
                case LevelStatEvent.EventType.Win:
                case LevelStatEvent.EventType.Lose:
                    // Averages are updated before the snapshot and reset. They read the values
                    // PlayStatistics stored for this same Win or Lose event.
                    ProcessPlayStats(_currentPlayStats);
                    // The clone keeps this attempt for OnGUI, because the live tracker is cleared
                    // on the next line.
                    _lastPlayStats = _currentPlayStats.Clone();
                    _currentPlayStats.Reset();

                    if (ShouldUseAI && LevelEditorManager.IsEditMode)
                    {
                        // Invoke calls RestartBoard by its name as a string, so renaming that
                        // method stops restarts without any compile error.
                        Invoke("RestartBoard", 1.5f);
                    }
                    break;
            }
        }

        private void ProcessPlayStats(PlayStatistics stats)
        {
            _numPlayed++;

            if (stats.Won)
            {
                // _numWins is incremented afterwards, so here it still counts only earlier wins.
                // Example: an average of 4 over 2 wins, plus a win that leaves 7 moves, gives
                // (4*2+7)/3 = 5.
                _avgMovesRemainingAfterWin = UpdateAverage(_avgMovesRemainingAfterWin, stats.RemainingMoves, _numWins);
                _numWins++;
            }
            else
            {
                // _numPlayed already includes this attempt, so numLost counts it too, and numLost
                // - 1 is the number of earlier losses.
                int numLost = _numPlayed - _numWins;

                foreach (KeyValuePair<string, int> o in stats.RemainingObjectives)
                {
                    float avgObj = 0;
                    // An objective not seen before starts from an average of 0, since TryGetValue
                    // leaves avgObj at its default.
                    _averageObjectivesRemaining.TryGetValue(o.Key, out avgObj);
                    float newAvg = UpdateAverage(avgObj, o.Value, numLost - 1);
                    _averageObjectivesRemaining[o.Key] = newAvg;
                }
            }

            // Per-move rates use float division. With MovesMade at 0 the result is infinity or NaN
            // rather than an exception, and it enters the running average as that value.
            var avgBrokenPerTurn = (float)_currentPlayStats.PiecesBroken / (float)_currentPlayStats.MovesMade;
            _avgAvgBrokenPerTurn = UpdateAverage(_avgAvgBrokenPerTurn, avgBrokenPerTurn, _numPlayed - 1);
            var avgObjPerTurn = (float)_currentPlayStats.TotalObjectivesCollected / (float)_currentPlayStats.MovesMade;
            _avgAvgObjectivePerTurn = UpdateAverage(_avgAvgObjectivePerTurn, avgObjPerTurn, _numPlayed - 1);
            _avgPlaytime = UpdateAverage(_avgPlaytime, stats.TotalPlayTime, _numPlayed - 1);
            _avgScore = UpdateAverage(_avgScore, stats.Score, _numPlayed - 1);
            _avgBonusCreated = UpdateAverage(_avgBonusCreated, stats.NumBonusCreated, _numPlayed - 1);

            // Reaching TotalRuns ends AI play and turns on the summary. Setting ShouldUseAI to
            // false also stops further delayed restarts.
            if (_numPlayed >= TotalRuns)
            {
                ShouldUseAI = false;
                AIPlayer = null;
                ShowStats = true;
            }
        }

        /// <summary>
        /// Adds one value to a mean of numEntries earlier values by rebuilding the total. Example:
        /// a mean of 10 over 2 entries plus 16 gives (20+16)/3 = 12.
        /// </summary>
        private float UpdateAverage(float currentAvg, float nextValue, int numEntries)
        {
            float entriesFloat = (float)numEntries;
            var total = currentAvg * entriesFloat;
            total += nextValue;
            return total / (entriesFloat + 1);
        }

        private void CreateGUILabel(int x, int y, string str)
        {
            GUI.Label(new Rect(x, y, 600, 20), str, _debugTextStyle);
        }

    private void OnGUI()
    {
        // Draws nothing until the summary is switched on and at least one attempt has finished.
        if (!ShowStats || _numPlayed == 0 || _lastPlayStats == null)
        {
            return;
        }

        int ySpacing = 20;
        int x = 0;
        int y = 0;

        CreateGUILabel(x, y, "CURRENT STATS (" + _numPlayed + " tries)");
        y += ySpacing;

        CreateGUILabel(x, y, "Remaining Objectives:");
        y += ySpacing;
        // Lists the last attempt's remaining objectives, each beside its average after a loss, or
        // N/A if no loss has recorded that objective.
        foreach (KeyValuePair<string, int> o in _lastPlayStats.RemainingObjectives)
        {
            string avgObj = "N/A";
            if (_averageObjectivesRemaining.ContainsKey(o.Key))
            {
                avgObj = _averageObjectivesRemaining[o.Key].ToString();
            }
            string objStr = " - " + o.Key + " = " + o.Value + "  (avg " + avgObj + " after loss)";
            CreateGUILabel(x, y, objStr);
            y += ySpacing;
        }

        // Example: 3 wins in 4 attempts gives 75.
        float winRate = ((float)_numWins / (float)_numPlayed) * 100f;
        CreateGUILabel(x, y, "Won? " + _lastPlayStats.Won.ToString() + "  (win rate " + winRate + "%)");
        y += ySpacing;

        CreateGUILabel(x, y, "Moves Remaining = " + _lastPlayStats.RemainingMoves + " (avg after win " + _avgMovesRemainingAfterWin + ")");
        y += ySpacing;

        // These per-move rates are recomputed from the last attempt, using the same float division
        // as in ProcessPlayStats.
        var avgBrokenPerTurn = (float)_lastPlayStats.PiecesBroken / (float)_lastPlayStats.MovesMade;
        CreateGUILabel(x, y, "Avg Broken Per Turn = " + avgBrokenPerTurn + " (avg " + _avgAvgBrokenPerTurn + ")");
        y += ySpacing;

        var avgObjPerTurn = (float)_lastPlayStats.TotalObjectivesCollected / (float)_lastPlayStats.MovesMade;
        CreateGUILabel(x, y, "Avg Objectives Per Turn = " + avgObjPerTurn + " (avg " + _avgAvgObjectivePerTurn + ")");
        y += ySpacing;

        CreateGUILabel(x, y, "Play time = " + _lastPlayStats.TotalPlayTime + " (avg " + _avgPlaytime + " sec)");
        y += ySpacing;

        CreateGUILabel(x, y, "Score = " + _lastPlayStats.Score + " (avg " + _avgScore + ")");
        y += ySpacing;

        CreateGUILabel(x, y, "Num Bonus Created = " + _lastPlayStats.NumBonusCreated + " (avg " + _avgBonusCreated + ")");
        y += ySpacing;
    }

        private void RestartBoard()
        {
            SingletonGameObject<BoardManager>.Instance.RestartBoard();
        }
}
