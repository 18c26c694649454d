/*
 * Creates a built-in primitive GameObject with GameObject.CreatePrimitive. The primitive type
 * comes from a field (Cube by default) or a Variable, and the new object is optionally stored in
 * _output.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a new primitive-type @UnityManual{GameObject} with the specified name.")]
	[Help("es", "Crea un nuevo @UnityManual{GameObject} de tipo primitiva con el nombre especificado.")]
	[AddComponentMenu("GameFlow/Actions/Create Primitive")]
	
	public class CreatePrimitive : Action, IExecutableInEditor
	{
		#region Serialized fields

		[SerializeField] private Variable		_primitiveTypeVar;
		[SerializeField] private Variable		_output;
		
		[SerializeField] private PrimitiveType	_primitiveType = PrimitiveType.Cube;
		
		#endregion
		#region Properties

		public PrimitiveType primitiveType
		{
			// The Variable's result is cast straight to PrimitiveType.
			get { return (PrimitiveType)_primitiveTypeVar.GetValue(_primitiveType); }
		}
		
		public Variable output
		{
			get { return _output; }
		}
		
		#endregion
		#region Execution

		public override void Step()
		{
			GameObject go = GameObject.CreatePrimitive(primitiveType);
			// The object is created even when no output Variable is set; it is just not stored.
			if(_output != null)
				_output.SetValue(go);
		}
		#endregion
	}
}
