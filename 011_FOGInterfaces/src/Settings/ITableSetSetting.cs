namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// The rows of the profile table for the current engine.
    /// </summary>
    public interface ITableSetSetting
    {
        bool IsRowSettingExist(string setItem);

        IFOGCellInfoSetting GetRowSetting(string setItem);
    }
}
