/*
 * Finds a template's files on disk from its name, language and spatial reference, and opens its
 * file geodatabase. Every path starts under the common application data folder at
 * ApplicationDescription.ApplicationDataFolderName, then Templates, then the dataset Name, the
 * language name, a spatial reference folder and finally Model. A spatial reference name is swapped
 * for its registered synonym when one exists. Register synonyms and set MapDocument before
 * resolving paths. A missing folder or map file raises FogInstallationIsInvalidExcepion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ConstrainedExecution;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Abstract;

namespace ProjectUpdater.Template
{
  public class ExternalTemplateDataset : IFogProjectTemplateDataset, IFogProjectTemplateSynonims, IFogProjectTemplateDatasetInitialize
  {
    #region Inner data

    private const string TEMPLATES_FOLDER_NAME       = "Templates";
    private const string TEMPLATES_MODEL_FOLDER_NAME = "Model";
    private const string GDB_DATASET_FOLDER          = "Model.gdb";
    /// <summary>
    /// Pairs a spatial reference name with the folder name that stands in for it on disk.
    /// </summary>
    private class SpatialReferenceSynonym
    {
      public SpatialReferenceSynonym(string usualName, string synonim)
      {
        UsualName = usualName;
        FogSynonim = synonim;
      }
      public string UsualName { get; private set; }
      public string FogSynonim { get; private set; }
    }
    private class SpatialReferenceSynonyms : Dictionary<string, SpatialReferenceSynonym>
    {
      /// <summary>
      /// Keys by UsualName, so Dictionary.Add throws ArgumentException if that name is added twice.
      /// </summary>
      public void AddSynonym(SpatialReferenceSynonym synonim) { Add(synonim.UsualName, synonim); }
    }

    #endregion

    public ExternalTemplateDataset(string name, string caption)
    {
      if (name == null)
        throw new ArgumentNullException("name");
      // Set once here, so every lookup through this instance shares the same data subfolder.
      ApplicationDirectorySubpath = ApplicationDescription.ApplicationDataFolderName;
      Name = name;
      // A null caption falls back to the name.
      Caption = caption ?? name;
      SpatialReferenceSynonims = new SpatialReferenceSynonyms();
    }

    public string Caption { get; private set; }
    public string Name { get; private set; }

    SpatialReferenceSynonyms SpatialReferenceSynonims { get; set; }
    public void AddSpatialReferenceSynonim(string usualName, string synonim)
    {
      SpatialReferenceSynonims.AddSynonym(new SpatialReferenceSynonym(usualName, synonim));
    }

    /// <summary>
    /// File name of the map document inside the Model folder; Path.Combine throws if it is still
    /// null when the default map path is requested.
    /// </summary>
    public string MapDocument { get; set; }

    string ApplicationDirectorySubpath { get; set; }

    #region IFogProjectTemplateDataset Members

    public IWorkspace OpenTemplateWorkspace(IFogProjectTemplateName templateName)
    {
      if (templateName == null)
        throw new ArgumentNullException("templateName");
      string fileGdbFullPath = GetSpatialReferenceTemplatePath(templateName);
      // The third format argument is always the literal "FOG", after the spatial reference name
      // and this dataset's Name.
      if (!FileSystemContext.Default.DirectoryExists(fileGdbFullPath))
        throw new FogInstallationIsInvalidExcepion(string.Format(global::ProjectUpdater.Properties.Resources.NO_APPROPRIATE_TEMPLATE_TEMPLATE,
          templateName.MainSpatialReference.Name, this.Name, "FOG"));
      IWorkspace templateData = GdbUtils.OpenWorkspaceFromFile(fileGdbFullPath, WorkspaceType.FileGDB);
      return templateData;
    }

    string GetSpatialReferenceTemplatePath(IFogProjectTemplateName templateName)
    {
      string templateModelDirectoryPath = GetTemplateModelDirectoryPath(templateName);
      return Path.Combine(templateModelDirectoryPath, GDB_DATASET_FOLDER);
    }

    /// <summary>
    /// Always resolves against a WGS 1984 geographic system, whatever spatial reference the project
    /// uses, so only that template folder needs the map document.
    /// </summary>
    public string GetPathToDefaultTemplateMapDocument(IFogProjectDefaultTemplateName defaultTemplateName)
    {
      ISpatialReferenceFactory spatialReferenceFactory = new SpatialReferenceEnvironmentClass();
      ISpatialReference wgs84 = spatialReferenceFactory.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
      FogProjectTemplateName arcGISDefaultTemplateName = new FogProjectTemplateName(defaultTemplateName, wgs84);
      string templateMapDocumentRootPath = GetTemplateModelDirectoryPath(arcGISDefaultTemplateName);
      string defaultTemplateMapDocumentPath = Path.Combine(templateMapDocumentRootPath, MapDocument);
      // Unlike the directory checks, this uses File.Exists directly rather than FileSystemContext.
      if (!File.Exists(defaultTemplateMapDocumentPath))
        throw new FogInstallationIsInvalidExcepion(global::ProjectUpdater.Properties.Resources.NO_MAP_FOR_DEFAULT_SPATIAL_REFERENCE);
      return defaultTemplateMapDocumentPath;
    }

    /// <summary>
    /// For example, Name "Base", language "en" and spatial reference "X" give
    /// &lt;root&gt;\Templates\Base\en\X\Model.
    /// </summary>
    string GetTemplateModelDirectoryPath(IFogProjectTemplateName templateName)
    {
      string allTemplatesRootPath = GetAllTemplatesRootPath();
      string spatialReferenceName = DeriveSpatialReferenceName(templateName.MainSpatialReference);
      string templateFolderPath = Path.Combine(allTemplatesRootPath, Name, templateName.Language.Name, spatialReferenceName);
      string templateDirectoryPath = Path.Combine(templateFolderPath, TEMPLATES_MODEL_FOLDER_NAME);
      return templateDirectoryPath;
    }

    string DeriveSpatialReferenceName(ISpatialReference spatialReference)
    {
      string spatialReferenceName = spatialReference.Name;
      // The lookup uses the dictionary's default, case-sensitive comparer; unmatched names are
      // used unchanged as the folder name.
      if (SpatialReferenceSynonims.ContainsKey(spatialReferenceName))
        spatialReferenceName = SpatialReferenceSynonims[spatialReferenceName].FogSynonim;
      return spatialReferenceName;
    }

    string GetAllTemplatesRootPath()
    { 
      string rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ApplicationDirectorySubpath);

      // Only the application data root is checked here; a missing Templates folder surfaces later,
      // in the caller's own check.
      if (!FileSystemContext.Default.DirectoryExists(rootPath))
        throw new FogInstallationIsInvalidExcepion(global::ProjectUpdater.Properties.Resources.FOG_REGISTRY_IS_INVALID);

      return Path.Combine(rootPath, TEMPLATES_FOLDER_NAME);
    }

    #endregion
  }
}
