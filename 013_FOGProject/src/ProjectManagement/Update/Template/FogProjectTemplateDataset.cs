/*
 * Finds template geodatabases and map documents for a project template through the configuration
 * manager. OpenTemplateWorkspace requires ConfigurationManager to be set. It asks
 * FogProjectTemplateConstructor for the template directory and opens it as a workspace, throwing
 * FogInstallationIsInvalidExcepion when no directory is found. GetPathToDefaultTemplateMapDocument
 * takes the folder holding the default model template geodatabase and returns the first .mxd file
 * in it.
 */
namespace FOG.Project.ProjectManagement.Update.Template
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Linq;

    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;

    using FOG.Common;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using FOG.Project.ProjectManagement.Update.Abstract;
    using FOG.Project.Structure;

    #endregion

    public class FogProjectTemplateDataset : IFogProjectTemplateDataset
    {
        #region Constructors

        /// <summary>
        /// Only the name is required. A null caption falls back to the name, while an empty caption
        /// is kept as it is.
        /// </summary>
        public FogProjectTemplateDataset(String name, String caption)
        {
            #region Argument Check
            
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            
            #endregion

            Name = name;
            Caption = caption ?? name;
        }

        #endregion

        #region IFogProjectTemplateDataset Members

        public IFogConfigurationManager ConfigurationManager { get; set; }

        public String Caption { get; private set; }

        public String Name { get; private set; }

        public IWorkspace OpenTemplateWorkspace(IFogProjectTemplateName templateName)
        {
            #region Argument Check

            if (templateName == null)
            {
                throw new ArgumentNullException("templateName");
            }

            // ConfigurationManager must be assigned before this call, because it is passed on to
            // the template constructor.
            Validate();

            #endregion

            var templateConstructor = new FogProjectTemplateConstructor 
            {
                ConfigurationManager = ConfigurationManager
            };

            var directory = templateConstructor.GetCreateModelTemplate(new FogProjectNewTemplateName(templateName));

            // A null result or a directory that does not exist both fail. The message uses the
            // template's main spatial reference name and this dataset's Name.
            if (directory == null 
                || !FileSystemContext.Default.DirectoryExists(directory.FullName))
            {
                throw new FogInstallationIsInvalidExcepion(String.Format(FOG.Common.Properties.Resources.NO_APPROPRIATE_TEMPLATE_TEMPLATE, templateName.MainSpatialReference.Name, Name));
            }

            return GdbUtils.OpenWorkspaceFromFile(directory.FullName);
        }

        private void Validate()
        {
            if (ConfigurationManager == null)
            {
                throw new InvalidOperationException("ConfigurationManager is not specified");
            }
        }

        public String GetPathToDefaultTemplateMapDocument(IFogProjectDefaultTemplateName templateName)
        {
            var modelTemplateLocation = ConfigurationManager.GetDefaultModelTemplateGdbPath(templateName);
            String pathToTemplateMapDocument;

            if (String.IsNullOrEmpty(modelTemplateLocation))
            {
                // No spatial reference is known at this point, so the name of an unknown
                // coordinate system fills the message.
                ISpatialReference unknownSpatialReference = new UnknownCoordinateSystemClass();
                throw new FogInstallationIsInvalidExcepion(String.Format(FOG.Common.Properties.Resources.NO_APPROPRIATE_TEMPLATE_TEMPLATE, unknownSpatialReference.Name, Name));
            }

            // The folder containing the geodatabase is searched. For example, Templates\Model.gdb
            // becomes Templates.
            modelTemplateLocation = Path.GetDirectoryName(modelTemplateLocation);
            // The first .mxd file returned by FileSystemContext is taken, so with several files
            // the choice follows that listing's order.
            pathToTemplateMapDocument = FileSystemContext.Default.GetFilesFromDirectory(modelTemplateLocation, "*.mxd").FirstOrDefault();

            if (!FileSystemContext.Default.FileExists(pathToTemplateMapDocument))
            {
                throw new FogIncorrectInstallationException(FOG.Common.Properties.Resources.NO_MAP_FOR_DEFAULT_SPATIAL_REFERENCE);
            }

            return pathToTemplateMapDocument;
        }
        #endregion  
    }
}
