using UnityEngine;
using System.Collections.Generic;
using System;

namespace GameFlow
{
    /// <summary>
    /// A typed variable with special capabilities to allow editing from the Unity inspector and perform complex
    /// initialization on startup.
    /// </summary>
	[AddComponentMenu("GameFlow/Data/Parameter")]
    [Help("en", "Defines a parameter of the specified type.")]
    [PluginIcon()]
	[Help("es", "Define un parámetro del tipo especificado.")]
    public class Parameter : Variable
    {
        [SerializeField]
        private string _label;

        [SerializeField]
        private bool _hidden;

        /// <summary>
        /// The name shown for the parameter.
        /// </summary>
        public string label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Whether the parameter is kept out of sight.
        /// </summary>
        public bool hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        /// <summary>
        /// Unity calls this when the component is added or reset. It is hidden and disabled first,
        /// then attached to a container before the reset flag and defaults are applied.
        /// </summary>
        private void Reset(){
			HideInInspector ();
            Disable();	
			SetContainer();	
			SetResetFlag();

            OnReset();
		}
        
    	protected override void OnReset(){
            base.OnReset();
            // The label defaults to the id, for example "Parameter4821".
            _label = id;        
		}

        /// <summary>
        /// Gets a random id for parameters.
        /// </summary>
        /// <returns>"Parameter" followed by a random 4 digit number.</returns>
        public override string GetDefaultId(){
            // Range with int bounds excludes the maximum, so the result is 1000 to 9998. Ids can
            // collide.
            return "Parameter" + UnityEngine.Random.Range(1000,9999);
        }
		
		private void SetContainer(){			
			// Attaching happens only during an editor block insertion, and only when no container
			// is assigned yet.
			if(container!=null || !BlockInsertion.enabled)return;
            IParameterContainer parameterContainer=BlockInsertion.target as IParameterContainer;
			
			if(parameterContainer == null)
			{
				// Without an insertion target, the Parameters component on the same GameObject is
				// used, and it is created if missing.
				parameterContainer = gameObject.GetComponent<Parameters>() as IParameterContainer;
				if(parameterContainer==null){
					parameterContainer=gameObject.AddComponent<Parameters>();
				}
			}
			
			// A negative index means append, and duplicates are skipped. An explicit index inserts
			// without a duplicate check.
			if(BlockInsertion.index < 0)
			{
				if(!parameterContainer.GetParameters().Contains(this))
				{
	                parameterContainer.GetParameters().Add(this);
                    parameterContainer.ParameterAdded(this);
					
					parameterContainer.SetDirty(true);
				}
			}
			else{
				parameterContainer.GetParameters().Insert(BlockInsertion.index,this);
                parameterContainer.ParameterAdded(this);
              	        
                parameterContainer.SetDirty(true);
			}
			
			container = parameterContainer as UnityEngine.Object;
			
            // The insertion state is cleared so the next component added is not attached to the
            // same target.
            BlockInsertion.Reset();
		}
        
        /// <summary>
        /// Gets a string representing this 'class' for types selection on the Unity inspector UI
        /// </summary>
        /// <returns>"Parameter".</returns>
        public override string GetTypeForSelectors(){
            return "Parameter";
        }

        /// <summary>
        /// Adds a new change event listener for this paramter.
        /// </summary>
        /// <param name="listener">Listener object.</param>
        /// <param name="eventType">Event type.</param>
        /// <see cref="GameFlow.IEventDispatcher.AddListener"/>
        public override void AddListener(IEventListener listener, System.Type eventType)
        {
            // Other event types are ignored. AddOnlyOnce prevents the same listener from being
            // notified twice.
            if(eventType == typeof(ParameterChangeEvent))
                _changeListeners.AddOnlyOnce((UnityEngine.Object)listener);
        }

        /// <summary>
        /// Adds a new change event listener for this paramter.
        /// </summary>
        /// <param name="listener">Listener object.</param>
        /// <see cref="GameFlow.IEventDispatcher.AddListener"/>
        public override void AddListener(IEventListener listener)
        {
            AddListener(listener, typeof(ParameterChangeEvent));
        }

        /// <summary>
        /// Removes a change listener.
        /// </summary>
        /// <param name="listener">Listener object.</param>
        /// <param name="eventType">Event type.</param>
        /// <see cref="GameFlow.IEventDispatcher.RemoveListener"/>
        public override void RemoveListener (IEventListener listener, System.Type eventType)
        {
            if(eventType == typeof(ParameterChangeEvent))
                _changeListeners.Remove((UnityEngine.Object)listener);
        }

        /// <summary>
        /// Removes a change listener.
        /// </summary>
        /// <param name="listener">Listener object.</param>
        /// <see cref="GameFlow.IEventDispatcher.RemoveListener"/>
        public override void RemoveListener (IEventListener listener)
        {
            RemoveListener(listener, typeof(ParameterChangeEvent));
        }

        /// <summary>
        /// Dispatches the change event.
        /// </summary>
        public override void DispatchChangeEvent(){
            // A new event is made for each change. Only listeners that are IEventListeners and
            // currently listening receive it.
            ParameterChangeEvent changeEvent = new ParameterChangeEvent();
			changeEvent.parameter = this;
            changeEvent.DispatchTo(_changeListeners);
		}
    }
}
