/*
 * Builds the replay text in one StringBuilder: StartRecording resets the buffer, writes the start
 * line and switches recording on; swap, booster and end lines are appended only while it is on;
 * StopRecording writes the end line and switches it off. Init clears the buffer without starting,
 * and the text stays readable after stopping.
 */
using System.Text;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Writes down a level's play as text, one line a step: the start (version, level,
    /// difficulty, seed), each swap and booster, and the end. The text goes with the result.
    /// </summary>
    public class GameplayRecorder
    {
        private StringBuilder _recording;
        private bool _isRecording;

        public string CurrentRecordingString
        {
            // Reading before Init or StartRecording gives an empty string rather than failing on
            // the null builder.
            get { return _recording == null ? string.Empty : _recording.ToString(); }
        }

        public void Init()
        {
            _recording = new StringBuilder();
            _isRecording = false;
        }

        public bool IsRecording()
        {
            return _isRecording;
        }

        public void StartRecording(string version, string levelId, string difficulty, string eventId, string seed, bool isReplay)
        {
            // A new builder drops any earlier recording, so each start begins a fresh text.
            _recording = new StringBuilder();
            _recording.AppendLine("start " + version + " " + levelId + " " + difficulty + " " + eventId + " " + seed + " " + isReplay);
            _isRecording = true;
        }

        public void RecordSwap(int row1, int column1, int row2, int column2)
        {
            Record("swap " + row1 + " " + column1 + " " + row2 + " " + column2);
        }

        public void RecordBooster(BoosterType type, bool isFree, int row1, int column1, int row2 = 0, int column2 = 0, bool isPrelevel = false)
        {
            Record("booster " + type + " " + isFree + " " + row1 + " " + column1 + " " + row2 + " " + column2 + " " + isPrelevel);
        }

        public void StopRecording(bool success)
        {
            // The end line is written before the flag is cleared, because Record ignores steps
            // once recording is off.
            Record("end " + success);
            _isRecording = false;
        }

        public void OnDestory()
        {
            _isRecording = false;
        }

        private void Record(string step)
        {
            // Steps sent before StartRecording or after StopRecording are dropped without notice.
            if (_isRecording)
            {
                _recording.AppendLine(step);
            }
        }
    }
}
