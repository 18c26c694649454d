using System;
using UnityEngine;

namespace WeldeVan.RadarBuilder2D.Editor
{
    /// <summary>
    /// The radar's size, animation, placement and textures.
    /// </summary>
    [Serializable]
    public class RadarDesign
    {
        public bool UseScreenRes;

        /// <summary>
        /// Divides the shorter screen side when UseScreenRes is on, so it must not be 0.
        /// </summary>
        public int ScaleFactor = 1;
        public float ExtraDimention;
        public float CurrentDiameter;
        public float RadarDiameter;
        public float RadarWidth;
        public float RadarHeight;

        /// <summary>
        /// Screen pixels per world unit; the visible range divides by it.
        /// </summary>
        public float RadarZoom = 1;
        public float rY;
        public float trackingVal;
        public RadarAction action;
        public bool ShowRadar;
        public bool CanRotate;
        public Fade fade = new Fade();
        public DMMath bounce = new DMMath();
        public RadarPositioning radarPositioning;
        public SnapPosition snapPosition;
        public Rect RadarRect;
        public Vector2 RadarCenter;
        public Vector2 pivotPointY;
        public Sprite RadarTexture;
        public Sprite OptionalTexture;
    }
}
