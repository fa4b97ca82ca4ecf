using System.Globalization;
using System.Linq.Expressions;
using ESRI.ArcGIS.Catalog;
using FOG.Common.Utilities;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Provides extension methods for FogProject object
    /// </summary>
    public static class FogProjectExtensions
    {
        /// <summary>
        /// Gets the language for project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        public static CultureInfo GetLanguage(this IFogProject project)
        {
            // A missing or empty language in metadata falls back to the configured legacy template
            // language; an invalid culture name throws.
            CultureInfo projCulture =
                !string.IsNullOrEmpty(project.Metadata.Language)
                    ? new CultureInfo(project.Metadata.Language)
                    : null;

            if (projCulture == null)
            {
                projCulture = project.ConfigurationManager.LegacyTemplateLanguage;
            }

            return projCulture;
        }
    }
}
