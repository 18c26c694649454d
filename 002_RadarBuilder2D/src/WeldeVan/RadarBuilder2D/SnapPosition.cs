namespace WeldeVan.RadarBuilder2D.Editor
{
    /// <summary>
    /// The places on the screen that a snapped radar takes.
    /// </summary>
    public enum SnapPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
        LeftMiddle,
        RightMiddle,
        BottomMiddle,
        TopMiddle
    }
}
