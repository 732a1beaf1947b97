/*
 * Records named timing periods and instant markers against a Stopwatch started when the manager is
 * built. StartSample stores an ActiveSample under its id. Finishing it with Complete, Dispose (for
 * example at the end of a using block) or EndSample(id) removes it from the active set. It then
 * appends a Period sample running from its start ticks to now. Dump writes the gathered samples to
 * a JSON file under the persistent data path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

namespace Rennelor.Tools.Timeline
{
    public class TimelineManager
    {
        private static TimelineManager _instance;

        /// <summary>
        /// Times are stored as Stopwatch ticks. The private fields carry SerializeField so
        /// JsonUtility includes them when Dump writes the timeline.
        /// </summary>
        [Serializable]
        public struct Sample
        {
            public enum SampleType
            {
                Period,
                Marker
            }

            [SerializeField]
            private long _startTicks;

            [SerializeField]
            private long _endTicks;

            [SerializeField]
            private string _id;

            [SerializeField]
            private SampleType _type;

            public Sample(long startTicks, long endTicks, string id, SampleType type)
            {
                _startTicks = startTicks;
                _endTicks = endTicks;
                _id = id;
                _type = type;
            }

            public long StartTicks
            {
                get { return _startTicks; }
            }

            public long EndTicks
            {
                get { return _endTicks; }
            }

            public long DurationTicks
            {
                get { return _endTicks - _startTicks; }
            }

            public float StartSeconds
            {
                get { return TicksToSeconds(_startTicks); }
            }

            public float EndSeconds
            {
                get { return TicksToSeconds(_endTicks); }
            }

            public float DurationSeconds
            {
                get { return TicksToSeconds(DurationTicks); }
            }

            public string ID
            {
                get { return _id; }
            }

            public SampleType Type
            {
                get { return _type; }
            }

            /// <summary>
            /// Converts ticks using the platform's Stopwatch.Frequency. If Frequency were
            /// 10,000,000, then 25,000,000 ticks would give 2.5 seconds.
            /// </summary>
            public static float TicksToSeconds(long ticks)
            {
                return (float)ticks / Stopwatch.Frequency;
            }
        }

        /// <summary>
        /// Dump serializes this wrapper, and its samples list is what ends up in the file.
        /// </summary>
        [Serializable]
        public struct Timeline
        {
            public List<Sample> samples;

            public Timeline(int capacity)
            {
                samples = new List<Sample>(capacity);
            }
        }

        /// <summary>
        /// Because this is a struct, Complete sets _complete only on the copy it is called on. The
        /// copy held in the manager's dictionary is not changed.
        /// </summary>
        public struct ActiveSample : IDisposable
        {
            private TimelineManager _timelineManager;
            private string _id;
            private long _startTicks;

            private bool _complete;

            public ActiveSample(TimelineManager timelineManager, string id, Stopwatch stopwatch)
            {
                _startTicks = stopwatch.ElapsedTicks;

                _timelineManager = timelineManager;
                _id = id;

                _complete = false;
            }

            public long StartTicks
            {
                get { return _startTicks; }
            }

            public string ID
            {
                get { return _id; }
            }

            public bool IsComplete
            {
                get { return _complete; }
            }

            #region IDisposable implementation

            public void Dispose()
            {
                Complete();
            }

            #endregion

            /// <summary>
            /// Each call with a manager records a new Period sample. Completing the same sample
            /// twice, for example with Complete and then Dispose, adds two entries.
            /// </summary>
            public void Complete()
            {
                _complete = true;

                if (_timelineManager != null)
                {
                    _timelineManager.Complete(this);
                }
            }
        }

        /// <summary>
        /// The default value has no manager, so completing or disposing it only sets its own flag
        /// and records nothing.
        /// </summary>
        public static readonly ActiveSample NullActiveSample = default(ActiveSample);

        /// <summary>
        /// Starting the stopwatch here makes every recorded tick value relative to this manager's
        /// construction.
        /// </summary>
        public TimelineManager()
        {
            this.LogCompletions = false;

            _stopwatch = Stopwatch.StartNew();
        }

        public bool LogCompletions
        {
            get;
            set;
        }

        /// <summary>
        /// Lazily creates one shared manager on first read. That shared manager is separate from
        /// any manager made directly with new.
        /// </summary>
        public TimelineManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TimelineManager();
                }

                return _instance;
            }
        }

        public void AddMarker(string id)
        {
            _timeline.samples.Add(new Sample(_stopwatch.ElapsedTicks, _stopwatch.ElapsedTicks, id, Sample.SampleType.Marker));
        }

        /// <summary>
        /// A duplicate id logs an error and overwrites the stored entry. Completing either copy
        /// then removes the id's single entry.
        /// </summary>
        public ActiveSample StartSample(string id)
        {
            var activeSample = new ActiveSample(this, id, _stopwatch);

            if (_activeSamples.ContainsKey(id))
            {
                UnityEngine.Debug.LogError(id + " already active");
            }

            _activeSamples[id] = activeSample;

            return activeSample;
        }

        /// <summary>
        /// Completes the stored copy for the id. An unknown or already completed id logs an error
        /// and records nothing.
        /// </summary>
        public void EndSample(string id)
        {
            ActiveSample activeSample;

            if (!_activeSamples.TryGetValue(id, out activeSample))
            {
                UnityEngine.Debug.LogError("No active sample for " + id);
                return;
            }

            activeSample.Complete();
        }

        /// <summary>
        /// Logged durations are raw ticks, not seconds.
        /// </summary>
        private void Complete(ActiveSample activeSample)
        {
            _activeSamples.Remove(activeSample.ID);

            var sample = new Sample(activeSample.StartTicks, _stopwatch.ElapsedTicks, activeSample.ID, Sample.SampleType.Period);
            _timeline.samples.Add(sample);

            if (LogCompletions)
            {
                UnityEngine.Debug.Log("[" + activeSample.ID + "] took " + sample.DurationTicks);
            }
        }

        /// <summary>
        /// Each call overwrites the same timeline.txt with all samples recorded so far.
        /// </summary>
        public void Dump()
        {
            var json = JsonUtility.ToJson(_timeline);

            var filename = Application.persistentDataPath + "/timeline.txt";

            File.WriteAllText(filename, json);

            UnityEngine.Debug.Log("Wrote timeline to : " + filename);
        }

        /// <summary>
        /// The values 100 and 1000 are only starting capacities; both collections grow past them.
        /// </summary>
        private Dictionary<string, ActiveSample> _activeSamples = new Dictionary<string, ActiveSample>(100);
        private Timeline _timeline = new Timeline(1000);

        private Stopwatch _stopwatch;
    }
}
