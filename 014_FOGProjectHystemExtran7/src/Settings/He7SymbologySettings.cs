/*
 * Symbology settings node for HE7, registered under the configuration manager's extension, with no
 * editor control of its own.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Settings.Pipes;

namespace FOG.Project.HystemExtran7.Settings
{
    public sealed class He7SymbologySettings : Fog.Application.Settings.FogSettings
    {
        public He7SymbologySettings(IFogProject project) : base(project.ConfigurationManager.Extension)
        {
            Name = "Symbology";
            // The pipe symbology settings are added as the only child node.
            AddSubSettings(new He7PipeSympologySettings(project));
        }

        /// <summary>
        /// The shown label comes from localized resources, while Name stays the fixed key
        /// "Symbology".
        /// </summary>
        public override string DisplayName => Resources.SETTINGS_SYMBOLOGY;

        protected override System.Windows.Forms.Control CreateControl()
        {
            return null;
        }
    }
}
