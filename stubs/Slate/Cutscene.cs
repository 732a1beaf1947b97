// Stand-in for the Slate cutscene player (Slate): Cutscene, its action clips, actor groups and the director
// camera. A playing cutscene advances its time with the frame loop, enters each clip (ActionClip components
// under it) at its start time and exits it after its end time, holds while its time is capped, and stops at
// its length: then it sends "OnCutsceneStopped" and calls the callback given to Play (Stop does the same).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Slate
{
    public class Cutscene : MonoBehaviour
    {
        [Serializable]
        public class ActorGroup
        {
            public string name;
            public GameObject actor;
        }

        /// <summary>The cutscene's length in seconds; with none set, the end of its last clip.</summary>
        public float length;

        public List<ActorGroup> groups = new List<ActorGroup>();

        /// <summary>While set, time does not pass currentTimeCap.</summary>
        public bool capCurrentTime;
        public float currentTimeCap;
        public float resetCapTime;

        public event Action<string, object> OnGlobalMessageSend;

        private ActionClip[] _clips = new ActionClip[0];
        private Action _onStop;
        private bool _paused;
        private float _currentTime;

        public bool isActive { get; private set; }

        public void Play()
        {
            Play(null);
        }

        public void Play(Action callback)
        {
            if (isActive)
            {
                return;
            }
            _clips = GetComponentsInChildren<ActionClip>(true).OrderBy(c => c.startTime).ToArray();
            foreach (ActionClip clip in _clips)
            {
                clip.root = this;
                clip.ResetState();
            }
            if (length <= 0f && _clips.Length > 0)
            {
                length = _clips.Max(c => c.endTime);
            }

            _onStop = callback;
            _paused = false;
            _currentTime = 0f;
            isActive = true;
            DirectorCamera.Enable();
            SendGlobalMessage("OnCutsceneStarted", null);
            Sample();
        }

        public void Pause()
        {
            _paused = true;
        }

        public void Resume()
        {
            _paused = false;
        }

        public void Stop()
        {
            if (!isActive)
            {
                return;
            }
            isActive = false;
            foreach (ActionClip clip in _clips)
            {
                clip.Exit();
            }
            SendGlobalMessage("OnCutsceneStopped", null);
            Action callback = _onStop;
            _onStop = null;
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>Sets the actor of the group with that name.</summary>
        public void SetGroupActorOfName(string groupName, GameObject newActor)
        {
            ActorGroup group = groups.Find(g => g.name == groupName);
            if (group != null)
            {
                group.actor = newActor;
            }
        }

        private void SendGlobalMessage(string message, object value)
        {
            if (OnGlobalMessageSend != null)
            {
                OnGlobalMessageSend(message, value);
            }
        }

        private void Update()
        {
            if (!isActive || _paused)
            {
                return;
            }
            _currentTime += Time.deltaTime;
            if (capCurrentTime && _currentTime > currentTimeCap)
            {
                _currentTime = currentTimeCap;
            }
            Sample();
        }

        private void Sample()
        {
            foreach (ActionClip clip in _clips)
            {
                if (!isActive)
                {
                    return;
                }
                if (_currentTime >= clip.startTime)
                {
                    clip.Enter();
                }
                if (_currentTime > clip.endTime)
                {
                    clip.Exit();
                }
            }
            bool heldAtCap = capCurrentTime && _currentTime >= currentTimeCap;
            if (isActive && _currentTime >= length && !heldAtCap)
            {
                Stop();
            }
        }
    }

    public abstract class ActionClip : MonoBehaviour
    {
        public float startTime;

        [SerializeField]
        private float _length = 1f;

        private bool _entered;
        private bool _exited;

        public virtual float length
        {
            get { return _length; }
            set { _length = value; }
        }

        public float endTime { get { return startTime + length; } }

        /// <summary>The cutscene playing this clip.</summary>
        public Cutscene root { get; internal set; }

        protected virtual void OnEnter()
        {
        }

        protected virtual void OnExit()
        {
        }

        internal void ResetState()
        {
            _entered = false;
            _exited = false;
        }

        internal void Enter()
        {
            if (!_entered)
            {
                _entered = true;
                OnEnter();
            }
        }

        internal void Exit()
        {
            if (_entered && !_exited)
            {
                _exited = true;
                OnExit();
            }
        }
    }

    /// <summary>A clip on the director's own track.</summary>
    public abstract class DirectorActionClip : ActionClip
    {
    }

    /// <summary>The camera that films the playing cutscene.</summary>
    public class DirectorCamera : MonoBehaviour
    {
        public static DirectorCamera current { get; private set; }

        internal static void Enable()
        {
            if (current == null)
            {
                // Slate's director camera films the cutscene through a Camera, but this stub's
                // object has only a DirectorCamera component, so it films nothing. It is created
                // on the first Play, and no shown code disables it when the cutscene stops.
                current = new GameObject("DirectorCamera").AddComponent<DirectorCamera>();
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NameAttribute : Attribute
    {
        public NameAttribute(string name)
        {
            this.name = name;
        }

        public readonly string name;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category)
        {
            this.category = category;
        }

        public readonly string category;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {
            this.description = description;
        }

        public readonly string description;
    }
}
