using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Interfaces
{
    /// <summary>
    /// All members of this interface refers to public IFogProject's member with the same name.
    /// See IFogProject's description for details.
    /// </summary>
    public interface IFogProject
    {
        #region General
        /// <summary>
        /// Factory that created this project.
        /// </summary>
        IFogProjectFactory Factory { get; }
        string ProjectPath { get; }
        /// <summary>
        /// Path of the map document.
        /// </summary>
        string MxdFilePath { get; }
        string DemoLicenseMessage { get; }
        ProjectTypes ProjectType { get; }
        /// <summary>
        /// Database version of the project.
        /// </summary>
        int DatabaseVersion { get; }

        /// <summary>
        /// Loads the project.
        /// </summary>
        void LoadProject();
       
        /// <summary>
        /// CloseProjectIgnoreEditor closes without regard to editing that is still open.
        /// </summary>
        void CloseProject();

        void CloseProjectIgnoreEditor();
        
        /// <summary>
        /// Deletes the project.
        /// </summary>
        void DeleteProject();
        IFogConfigurationManager ConfigurationManager { get; }
        #endregion
        
        #region Metadata
  
        /// <summary>
        /// Metadata of the project.
        /// </summary>
        IFogProjectMetadata Metadata { get; }

        /// <summary>
        /// Folder of the project's terrain raster, without a trailing separator.
        /// </summary>
        string GetRasterLocationPath();

        #endregion 

        #region Access-Helper
        IFogStructure Structure { get; }

        /// <summary>
        /// Importer for project data.
        /// </summary>
        IFogProjectDataImporter DataTransferer { get; }

        IFogProjectGuiConfiguration GuiConfiguration { get; }

        IFogSettingsManager SettingsManager { get; }

        ILongitudalProfileDialogCommandsFactory LongitudalProfileDialogCommandsFactory { get; }

        #endregion

        /// <summary>
        /// Compares two projects.
        /// </summary>
        bool Equals(IFogProject project);
        
        /// <summary>
        /// Window handle used as owner for dialogs.
        /// </summary>
        IWin32Window OwnerHWnd { get; }

        /// <summary>
        /// Copies a cut of this project into other, using options.
        /// </summary>
        void CutTo(IFogProject other, CutProjectOptions options);

        /// <summary>
        /// Closes windows except the listed dockables.
        /// </summary>
        void CloseAllWindows(UID[] exceptDockables);

        void UpdateProjectUiCulture();

        void Edit(IFogProjectRepository projectRepository);

        /// <summary>
        /// Age of the database relative to the application.
        /// </summary>
        EProjectDatabaseAge RelativeAge { get; }

        IDockableWindowImplementations DockableWindowImplementations { get; }

        #region bindings for application layer tasks

        /// <summary>
        /// Names of file and directory structures within project personal GDB to be copied or eliminated
        /// </summary>
        string[] SubdirectoryNamesToCopy { get;}

        /// <summary>
        /// Returns null if there is no gui factor for field
        /// </summary>
        double? GetGuiFactorForField(IFogElement element, int esriFieldIndex);

        /// <summary>
        /// Decode is the reverse of encode for a list of element names.
        /// </summary>
        string EncodeLongitudinalSectionPath(List<string> elementNames);
        
        List<string> DecodeLongitidinalSectionPathString(string encodedPath);

        #endregion
    }
}
