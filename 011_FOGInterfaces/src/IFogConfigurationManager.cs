using ESRI.ArcGIS.Framework;
using System.Collections.Generic;
using System.Globalization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Central configuration: template paths, project types, licensing checks and the current
    /// document path.
    /// </summary>
    public interface IFogConfigurationManager : IFogUserRepository
    {
        /// <summary>
        /// Hosting ArcMap application.
        /// </summary>
        IApplication Application { get; }
        /// <summary>
        /// Extension that owns this configuration.
        /// </summary>
        IBelnoTra Extension { get; }

        /// <summary>
        /// Properties that apply to all projects.
        /// </summary>
        IFOGGlobalProperies GlobalProperties { get; }

        /// <summary>
        /// Describes the repository in a culture-independent way.
        /// </summary>
        IFogInvariantRepositoryDescription RepositoryDescription { get; }

        /// <summary>
        /// The program version. Passed by Extension object.
        /// </summary>
        string FogApplicationVersion { get; }
        
        /// <summary>
        /// The path to ArcMap template file for Untitled namp.
        /// </summary>
        string UntitledMxdFilePath { get; }


        /// <summary>
        /// Gets the full local file path to template cdb for the given project type.
        /// </summary>
        string GetTemplateDirectoryName(ProjectTypes projectType);

        /// <summary>
        /// Layout of the project metadata table.
        /// </summary>
        IFogMetadataTableStructure MetadataTableStructure { get; }


        /// <summary>
        /// Reads config from local xml file. 
        /// This invokes the update from server data to local data.
        /// </summary>
        void LoadXmlConfiguration();

        /// <summary>
        /// Saves all configuration data to the user repository.
        /// </summary>
        void UpdateXmlConfiguration();

        /// <summary>
        /// Forces the system to treat the current document name as Untitled.
        /// Affects the result of <see cref="IFogProject.IsMxdSaved"/>.
        /// </summary>
        bool ShowUntitledMxd(bool justNewButton);


        /// <summary>
        /// The path of current ArcMap document.
        /// Must be set when either new project is opened from the blank map or ArcMap document is opened.
        /// </summary>
        string CurrentMxdFile { get; set; }

        /// <summary>
        /// Gets default spatial reference code (EPSG-code) for a given project type.
        /// </summary>
        int GetDefaultSpatialReferenceCode(ProjectTypes projectType);

        /// <summary>
        /// Gets default full path to the template GDB.
        /// </summary>
        string GetDefaultModelTemplateGdbPath(IFogProjectDefaultTemplateName defaultTemplateName);
        
        /// <summary>
        /// Gets default full path to the template GDB.
        /// </summary>
        string GetDefaultSiteTemplateGdbPath(IFogProjectDefaultTemplateName templateName);
        
        /// <summary>
        /// Gets full path to the template GDB.
        /// </summary>
        string GetModelTemplateGdbPath(IFogProjectTemplateName templateName);

        /// <summary>
        /// Gets full path to the template GDB.
        /// </summary>
        string GetSiteTemplateGdbPath(IFogProjectTemplateName templateName);

        /// <summary>
        /// Gets the full path of the NEW model type template.
        /// </summary>
        string GetNewModelTemplatePath(IFogProjectTemplateName templateName);
        /// <summary>
        /// Gets the full path of the NEW model type template.
        /// </summary>
        string GetNewSiteTemplatePath(IFogProjectTemplateName templateName);
        
        /// <summary>
        /// Gets the full path of the model type template.
        /// </summary>
        string GetNewModelTemplateRootDirectoryPath(IFogProjectTemplateName templateName);

        /// <summary>
        /// Retrieves the list of all model project types that are supported by this program instance.
        /// </summary>
        IEnumerable<ProjectTypes> AvailableProjectTypes { get; }

        /// <summary>
        /// Retrieves the list of all model project types that can be used in the current program instance.
        /// </summary>
        IEnumerable<IFogProjectTypeConfiguration> AvailableProjectTypeConfigurations { get; }
        
        /// <summary>
        /// Gets configuration parameters for a given project type.
        /// </summary>
        IFogProjectTypeConfiguration GetProjectTypeConfiguration(ProjectTypes projectType);

        /// <summary>
        /// Maps a calculation engine name to its project type.
        /// </summary>
        ProjectTypes GetProjectTypeByEngineName(string name);


        /// <summary>
        /// Indicates if a project is available for operation.
        /// Non-available project cannot be used.
        /// </summary>
        bool IsProjectAvailable(ProjectTypes projectType);


        /// <summary>
        /// Checks if the user has a license to use a project with a given type.
        /// 
        /// Note that it's not sufficient to have a poject type in <see cref="AvailableProjectTypes"/> list to pass
        /// this check and be able to actually work with a given project type.
        /// </summary>
        bool IsProjectLicensed(ProjectTypes projectType);

        /// <summary>
        /// The language of templates that are currently used in the system.
        /// This value is changed when any language of project is changed.
        /// </summary>
        CultureInfo CurrentTemplateLanguage { get; }

        /// <summary>
        /// Checks if the user has a license to use a specified engine language.
        /// </summary>
        bool IsLanguageLicensed(CultureInfo language);

        /// <summary>
        /// Creates the object corresponding to a  project type.
        /// </summary>
        IFogProject CreateProjectObject(ProjectTypes projectType, string projectPath, IFogProjectMetadata metadata);

        /// <summary>
        ///Gets the path of HTML resources.
        /// </summary>
        string ApplicationDataPath { get; }
        
        /// <summary>
        /// Retrieves a "New" template language for the application.
        /// </summary>
        CultureInfo DefaultTemplateLanguage { get; }

        /// <summary>
        /// Retrieves an "Old" template language for the application.
        /// </summary>
        CultureInfo LegacyTemplateLanguage { get; }
    }
}
