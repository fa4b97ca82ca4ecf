using System.Windows.Forms;
using Fog.Application.Settings;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Folder of the database the project is compared with.
    /// </summary>
    internal class He7ModelComparisonSettings : FogSettings, IHe7ModelComparisonSettings
    {
        private TextBox m_path;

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
            m_path = new TextBox { Text = ComparisonDatabasePath, Width = 400 };
            return m_path;
        }

        /// <summary>
        /// Takes the path of the page, if it was shown.
        /// </summary>
        public override void Apply()
        {
            base.Apply();
            if (m_path != null && !m_path.IsDisposed)
            {
                ComparisonDatabasePath = m_path.Text;
            }
        }
    }
}
