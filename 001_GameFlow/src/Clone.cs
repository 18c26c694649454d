/*
 * Instantiates a copy of a GameObject, either at the original's world position or at a given
 * position, always with the original's rotation. The copy is renamed, has HideComponents applied
 * and goes through an OnActivate registration step. Step stores the copy in _output and gives it
 * the original's parent.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a duplicate or clone of the specified @UnityManual{GameObject}.")]
	[Help("es", "Crea un duplicado o clon del @UnityManual{GameObject} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Clone")]
	
	public class Clone : Action, IExecutableInEditor
	{
		#region Serialized fields

		[SerializeField] private GameObject		_original;
		[SerializeField] private Variable		_originalVar;

		[SerializeField] private Positioning	_clonePositioning;
		[SerializeField] private Variable		_clonePositioningVar;

		[SerializeField] private Vector3		_position;
		[SerializeField] private Variable		_positionVar;
		
		/// <summary>
		/// Unlike the other settings, _activate has no Variable, and the activate property returns
		/// it directly.
		/// </summary>
		[SerializeField] private bool			_activate = true;
		[SerializeField] private Variable		_output;

		#endregion
		#region Types
		
		public enum Positioning
		{
			OriginalPosition,
			SpecifiedPosition
		}
		
		#endregion
		#region Properties
		
		public GameObject original
		{
			get { return _originalVar.GetValue(_original) as GameObject; }
		}

		public Positioning clonePositioning
		{
			get { return (Positioning)_clonePositioningVar.GetValue(_clonePositioning); }
		}
		
		public Vector3 position
		{
			get { return _positionVar.GetValue(_position); }
		}

		public bool activate
		{
			get { return _activate; }
		}
		
		public Variable output
		{
			get { return _output; }
		}

		#endregion
		#region Execution
		
		public override void Step()
		{
			GameObject go = _originalVar.GetValue(_original) as GameObject;
			GameObject clone = null;
			if(clonePositioning == Positioning.OriginalPosition)
			{
				clone = Execute(go, _activate);
			}
			else
			{
				Vector3 pos = _positionVar.GetValue(_position);
				clone = Execute(go, _activate, pos);
			}

			// _output receives null when there was no source to copy.
			_output.SetValue(clone);
			if(clone != null)
				clone.SetParent(go.GetParent());
		}
		
		public static GameObject Execute(GameObject source, bool activate)
		{
			GameObject go = null;
			if(source != null)
				go = Execute(source, activate, source.GetComponent<Transform>().position);
			return go;
		}

		public static GameObject Execute(GameObject source, bool activate, Vector3 position)
		{
			GameObject go = null;
			if(source != null)
			{
				go = UnityEngine.Object.Instantiate(source, position,
					source.GetComponent<Transform>().rotation) as GameObject;
				// A clone of an active original is active at once; left inactive, it is turned off.
				if(!activate)
					go.SetActive(false);
				// Registration comes after the optional deactivation and before activation, so a
				// clone created with activate false is registered while already inactive.
				OnActivate.RegisterInactiveAsListener(go);
				if(activate)
					go.SetActive(true);
				// For example, a source named "Enemy" produces "Enemy (clone)".
				go.name = source.name + " (clone)";
				go.HideComponents();
			}
			return go;
		}
		
		#endregion
	}
}
