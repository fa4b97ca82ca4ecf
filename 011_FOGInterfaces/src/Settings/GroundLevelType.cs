namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// How the ground level of a profile is drawn.
    /// </summary>
    public enum GroundLevelType
    {
        Line,
        Fill,
        FillGradient
    }
}
