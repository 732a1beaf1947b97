// Stand-in for Prime31 StateKit (Prime31.StateKit): a small state machine over a context object.
// One instance of each state type is registered; changeState<R>() ends the current state and begins R,
// update(deltaTime) lets the current state reason about a change and then update.
using System;
using System.Collections.Generic;

namespace Prime31.StateKit
{
    public abstract class SKState<T>
    {
        protected SKStateMachine<T> _machine;
        protected T _context;

        internal void setMachineAndContext(SKStateMachine<T> machine, T context)
        {
            _machine = machine;
            _context = context;
        }

        /// <summary>Called when the machine enters this state.</summary>
        public virtual void begin()
        {
        }

        /// <summary>Called each update before update(), to decide on a state change.</summary>
        public virtual void reason()
        {
        }

        public abstract void update(float deltaTime);

        /// <summary>Called when the machine leaves this state.</summary>
        public virtual void end()
        {
        }
    }

    public sealed class SKStateMachine<T>
    {
        private readonly T _context;
        private readonly Dictionary<Type, SKState<T>> _states = new Dictionary<Type, SKState<T>>();
        private SKState<T> _currentState;

        public event Action onStateChanged;

        public SKState<T> currentState { get { return _currentState; } }
        public SKState<T> previousState { get; private set; }

        public SKStateMachine(T context, SKState<T> initialState)
        {
            _context = context;
            addState(initialState);
            _currentState = initialState;
            _currentState.begin();
        }

        public void addState(SKState<T> state)
        {
            state.setMachineAndContext(this, _context);
            _states[state.GetType()] = state;
        }

        public void update(float deltaTime)
        {
            _currentState.reason();
            _currentState.update(deltaTime);
        }

        public R changeState<R>() where R : SKState<T>
        {
            Type newType = typeof(R);
            if (_currentState != null && _currentState.GetType() == newType)
            {
                return _currentState as R;
            }

            SKState<T> next = _states[newType];
            if (_currentState != null)
            {
                _currentState.end();
            }

            previousState = _currentState;
            _currentState = next;
            _currentState.begin();

            if (onStateChanged != null)
            {
                onStateChanged();
            }

            // A state's begin may already have moved the machine on: then the current state is no R.
            return _currentState as R;
        }
    }
}
