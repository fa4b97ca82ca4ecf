/*
 * Loads, saves or clears an object's own settings through the repository passed to each call.
 */
namespace FOG.Interfaces
{
    public interface ISerializableToUserSettings
    {
        void Load(ISettingsRepositoryTask settingsRepository);
        void Save(ISettingsRepositoryTask settingsRepository);
        void Clear(ISettingsRepositoryTask settingsRepository);
    }
}
