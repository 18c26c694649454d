namespace GameFlow
{
	/// <summary>
	/// Provides access to particular functionalities at editor time or at runtime depending on the current running environment.
	/// <para>
	/// For example, the editor may be interested in initializing some editor-only properties that can't be initialized in the constructor;
	/// or a <see cref="Program"/> running inside the game, might be interested in checking a variable that would otherwise have been shown in the editor only.
	/// </para>
	/// </summary>
	public class Environment
	{
		public static IEnvironmentProxy proxy;

		public static bool IsEditorPaused()
		{
			// Returns false when no proxy is set, as in a build without the editor.
			return proxy != null && proxy.IsEditorPaused();
		}
	}
}
