using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Program that performs its actions when another program in the listening range finish 
    /// </summary>
    [AddComponentMenu("GameFlow/Programs/On Program Finish")]
    [DisallowMultipleComponent()]
    [Help("es","Programa que se ejecutará cuando un @GameFlow{Program} en el rango de escucha finalice.")]
    [Help("en","Program that will be executed when a @GameFlow{Program} in the listening range finishes.")]
	public class OnProgramFinish : EventProgram
    {
        /// <summary>
        /// Looked up lazily on first use, because the parameter may not be known when the component
        /// is created.
        /// </summary>
        private Parameter _programParam;

        /// <summary>
        /// Bound to the param "Program" cached for performance
        /// </summary>
        protected Parameter programParam{
            get{ 
                if(_programParam == null) _programParam = GetParameter("Program");
                return _programParam;
            }
        }    
        
        protected override void OnReset()
        {
            base.OnReset();
            ParameterUtils.AddParameter(this, "Program", DataType.Object, typeof(Program));
        }

        /// <summary>
        /// Registers this action as a listener of ProgramFinishEvent.
        /// </summary>
        /// <see cref="GameFlow.EventProgram.RegisterAsListener()"/>
        protected override bool RegisterAsListener()
        {
            bool subscribed = false;
             // The GameObject, hierarchy and list ranges subscribe to Program components directly.
             // The scene range uses the static ProgramFinishEvent listener list.
             switch(listeningRange){
                case EventListeningRange.GameObject:					
					if(listeningTarget != null)
                    subscribed = SubscribeTo(listeningTarget.GetComponents<Program>(), typeof(ProgramFinishEvent), false);
                    break;
                case EventListeningRange.GameObjectHierarchy:
					if(listeningTarget != null)
                    subscribed = SubscribeTo(listeningTarget.GetComponentsInChildren<Program>(true), typeof(ProgramFinishEvent), false);
                    break;
                case EventListeningRange.SceneHierarchy:
                    ProgramFinishEvent.AddListener(this);
					subscribed=true;
                    break;
                case EventListeningRange.List:
					if(listeningList != null)
                    for(int i=0, count = listeningList.Count; i < count; i++)
                    {
                        GameObject listObject = listeningList.GetObjectAt(i) as GameObject;
						if(listObject != null){
							// Subscribed becomes true if any object in the list yields a
							// subscription; the operand order keeps SubscribeTo running for every
							// object.
							subscribed = SubscribeTo(listObject.GetComponents<Program>(), typeof(ProgramFinishEvent), false) || subscribed;
						}
                    }
                    break;
            }
            return subscribed;
        }

        /// <summary>
        /// Sets params before the execution of actions for their usage in GetValue()
        /// </summary>
        /// <see cref="GameFlow.EventProgram.SetParameters()"/>
        protected override void SetParameters(EventObject e)
        {
            ProgramFinishEvent progEvent = e as ProgramFinishEvent;
            // The cast assumes only ProgramFinishEvent arrives here; any other event type makes
            // progEvent null and the access throws.
            programParam.SetValue(progEvent.program);
        }

        /// <summary>
        /// Makes this program not fire the ProgramFinishEvent, program that have OnProgramFinish should not
        /// fire this event because the Start() of a OnProgramFinish instance is often behind the end 
        /// of the program end so the this program wont listen the event even being on the listening range.
        /// </summary>
        /// <returns>Always returns false</returns>
        /// <see cref="GameFlow.EventProgram.WillFireEventOnProgramFinished()"/>
		protected override bool WillFireEventOnProgramFinished() { return false; }
		
        /// <summary>
        /// Unregisters this action as a listener of events.
        /// </summary>
        /// <see cref="GameFlow.EventProgram.UnRegisterAsListener()"/>
        protected override void UnRegisterAsListener()
        {
            // This must mirror RegisterAsListener range for range, or stale listeners stay
            // registered.
            switch(listeningRange){
                case EventListeningRange.GameObject:
                    if(listeningTarget != null){			
                        UnsubscribeFrom(listeningTarget.GetComponents<Program>(),typeof(ProgramFinishEvent));
                    }
                    break;
                case EventListeningRange.GameObjectHierarchy:
                    if(listeningTarget != null){
                        UnsubscribeFrom(listeningTarget.GetComponentsInChildren<Program>(true),typeof(ProgramFinishEvent));
                    }
                    break;
                case EventListeningRange.SceneHierarchy:
                    ProgramFinishEvent.RemoveListener(this);
                    break;
                case EventListeningRange.List:
                    if(listeningList != null){
                        for(int i=0, count = listeningList.Count; i < count; i++)
                        {
                            GameObject listObject = listeningList.GetObjectAt(i) as GameObject;
                            if(listObject != null){
                                UnsubscribeFrom(listObject.GetComponents<Program>(),typeof(ProgramFinishEvent));
                            }
                        }
                    }
                    break;
            }
        }
    }
}
