using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Event manager used by EventPrograms and other listeners
    /// </summary>
    [PluginIcon()]
    public abstract class EventController : BaseBehaviour, IEventDispatcher, IHidden, ITool
    {
        public delegate EventController CreateControllerDelegate(GameObject gameObject);
        
        protected EventController(){}

        /// <summary>
        /// Find in a specified game object the EventController component if no EventController is found in 
        /// it and the CreateController argument specifies a function that should be used to create a
        /// controller.
        /// </summary>
        /// <param name="controllerType">The EventController component type to find.</param>
        /// <param name="gameObject">The GameObject to check on.</param>
        /// <param name="CreateController">A method that creates a controller of the specified type</param>
        /// <returns>A controller component of the specified type or null if not found</returns>
        public static EventController GetControllerInGameObject(Type controllerType, GameObject gameObject, CreateControllerDelegate CreateController = null){
            EventController controller = null;
            // Objects hidden in the hierarchy are never given a controller or listened to.
            if(gameObject != null && !ObjectUtils.IsHiddenInHierarchy(gameObject)){
                controller = gameObject.GetComponent(controllerType) as EventController;
                if(controller == null && CreateController != null){
                    controller = CreateController(gameObject);
                }
            }
            return controller;
        }

        /// <summary>
        /// Find in a specified game object and its children the EventController component of a specific type if no EventController
        /// is found in a GameObject and the CreateEventController argument specifies a function that should be used to create a
        /// controller.
        /// </summary>
        /// <param name="controllerType">The EventController component type to find.</param>
        /// <param name="gameObject">The GameObject to check on.</param>
        /// <param name="CreateEventController">A method that creates a controller of the specified type</param>
        /// <returns>An array of EventController components or an empty array if none was founded.</returns>
        public static EventController[] GetControllersInHierarchyOf(Type controllerType, GameObject gameObject, CreateControllerDelegate CreateEventController = null){
            List<EventController> controllers = new List<EventController>();
            
            // Passing true includes inactive children.
            Transform[] transforms = gameObject.GetComponentsInChildren<Transform>(true);
            
            foreach(Transform transform in transforms){        
                EventController controller = GetControllerInGameObject(controllerType, transform.gameObject, CreateEventController);
                if(controller != null){
                    controllers.Add(controller);
                }
            }
            return controllers.ToArray();
        }

        /// <summary>
        /// Gets scene GameObjects (including hidden), found again on each call so that objects
        /// loaded, spawned or activated since the last call are included.
        /// </summary>
        /// <returns>An array of GameObject that represent the scene game objects.</returns>
        public static GameObject[] GetGameObjectsInScene(){
            // FindObjectsOfType returns only active objects.
            return UnityEngine.Object.FindObjectsOfType<GameObject>();
        }

        /// <summary>
        /// Finds all GameObjects in the scene with a EventController component of a specific type. If no EventController
        /// is found in a GameObject and the CreateEventController argument specifies a function that should be used to create a
        /// controller.
        /// </summary>
        /// <param name="controllerType">The EventController component type to find.</param>
        /// <param name="CreateEventController">A method that creates a controller of the specified type</param>
        /// <returns>An array of GameObject or an empty array if none was founded.</returns>
        public static EventController[] GetControllersInScene(Type controllerType, CreateControllerDelegate CreateEventController = null ){
            List<EventController> controllers = new List<EventController>();
            
            GameObject[] gameObjects = GetGameObjectsInScene();
            foreach(GameObject gameObject in gameObjects){
                EventController controller = GetControllerInGameObject(controllerType, gameObject, CreateEventController);
                if(controller != null){
                    controllers.Add(controller);
                }
            }
            return controllers.ToArray();
        }

        /// <summary>
        /// Finds GameObjects contained in a list that has a EventController component of a specific type. If no EventController
        /// is found in a GameObject and the CreateEventController argument specifies a function that should be used to create a
        /// controller.
        /// </summary>
        /// <param name="controllerType">The EventController component type to find.</param>
        /// <param name="list">The list to search into.</param>
        /// <param name="CreateEventController">A method that creates a controller of the specified type</param>
        /// <returns>An array of EventController component or an empty array if none was founded.</returns>
        public static EventController[] GetControllersInList(Type controllerType, List list, CreateControllerDelegate CreateEventController = null){
            List<EventController> controllers = new List<EventController>();
            
            // Entries that are not GameObjects become null and are skipped by
            // GetControllerInGameObject.
            for(int i=0; i < list.Count; i++){
                GameObject gameObject = list.GetObjectAt(i) as GameObject;
                EventController controller = GetControllerInGameObject(controllerType, gameObject, CreateEventController);
                if(controller != null){
                    controllers.Add(controller);
                }
            }
            return controllers.ToArray();
        }

        /// <summary>
        /// Adds a controller component to a specifed GameObject.
        /// </summary>
        /// <param name="gameObject">The GameObject to add the controller to.</param>
        /// <param name="controllerType">The EventController component type to add.</param>
        public static EventController AddController(GameObject gameObject, Type controllerType, bool hideController = true){
            EventController controller = gameObject.AddComponent(controllerType) as EventController; 
            if(controller != null){
                // Hidden by default so that these helper components do not clutter the inspector.
                if(hideController)controller.hideFlags = HideFlags.HideInInspector;
            }
            return controller;
        }

         /// <summary>
        /// Adds a listener object to a specified controller
        /// </summary>
        /// <param name="listener">A listener object.</param>
        /// <param name="eventType">A event type.</param>
        /// <param name="controller">A Controller.</param>
        public static bool AddListenerTo(IEventListener listener, Type eventType, EventController controller){
            if(controller != null){
                controller.AddListener(listener, eventType);
                return true;
            }
            return false;
        }

          /// <summary>
        /// Adds a listener object to a specified controller list.
        /// </summary>
        /// <param name="listener">A listener object.</param>
        /// <param name="eventType">A event type.</param>
        /// <param name="controllers">A Controller list.</param>
        public static bool AddListenerTo(IEventListener listener, Type eventType, EventController[] controllers){            
            bool subscribed = false;
            // Returns true when at least one non-null controller got the listener; an empty array
            // gives false.
            for(int i=0; i < controllers.Length; i++){
                if(controllers[i] != null){
                    controllers[i].AddListener(listener, eventType);
                    subscribed = true;
                }
            }
            return subscribed;
        }

        /// <summary>
        /// Removes a listener object from a specified controller.
        /// </summary>
        /// <param name="listener">A listener object.</param>
        /// <param name="eventType">A event type.</param>
        /// <param name="controller">A Controller.</param>
        public static void RemoveListenerFrom(IEventListener listener, Type eventType, EventController controller){
            if(controller != null) controller.RemoveListener(listener, eventType);
        }

        /// <summary>
        /// Removes a listener object from a specified controller list
        /// </summary>
        /// <param name="listener">A listener object.</param>
        /// <param name="eventType">A event type.</param>
        /// <param name="controllers">A Controller list.</param>
        public static void RemoveListenerFrom(IEventListener listener, Type eventType, EventController[] controllers){
            for(int i=0; i < controllers.Length; i++){
                if(controllers[i] != null)
                controllers[i].RemoveListener(listener, eventType);
            }
        }
               
        /// <summary>
        /// Adds a new listetener for this event.
        /// </summary>
        /// <param name="listener">The listener object to add.</param>
        /// <see cref="GameFlow.IEventDispatcher.AddListener"/>
        public virtual void AddListener(IEventListener listener, Type eventType){}
        
        /// <summary>
        /// Removes a listener.
        /// </summary>
        /// <param name="listener">The listener object to remove.</param>
        /// <see cref="GameFlow.IEventDispatcher.RemoveListener"/>
        public virtual void RemoveListener (IEventListener listener, Type eventType) {}
        
        void Start (){}
    }
}
