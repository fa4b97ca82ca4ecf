/*
 * Groups the display settings for the elements of the longitudinal profile, one child each for
 * Pipe, Manhole, CrossingPipe, Structures, GroundLevel, Gabarite and CurveLegend. LoadContent,
 * called from the base constructor, adds each child under a fixed name. Each property fetches its
 * child by that name and casts it to its interface. Reset, provider reads and writes, and Assign
 * go through the container base to every child in the order they were added.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Настройки отображения элементов продольного профиля.
    /// </summary>
    internal class FogContentPresentationSettings : FOGSettingContainer, IFogContentPresentationSettings
    {
        /// <summary>
        /// One constant names the child in LoadContent and finds it in its property, so the two
        /// stay in step.
        /// </summary>
        private const string PIPE_SETTING_NAME = "Pipe";
        private const string MANHOLE_SETTING_NAME = "Manhole";
        private const string CROSSING_PIPE_SETTING_NAME = "CrossingPipe";
        private const string STRUCTURES_SETTING_NAME = "Structures";
        private const string GROUND_LEVEL_SETTING_NAME = "GroundLevel";
        private const string GABARITE_SETTING_NAME = "Gabarite";
        private const string CURVE_LEGEND_SETTING_NAME = "CurveLegend";

        public FogContentPresentationSettings(string settingName)
            : base(settingName)
        {
        }

        public IChangableLinearElementSetting Pipe
        {
            // A cast of null yields null, so this is null if the child was removed; a child of
            // another type under this name makes the cast throw.
            get { return (IChangableLinearElementSetting)GetSetting(PIPE_SETTING_NAME); }
        }

        public IManholeSetting Manhole
        {
            get { return (IManholeSetting)GetSetting(MANHOLE_SETTING_NAME); }
        }

        public ICrossingPipeSetting CrossingPipe
        {
            get { return (ICrossingPipeSetting)GetSetting(CROSSING_PIPE_SETTING_NAME); }
        }

        public IStructuresSetting Structures
        {
            get { return (IStructuresSetting)GetSetting(STRUCTURES_SETTING_NAME); }
        }

        public IGroundLevelSetting GroundLevel
        {
            get { return (IGroundLevelSetting)GetSetting(GROUND_LEVEL_SETTING_NAME); }
        }

        public IGabariteSetting Gabarite
        {
            get { return (IGabariteSetting)GetSetting(GABARITE_SETTING_NAME); }
        }

        public ICurveLegendSetting CurveLegend
        {
            get { return (ICurveLegendSetting)GetSetting(CURVE_LEGEND_SETTING_NAME); }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public override void LoadContent()
        {
            // The order of these calls is the order in which children are reset, read and written.
            AddSetting(new ChangableLinearElementSetting(PIPE_SETTING_NAME));
            AddSetting(new ManholeSetting(MANHOLE_SETTING_NAME));
            AddSetting(new CrossingPipeSetting(CROSSING_PIPE_SETTING_NAME));
            AddSetting(new StructuresSetting(STRUCTURES_SETTING_NAME));
            AddSetting(new GroundLevelSetting(GROUND_LEVEL_SETTING_NAME));
            AddSetting(new GabariteSetting(GABARITE_SETTING_NAME));
            AddSetting(new CurveLegendSetting(CURVE_LEGEND_SETTING_NAME));
        }

        /// <summary>
        /// Возвращает объект, по которому создается контейнер настроек.
        /// </summary>
        protected override IBaseSetting GetTemplate()
        {
            return new FogContentPresentationSettings(SettingName);
        }
    }
}
