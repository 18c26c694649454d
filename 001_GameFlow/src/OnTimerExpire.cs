/*
 * Runs a program when a Timer it listens to raises a TimerExpireEvent, and exposes the expired
 * timer as the Source parameter. The listening range decides which timers are subscribed: those on
 * the target GameObject, those anywhere in its hierarchy including inactive children, the
 * scene-wide listener list of TimerExpireEvent, or the timers on each GameObject in a list.
 * Unregistering walks the same range in the same way. The two calls therefore pair up only if the
 * range, target and list are unchanged between them.
 */
using UnityEngine;

using System.Collections.Generic;

namespace GameFlow {
    [Help("es", "Programa que se ejecutará en cuanto un componente temporizador" +
        " (@GameFlow{Timer}) en el rango de escucha llegue a su fin.")]
    [Help("en", "Program that will be executed once a @GameFlow{Timer} component in the listening range gets expired.")]
    [AddComponentMenu("GameFlow/Programs/On Timer Expire")]
    [DisallowMultipleComponent]
    public class OnTimerExpire : EventProgram {
        Parameter _sourceParam;

        protected Parameter sourceParam {
            get {
                if (_sourceParam == null) {
                    _sourceParam = GetParameter("Source");
                }

                return _sourceParam;
            }
        }

        protected override void OnReset() {
            base.OnReset();
            ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(Timer));
        }

        protected override bool RegisterAsListener() {
            bool subscribed = false;

            switch (listeningRange) {
            case EventListeningRange.GameObject:
                // Without a target nothing is subscribed, and registration reports false.
                if (listeningTarget != null) {
                    subscribed = SubscribeTo(
                        listeningTarget.GetComponents<Timer>(),
                        typeof(TimerExpireEvent),
                        true
                    );
                }
                break;
            case EventListeningRange.GameObjectHierarchy:
                // Passing true to GetComponentsInChildren also collects timers on inactive
                // children and on the target itself.
                if (listeningTarget != null) {
                    subscribed = SubscribeTo(
                        listeningTarget.GetComponentsInChildren<Timer>(true),
                        typeof(TimerExpireEvent),
                        true
                    );
                }
                break;
            case EventListeningRange.SceneHierarchy:
                // The scene range skips per-timer subscription and joins the event type's shared
                // listener list, which always counts as subscribed.
                TimerExpireEvent.AddListener(this);
                subscribed = true;
                break;
            case EventListeningRange.List:
                if (listeningList != null) {
                    for (int i = 0; i < listeningList.Count; ++i) {
                        // Entries that are not GameObjects cast to null and are skipped.
                        GameObject go = listeningList.GetObjectAt(i) as GameObject;
                        if (go != null) {
                            // The OR makes registration succeed if any single entry subscribed:
                            // for a list of three objects where only the second yields a
                            // successful subscription, the result is true.
                            subscribed |= SubscribeTo(
                                go.GetComponents<Timer>(),
                                typeof(TimerExpireEvent),
                                true
                            );
                        }
                    }
                }

                break;
            }

            return subscribed;
        }

        protected override void SetParameters(EventObject e) {
            var ev = e as TimerExpireEvent;
            // The Timer that expired becomes the Source parameter, which OnReset declares with
            // typeof(Timer).
            sourceParam.SetValue(ev.source);
        }

        protected override void UnRegisterAsListener() {
            switch (listeningRange) {
            case EventListeningRange.GameObject:
                if (listeningTarget != null) {
                    UnsubscribeFrom(
                        listeningTarget.GetComponents<Timer>(),
                        typeof(TimerExpireEvent)
                    );
                }
                break;
            case EventListeningRange.GameObjectHierarchy:
                if (listeningTarget != null) {
                    UnsubscribeFrom(
                        listeningTarget.GetComponentsInChildren<Timer>(true),
                        typeof(TimerExpireEvent)
                    );
                }
                break;
            case EventListeningRange.SceneHierarchy:
                // Mirrors the scene case in RegisterAsListener by leaving the shared listener
                // list.
                TimerExpireEvent.RemoveListener(this);
                break;
            case EventListeningRange.List:
                if (listeningList != null) {
                    for (int i = 0; i < listeningList.Count; ++i) {
                        GameObject go = listeningList.GetObjectAt(i) as GameObject;
                        if (go != null) {
                            UnsubscribeFrom(
                                go.GetComponents<Timer>(),
                                typeof(TimerExpireEvent)
                            );
                        }
                    }
                }

                break;
            }
        }
    }
}
