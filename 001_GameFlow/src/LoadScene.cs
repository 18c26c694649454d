using UnityEngine;

namespace GameFlow
{
	/// Loads the scene with the specified order number.
	/// <summary>
	/// Carga una escena.
	/// </summary>
	/// <para>Carga la escena con el número de orden especificado.</para>
	[Help("en", "Loads the scene with the specified order number.")]
	[Help("es", "Carga la escena con el número de orden especificado.")]
	[AddComponentMenu("GameFlow/Actions/Load Scene")]
	public class LoadScene : Action
	{
		[SerializeField] int _scene;
		[SerializeField] Variable _sceneVar;
		[SerializeField] bool _additive;
		[SerializeField] bool _asynchronous;
		public override void Execute()
		{
			// A negative value counts back from the end of the build list: with 5 scenes, -1 loads
			// scene 4 and -5 loads scene 0.
			int scene = _sceneVar.GetValue(_scene);
			if (scene < 0)
				scene = Application.levelCount + scene;
			// Preferences are written out before the current scene is unloaded.
			PlayerPrefs.Save();
			// Additive keeps the current scene loaded; asynchronous returns before loading
			// completes.
			if (_additive) {
				if (_asynchronous) {
					Application.LoadLevelAdditiveAsync(scene);
				} else {
					Application.LoadLevelAdditive(scene);
				}
			} else {
				if (_asynchronous) {
					Application.LoadLevelAsync(scene);
				} else {
					Application.LoadLevel(scene);
				}
			}
		}
	}
}
