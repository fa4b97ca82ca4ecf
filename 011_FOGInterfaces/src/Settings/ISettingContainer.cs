namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A setting made of named sub-settings.
    /// </summary>
    public interface ISettingContainer : IBaseSetting
    {
        void AddSetting(IBaseSetting setting);

        IBaseSetting GetSetting(string settingName);

        bool ContainsSetting(string settingName);

        void RemoveSetting(string settingName);

        int SettingCount { get; }
    }
}
