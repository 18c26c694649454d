/*
 * Repeats the contained actions of its While base for a set time. FirstStep reloads the duration
 * and restarts a TimerObject, and Evaluate keeps the loop going until that timer expires. Setup
 * creates the timer, so it must run before FirstStep, where StartTimer skips a missing timer.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Flow Control/During")]
    [Help("en", "Executes the contained actions during the specified duration.")]
    [Help("es", "Ejecuta las acciones contenidas durante el tiempo especificado.")]
    public class During
        : While
    {
        [SerializeField]
        private float _duration;

        [SerializeField]
        private Variable _durationVar;

        private TimerObject _timer;

        /// <summary>
        /// The duration of the action.
        /// </summary>
        public float duration
        {
            get
            {
                return _durationVar.GetValue(_duration);
            }
        }

        public override void Setup()
        {
            base.Setup();

            // The timer is created once and reused; each run only resets its duration and restarts
            // it.
            if (_timer == null)
                _timer = new TimerObject(0f, false);
        }

        private void StartTimer()
        {
            if (_timer != null)
            {
                _timer.duration = _durationVar.GetValue(_duration);
                _timer.Restart();
            }
        }

        public override void FirstStep()
        {
            StartTimer();

            base.FirstStep();
        }

        public override bool Evaluate(bool defaultResult)
        {
            // The passed default is ignored; only the timer decides whether the loop goes on.
            return !_timer.expired;
        }
    }
}
