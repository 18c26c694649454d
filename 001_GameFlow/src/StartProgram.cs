using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Reinicia el programa (@GameFlow{Program}) especificado.
	/// en@Restarts the specified @GameFlow{Program}.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Start Program")]
	[Help("es", "Reinicia el programa (@GameFlow{Program}) especificado.", null)]
	[Help("en", "Restarts the specified @GameFlow{Program}.", null)]
	public class StartProgram : RestartProgram
	{
	}
}
