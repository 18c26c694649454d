namespace WeldeVan.RadarBuilder2D.Editor
{
    /// <summary>
    /// Whether the radar keeps its own rect or snaps to a place on the screen.
    /// </summary>
    public enum RadarPositioning
    {
        Manual,
        Snap
    }
}
