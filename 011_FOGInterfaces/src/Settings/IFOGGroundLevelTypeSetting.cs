namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A setting that holds how the ground level is drawn.
    /// </summary>
    public interface IFOGGroundLevelTypeSetting
    {
        GroundLevelType Value { get; set; }

        GroundLevelType DefaultValue { get; set; }
    }
}
