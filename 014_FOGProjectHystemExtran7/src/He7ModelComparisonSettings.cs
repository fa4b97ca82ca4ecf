using System.Windows.Forms;
using Fog.Application.Settings;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Folder of the database the project is compared with. It is stored with the project's
    /// settings and edited in the model comparison settings dialog, so it has no page of its own.
    /// </summary>
    internal class He7ModelComparisonSettings : FogSettings, IHe7ModelComparisonSettings
    {
        public He7ModelComparisonSettings(IFogProject project)
            : base(project.ConfigurationManager.Extension)
        {
            Name = "ModelComparison";
        }

        public override string DisplayName => Resources.MODEL_COMPARISON;

        [UserSettingDescriptionProperty]
        public string ComparisonDatabasePath { get; set; }

        protected override Control CreateControl()
        {
            return null;
        }
    }
}
