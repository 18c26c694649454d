using System;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Wrapper with GameFlow prefix for cross system use of Debug.Log, Warning and Error
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Put before every message so GameFlow output can be told apart in the Unity console.
        /// </summary>
        private static string _header = "[<GameFlow>]  ";

        ///<summary>Logs a message to the console.</summary>
        public static void Info(object message, UnityEngine.Object context = null){
                // The context object is passed through so that clicking the console entry selects
                // it; null means no selection.
                UnityEngine.Debug.Log(_header + message,context);
        }
        ///<summary>Logs a warning to the console.</summary>
        public static void Warning(object message, UnityEngine.Object context = null){
                UnityEngine.Debug.LogWarning(_header + message,context);
        }
        ///<summary>Logs an error to the console.</summary>
        public static void Error(object message, UnityEngine.Object context = null){
                UnityEngine.Debug.LogError(_header + message,context);
        }

        /// <summary>
        /// Logs a warning to the console for an obsolete entity, suggests the use of a replacement.
        /// </summary>
        /// <param name="obsolete">The name of the obsolete entity.</param>
        /// <param name="replacement">The name of the replacement for the obsolete entity.</param>
        /// <param name="context">Optional Unity object to highlight as context.</param>
        public static void Obsolete(string obsolete, string replacement, UnityEngine.Object context = null){
            Warning(obsolete + " is OBSOLETE, please use " + replacement + " instead.",context);
        }
    }
}
