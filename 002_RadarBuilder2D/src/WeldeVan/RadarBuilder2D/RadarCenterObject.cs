using System;
using UnityEngine;

namespace WeldeVan.RadarBuilder2D.Editor
{
    /// <summary>
    /// The object at the radar's center, found by its tag when not set.
    /// </summary>
    [Serializable]
    public class RadarCenterObject
    {
        public GameObject CenterObject;
        public string PlayerTag;
        public float playerBlipSize;
        public bool IsActive;
        public Sprite RadarCenterSprite;
    }
}
