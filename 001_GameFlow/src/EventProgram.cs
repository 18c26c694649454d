using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Base class for programs that execute actions when an event is received.
    /// </summary>
    public abstract class EventProgram : Program, IEventListener
    {       
        [SerializeField]
        private EventListeningRange _listeningRange;
        /// <summary>
        /// Object to listen when listeningScope is GAME_OBJECT.
        /// </summary>
        [SerializeField] 
        private GameObject _listeningTarget;
        /// <summary>
        /// List of objects to listen when listeningScope is LIST.
        /// </summary>
        [SerializeField]
        private GameFlow.List _listeningList;
            
        /// <summary>
        /// Gets the listening range of this program.
        /// </summary>
        public EventListeningRange listeningRange{
            get{
                return _listeningRange;
            }
        }
                
        /// <summary>
        /// Gets the listening target.
        /// </summary>
        /// <value>The listening target.</value>
		public GameObject listeningTarget{
            get{
                // In play mode, an unset target falls back to this program's own GameObject; in
                // the editor it stays null.
                if (_listeningTarget == null && Application.isPlaying) return gameObject; // this behaviour object
                return _listeningTarget;
            }
        }

        /// <summary>
        /// Gets a properly cached GameFlow list.
        /// </summary>
        /// <value>The listening list.</value>
        public List listeningList{
            get{
                return _listeningList;
            }
        }

        protected override void OnReset(){
            base.OnReset();
			
            // New programs default to listening on their own object and to any list on that
            // object.
            _listeningTarget = gameObject;
			_listeningList = gameObject.GetComponent<GameFlow.List>();
        }
		
        /// <summary>
        /// Registers this program as an event listener and a parameter values cacher when the unity object awakes.
        /// </summary>
        protected override void OnAwake()
        {
            // Registration happens in Awake so listeners exist before other objects raise events
            // in Start.
            RegisterAsListener();
            CacheParameters();
        }

        /// <summary>
        /// Finds the event controllers depending on the listening range property and registers
        /// this program as a listener.
        /// </summary>
        /// <returns>True if the program is succesfully registered as listener.</returns>
        protected virtual bool RegisterAsListener(){
            return false;
        }
				        
        /// <summary>
        /// Cache parameters referenced by this program for performance critical situation
        /// </summary>
        protected virtual void CacheParameters (){}
        
        /// <summary>
        /// Cache the parameter value
        /// </summary>
        /// <param name="param">Parameter.</param>
        protected void CacheParameter(Parameter param){}
        
        /// <summary>
        /// A helper for subclasses whose events come from EventController components;
        /// CreateController can add missing controllers.
        /// </summary>
        protected bool RegisterAsListener(Type eventType, Type controllerType, EventController.CreateControllerDelegate CreateController){
            bool subscribed = false;
            switch(listeningRange){
                case EventListeningRange.GameObject:
					EventController controller = EventController.GetControllerInGameObject(controllerType, listeningTarget,CreateController);
					if(controller != null){
						controller.AddListener(this,eventType);
						subscribed=true;
					}
                    break;
                case EventListeningRange.GameObjectHierarchy:
					EventController[] controllers = EventController.GetControllersInHierarchyOf(controllerType, listeningTarget,CreateController);
					subscribed = SubscribeTo(controllers,eventType);
                    break;
                case EventListeningRange.SceneHierarchy:
					controllers = EventController.GetControllersInScene(controllerType,CreateController);
                    subscribed = SubscribeTo(controllers,eventType);
                    break;
                case EventListeningRange.List:
					controllers = EventController.GetControllersInList(controllerType, listeningList,CreateController);
					subscribed = SubscribeTo(controllers,eventType);
                    break;
            }
            return subscribed;
        }

        protected bool SubscribeTo(UnityEngine.Object[] objects, Type eventType, bool allowSelfSubscribe = true){           
            bool subscribed = false;
            foreach(UnityEngine.Object target in objects)
            {
                IEventDispatcher dispatcher = target as IEventDispatcher;
                if (dispatcher != null)
                {
                    // When allowSelfSubscribe is false, this program is excluded from the
                    // dispatchers it subscribes to.
                    if(allowSelfSubscribe || (dispatcher as EventProgram) != this){
                        dispatcher.AddListener(this,eventType);
                        subscribed = true;
                    }
                }
            }
            return subscribed;
        }

        protected void UnsubscribeFrom(UnityEngine.Object[] objects, Type eventType){
            foreach(UnityEngine.Object target in objects)
            {
                IEventDispatcher dispatcher = target as IEventDispatcher;
                if (dispatcher != null)
                {
                    dispatcher.RemoveListener(this,eventType);
                }
            }
        }
        
        /// <summary>
        /// No create delegate is passed, so unregistering never adds controllers.
        /// </summary>
        protected void UnRegisterAsListener(Type eventType, Type controllerType){
            switch(listeningRange){
                case EventListeningRange.GameObject:
                    EventController.RemoveListenerFrom(this,eventType,EventController.GetControllerInGameObject(controllerType,listeningTarget));
                    break;
                case EventListeningRange.GameObjectHierarchy:
                    EventController.RemoveListenerFrom(this,eventType,EventController.GetControllersInHierarchyOf(controllerType,listeningTarget));
                    break;
                case EventListeningRange.SceneHierarchy:
                    EventController.RemoveListenerFrom(this,eventType,EventController.GetControllersInScene(controllerType));
                    break;
                case EventListeningRange.List:
                    EventController.RemoveListenerFrom(this,eventType,EventController.GetControllersInList(controllerType, listeningList));
                    break;
            }
        }
        
        /// <summary>
        /// Return true as long as this program is enabled, events are dispatched on the same thread
        /// of execution so is no worry of canceling a event execution in process.
        /// </summary>
        /// <returns>True if this program is enabled</returns>
        public bool IsListening(){
            // The comparison with null uses Unity's overload, so a destroyed component reports
            // that it is not listening.
            return this != null && enabled;
        }
        
        /// <summary>
        /// Executed on the principal thread to evaluated target states.
        /// </summary>
        public virtual void EventReceived(EventObject e){
            // The parameters are filled before Restart so that actions read this event's values.
            if(AcceptEvent(e)){
                SetParameters(e);       
                Restart();
            }
        }

        /// <summary>
        /// Checks if this listener accepts the event received
        /// </summary>
        /// <returns>True if the event received should be accepted, False otherwise</returns>
        protected virtual bool AcceptEvent(EventObject e){
            return true;
        }
        
        /// <summary>
        /// Executed when the program starts its execution to restore parameter values.
        /// </summary>
        protected virtual void SetParameters(EventObject e){}
        
        /// <summary>
        /// Checks if this program contains a specific block or subblock recursively.
        /// </summary>
        /// <param name="block">A block object.</param>
        /// <returns>True if the block is contained in this program.</returns>
        public override bool Contains(Block block){
            if(block != null){
                if(block as Parameter != null){
                    return GetParameters().Contains(block as Parameter);
                }
                if(block as Action != null){
                    // Only top-level section 0 actions are checked; nested blocks are not
                    // searched.
                    return GetActions(0).Contains(block as Action);
                }
            }
            return false;
        }
        
        /// <summary>
        /// Unregisters this program as an event listener when it is destroyed.
        /// </summary>
        private void OnDestroy(){
            // Listeners are removed on destroy so controllers do not keep references to a dead
            // program.
            UnRegisterAsListener();
        }
        
        /// <summary>
        /// Unregisters this program as a listener for the desired events.
        /// </summary>
        protected virtual void UnRegisterAsListener(){}
    }
}
