namespace WeldeVan.RadarBuilder2D.Editor
{
    /// <summary>
    /// How the radar shows and hides.
    /// </summary>
    public enum RadarAction
    {
        Fade,
        Zoom,
        Bounce,
        None
    }
}
