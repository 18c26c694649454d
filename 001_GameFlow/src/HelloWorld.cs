/*
 * Logs a fixed greeting to the Unity console when executed.
 */
namespace GameFlow
{
    using UnityEngine;

    [AddComponentMenu("GameFlow/Actions/HelloWorld")]
    [Help("es", "Imprime el mensaje 'Hello, World!' en la consola.")]
    [Help("en", "Prints the 'Hello, World!' message in the console.")]
    public class HelloWorld : Action, IExecutableInEditor
    {
        public override void Execute()
        {
            // Passing gameObject as context lets the console select this object when the entry is
            // clicked.
            Debug.Log("Hello, World!", gameObject);
        }
    }
}
