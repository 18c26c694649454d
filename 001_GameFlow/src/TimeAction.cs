/*
 * Serves as the base for actions that last a set time. Setup creates the timer, FirstStep loads it
 * with the current duration and restarts it, and the action counts as finished once the timer
 * expires.
 */
using UnityEngine;

namespace GameFlow
{
    public abstract class TimeAction : Action
    {
        #region SERIALIZED_FIELDS

        [SerializeField]
        private float _duration = 0f;
        [SerializeField]
        private Variable _durationVar = null;

        #endregion


        #region PUBLIC PROPERTIES

        public float duration{ get{ return _durationVar.GetValue(_duration); } }

        public TimerObject timer{ get { return _timer; } }

        public float elapsedTime{ get { return _timer.elapsedTime; } }

        public bool expired{ get { return _timer.expired; } }

        #endregion


        #region PROTECTED METHODS

        protected override void OnReset()
        {
            _duration = GetDefaultDuration();
        }

        public virtual float GetDefaultDuration(){ return 1f; }

        #endregion

        #region TIMER

        private TimerObject _timer;

        public override void Setup()
        {
            // Actions whose root container is an OnAwake are switched off in the editor.
            if(GetRootContainer() as OnAwake != null)
                enabledInEditor = false;

            // The timer is created only once and starts with a zero duration; StartTimer sets the
            // real one.
            if(_timer == null)
                _timer = new TimerObject(0, false);
        }

        protected void StartTimer()
        {
            if(_timer != null)
            {
                // The duration is read once at start, so later changes to the variable don't alter
                // a running timer.
                _timer.duration = _durationVar.GetValue(_duration);
                _timer.Restart();
            }
        }

        public override void FirstStep()
        {
            StartTimer();
            Step();
        }

        public override bool Finished()
        {
            // Without a timer, which is the case before Setup, the action reports finished at
            // once.
            return _timer == null ? true : _timer.expired;
        }

        #endregion
    }
}
