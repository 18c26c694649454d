/*
 * Creates an empty GameObject named by a field or a Variable and optionally stores it in _output.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a new empty @UnityManual{GameObject} with the specified name.")]
	[Help("es", "Crea un nuevo @UnityManual{GameObject} vacío con el nombre especificado.")]
	[AddComponentMenu("GameFlow/Actions/Create Empty GameObject")]
	
	public class CreateEmptyGameObject : Action, IExecutableInEditor
	{
		#region Serialized fields

		[SerializeField] private Variable		_objNameVar;
		[SerializeField] private Variable		_output;
		
		[SerializeField] private string			_objName = "GameObject";
		
		#endregion
		#region Properties

		public string objName
		{
			get { return _objNameVar.GetValue(_objName); }
		}
		
		public Variable output
		{
			get { return _output; }
		}

		#endregion
		#region Execution

		public override void Step()
		{
			// With no override the name is the default "GameObject".
			GameObject go = new GameObject(objName);
			// Without an output Variable the object is still created but is not stored anywhere.
			if(_output != null)
				_output.SetValue(go);
		}
		#endregion
	}
}
