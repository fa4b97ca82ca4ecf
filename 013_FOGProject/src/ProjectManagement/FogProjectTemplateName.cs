/*
 * Holds the fixed identity of a project template: its project type, main spatial reference and
 * language, each set once in a constructor. The constructors build it from explicit values, by
 * copying another template name, or by pairing a default template name with a spatial reference.
 */
using System;
using System.Globalization;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This class provides generic identification for FOG project templates.
    /// </summary>
    public class FogProjectTemplateName : IFogProjectTemplateName
    {
        public FogProjectTemplateName(ProjectTypes projectType, CultureInfo language, ISpatialReference spatialReference)
        {
            // Arguments are checked in this order, so a call with several bad values reports the
            // spatial reference first.
            if (spatialReference == null)
            {
                throw new ArgumentNullException("spatialReference");
            }
            if (projectType == ProjectTypes.Unknown)
            {
                throw new ArgumentOutOfRangeException("projectType");
            }
            if (language == null)
            {
                throw new ArgumentNullException("language");
            }
            ProjectType = projectType;
            MainSpatialReference = spatialReference;
            Language = language;
        }
        
        /// <summary>
        /// Copies the three values as they are, without the null and Unknown checks of the first
        /// constructor, so whatever the prototype holds is carried over.
        /// </summary>
        public FogProjectTemplateName(IFogProjectTemplateName prototype)
        {
            if (prototype == null)
            {
                throw new ArgumentNullException("prototype");
            }
            ProjectType = prototype.ProjectType;
            MainSpatialReference = prototype.MainSpatialReference;
            Language = prototype.Language;
        }
        /// <summary>
        /// Takes the type and language from the default template name and pairs them with the given
        /// spatial reference, which must not be null.
        /// </summary>
        public FogProjectTemplateName(IFogProjectDefaultTemplateName prototype, ISpatialReference spatialReference)
        {
            if (spatialReference == null)
            {
                throw new ArgumentNullException("spatialReference");
            }
            ProjectType = prototype.ProjectType;
            MainSpatialReference = spatialReference;
            Language = prototype.Language;
        }

        /// <summary>
        /// This property encapsulates the type of the project.
        /// </summary>
        public ProjectTypes ProjectType { get; private set; }

        /// <summary>
        /// This property encapsulates the main spatial reference of the project.
        /// </summary>
        public ISpatialReference MainSpatialReference { get; private set; }

        /// <summary>
        /// This property gets the project's language.
        /// </summary>
        public CultureInfo Language { get; private set; }
    }
}
