/*
 * Stores nine name prefixes, one per element, under the name Prefixes in the project's
 * configuration extension. GetPrefixFogElementName looks a prefix up by element name through a
 * switch. The page and Apply instead go by reflection over PrefixProperties, so both handle
 * whatever properties carry UserSettingDescriptionProperty. CreateControl records one text box per
 * property name in m_textBoxes, and Apply reads back only the boxes it finds there that are not
 * disposed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fog.Application.Settings;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Prefixes of the element names of the project, each of them for one element; an empty
    /// prefix leaves the element's own prefix in force.
    /// </summary>
    internal class He7PrefixSettings : FogSettings, IHe7PrefixSettings
    {
        /// <summary>
        /// Text boxes of the page, keyed by property name; CreateControl fills them and Apply reads
        /// them.
        /// </summary>
        private readonly Dictionary<string, TextBox> m_textBoxes = new Dictionary<string, TextBox>();

        public He7PrefixSettings(IFogProject project)
            : base(project.ConfigurationManager.Extension)
        {
            Name = "Prefixes";
        }

        public override string DisplayName => Resources.PREFIX;

        [UserSettingDescriptionProperty]
        public string ManholePrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string PipePrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string ExternalAreaPrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string CatchmentPrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string BuildingPrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string RoadPrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string GreenPrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string WaterPrefix { get; set; }

        [UserSettingDescriptionProperty]
        public string PointFlowSourcePrefix { get; set; }

        /// <summary>
        /// The prefix set for the element, or null where none is set.
        /// </summary>
        public string GetPrefixFogElementName(string elementName)
        {
            string prefix;
            switch (elementName)
            {
                case "Manhole": prefix = ManholePrefix; break;
                case "Pipe": prefix = PipePrefix; break;
                // The switch maps element names, not property names: "ExternalAreas" selects
                // ExternalAreaPrefix and "PointSource" selects PointFlowSourcePrefix.
                case "ExternalAreas": prefix = ExternalAreaPrefix; break;
                case "Catchment": prefix = CatchmentPrefix; break;
                case "Building": prefix = BuildingPrefix; break;
                case "Road": prefix = RoadPrefix; break;
                case "Green": prefix = GreenPrefix; break;
                case "Water": prefix = WaterPrefix; break;
                case "PointSource": prefix = PointFlowSourcePrefix; break;
                default: prefix = null; break;
            }
            // An empty string counts as unset. For example, ManholePrefix "" gives null and "MH_"
            // gives "MH_", and an unknown element name such as "Inlet" also gives null.
            return string.IsNullOrEmpty(prefix) ? null : prefix;
        }

        protected override Control CreateControl()
        {
            // Clearing first keeps the boxes of an earlier page out of Apply when the page is
            // built again.
            m_textBoxes.Clear();
            var panel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            foreach (var property in PrefixProperties)
            {
                // The cast assumes each marked property is a string, as all nine here are.
                var textBox = new TextBox { Text = (string)property.GetValue(this, null) };
                m_textBoxes[property.Name] = textBox;
                panel.Controls.Add(new Label { Text = property.Name, AutoSize = true });
                panel.Controls.Add(textBox);
            }
            return panel;
        }

        /// <summary>
        /// Takes the prefixes of the page, if it was shown.
        /// </summary>
        public override void Apply()
        {
            base.Apply();
            foreach (var property in PrefixProperties)
            {
                TextBox textBox;
                // A property without a box, or whose box is disposed, keeps its value, so calling
                // Apply before the page was shown changes nothing.
                if (m_textBoxes.TryGetValue(property.Name, out textBox) && !textBox.IsDisposed)
                {
                    // An emptied box stores an empty string, which GetPrefixFogElementName treats
                    // as no prefix.
                    property.SetValue(this, textBox.Text, null);
                }
            }
        }

        /// <summary>
        /// This is evaluated anew on each use. GetProperties returns public instance properties
        /// only, and IsDefined with false ignores attributes inherited from overridden members.
        /// </summary>
        private IEnumerable<System.Reflection.PropertyInfo> PrefixProperties =>
            GetType().GetProperties().Where(p => p.IsDefined(typeof(UserSettingDescriptionProperty), false));
    }
}
