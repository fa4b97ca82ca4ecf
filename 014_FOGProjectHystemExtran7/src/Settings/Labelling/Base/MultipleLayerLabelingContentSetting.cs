/*
 * A settings node named "Content" for an extension, whose shown title comes from the localized
 * SETTINGS_CONTENT resource rather than from its internal name.
 */
using Fog.Application.Settings;
using FOG.Project.HystemExtran7.Properties;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Base
{
    internal class MultipleLayerLabelingContentSetting : FogSettings
    {
        public MultipleLayerLabelingContentSetting(IBelnoTra extension)
            : base(extension)
        {
            Name = "Content";
        }

        public override string DisplayName
        {
            get { return Resources.SETTINGS_CONTENT; }
        }
    }
}
