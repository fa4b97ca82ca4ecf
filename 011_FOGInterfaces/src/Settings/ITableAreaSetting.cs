namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The attribute table under a longitudinal profile.
    /// </summary>
    public interface ITableAreaSetting : ISettingContainer
    {
        IFOGBoolSetting IsDrawTable { get; }

        IFOGCellSetting CellTable { get; }
    }
}
