/*
 * Sets one chosen property of a GameObject when the action executes: its active state, layer, name
 * or tag. The target comes from _targetVar.GetValue given the serialized _target. The new value
 * comes from _valueVar.GetValue given the serialized field that matches _property, and only that
 * field matters.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Modifies the values of a property of the specified @UnityManual{GameObject}.")]
	[Help("es", "Modifica el valor de una propiedad del @UnityManual{GameObject} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Set GameObject Property")]
	public class SetGameObjectProperty : GameFlow.Action, IExecutableInEditor
	{
		public enum Property
		{
			Active,
			Layer,
			Name,
			Tag
		}

		[SerializeField]
		private GameObject _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private Property _property;
		[SerializeField]
		private int _layerValue;
		[SerializeField]
		private Variable _valueVar;
		[SerializeField]
		private bool _activeValue = true;
		[SerializeField]
		private string _nameValue = "GameObject";
		[SerializeField]
		private string _tagValue = "Untagged";

		public override void Setup()
		{
			OnActivate.RegisterAllInactiveAsListeners();
		}

		public override void Execute()
		{
			GameObject gameObject = _targetVar.GetValue(_target) as GameObject;
			// The as cast turns a result that is not a GameObject into null, so Execute returns
			// without changing anything.
			if (gameObject == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.Active:
					gameObject.SetActive(_valueVar.GetValue(_activeValue));
					break;
				case Property.Layer:
					// Unity accepts only layers 0 to 31; it reports an error for any other number.
					gameObject.layer = _valueVar.GetValue(_layerValue);
					break;
				case Property.Name:
					gameObject.name = _valueVar.GetValue(_nameValue);
					break;
				case Property.Tag:
					// Unity throws when the tag is not defined in the project's tag list.
					gameObject.tag = _valueVar.GetValue(_tagValue);
					break;
			}
		}
	}
}
