/*
 * Quits the application, but only in play mode; when the static proxy is set, the action is handed
 * to it instead of calling Application.Quit.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Exit Game")]
    [Help("en", "Quits the application.")]
    [Help("es", "Cierra la aplicacion.")]
    public class ExitGame
        : Action
    {
        public static IActionProxy proxy;
        public override void Execute()
        {
            if (Application.isPlaying)
            {
                if (proxy != null) proxy.Execute(this);
                else Application.Quit();
            }
        }
    }
}
