/*
 * Holds the longitudinal profile table's settings: a flag for drawing the table and the cell
 * settings. LoadContent adds both children under fixed names, the properties look them up by those
 * names, and InitailizeOwnDefaults then sets the flag's default.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки таблицы продольного профиля.
    /// </summary>
    internal class TableAreaSetting : FOGSettingContainer, ITableAreaSetting
    {
        /// <summary>
        /// The same key is used in LoadContent and in IsDrawTable, so the two must stay equal.
        /// </summary>
        private const string IS_DRAW_TABLE_SETTING_NAME = "IsDrawTable";
        private const string CELL_TABLE_SETTING_NAME = "CellTable";

        public TableAreaSetting(string settingName)
            : base(settingName)
        {
        }

        public IFOGBoolSetting IsDrawTable
        {
            get { return (IFOGBoolSetting)GetSetting(IS_DRAW_TABLE_SETTING_NAME); }
        }

        public IFOGCellSetting CellTable
        {
            get { return (IFOGCellSetting)GetSetting(CELL_TABLE_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            AddSetting(new FOGBoolSetting(IS_DRAW_TABLE_SETTING_NAME));
            AddSetting(new FOGCellSetting(CELL_TABLE_SETTING_NAME));
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Relies on LoadContent having already added the flag.
            IsDrawTable.DefaultValue = true;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // BaseSetting.Copy fills this name-only instance through Assign.
            return new TableAreaSetting(SettingName);
        }
    }
}
