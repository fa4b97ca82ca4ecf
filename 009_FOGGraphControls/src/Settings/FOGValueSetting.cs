using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки одного значения с его значением по умолчанию.
    /// </summary>
    internal abstract class FOGValueSetting<T> : BaseSetting
    {
        protected const string VALUE_PROPERTY_NAME = "Value";

        protected FOGValueSetting(string settingName)
            : base(settingName)
        {
            InitailizeOwnDefaults();
        }

        /// <summary>
        /// Возвращает и задает значение.
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// Возвращает и задает значение по умолчанию.
        /// </summary>
        public T DefaultValue { get; set; }

        public override void DiscardAllValuesToDefaults()
        {
            Value = DefaultValue;
        }

        public override void Assign(BaseSetting source)
        {
            FOGValueSetting<T> setting = source as FOGValueSetting<T>;
            if (setting == null)
                return;
            Value = setting.Value;
            DefaultValue = setting.DefaultValue;
        }
    }
}
