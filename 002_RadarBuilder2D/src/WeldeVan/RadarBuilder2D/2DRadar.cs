/*
 * Draws a radar overlay in immediate-mode GUI. On each OnGUI pass it animates the radar's diameter
 * by the chosen show/hide action and places a square rect, either at a manual position or snapped
 * to the screen. It then draws the face, an optional overlay, the tagged blips and the center
 * sprite. Blips are found by tag every pass and placed by their X/Z offset from the center object,
 * scaled by the zoom, and the last in-range screen spot of each object is kept for pinned blips.
 * The GUI matrix is rotated about the radar center by the center object's previous heading around
 * the blips and restored afterwards. Helper types supply rect placement, the bounce and fade
 * animations and single-pixel colour textures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WeldeVan.RadarBuilder2D.Editor;
using RadarBuilder2D.Properties;
using UnityEngine;
using UnityEngine.Serialization;

namespace WeldeVan.RadarBuilder2D
{
    /// <summary>
    /// The three hidden fields carry both the settings and the animation state that OnGUI reads and
    /// writes on every pass, such as CurrentDiameter, RadarRect, rY and pivotPointY.
    /// </summary>
    [AddComponentMenu("Tools/WeldeVan/2D Radar")]
    public class _2DRadar : MonoBehaviour
    {
        /// <summary>
        /// List of radar blips
        /// </summary>
        [HideInInspector] public List<TwoDimentionalRadarBlips> _RadarBlips = new List<TwoDimentionalRadarBlips>();


        /// <summary>
        /// center object
        /// </summary>
        [HideInInspector] public RadarCenterObject _RadarCenterObject = new RadarCenterObject();


        /// <summary>
        /// radar and appearance properties
        /// </summary>
        [HideInInspector] public RadarDesign _RadarDesign = new RadarDesign();

        public void OnGUI()
        {
            if (_RadarDesign.UseScreenRes)
            {
                // Adds a share of the screen's shorter side to the fixed diameter: on a 1920x1080
                // screen with ScaleFactor 4 the extra is 1080 / 4 = 270, so a RadarDiameter of 100
                // targets 370 pixels.
                _RadarDesign.ExtraDimention = Screen.width > Screen.height
                                                  ? Screen.height / _RadarDesign.ScaleFactor
                                                  : Screen.width / _RadarDesign.ScaleFactor;
            }
            else
            {
                _RadarDesign.ExtraDimention = 0;
            }

            // Each branch moves CurrentDiameter toward RadarDiameter + ExtraDimention while
            // ShowRadar is on, or toward 0 while it is off; the value carries over between passes
            // as animation state.
            switch (_RadarDesign.action)
            {
                case RadarAction.Fade:
                    if (_RadarDesign.ShowRadar)
                    {
                        // FadeGUI sets GUI.color, so everything drawn later in this pass takes the
                        // faded alpha, blips and center sprite included, while the size below
                        // stays at the full target.
                        _RadarDesign.fade.FadeGUI(true, 0.15f);
                    }
                    else
                    {
                        _RadarDesign.fade.FadeGUI(false, 0.15f);
                    }
                    _RadarDesign.CurrentDiameter = _RadarDesign.RadarDiameter + _RadarDesign.ExtraDimention;
                    break;

                case RadarAction.Zoom:
                    if (_RadarDesign.ShowRadar)
                    {
                        if (_RadarDesign.CurrentDiameter != _RadarDesign.RadarDiameter + _RadarDesign.ExtraDimention)
                        {
                            // Moves a fixed share of the remaining gap on each call: with a target
                            // of 200, CurrentDiameter 0 and smoothDeltaTime 0.016, t is 0.032 and
                            // the first step gives 6.4. OnGUI runs more than once per frame, so
                            // the growth rate depends on how many GUI events arrive.
                            _RadarDesign.CurrentDiameter =
                                Mathf.Lerp(
                                    _RadarDesign.CurrentDiameter,
                                    _RadarDesign.RadarDiameter + _RadarDesign.ExtraDimention,
                                    Time.smoothDeltaTime * 2.0f);
                        }
                    }
                    if (_RadarDesign.CurrentDiameter > 0f)
                    {
                        if (_RadarDesign.ShowRadar == false)
                        {
                            // A lerp toward 0 only approaches it, so the size shrinks without
                            // reaching zero; drawing stops once it falls to 0.5 or less at the
                            // check further down.
                            _RadarDesign.CurrentDiameter =
                                Mathf.Lerp(
                                    _RadarDesign.CurrentDiameter,
                                    0,
                                    Time.smoothDeltaTime * 2.0f);
                        }
                    }
                    if (Mathf.Abs(_RadarDesign.CurrentDiameter) <= 0)
                    {
                        _RadarDesign.CurrentDiameter = 0;
                    }
                    break;

                case RadarAction.Bounce:
                    if (_RadarDesign.ShowRadar)
                    {
                        // Bounce keeps f2 and its factor inside the DMMath object between calls,
                        // so the overshoot-and-return motion unfolds over successive passes with t
                        // = smoothDeltaTime * 6.
                        _RadarDesign.CurrentDiameter = _RadarDesign.bounce.Bounce(
                            _RadarDesign.CurrentDiameter,
                            _RadarDesign.RadarDiameter + _RadarDesign.ExtraDimention,
                            Time.smoothDeltaTime * 6.0f,
                            false);
                    }
                    else
                    {
                        // Reset returns 0 at once, so hiding in Bounce mode is immediate and the
                        // next show restarts the bounce from zero.
                        _RadarDesign.CurrentDiameter = _RadarDesign.bounce.Bounce(0, 0, 0, true);
                    }
                    break;

                case RadarAction.None:
                    // No animation: the radar switches straight between its full target size and
                    // 0.
                    _RadarDesign.CurrentDiameter = _RadarDesign.ShowRadar
                                                       ? _RadarDesign.RadarDiameter + _RadarDesign.ExtraDimention
                                                       : 0;
                    break;
            }

            // The radar is always square and is sized by the animated diameter rather than by the
            // target.
            _RadarDesign.RadarWidth = _RadarDesign.CurrentDiameter;
            _RadarDesign.RadarHeight = _RadarDesign.CurrentDiameter;

            // At 0.5 or less nothing is drawn, which also ends the Zoom shrink that never reaches
            // exactly 0.
            if (_RadarDesign.CurrentDiameter > 0.5f)
            {
                if (!(_RadarCenterObject.CenterObject))
                {
                    // Looked up by tag only when missing; if no object has the tag it stays null
                    // and only the radar's face is drawn below.
                    _RadarCenterObject.CenterObject = GameObject.FindGameObjectWithTag(_RadarCenterObject.PlayerTag);
                }

                GameObject[] go;

                #region Position of the radar

                switch (_RadarDesign.radarPositioning)
                {
                    case RadarPositioning.Manual:
                        // The rect keeps its user-set position and takes the animated size.
                        _RadarDesign.RadarRect.size
                            = new Vector2(_RadarDesign.RadarWidth, _RadarDesign.RadarHeight);
                        // The center comes from the full target size, not the animated one, so a
                        // Zoom or Bounce grows and shrinks about a fixed point: a RadarRect at
                        // (20, 20) with a target of 200 gives a center of (120, 120).
                        _RadarDesign.RadarCenter
                            = _RadarDesign.RadarRect.position
                              + new Vector2(
                                  _RadarDesign.RadarDiameter + _RadarDesign.ExtraDimention,
                                  _RadarDesign.RadarDiameter
                                  + _RadarDesign.ExtraDimention) / 2;
                        break;
                    case RadarPositioning.Snap:
                        // Each snap lays a rect of the animated size against the screen in GUI
                        // coordinates, where y grows downward, so Top means y near 0.
                        switch (_RadarDesign.snapPosition)
                        {
                            case SnapPosition.TopLeft:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToUpperLeft(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.TopRight:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToUpperRight(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.BottomLeft:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToLowerLeft(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.BottomRight:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToLowerRight(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.Center:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToCenter(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.LeftMiddle:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToCenterLeft(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.RightMiddle:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToCenterRight(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.BottomMiddle:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToCenterBottom(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                            case SnapPosition.TopMiddle:
                                _RadarDesign.RadarRect =
                                    PublicVariables.ScreenRect.ToCenterTop(
                                        _RadarDesign.RadarWidth,
                                        _RadarDesign.RadarHeight);
                                break;
                        }
                        // Here the center follows the animated rect, so a snapped radar grows out
                        // of its corner or edge: TopLeft with size 100 gives a rect at (0, 0) and
                        // a center of (50, 50).
                        _RadarDesign.RadarCenter =
                            _RadarDesign.RadarRect.position + _RadarDesign.RadarRect.size / 2;
                        break;
                }

                #endregion

                #region Radar Drawing

                // Rebuilds the rect around RadarCenter, so the face, the overlay and the blip
                // positions share that center whichever positioning mode chose it.
                var radarRec
                    = new Rect(
                        _RadarDesign.RadarCenter.x - _RadarDesign.RadarWidth / 2,
                        (_RadarDesign.RadarCenter.y - _RadarDesign.RadarHeight / 2),
                        _RadarDesign.RadarWidth,
                        _RadarDesign.RadarHeight);

                // The face is drawn before any rotation, so it never turns; only the overlay and
                // the blips do.
                GUI.DrawTexture(radarRec, _RadarDesign.RadarTexture.texture);


                // The center sprite keeps its own fixed size and is not scaled with the radar
                // diameter.
                var rectPlayer
                    = new Rect(
                        _RadarDesign.RadarCenter.x - _RadarCenterObject.playerBlipSize / 2,
                        _RadarDesign.RadarCenter.y - _RadarCenterObject.playerBlipSize / 2,
                        _RadarCenterObject.playerBlipSize,
                        _RadarCenterObject.playerBlipSize);
                //  rotates the radar image
                if (_RadarDesign.CanRotate && _RadarCenterObject.CenterObject)
                {
                    // Rotates the optional overlay by the previous pass's angle; the matching call
                    // below undoes it, so the pair must stay balanced.
                    GUIUtility.RotateAroundPivot(
                        _RadarCenterObject.CenterObject.transform.eulerAngles.z < 180
                            ? _RadarDesign.rY + _RadarDesign.trackingVal
                            : (-_RadarDesign.rY + _RadarDesign.trackingVal),
                        _RadarDesign.pivotPointY);
                }


                // Skipped when no overlay sprite is set; the rotate calls around it still run and
                // cancel each other.
                if (_RadarDesign.OptionalTexture != null)
                {
                    GUI.DrawTexture(radarRec,
                                    _RadarDesign.OptionalTexture.texture);
                }
                if (_RadarDesign.CanRotate && _RadarCenterObject.CenterObject)
                {
                    GUIUtility.RotateAroundPivot(
                        _RadarCenterObject.CenterObject.transform.eulerAngles.z < 180
                            ? (-_RadarDesign.rY - _RadarDesign.trackingVal)
                            : _RadarDesign.rY - _RadarDesign.trackingVal,
                        _RadarDesign.pivotPointY);
                }


                // Without a center object there is nothing to place the blips and player sprite by.
                if (!(_RadarCenterObject.CenterObject))
                {
                    // Returning here also skips the rY and pivot update, so both keep their last
                    // values until a center object is found.
                    return;
                }

                // This rotation applies to all blips and is undone after them, before the player
                // sprite is drawn unrotated.
                GUIUtility.RotateAroundPivot(
                    _RadarCenterObject.CenterObject.transform.eulerAngles.z < 180
                        ? _RadarDesign.rY + _RadarDesign.trackingVal
                        : (-_RadarDesign.rY + _RadarDesign.trackingVal),
                    _RadarDesign.pivotPointY);

                #region assign blip objects
                // The anonymous Value/Index pairs carry each entry's list index, and below each
                // object's index, into drawBlip as its HoldingPosition slot.
                foreach (var TupleBlips in _RadarBlips.Select((x, i) => new { Value = x, Index = i }))
                {
                    // Searched again on every pass, so spawned or destroyed tagged objects are
                    // picked up without registration; only active objects are returned.
                    go = GameObject.FindGameObjectsWithTag(TupleBlips.Value.Tag);
                    // Any exception from drawBlip is swallowed and ends that tag's drawing for
                    // this pass; for example, when more tagged objects exist than HoldingPosition
                    // slots, writing or reading a slot past the end throws.
                    try
                    {
                        // Blips of this tag are drawn only while both the entry and the center
                        // object are active; the resize below runs either way.
                        if ((TupleBlips.Value.IsActive) && (_RadarCenterObject.IsActive))
                        {
                            foreach (var TupleGo in go.Select((x, i) => new { Value = x, Index = i }))
                            {
                                drawBlip(
                                    TupleGo.Value,
                                    TupleBlips.Value.icon,
                                    TupleBlips.Value.BlipSize,
                                    TupleBlips.Index,
                                    TupleGo.Index);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Resized after drawing, so when the tagged object count changes, the arrays
                    // fit only from the next pass; the stored positions are kept.
                    if (go.Count() != _RadarBlips.ElementAt(TupleBlips.Index).HoldingPosition.Length)
                    {
                        // New slots start as Vector2.zero, which drawBlip treats as having no
                        // stored spot, so a pinned blip stays hidden until it has been in range
                        // once.
                        Array.Resize(ref _RadarBlips.ElementAt(TupleBlips.Index).HoldingPosition, go.Length);
                    }
                }
                #endregion

                // The sign choice mirrors the earlier call exactly; changing one side without the
                // other leaves later GUI drawing rotated.
                GUIUtility.RotateAroundPivot(
                    _RadarCenterObject.CenterObject.transform.eulerAngles.z < 180
                        ? (-_RadarDesign.rY - _RadarDesign.trackingVal)
                        : _RadarDesign.rY - _RadarDesign.trackingVal,
                    _RadarDesign.pivotPointY);

                // rY and the pivot are updated once the rotation is undone, so the undo matches it;
                // rotation lags one GUI pass behind the center object.
                _RadarDesign.rY = -_RadarCenterObject.CenterObject.transform.eulerAngles.y;
                _RadarDesign.pivotPointY
                    = new Vector2(_RadarDesign.RadarCenter.x, _RadarDesign.RadarCenter.y);

                // Drawn after the rotation is undone, with the fixed-size rect built earlier, so
                // the center sprite always sits upright at RadarCenter.
                if ((_RadarCenterObject.IsActive) && (_RadarCenterObject.RadarCenterSprite))
                {
                    GUI.DrawTexture(rectPlayer, _RadarCenterObject.RadarCenterSprite.texture);
                }
            }
        }

        #endregion

        #region Blip Gizmos

        /// <summary>
        /// Maps one tagged object onto the radar: its offset from the center object on the X and Z
        /// axes, times RadarZoom, becomes a pixel offset from RadarCenter, with world +X to the
        /// right and world +Z up the screen. In range it draws the icon and records the icon's
        /// top-left corner in the entry's HoldingPosition slot; out of range a pinned entry redraws
        /// the last recorded corner.
        /// </summary>
        private void drawBlip(
            GameObject go,
            Sprite blipTexture,
            float BlipSize,
            int RadarBlipPoz,
            int IndividualBlipPosition)
        {
            var playerPos = _RadarCenterObject.CenterObject.transform.position;
            var blipPos = go.transform.position;
            // Full 3D distance, so a difference in height counts toward the range test even though
            // only X and Z set the screen position.
            var distToPlayer = Vector3.Distance(playerPos, blipPos);
            var dx = playerPos.x - blipPos.x;
            var dy = playerPos.z - blipPos.z;
            dx *= _RadarDesign.RadarZoom;
            dy *= _RadarDesign.RadarZoom;

            // Range in world units that fits inside the face with a 5 pixel margin: width 200 and
            // zoom 2 give 195 * 0.5 / 2 = 48.75. A larger zoom spreads blips further apart and so
            // shrinks this range.
            var playerToMapScale = (_RadarDesign.RadarWidth - 5) * 0.5f / _RadarDesign.RadarZoom;
            if (distToPlayer < playerToMapScale)
            {
                // Worked case: the center object at (0, 0, 0) and a blip at (10, 0, 5) with zoom 2
                // give dx -20 and dy -10, so the icon is centered 20 pixels right of and 10 pixels
                // above RadarCenter.
                GUI.DrawTexture(
                    new Rect(
                        _RadarDesign.RadarCenter.x - dx - BlipSize / 2,
                        (_RadarDesign.RadarCenter.y + dy) - BlipSize / 2,
                        BlipSize,
                        BlipSize),
                    blipTexture.texture);

                // Stores the same top-left corner used for drawing, in screen pixels, so it only
                // matches the radar's position and size at the time it was stored.
                _RadarBlips.ElementAt(RadarBlipPoz).HoldingPosition[IndividualBlipPosition]
                    = new Vector2(
                          _RadarDesign.RadarCenter.x - dx - BlipSize / 2,
                          (_RadarDesign.RadarCenter.y + dy) - BlipSize / 2);
            }
            else
            {
                // Pinned blips appear only once they have a stored spot, when the radar is visible
                // and within 5 pixels of full size, so they do not float during animations.
                if ((_RadarBlips.ElementAt(RadarBlipPoz).IsAlwaysShow)
                     && (_RadarBlips.ElementAt(RadarBlipPoz).HoldingPosition[IndividualBlipPosition] != Vector2.zero)
                     && (_RadarDesign.CurrentDiameter
                         > _RadarDesign.RadarDiameter + _RadarDesign.ExtraDimention - 5)
                     && (_RadarDesign.ShowRadar))
                {
                    // Redraws at the last corner recorded while the object was in range; the spot
                    // does not follow the object's current direction.
                    GUI.DrawTexture(
                        new Rect(
                            _RadarBlips.ElementAt(RadarBlipPoz).HoldingPosition.ElementAt(IndividualBlipPosition).x,
                            _RadarBlips.ElementAt(RadarBlipPoz).HoldingPosition.ElementAt(IndividualBlipPosition).y,
                            BlipSize,
                            BlipSize),
                        blipTexture.texture);
                }
            }

            if ((_RadarBlips.ElementAt(RadarBlipPoz).IsAlwaysShow)
                && (_RadarBlips.ElementAt(RadarBlipPoz).HoldingPosition[IndividualBlipPosition].x
                    > playerToMapScale + playerPos.x)
                && (_RadarBlips.ElementAt(RadarBlipPoz).HoldingPosition[IndividualBlipPosition].y
                    > playerToMapScale + playerPos.z))
            {
                distToPlayer = 0;
            }
        }

        #endregion
    }

    public static class PublicVariables
    {
        /// <summary>
        /// Built fresh on every read from the current Screen size, so snapping follows changes in
        /// resolution and window size.
        /// </summary>
        public static Rect ScreenRect
        {
            get { return new Rect(0, 0, Screen.width, Screen.height); }
        }
    }

    /// <summary>
    /// Each helper returns a copy of the container rect, resized to width by height, placed at an
    /// edge, a corner or the center of it and then shifted by the padding; the container itself is
    /// not changed.
    /// </summary>
    public static class RectExtensions
    {
        /// <summary>
        /// Centers on both axes: a 1920x1080 container and a 200x200 rect give position (860, 440).
        /// Width and height default to 0, which yields an empty rect.
        /// </summary>
        public static Rect ToCenter(
            this Rect rect,
            float width = 0,
            float height = 0,
            float xPadding = 0,
            float yPadding = 0)
        {
            var result = rect;
            result.position = new Vector2(
                rect.x + rect.width / 2 - width / 2 + xPadding,
                rect.y + rect.height / 2 - height / 2 + yPadding);
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToUpperRight(this Rect rect, float width, float height, float xPadding = 0, float yPadding = 0)
        {
            var result = rect;
            // Right-aligned: 1920 - 200 = 1720 on a 1920 wide container; a positive xPadding
            // pushes the rect past the right edge, so an inset there needs a negative value.
            result.x = rect.x + rect.width - width + xPadding;
            result.y = rect.y + yPadding;
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToLowerRight(this Rect rect, float width, float height, float xPadding = 0, float yPadding = 0)
        {
            var result = rect;
            result.x = rect.x + rect.width - width + xPadding;
            // Bottom-aligned in GUI coordinates: 1080 - 200 = 880, and yPadding follows the same
            // sign rule as xPadding on the right edge.
            result.y = rect.y + rect.height - height + yPadding;
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToUpperLeft(this Rect rect, float width, float height, float xPadding = 0, float yPadding = 0)
        {
            var result = rect;
            result.x = rect.x + xPadding;
            result.y = rect.y + yPadding;
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToLowerLeft(this Rect rect, float width, float height, float xPadding = 0, float yPadding = 0)
        {
            var result = rect;
            result.x = rect.x + xPadding;
            result.y = rect.y + rect.height - height + yPadding;
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToCenterTop(this Rect rect, float width = 0, float height = 0, float xPadding = 0, float yPadding = 0)
        {
            var result = rect;
            result.position = new Vector2(
                rect.x + rect.width / 2 - width / 2 + xPadding,
                rect.y + yPadding);
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToCenterBottom(
            this Rect rect,
            float width = 0,
            float height = 0,
            float xPadding = 0,
            float yPadding = 0)
        {
            var result = rect;
            result.position = new Vector2(
                rect.x + rect.width / 2 - width / 2 + xPadding,
                rect.y + rect.height - height + yPadding);
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToCenterLeft(this Rect rect, float width = 0, float height = 0, float xPadding = 0, float yPadding = 0)
        {
            var result = rect;
            result.position = new Vector2(rect.x + xPadding, rect.y + rect.height / 2 - height / 2 + yPadding);
            result.width = width;
            result.height = height;
            return result;
        }

        public static Rect ToCenterRight(this Rect rect, float width = 0, float height = 0, float xPadding = 0, float yPadding = 0)
        {
            var result = rect;
            result.position = new Vector2(rect.x + rect.width - width + xPadding, rect.y + rect.height / 2 - height / 2 + yPadding);
            result.width = width;
            result.height = height;
            return result;
        }
    }

    public static class ListExt
    {
        /// <summary>
        /// Truncates or pads the list in place: with 5 items, size 3 removes the last 2 and size 7
        /// appends 2 copies of c; for a reference type those copies are the same instance.
        /// </summary>
        public static void Resize<T>(this List<T> list, int size, T c = default(T))
        {
            int cur = list.Count;
            if (size < cur)

                list.RemoveRange(size, cur - size);

            else if (size > cur)
            {
                list.AddRange(Enumerable.Repeat(c, size - cur));
            }
        }
    }

    /// <summary>
    /// Keeps its state across calls, so each animated value needs its own instance.
    /// </summary>
    public class DMMath
    {
        #region Bouncing

        /// <summary>
        /// Raised by 0.05 on each bounce; it speeds the leading value, scaled by bouncefactor -
        /// 7.05 (0.95 at the start), and slows the trailing value, scaled by 1 / (bouncefactor /
        /// 3.5) (0.4375 at the start).
        /// </summary>
        private float bouncefactor = 8;
        /// <summary>
        /// Trailing value that rises more slowly toward the target; the leading value falls back to
        /// it on each bounce.
        /// </summary>
        private float f2;
        /// <summary>
        /// True while the leading value is falling back toward f2.
        /// </summary>
        private bool bouncingBack;

        /// <summary>
        /// Bounce the specified floats.
        /// </summary>
        /// <param name='f1'>
        /// F1.
        /// </param>
        /// <param name='f3'>
        /// F3.
        /// </param>
        /// <param name='BounceTime'>
        /// Bounce time.
        /// </param>
        public float Bounce(float f1, float f3, float BounceTime, bool reset = false)
        {
            // f1 is the caller's current value and the result, and f3 is the target. With a target
            // of 200, f1 outruns the slower f2 and reaches 199 first, then falls back to within 1
            // of f2 and chases again. This repeats until both are within 1 of 200, when f1 snaps
            // to 200.
            if (!reset)
            {
                // A bounce starts when the leading value is within 1 of the target while the
                // trailing one is not.
                if ((Mathf.Abs(f1) >= f3 - 1) && (Mathf.Abs(f2) < (f3) - 1))
                {
                    bouncingBack = true;

                    bouncefactor += 0.05f;
                }

                if (bouncingBack)
                {
                    f1 = Mathf.Lerp(f1, f2, BounceTime);
                    // The return ends once the leading value is no more than 1 above f2.
                    if (Mathf.Abs(f1) <= f2 + 1)
                    {
                        bouncingBack = false;
                    }
                }

                // Both values advance only while f2 is below the target and no bounce is under
                // way.
                if ((Mathf.Abs(f2) < (f3)) && (!bouncingBack))
                {
                    f1 = Mathf.Lerp(
                        f1,
                        f3,
                        BounceTime * (bouncefactor - 7.05f));
                    f2 = Mathf.Lerp(
                        f2,
                        f3,
                        BounceTime / (bouncefactor / 3.5f));
                }

                // Snaps only once both values are within 1 of the target, so the result lands
                // exactly on f3.
                if ((Mathf.Abs(f1) >= f3 - 1) && (Mathf.Abs(f2) >= f3 - 1) && (f1 != (f3)))
                {
                    f1 = f3;
                    reset = true;
                }
            }
            else
            {
                // Puts f2 and bouncefactor back to their starting values and returns 0 whatever
                // was passed in.
                f2 = 0f;
                f3 = 0;
                f1 = 0f;
                bouncefactor = 8;
            }
            return f1;
        }
        #endregion
    }

    public static class Modifyfloat
    {
        /// <summary>
        /// Returns the sum and leaves the receiver unchanged: 2f.Modify(3f) gives 5.
        /// </summary>
        public static float Modify(this float Float, float value)
        {
            var modValue = Float;
            modValue = Float + value;
            return modValue;
        }
    }

    /// <summary>
    /// Stores the main colour and it's opacity.
    /// </summary>
    public class Fade
    {
        #region Fading

        /// <summary>
        /// Holds the colour applied to GUI.color and the current opacity, which starts at 0, so the
        /// first fade-in begins fully transparent.
        /// </summary>
        private ColOpacity CO = new ColOpacity();
        /// <summary>
        /// Overwritten on each FadeGUI call by the speed passed in.
        /// </summary>
        private float Fs = 0.15f;

        /// <summary>
        /// Fades a colour
        /// </summary>
        /// <param name="fadeIn"> does the user want to fade in or out?</param>
        /// <param name="fadeSpeed">Speed of the Fade.</param>
        public void FadeGUI(bool fadeIn, float fadeSpeed)
        {
            Fs = fadeSpeed;
            //set a default maincolour the first time round
            if (CO.MainColour.r == 0f)
            {
                // A default Color has red 0, so this runs on the first call and sets white with
                // alpha equal to the current opacity; red is 1 from then on, so it runs only once.
                CO.MainColour = GUI.color;
                CO.MainColour.a = CO.opacity;
                CO.MainColour.r = 1f;
                CO.MainColour.g = 1f;
                CO.MainColour.b = 1f;
            }

            // Applied before the step, so the colour holds for the rest of this GUI pass and the
            // alpha used trails opacity by one step.
            GUI.color = CO.MainColour;

            if (CO.opacity < 1f)
            {
                if (fadeIn)
                {
                    CO.MainColour.a = CO.opacity;
                    // Rises by smoothDeltaTime * speed per call: with 0.15 and about 0.0167
                    // seconds, each call adds 0.0025, so a full fade takes some 400 calls. Opacity
                    // can end slightly above 1 while the alpha keeps the last value below it.
                    CO.opacity += Time.smoothDeltaTime * Fs;
                }
            }

            if (CO.opacity > 0f)
            {
                if (!fadeIn)
                {
                    CO.MainColour.a = CO.opacity;
                    // Fading out mirrors fading in: the alpha takes the value before the step, and
                    // opacity can end slightly below 0.
                    CO.opacity -= Time.smoothDeltaTime * Fs;
                }
            }
        }
        /// <summary>
        /// Mutable holder, so MainColour's fields can be changed in place through CO.
        /// </summary>
        internal class ColOpacity
        {
            public Color MainColour;
            public float opacity;
        }

        #endregion
    }

    /// <summary>
    /// Current event.
    /// </summary>
    public static class CurrentEvent
    {
        /// <summary>
        ///    <para>The current event that is being processed right now.</para>
        /// </summary>
        public static Event evt()
        {
            // Wrapper over Event.current; CurrentRawEvent reads through it, so both see the same
            // event.
            return Event.current;
        }
    }

    /// <summary>
    /// Current raw event.
    /// </summary>
    public static class CurrentRawEvent
    {
        /// <summary>
        ///    <para>Set to MouseDown when a mouse button gets pressed, MouseUp when a mouse button gets released and 
        /// KeyDown when a key gets pressed.</para>
        /// </summary>
        public static EventType evt()
        {
            return CurrentEvent.evt().rawType;
        }
    }

    /// <summary>
    /// The class can be used to draw a single pixel texture of any colour and opacity level which 
    /// can then be used by the GUI for color display purpose.
    /// </summary>
    public class DrawPixelTexture
    {
        /// <summary>
        /// Two separate textures, so a colour handed out by the first overload is not overwritten
        /// by draws through the second.
        /// </summary>
        private static Texture2D t1;
        private static Texture2D t2;

        static DrawPixelTexture()
        {
            // 1x1 RGBA32 textures; HideAndDontSave keeps them out of the hierarchy, out of saved
            // scenes and out of unused-asset unloading, so they persist for the session.
            t1 = new Texture2D(1, 1, TextureFormat.RGBA32, true);
            t2 = new Texture2D(1, 1, TextureFormat.RGBA32, true);
            t1.hideFlags = HideFlags.HideAndDontSave;
            t2.hideFlags = HideFlags.HideAndDontSave;
        }

        /// <summary>
        /// Takes in a Colour and assigns it to a 1 pixel Array. Note: This modifies the Texture's Opacity.
        /// </summary>
        /// <param name='colour'>
        /// Colour.
        /// </param>
        public static Texture2D txture(Color colour, float opacity = 1)
        {
            // The opacity argument replaces the colour's own alpha, so txture(Color.red) gives
            // opaque red whatever alpha the colour had.
            colour.a = opacity;
            // Apply uploads the pixel to the GPU and is skipped when the pixel already holds this
            // colour. The same texture object is returned every time, so a later call with another
            // colour changes what earlier callers hold.
            if (t1.GetPixel(0, 0) != colour)
            {
                t1.SetPixel(0, 0, colour);
                t1.Apply();
            }
            return t1;
        }


        /// <summary>
        /// Takes in a rect, colour and assigns it to a 1 pixel Array. Draws the texture using Graphics.DrawTexture();
        /// </summary>
        /// <param name="rect">Rect.</param>
        /// <param name="colour">Colour.</param>
        public static void txture(Rect rect, Color colour, float opacity = 1)
        {
            colour.a = opacity;
            if (t2.GetPixel(0, 0) != colour)
            {
                t2.SetPixel(0, 0, colour);
                t2.Apply();
            }
            // Graphics.DrawTexture draws at once; when called from OnGUI it belongs in the Repaint
            // event only.
            Graphics.DrawTexture(rect, t2);
        }
    }
}
