/*
 * Reports which runtime platform the game runs on. Two values are captured once at type
 * initialization, while the two OS checks read Application.platform again on each call.
 */
using UnityEngine;

namespace GameFlow
{
    public class Platform
    {
        public static RuntimePlatform current = Application.platform;

        /// <summary>
        /// Flags are tested in the order mobile, console, web player. The first flag that is set
        /// decides the type, and Desktop is used when none is.
        /// </summary>
        public static PlatformType type = 
            (Application.isMobilePlatform ? PlatformType.Mobile : 
                (Application.isConsolePlatform ? PlatformType.Console : 
                    (Application.isWebPlayer ? PlatformType.WebPlayer : 
                        PlatformType.Desktop)));

        public static bool isWindows
        {
            get{
                return Application.platform == RuntimePlatform.WindowsEditor ||
                       Application.platform == RuntimePlatform.WindowsPlayer ||
                       Application.platform == RuntimePlatform.WindowsWebPlayer;
            }
        }

        public static bool isMac
        {
            get{
                return Application.platform == RuntimePlatform.OSXEditor ||
                       Application.platform == RuntimePlatform.OSXPlayer ||
                       Application.platform == RuntimePlatform.OSXWebPlayer;
            }
        }
    }
}
