/*
 * Holds two integer settings under the name PipeLosses in the project's configuration extension
 * and builds the page that edits them. CreateControl makes two NumericUpDown boxes, kept in fields
 * and seeded with the current values. Apply copies their values back after the base has applied,
 * and only when the page exists.
 */
using System.Windows.Forms;
using Fog.Application.Settings;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Numbers of sewer connections and street inlets per 100 m of pipe, from which the pipe
    /// losses are computed.
    /// </summary>
    internal class He7PipeLossSettings : FogSettings, IHe7PipeLossSettings
    {
        private NumericUpDown m_sewerConnections;
        private NumericUpDown m_streetInlets;

        public He7PipeLossSettings(IFogProject project)
            : base(project.ConfigurationManager.Extension)
        {
            Name = "PipeLosses";
        }

        public override string DisplayName => Resources.SETTINGS_PIPE_LOSSES;

        [UserSettingDescriptionProperty]
        public int SewerConnectionsPer100 { get; set; }

        [UserSettingDescriptionProperty]
        public int StreetInletsPer100 { get; set; }

        protected override Control CreateControl()
        {
            var panel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            // Maximum 1000 and the default minimum of 0 bound the page's range, and NumericUpDown
            // throws when Value is set outside that range.
            m_sewerConnections = new NumericUpDown { Maximum = 1000, Value = SewerConnectionsPer100 };
            m_streetInlets = new NumericUpDown { Maximum = 1000, Value = StreetInletsPer100 };
            panel.Controls.Add(new Label { Text = nameof(SewerConnectionsPer100), AutoSize = true });
            panel.Controls.Add(m_sewerConnections);
            panel.Controls.Add(new Label { Text = nameof(StreetInletsPer100), AutoSize = true });
            panel.Controls.Add(m_streetInlets);
            return panel;
        }

        /// <summary>
        /// Takes the values of the page, if it was shown.
        /// </summary>
        public override void Apply()
        {
            base.Apply();
            // m_settingsControl is null or disposed when the page was not shown or is gone, and
            // then the stored values stay.
            if (m_settingsControl == null || m_settingsControl.IsDisposed)
            {
                return;
            }
            // Casting the decimal to int drops any fraction; the boxes show no decimals by
            // default.
            SewerConnectionsPer100 = (int)m_sewerConnections.Value;
            StreetInletsPer100 = (int)m_streetInlets.Value;
        }
    }
}
