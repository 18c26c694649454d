/*
 * Reads one chosen property of a GameObject into the _output Variable. Execute resolves the
 * GameObject from _targetVar with _target as fallback, then switches on _property. Plain values
 * such as the name, instance ID, active state, layer and tag are written directly, while most
 * entries return a component fetched with GetComponent. Those component entries are marked
 * obsolete, and a single Log.Obsolete call after the switch names the action to use instead.
 */
using UnityEngine;

namespace GameFlow
{
	/// @ingroup gameobject_actions
	/// @brief Get a property of the specified @UnityManual{GameObject}.
	///
	/// @setting{general}
	/// #lang param-target-vartype
	/// @settinggeneral
	///
	/// @setting{setup}
	/// #lang param-target{UnityEngine.GameObject}
	/// \param{enum:PropertyType,enum-items:AvailableProperties,default:Transform} Property
	/// @alang{en}Property to act.@endlang
	/// @alang{es}Propiedad a obtener.@endlang
	/// @settingsetup
	///
	/// @settingvar
	/// #lang param-target{UnityEngine.GameObject}
	/// #lang param-stored-output
	/// @settingvar
	[Help("en", "Get a property of the specified @UnityManual{GameObject}.",
		"es", "Lee una propiedad del @UnityManual{GameObject} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Get GameObject Property")]
	public class GetGameObjectProperty : Action, IExecutableInEditor
	{
		/// <summary>
		/// Serialized by integer value, so reordering or inserting members changes what saved
		/// selections point to.
		/// </summary>
		public enum Property
		{
			Active,
			Animation,
			Audio,
			Camera,
			Collider,
			Collider2D,
			ConstantForce,
			GUIText,
			GUITexture,
			HingeJoint,
			InstanceID,
			IsStatic,
			Layer,
			Light,
			Name,
			NetworkView,
			ParticleEmitter,
			ParticleSystem,
			Renderer,
			RigidBody,
			RigidBody2D,
			Tag,
			Transform,
		}
		
		[SerializeField] GameObject _target;
		[SerializeField] Variable _targetVar;
		/// <summary>
		/// With no initializer, a new action starts at Active, the enum's zero value.
		/// </summary>
		[SerializeField] Property _property;
		[SerializeField] Variable _output;
		
		
		/// @property_r full{property;Property;;}
		public Property property { get { return _property; } }
		
		
		protected override void OnReset()
		{
			
		}
		
		
		public override void Setup()
		{
			// Setup's only step is AudioController.Init(). The Audio case below reads the
			// AudioSource through GetComponent rather than through AudioController.
			AudioController.Init();
		}
		
		
		public override void Execute()
		{
			// Without an output there is nowhere to store the result, so neither the target nor
			// the switch is evaluated.
			if(_output == null)
				return;
			
			GameObject target = _targetVar.GetValue(_target) as GameObject;
			if (target == null)
				return;
			
			// The component-returning cases set this flag so the obsolete warning is logged once,
			// after the value has already been written.
			bool needObsoleteMessage = false;
			switch (_property)
			{
				case Property.Active:
					// Uses activeInHierarchy, not activeSelf, so an object whose own flag is on
					// still reads false when a parent is inactive.
					_output.SetToggleValue(target.activeInHierarchy);
					break;
				case Property.Animation:
					_output.SetValue(target.GetComponent<Animation>());
					needObsoleteMessage = true;
					break;
				case Property.Audio:
					_output.SetValue(target.GetComponent<AudioSource>());
					// Logged here instead of through the flag because LogObsolete reuses the enum
					// name as the component type, which would print Audio rather than AudioSource.
					Log.Obsolete("Property = " + _property + " in action \"Get Game Object Property\"", "action \"Get Component\" with " +
					             "Component Type = AudioSource", gameObject);
					break;
				case Property.Camera:
					_output.SetValue(target.GetComponent<Camera>());
					needObsoleteMessage = true;
					break;
				case Property.Collider:
					_output.SetValue(target.GetComponent<Collider>());
					needObsoleteMessage = true;
					break;
				case Property.Collider2D:
					_output.SetValue(target.GetComponent<Collider2D>());
					needObsoleteMessage = true;
					break;
				case Property.ConstantForce:
					_output.SetValue(target.GetComponent<ConstantForce>());
					needObsoleteMessage = true;
					break;
				case Property.GUIText:
					_output.SetValue(target.GetComponent<GUIText>());
					needObsoleteMessage = true;
					break;
				case Property.GUITexture:
					_output.SetValue(target.GetComponent<GUITexture>());
					needObsoleteMessage = true;
					break;
				case Property.HingeJoint:
					_output.SetValue(target.GetComponent<HingeJoint>());
					needObsoleteMessage = true;
					break;
				case Property.InstanceID:
					_output.SetValue(target.GetInstanceID());
					break;
				case Property.IsStatic:
					_output.SetToggleValue(target.isStatic);
					break;
				case Property.Layer:
					// Layer and tag go through dedicated setters (SetLayerValue, SetTagValue),
					// just as Active and IsStatic use SetToggleValue, rather than the generic
					// SetValue.
					_output.SetLayerValue(target.layer);
					break;
				case Property.Light:
					_output.SetValue(target.GetComponent<Light>());
					needObsoleteMessage = true;
					break;
				case Property.Name:
					_output.SetValue(target.name);
					break;
				case Property.NetworkView:
					_output.SetValue(target.GetComponent<NetworkView>());
					needObsoleteMessage = true;
					break;
				case Property.ParticleEmitter:
					_output.SetValue(target.GetComponent<ParticleEmitter>());
					needObsoleteMessage = true;
					break;
				case Property.ParticleSystem:
					_output.SetValue(target.GetComponent<ParticleSystem>());
					needObsoleteMessage = true;
					break;
				case Property.Renderer:
					_output.SetValue(target.GetComponent<Renderer>());
					needObsoleteMessage = true;
					break;
				case Property.RigidBody:
					_output.SetValue(target.GetComponent<Rigidbody>());
					needObsoleteMessage = true;
					break;
				case Property.RigidBody2D:
					_output.SetValue(target.GetComponent<Rigidbody2D>());
					needObsoleteMessage = true;
					break;
				case Property.Tag:
					_output.SetTagValue(target.tag);
					break;
				case Property.Transform:
					_output.SetValue(target.GetComponent<Transform>());
					needObsoleteMessage = true;
					break;
				
				default:
					break;
			}
			
			if (needObsoleteMessage)
				LogObsolete(_property, gameObject);
		}
		
		/// <summary>
		/// Builds both message parts from the enum's name. For Property.Camera it passes "Property
		/// = Camera in action "Get Game Object Property"" and the suggestion "action "Get
		/// Component" with Component Type = Camera", along with the owning GameObject.
		/// </summary>
		private static void LogObsolete(Property property, GameObject gameObject)
		{
			Log.Obsolete("Property = " + property + " in action \"Get Game Object Property\"", "action \"Get Component\" with " +
				"Component Type = " + property, gameObject);
		}
	}
}
