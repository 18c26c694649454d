/*
 * Keeps a serialized list of Variable blocks for one GameObject and offers static lookups of
 * variables by id. Global lookups go through a shared dictionary of all loaded non-private
 * variables. The GameObject overload instead scans that object's components directly.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	[PluginIcon]
	[DisallowMultipleComponent]
	[Help("en", @"Shows all the @GameFlow{Variable} blocks defined in the inspected @UnityManual{GameObject}.", null)]
	[AddComponentMenu("GameFlow/Internal/Containers/Variables")]
	[Help("es", @"Muestra todos los bloques @GameFlow{Variable} definidos en el @UnityManual{GameObject} inspeccionado.", null)]
	public class Variables : Container, IBlockContainer, IData, IVariableContainer
	{
		/// <summary>
		/// Built on first lookup, and built again when a lookup by id misses or finds a destroyed
		/// variable.
		/// </summary>
		static Dictionary<string, Variable> variableDictionary = null;

		#region Serialized
		
		[SerializeField]
		List<Variable> _variables = new List<Variable>();

		#endregion
		
		#region Public Methods

		public List<Variable> GetVariables()
		{
			return _variables;
		}
		
		public virtual void VariableAdded (Variable variable)
		{
		}

		public override bool Contains (Block block)
		{
			Variable variable = block as Variable;
			// A block that is not a Variable yields false rather than failing the cast.
			return variable != null && _variables.Contains(variable);
		}

		#endregion

		#region Static Methods

		static void InitDictionary ()
		{
			if (variableDictionary == null) {
				variableDictionary = new Dictionary<string, Variable>();
				Variable[] all = Resources.FindObjectsOfTypeAll<Variable>();
				foreach (Variable var in all) {
					// Private variables are left out, and for a repeated id only the first one
					// found is kept, so Add never throws.
					if (var != null && !var.isPrivate && !variableDictionary.ContainsKey(var.id)) {
						variableDictionary.Add(var.id, var);
					}
				}
			}
		}

		public static Variable GetVariableById (string id)
		{
			// Dictionary keys can't be null, so a null id is looked up as the empty string.
			if (id == null) {
				id = string.Empty;
			}
			Variable var;
			// Unity's overloaded == makes a destroyed variable compare equal to null, so a stale
			// entry also clears the cache.
			if (variableDictionary != null && (!variableDictionary.TryGetValue(id, out var) || var == null)) {
				variableDictionary = null;
			}
			InitDictionary();
			try {
				// An id still absent after the rebuild throws KeyNotFoundException, which the
				// catch turns into null.
				var = variableDictionary[id];
			}
			catch {
				var = null;
			}
			return var;
		}

		public static Variable GetVariableById (string id, GameObject go, bool recursive = false)
		{
			if (id == null) {
				id = string.Empty;
			}
			if (go == null) {
				return null;
			}
			// GetComponentsInChildren also covers go itself, so recursive search widens rather
			// than replaces the plain one.
			Variable[] variables = recursive ? go.GetComponentsInChildren<Variable>() : go.GetComponents<Variable>();
			foreach (var variable in variables) {
				if (variable != null && variable.id == id) {
					return variable;
				}
			}
			return null;
		}

		public static Variable[] GetAllVariables ()
		{
			InitDictionary();
			// Returns a fresh array, so callers can't alter the shared dictionary through it.
			return (new List<Variable>(variableDictionary.Values)).ToArray();
		}

		#endregion
	}
}
