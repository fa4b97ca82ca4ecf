using System.IO;
using System.Net.Mime;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Supplies the geodatabase template folder for a project type, language and spatial reference,
    /// building it from the default template when it is missing.
    /// </summary>
    internal class FogProjectTemplateConstructor
    {
        /// <summary>
        /// This property provides access to the configuration level where you can find expository methods for various kind of paths.
        /// </summary>
        public IFogConfigurationManager ConfigurationManager { get; set; }

        /// <summary>
        /// This method gets the directory where the template geodatabase is stored.
        /// </summary>
        /// <param name="newTemplateName">The name of the template.</param>
        /// <returns>A <see cref="DirectoryInfo"/> object which represents the directory that stores the template geodatabase.</returns>
        public DirectoryInfo GetCreateModelTemplate(IFogProjectNewTemplateName newTemplateName)
        {
            DirectoryInfo modelTemplate = GetSourceModelTemplatePath(newTemplateName);

            // A missing configured path or a folder that does not exist both trigger building a
            // new template.
            if (modelTemplate == null || !FileSystemContext.Default.DirectoryExists(modelTemplate.FullName))
            {
                modelTemplate = MakeNewTemplate(newTemplateName);
                // Returns null instead of throwing when the built template folder still does not
                // exist.
                if (modelTemplate == null || !modelTemplate.Exists)
                {
                    return null;
                }
            }

            return modelTemplate;
        }

        /// <summary>
        /// This method creates a copy of the default template and updates the coordinate system of the model they define.
        /// </summary>
        /// <param name="newTemplateName"></param>
        private DirectoryInfo MakeNewTemplate(IFogProjectNewTemplateName newTemplateName)
        {
            ProjectTypes projectType = newTemplateName.ProjectType;
            ISpatialReference spatialReference = newTemplateName.MainSpatialReference;

            // Projected spatial references may lack usable tolerance settings, so explicit values are applied.
            if(!(spatialReference is IGeographicCoordinateSystem) && newTemplateName.ProjectType == ProjectTypes.HystemExtran7)
            {
                ((ISpatialReferenceTolerance)spatialReference).XYTolerance = 0.001;
                ((ISpatialReferenceResolution)spatialReference).set_XYResolution(false, 0.0001);
            }
            // The default template depends only on project type and language, not on the spatial
            // reference.
            FogProjectDefaultTemplateName defaultTemplateName = new FogProjectDefaultTemplateName(projectType,
                                                                                         newTemplateName.Language);
            DirectoryInfo defaultModelTemplate =
                new DirectoryInfo(ConfigurationManager.GetDefaultModelTemplateGdbPath(defaultTemplateName));

            // Without the shipped default template nothing can be copied, so this is treated as a
            // validation error shown to the user.
            if (!defaultModelTemplate.Exists)
            {
                throw new FogValidationException(string.Format(Resources.CANT_FIND_TEMPLATES, defaultModelTemplate.FullName));
            }
            DirectoryInfo newModelTemplate = GetNewModelTemplatePath(newTemplateName);
            if (!newModelTemplate.Exists)
            {
                newModelTemplate.Create();
            }
            // The copier receives the parent of the default geodatabase folder, so the whole
            // template set beside it is copied.
            FOGTemplateFileCopier modelTemplateCopier = new FOGTemplateFileCopier(ConfigurationManager, defaultModelTemplate.Parent, newModelTemplate,
                                                                                  spatialReference,
                                                                                  ConfigurationManager.GetDefaultSpatialReferenceCode(projectType),
                                                                                  newTemplateName.RecommendedSpatialIndexSize);
            int status = modelTemplateCopier.StartProcess(Resources.COPYING_TEMPLATE);
            // Only -1 is taken as success; any other status is reported as failure to create the
            // template folder.
            if (status != -1)
            {
                var messageFormat = Resources.CAN_T_CREATE_TEMPLATE_DIRECTORY;
                throw new System.Exception(string.Format(messageFormat, newModelTemplate));
            }

            // Falls back to the default template when the configured source path is still missing
            // after copying.
            DirectoryInfo modelTemplate = GetSourceModelTemplatePath(newTemplateName);
            if (modelTemplate == null || !modelTemplate.Exists)
            {
                modelTemplate = defaultModelTemplate;
            }
            return modelTemplate;
        }

        /// <summary>
        /// This method tries to identify the source from where to propagate model template copies.
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        private DirectoryInfo GetSourceModelTemplatePath(IFogProjectTemplateName templateName)
        {
            // An empty or null configured path means there is no source template, and null is
            // returned.
            string sourceTemplateGdbPath = ConfigurationManager.GetModelTemplateGdbPath(templateName);
            if (!string.IsNullOrEmpty(sourceTemplateGdbPath))
            {
                return new DirectoryInfo(sourceTemplateGdbPath);
            }
            return null;
        }

        private DirectoryInfo GetNewModelTemplatePath(IFogProjectTemplateName templateName)
        {
            string newModelTemplatePath = ConfigurationManager.GetNewModelTemplatePath(templateName);
            if (!string.IsNullOrEmpty(newModelTemplatePath))
            {
                return new DirectoryInfo(newModelTemplatePath);
            }
            return null;
        }
    }
}
