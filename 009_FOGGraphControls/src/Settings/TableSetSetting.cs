/*
 * Builds the row layout of a table, where every row is a cell-info setting keyed by name and
 * stored under an engine type. ProjectTypes.Unknown marks rows shared by every engine, and
 * HystemExtran7 marks engine-specific ones. InitailizeOwnDefaults runs the base defaults, then
 * adds the shared rows, then the HystemExtran7 rows. Lookups, removal, counting and visibility
 * changes all go through the base class's CurrentContainer. The name/caption and visible-order
 * views keep only rows whose engine is Unknown or BaseSetting.CurrentEngine.
 */
using System.Collections.Generic;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Таблица продольного профиля.
    /// </summary>
    internal class TableSetSetting : EngineDependentValuesSetSetting, ITableSetSetting
    {
        /// <summary>
        /// Precision given to any row added with a negative precision. The public AddRowSetting and
        /// AddTextRowSetting both pass -1, so their rows get this value.
        /// </summary>
        private const int DEFAULT_PRECISION = 2;
        /// <summary>
        /// Precision passed explicitly to every HystemExtran7 numeric row. It equals
        /// DEFAULT_PRECISION today, but the two constants are independent, so changing one does not
        /// change the other.
        /// </summary>
        private const int HE_PRECISION = 2;
        /// <summary>
        /// Length restriction used when a negative length is passed. Every path except
        /// AddTextRowSetting passes -1, so those rows get 0.
        /// </summary>
        private const int DEFAULT_LENGTH = 0;

        /// <summary>
        /// Имя настроек.
        /// </summary>
        public TableSetSetting(string settingName)
            : base(settingName)
        {
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected override void InitailizeOwnDefaults()
        {
            // Base defaults are set up before any row is added here.
            base.InitailizeOwnDefaults();
            AddRowsForAllEngines();
            AddRowsForHystemExtranEngine();
        }

        /// <summary>
        /// These rows are filed under ProjectTypes.Unknown, so both filtered views keep them
        /// whatever the current engine is. Each is visible, with precision 2 and length 0.
        /// </summary>
        private void AddRowsForAllEngines()
        {
            AddRowSetting(LongitudinalProfileConstants.ManholeID, Resources.MANHOLE_ID,
                Resources.UNIT_NONE, true, ProjectTypes.Unknown);
            AddRowSetting(LongitudinalProfileConstants.PipeID, Resources.PIPE_ID,
                Resources.UNIT_NONE, true, ProjectTypes.Unknown);
            AddRowSetting(LongitudinalProfileConstants.PipeDimension, Resources.PIPE_DIAMETER,
                Resources.UNIT_NONE, true, ProjectTypes.Unknown);
            AddRowSetting(LongitudinalProfileConstants.PipeLength, Resources.PIPE_LENGTH,
                Resources.UNIT_M, true, ProjectTypes.Unknown);
            AddRowSetting(LongitudinalProfileConstants.PipeRoughness, Resources.PIPE_ROUGHNESS,
                Resources.UNIT_NONE, true, ProjectTypes.Unknown);
            AddRowSetting(LongitudinalProfileConstants.PipeLevels, Resources.PIPE_LEVELS,
                Resources.UNIT_M, true, ProjectTypes.Unknown);
        }

        /// <summary>
        /// The first three rows use plain captions, default precision and start visible. All the
        /// numeric rows after them start hidden and carry the prefixed caption.
        /// </summary>
        private void AddRowsForHystemExtranEngine()
        {
            ProjectTypes engine = ProjectTypes.HystemExtran7;
            // For example, the max water level caption becomes Resources.EXTRAN_P, then ": ", then
            // Resources.MAX_WATER_LEVEL.
            string prefix = Resources.EXTRAN_P + @": ";
            AddRowSetting(LongitudinalProfileConstants.PipeSlope, Resources.SLOPE,
                Resources.UNIT_PERCENT, true, engine);
            AddRowSetting(LongitudinalProfileConstants.HE.AverageDepthBelowSurface,
                Resources.TABLE_SETTING_AVERAGE_DEPTH, Resources.UNIT_M, true, engine);
            AddRowSetting(LongitudinalProfileConstants.ManholeTop, Resources.MANHOLE_TOP_CURVE_NAME,
                Resources.UNIT_M, true, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.MaxWaterLevel,
                prefix + Resources.MAX_WATER_LEVEL, Resources.UNIT_M, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.DryWaterLevel,
                prefix + Resources.HE_DWF_WATER_LEVEL, Resources.UNIT_M, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.MaxFlow, prefix + Resources.HE_MAX_FLOW,
                Resources.UNIT_CBM_S, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.MaxVelocity, prefix + Resources.PIPE_MAX_VELOCITY,
                Resources.UNIT_M_S, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.DryWeatherFlow,
                prefix + Resources.HE_DWF_FLOW, Resources.UNIT_L_S, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.DryWeatherVelocity,
                prefix + Resources.HE_DWF_VELOCITY, Resources.UNIT_M_S, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HupDry, prefix + Resources.HE_DWF_UPPER_LEVEL,
                Resources.UNIT_M_NN, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HdownDry,
                prefix + Resources.HE_DWF_LOWER_LEVEL, Resources.UNIT_M_NN, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HupMax,
                prefix + Resources.HE_MAX_UPPER_LEVEL, Resources.UNIT_M_NN, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HdownMax,
                prefix + Resources.HE_MAX_LOWER_LEVEL, Resources.UNIT_M_NN, false, HE_PRECISION, engine);

            // Max-level rows for the upper and lower junctions, first measured above the bottom
            // and then below the surface, all in metres.
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HupMaxAboveBottom,
                prefix + Resources.LP_HE_CURVE_MAX_LEVEL_UPPER_JUNCTION_ABOVE_BOTTOM,
                Resources.UNIT_M, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HdownMaxAboveBottom,
                prefix + Resources.LP_HE_CURVE_MAX_LEVEL_LOWER_JUNCTION_ABOVE_BOTTOM,
                Resources.UNIT_M, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HupMaxBelowSurface,
                prefix + Resources.LP_HE_CURVE_MAX_LEVEL_UPPER_JUNCTION_BELOW_SURFACE,
                Resources.UNIT_M, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.HdownMaxBelowSurface,
                prefix + Resources.LP_HE_CURVE_MAX_LEVEL_LOWER_JUNCTION_BELOW_SURFACE,
                Resources.UNIT_M, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.QDesign,
                prefix + Resources.PIPE_DESIGN_FLOW, Resources.UNIT_CBM_S, false, HE_PRECISION, engine);
            AddNumericRowSetting(LongitudinalProfileConstants.HE.VDesign,
                prefix + Resources.PIPE_DESIGN_VELOCITY, Resources.UNIT_M_S, false, HE_PRECISION, engine);
        }

        /// <summary>
        /// Добавляет числовую строку.
        /// </summary>
        public void AddNumericRowSetting(string name, string caption, string unit,
            bool isVisible, int precision, ProjectTypes engine)
        {
            // Length -1 maps to DEFAULT_LENGTH (0); only the given precision is kept.
            AddRowSetting(name, caption, unit, isVisible, -1, precision, engine);
        }

        /// <summary>
        /// Добавляет строку.
        /// </summary>
        public void AddRowSetting(string name, string caption, string unit,
            bool isVisible, ProjectTypes engine)
        {
            // Both -1 arguments fall back to the defaults, giving precision 2 and length 0.
            AddRowSetting(name, caption, unit, isVisible, -1, -1, engine);
        }

        /// <summary>
        /// Добавляет строку.
        /// </summary>
        private void AddRowSetting(string name, string caption, string unit,
            bool isVisible, int length, int precision, ProjectTypes engine)
        {
            // A name already present in that engine's container is ignored, so the first caption
            // and unit win and a repeated add does not create a duplicate. The check uses
            // GetContainerForEngineType(engine), not CurrentContainer.
            if (GetContainerForEngineType(engine).ContainsSetting(name))
                return;
            // Only DefaultValue is set on each part. For example, precision -1 becomes 2, and a
            // text row with length 5 keeps 5.
            IFOGCellInfoSetting setting = new FOGCellInfoSetting(name)
            {
                Name = { DefaultValue = name },
                Caption = { DefaultValue = caption },
                Unit = { DefaultValue = unit },
                Engine = { DefaultValue = (int)engine },
                IsVisible = { DefaultValue = isVisible },
                Precision = { DefaultValue = precision >= 0 ? precision : DEFAULT_PRECISION },
                RestrictLength = { DefaultValue = length >= 0 ? length : DEFAULT_LENGTH }
            };
            // Copies the defaults into the values, so reads such as IsVisible.Value and
            // Caption.Value in the views see them straight away.
            setting.DiscardAllValuesToDefaults();
            // The row is stored under the engine it was created for, using the same engine as the
            // duplicate check above.
            AddAccordingToEngineType(setting, engine);
        }

        /// <summary>
        /// Добавляет текстовую строку.
        /// </summary>
        public void AddTextRowSetting(string name, string caption, string unit, bool isVisible,
            int length, ProjectTypes engine)
        {
            // Text rows set the length limit; precision falls back to DEFAULT_PRECISION.
            AddRowSetting(name, caption, unit, isVisible, length, -1, engine);
        }

        /// <summary>
        /// Возвращает признак существования настроек.
        /// </summary>
        public bool IsRowSettingExist(string setItem)
        {
            // Looks in CurrentContainer, while rows are added through GetContainerForEngineType.
            return CurrentContainer.ContainsSetting(setItem);
        }

        /// <summary>
        /// Возвращает настройки по указанному имени.
        /// </summary>
        public IFOGCellInfoSetting GetRowSetting(string setItem)
        {
            return (IFOGCellInfoSetting)CurrentContainer.GetSetting(setItem);
        }

        /// <summary>
        /// Remove row setting with specified name.
        /// </summary>
        public void RemoveRowSetting(string setItem)
        {
            // Acts only on CurrentContainer, not on any engine-specific container.
            CurrentContainer.RemoveSetting(setItem);
        }

        /// <summary>
        /// Возвращает количество строк.
        /// </summary>
        public int CountTable
        {
            // Casts to the concrete container to reach SettingCount. The count covers every row in
            // CurrentContainer, with no engine filter, unlike the two views below.
            get { return ((FOGSettingContainer)CurrentContainer).SettingCount; }
        }

        /// <summary>
        /// Возвращает список имен и заголовков в графе. Только для текущего engine.
        /// </summary>
        public IDictionary<string, string> NameCaptionSet
        {
            get
            {
                // Maps row name to caption.
                IDictionary<string, string> nameCaptionSet = new Dictionary<string, string>();
                // Null entries are skipped. Rows for every engine (Unknown) and for the current engine are
                // kept, and a repeated name overwrites the earlier caption. Dictionary order does
                // not follow the display order.
                foreach (IFOGCellInfoSetting cis in CurrentContainer.OrderedSettingsContainers)
                {
                    if (cis != null)
                        if (cis.Engine.Value == (int) ProjectTypes.Unknown ||
                            cis.Engine.Value == (int) BaseSetting.CurrentEngine)
                            nameCaptionSet[cis.Name.Value] = cis.Caption.Value;
                }
                return nameCaptionSet;
            }
        }

        /// <summary>
        /// Возвращает список имен видимых строк в порядке отображения. Только для текущего engine.
        /// </summary>
        public IList<string> VisibleOrderNameSet
        {
            get
            {
                IList<string> nameCaptionSet = new List<string>();
                // Follows the order of OrderedSettingsContainers, which is the display order. A
                // name that appears twice is listed twice, unlike in NameCaptionSet.
                foreach (IFOGCellInfoSetting cis in CurrentContainer.OrderedSettingsContainers)
                {
                    if (cis != null)
                        if (cis.Engine.Value == (int) ProjectTypes.Unknown ||
                            cis.Engine.Value == (int) BaseSetting.CurrentEngine)
                            if (cis.IsVisible.Value)
                                nameCaptionSet.Add(cis.Name.Value);
                }
                return nameCaptionSet;
            }
        }

        /// <summary>
        /// Устанавливает свойства видимости всех строк.
        /// </summary>
        public void SetAllItemsVisibility(bool value)
        {
            // Walks every row of CurrentContainer with no engine filter. Each row is written only
            // when its visibility differs from the requested value.
            foreach (IFOGCellInfoSetting cs in ((FOGSettingContainer)CurrentContainer).Settings)
                if (cs.IsVisible.Value != value)
                    cs.IsVisible.Value = value;
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            // The template copies only the setting name.
            return new TableSetSetting(SettingName);
        }
    }
}
