using System;
using System.Globalization;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    public class FogProjectDefaultTemplateName : IFogProjectDefaultTemplateName
    {
        /// <summary>
        /// The type is rejected when Undefined, and the language when null.
        /// </summary>
        public FogProjectDefaultTemplateName(ProjectTypes projectType, CultureInfo language)
        {
            if (projectType == ProjectTypes.Unknown)
            {
                throw new ArgumentOutOfRangeException("projectType");
            }
            if (language == null)
            {
                throw new ArgumentNullException("language");
            }
            ProjectType = projectType;
            Language = language;
        }

        /// <summary>
        /// This property encapsulates the type of the project.
        /// </summary>
        public ProjectTypes ProjectType { get; private set; }

        /// <summary>
        /// This property gets the project's language.
        /// </summary>
        public CultureInfo Language { get; private set; }
    }
}
