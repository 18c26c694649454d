/*
 * Keeps the list of Parameter blocks on one GameObject and offers static lookups of parameters by
 * id. A lazily built static dictionary maps each id to the first non-private Parameter found among
 * all loaded objects. The dictionary is discarded and rebuilt whenever a lookup misses or finds a
 * destroyed entry. The GameObject-based overload skips the dictionary and scans that object's
 * components directly, so it also finds private parameters.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Internal/Containers/Parameters")]
    [Help("en", "Shows all the @GameFlow{Parameter} blocks defined in the inspected @UnityManual{GameObject}.")]
    [Help("es", "Muestra todos los bloques @GameFlow{Parameter} definidos en el @UnityManual{GameObject} inspeccionado.")]
    [DisallowMultipleComponent]
    [PluginIcon]
    public class Parameters : Container, IBlockContainer, IData, IParameterContainer
    {
        #region SERIALIZED FIELDS

        [SerializeField]
        private bool _editorMode = false;
        [SerializeField]
        private List<Parameter> _parameters = new List<Parameter>();
        [SerializeField]
        private bool _actionsFoldout = true;

        #endregion

        #region STATIC FIELDS

        /// <summary>
        /// Built on first lookup, and built again when a lookup by id misses or finds a destroyed
        /// parameter.
        /// </summary>
        private static Dictionary<string, Parameter> parameterDictionary = null;

        #endregion

        #region PUBLIC METHODS
        
        public List<Parameter> GetParameters(){ return _parameters; }

        /// <summary>
        /// Registers every OnParameterChange component on this object or its children as a listener
        /// of the new parameter, so existing handlers hear its changes.
        /// </summary>
        public virtual void ParameterAdded(Parameter parameter)
        {
            OnParameterChange[] evts = gameObject.GetComponentsInChildren<OnParameterChange>();
            foreach(OnParameterChange evt in evts)
            {
                if(evt != null)
                    parameter.AddListener(evt);
            }
        }

        public override bool Contains(Block block)
        {
            Parameter param = block as Parameter;
            return param != null && _parameters.Contains(param);
        }

        #endregion

        #region STATIC METHODS

        private static void InitDictionary()
        {
            if(parameterDictionary == null)
            {
                parameterDictionary = new Dictionary<string, Parameter>();
                // FindObjectsOfTypeAll also returns inactive objects and assets. When two public
                // parameters share an id, the first one returned is kept and later ones are
                // skipped.
                Parameter[] parameters = Resources.FindObjectsOfTypeAll<Parameter>();
                foreach(Parameter parameter in parameters)
                {
                    if(parameter != null && !parameter.isPrivate && !parameterDictionary.ContainsKey(parameter.id))
                        parameterDictionary.Add(parameter.id, parameter);
                }
            }
        }

        public static Parameter GetParameterById(string id)
        {
            // A null id is looked up as the empty string, since Dictionary keys can't be null.
            if(id == null) id = string.Empty;

            Parameter n = null;
            // Dropping the dictionary here makes InitDictionary rescan every Parameter, so each
            // lookup of a missing id or a destroyed entry costs a full rebuild.
            if(parameterDictionary != null && (!parameterDictionary.TryGetValue(id, out n) || n == null))
                parameterDictionary = null;
            InitDictionary();
            // If the id is still absent after the rebuild, the indexer throws
            // KeyNotFoundException, which is turned into a null result.
            try{
                n = parameterDictionary[id];
            }catch{
                n = null;
            }
            return n;
        }

        public static Parameter GetParameterById(string id, GameObject go, bool recursive = false)
        {
            if(id == null) id = string.Empty;

            if(go == null)
                return null;

            // Matches on id only, so private parameters are found too. With recursive set,
            // children are searched as well, and the first match in GetComponentsInChildren order
            // wins.
            Parameter[] parameters = (recursive ? go.GetComponentsInChildren<Parameter>() : go.GetComponents<Parameter>());
            foreach(Parameter p in parameters)
            {
                if(p != null && p.id == id)
                    return p;
            }

            return null;
        }

        public static Parameter[] GetAllParameters()
        {
            InitDictionary();
            // Returns a new array, so callers can't change the dictionary. Private parameters and
            // later duplicates of an id are not included.
            return new List<Parameter>(parameterDictionary.Values).ToArray();
        }

        #endregion
    }
}
