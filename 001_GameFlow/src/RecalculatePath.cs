using UnityEngine;

namespace GameFlow
{
	/// Recalculates the specified @GameFlow{Path}.
	/// <summary>
	/// Recalcula una trayectoria.
	/// </summary>
	/// <para>Recalcula la trayectoria (@GameFlow{Path}) especificada.</para>
	[AddComponentMenu("GameFlow/Actions/Recalculate Path")]
	[Help("en", "Recalculates the specified @GameFlow{Path}.")]
	[Help("es", "Recalcula la trayectoria (@GameFlow{Path}) especificada.")]
	public class RecalculatePath : Action, IExecutableInEditor
	{
		[SerializeField] Path _path;
		[SerializeField] Variable _pathVar;

		/// The trajectory.
		/// <summary>
		/// La trayectoria.
		/// </summary>
		/// <para>La trayectoria (@GameFlow{Path}) que será recalculada.</para>
		protected Path path { get { return _pathVar.GetValueAsComponent(_path, typeof(Path)) as Path; } }

		/// Resets this action.
		/// <summary>
		/// Reestablece la acción.
		/// </summary>
		/// <para>Reestablece la recalculación.</para>
		protected override void OnReset()
		{
			// Resetting picks the Path on the same object, or none if there is none.
			_path = gameObject.GetComponent<Path>();
		}

		/// Executes this action.
		/// <summary>
		/// Ejecuta la acción.
		/// </summary>
		/// <para>Ejecuta el recálculo.</para>
		public override void Execute()
		{
			Execute(path);
		}

		/// Recalculates the specified path.
		/// <summary>
		/// Recalcula.
		/// </summary>
		/// <para>Recalcula la trayectoria especificada.</para>
		/// <param name="path">La trayectoria (@GameFlow{Path}).</param>
		public static void Execute(Path path)
		{
			// A missing path is ignored without a message.
			if (path == null)
				return;
			// Only marks the path as dirty so it is rebuilt later rather than in this call.
			path.SetDirty();
		}
	}
}
