namespace FOG.Interfaces
{
    /// <summary>
    /// Задает область применения параметров расчета.
    /// </summary>
    public enum SettingsScope
    {
        /// <summary>
        /// Unknown is 0, so an unset scope reads as Unknown.
        /// </summary>
        Unknown = 0,
        Global = 1,
        User = 2,
        Project = 3
    }
}
