/*
 * Groups the settings for weirs, pumps and regulators. LoadContent adds three children of the same
 * type, ChangableLinearElementSetting, which differ only by the name each is registered under.
 * Each property casts the child found under its constant to IChangableLinearElementSetting, so the
 * constant used in the property and in LoadContent must match for the property to reach the
 * intended child.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки сооружений: водосливы, насосы, регуляторы.
    /// </summary>
    internal class StructuresSetting : FOGSettingContainer, IStructuresSetting
    {
        private const string WEIR_SETTING_SETTING_NAME = "Weir";
        private const string PUMP_SETTING_SETTING_NAME = "Pump";
        private const string REGULATION_SETTING_SETTING_NAME = "Regulation";

        public StructuresSetting(string settingName)
            : base(settingName)
        {
        }

        public IChangableLinearElementSetting WeirSetting
        {
            get { return (IChangableLinearElementSetting)GetSetting(WEIR_SETTING_SETTING_NAME); }
        }

        public IChangableLinearElementSetting PumpSetting
        {
            get { return (IChangableLinearElementSetting)GetSetting(PUMP_SETTING_SETTING_NAME); }
        }

        public IChangableLinearElementSetting RegulationSetting
        {
            get { return (IChangableLinearElementSetting)GetSetting(REGULATION_SETTING_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new ChangableLinearElementSetting(WEIR_SETTING_SETTING_NAME));
            AddSetting(new ChangableLinearElementSetting(PUMP_SETTING_SETTING_NAME));
            AddSetting(new ChangableLinearElementSetting(REGULATION_SETTING_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // Returns a new StructuresSetting built only from this object's SettingName.
            return new StructuresSetting(SettingName);
        }
    }
}
