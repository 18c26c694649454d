/*
 * Writes either the index or the name of the loaded scene into _output, chosen by _property,
 * through the Application level API.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Scene Property")]
    [Help("en", "Get a property of the current scene.")]
    [Help("es", "Lee una propiedad de la escena actual.")]
    public class GetSceneProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Defines a scene property.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Serialized by integer, so appending keeps saved choices intact.
            /// </summary>
            SceneIndex,
            SceneName
        }

        [SerializeField] private Property _property;
        [SerializeField] private Variable _output;

        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {

            if (_output == null)
                return;

            switch(_property)
            {
                // The index is the scene's position in the build settings list, so the first scene
                // in the build yields 0.
                case Property.SceneIndex: _output.SetValue(Application.loadedLevel); break;
                case Property.SceneName: _output.SetValue(Application.loadedLevelName); break;
            }
        }
    }
}
