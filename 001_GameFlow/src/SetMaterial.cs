/*
 * Assigns a material to a Renderer when the action executes. Both are resolved through their
 * Variables from the serialized fields and then passed to the static Execute, which other code can
 * also call directly.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Sets the material of the specified object.")]
	[Help("es", "Cambia el material del objeto especificado.")]
	[AddComponentMenu("GameFlow/Actions/Set Material")]
	public class SetMaterial : GameFlow.Action
	{
		[SerializeField]
		private Renderer _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private Material _material;
		[SerializeField]
		private Variable _materialVar;

		public Renderer target
		{
			get
			{
				return _targetVar.GetValueAsComponent(_target, typeof(Renderer)) as Renderer;
			}
		}

		protected Material material
		{
			get
			{
				return _materialVar.GetValue(_material) as Material;
			}
		}

		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Renderer>();
		}

		public override void Execute()
		{
			Execute(target, material);
		}

		public static void Execute(Renderer renderer, Material material)
		{
			if (renderer == null)
			{
				return;
			}

			// sharedMaterial swaps the reference without making a per-renderer copy, so later
			// edits to that material reach every renderer that shares it.
			renderer.sharedMaterial = material;
		}
	}
}
