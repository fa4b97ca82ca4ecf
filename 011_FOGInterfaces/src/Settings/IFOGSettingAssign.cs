namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A setting that can be copied with all its values.
    /// </summary>
    public interface IFOGSettingAssign
    {
        object Copy();
    }
}
