/*
 * Assigns Platform.current from a RuntimePlatform read through _platformVar, with the serialized
 * _platform passed in.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("es", "Establece la plataforma de ejecución.")]
    [Help("en", "Sets the runtime platform.")]
    [AddComponentMenu("GameFlow/Actions/Set Platform")]
    public class SetPlatform : Action
    {
        [SerializeField] RuntimePlatform _platform;
        [SerializeField] Variable _platformVar;

        protected override void OnReset()
        {
            // Resetting defaults the choice to the platform currently running.
            _platform = Application.platform;
        }

        public override void Execute()
        {
            Platform.current = (RuntimePlatform)_platformVar.GetValue(_platform);
        }
    }
}
