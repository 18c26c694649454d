/*
 * Reruns the program from the start each frame: Update restarts and steps it, and Unity calls
 * Update only while the component is enabled.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Programs/On Update")]
    [DisallowMultipleComponent]
    [Help("en", "Program that will be executed, if enabled, every frame.")]
    [Help("es", "Programa que se ejecutará, si está activo, en cada fotograma.")]
    public class OnUpdate : Program {
        void Update() {
            Restart();
            Step();
        }

        protected override bool WillFireEventOnProgramFinished() {
            return false;
        }
    }
}
