using UnityEngine;

namespace GameFlow
{
    public class Plugin
    {
        /// <summary>
        /// Plugin version number string.
        /// </summary>
        public static string version{ get{ return _version; } }
        private static string _version = "0.9.1b";
        /// <summary>
        /// Parsed once when the class is first used; the three getters below assume this yields at
        /// least three parts.
        /// </summary>
        private static int[] versionNumbers = VersionUtils.VersionStringToNumbers(version);

        /// <summary>
        /// Plugin version number major part.
        /// </summary>
        public static int versionMajor{ get{ return versionNumbers[0]; } }

        /// <summary>
        /// Plugin version number minor part.
        /// </summary>
        public static int versionMinor{ get{ return versionNumbers[1]; } }

        /// <summary>
        /// Plugin version number fix revision.
        /// </summary>
        public static int versionFix{ get{ return versionNumbers[2]; } }

        /// <summary>
        /// Plugin version number total as an integer.
        /// </summary>
        public static int versionInt{ get{ return versionNumbers[0] * 1000 + versionNumbers[1] * 100 + versionNumbers[2]; } }

        /// <summary>
        /// True when it's a demo version of the plugin or false otherwise.
        /// </summary>
        public static bool isDemo
        { 
            get{ return false; }
        }

        /// <summary>
        /// Returns the gameObject instance where all static elements of the plugin are added.
        /// </summary>
        public static GameObject controlGameObject
        {
            get{
                // Created lazily and kept across scene loads, so all static helpers share one
                // hidden object for the whole session.
                if(control == null)
                {
                    control = new GameObject("__GameFlow.Control__");
                    control.hideFlags = HideFlags.HideInHierarchy;
                    GameObject.DontDestroyOnLoad(control);
                }
                return control;
            }
        }
        private static GameObject control = null;
    }
}
