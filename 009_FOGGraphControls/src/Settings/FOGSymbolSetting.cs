using System.Drawing;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки для работы с символом.
    /// </summary>
    internal class FOGSymbolSetting : FOGSettingContainer,
        IFOGSymbolSetting
    {
        private const string SYMBOL_SETTING_NAME = "Symbol";
        private const string AREA_SETTING_NAME = "Area";
        private const string RADIUS_SYMBOL_SETTING_NAME = "RadiusSymbol";

        /// <summary>
        /// Имя настроек.
        /// </summary>
        public FOGSymbolSetting(string settingName)
            : base(settingName)
        {
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            // The property getters look these settings up by the same names, so renaming a
            // constant changes what they find.
            AddSetting(new FOGIntSetting(SYMBOL_SETTING_NAME));
            AddSetting(new FOGAreaSetting(AREA_SETTING_NAME));
            AddSetting(new FOGIntSetting(RADIUS_SYMBOL_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Area and RadiusSymbol are null-checked here, but DefaultSymbol dereferences
            // GetSetting directly, so the Symbol setting must already be loaded.
            if (Area != null)
            {
                // A transparent fill with a black border makes the default symbol an outline.
                Area.BackColor.DefaultColor = Color.Transparent;
                Area.Border.DefaultColor = Color.Black;
            }
            // Stored as an int. Any int round-trips through the cast, even one that is not a
            // defined TypeSymbol member.
            DefaultSymbol = TypeSymbol.Circle;
            if (RadiusSymbol != null)
                RadiusSymbol.DefaultValue = 6;
        }

        /// <summary>
        /// Возвращает и задает значение символа по умолчанию.
        /// </summary>
        public TypeSymbol DefaultSymbol
        {
            get { return (TypeSymbol) ((IFOGIntSetting) GetSetting(SYMBOL_SETTING_NAME)).DefaultValue; }
            set { ((IFOGIntSetting) GetSetting(SYMBOL_SETTING_NAME)).DefaultValue = (int) value; }
        }

        /// <summary>
        /// Возвращает и задает символ.
        /// </summary>
        public TypeSymbol Symbol
        {
            get { return (TypeSymbol) ((IFOGIntSetting) GetSetting(SYMBOL_SETTING_NAME)).Value; }
            set { ((IFOGIntSetting) GetSetting(SYMBOL_SETTING_NAME)).Value = (int) value; }
        }

        /// <summary>
        /// Возвращает настройки области.
        /// </summary>
        public IFOGAreaSetting Area
        {
            get { return (IFOGAreaSetting) GetSetting(AREA_SETTING_NAME); }
            // Adds the given setting instead of assigning a field. The getter finds it only if its
            // name is "Area".
            set { AddSetting(value); }
        }

        /// <summary>
        /// Возвращает настройки радиуса символа.
        /// </summary>
        public IFOGIntSetting RadiusSymbol
        {
            get { return (IFOGIntSetting) GetSetting(RADIUS_SYMBOL_SETTING_NAME); }
            set { AddSetting(value); }
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new FOGSymbolSetting(SettingName);
        }
    }
}
