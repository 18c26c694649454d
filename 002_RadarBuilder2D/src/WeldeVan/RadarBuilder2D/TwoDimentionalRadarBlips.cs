using System;
using UnityEngine;

namespace WeldeVan.RadarBuilder2D.Editor
{
    /// <summary>
    /// One kind of blip: the objects with this tag, drawn with this icon.
    /// </summary>
    [Serializable]
    public class TwoDimentionalRadarBlips
    {
        public string Tag;
        public bool IsActive;
        public Sprite icon;
        public float BlipSize;

        /// <summary>
        /// The last in-range spot of each tagged object, zero until it is first in range; the radar
        /// resizes it to the object count.
        /// </summary>
        public Vector2[] HoldingPosition = new Vector2[0];
        public bool IsAlwaysShow;
    }
}
