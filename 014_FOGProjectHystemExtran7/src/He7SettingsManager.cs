using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Settings;
using FOG.Project.Settings.Manager;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Settings of a HYSTEM-EXTRAN 7 project: the general project settings, and the pipe loss,
    /// prefix and model comparison settings, which are kept in the project scope and so stored in
    /// the project's settings file.
    /// </summary>
    internal class He7SettingsManager : FogSettingManager, IHe7SettingsManager, IComparisonDatabasePathProvider
    {
        public He7SettingsManager(IFogProject project)
            : base(project, new He7ProjectSettings(project))
        {
            PipeLossSettings = new He7PipeLossSettings(project);
            PrefixSettings = new He7PrefixSettings(project);
            ModelComparisonSettings = new He7ModelComparisonSettings(project);
        }

        public IHe7PipeLossSettings PipeLossSettings { get; }

        public IHe7PrefixSettings PrefixSettings { get; }

        public IHe7ModelComparisonSettings ModelComparisonSettings { get; }

        IHe7ProjectSettings IHe7SettingsManager.ProjectSettings => (IHe7ProjectSettings)ProjectSettings;

        public string ComparisonGdbPath => ModelComparisonSettings.ComparisonDatabasePath;

        /// <summary>
        /// A prefix set in the project's prefix settings; null where none is set, so the element
        /// keeps the prefix of its definition.
        /// </summary>
        public override string GetPrefixFogElementName(string elementName)
        {
            return PrefixSettings.GetPrefixFogElementName(elementName);
        }

        protected override List<IFogSettings> CreateNewSettingsCollection()
        {
            List<IFogSettings> settings = base.CreateNewSettingsCollection();
            IFogSettingsContainer projectScope = settings.OfType<IFogSettingsContainer>()
                .First(scope => scope.Scope == SettingsScope.Project);
            projectScope.AddSubsettingsIntoContainer(PipeLossSettings);
            projectScope.AddSubsettingsIntoContainer(PrefixSettings);
            projectScope.AddSubsettingsIntoContainer(ModelComparisonSettings);
            return settings;
        }
    }
}
