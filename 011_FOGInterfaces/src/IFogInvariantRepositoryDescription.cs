/*
 * Supplies the fixed names used in a project repository's layout. These cover the untitled MXD and
 * metadata XML files, template, geodatabase and catalogue folders, and default coordinate system,
 * optional, raster and urban folders. It also names the diary file, user settings locations, the
 * application tasks file and the calibration catalogue.
 */
namespace FOG.Interfaces
{
    public interface IFogInvariantRepositoryDescription
    {
        string UntitledMxdFileName { get; }
        string MetadataXmlFileName { get; }

        string TemplatesFolderName { get; }
        string TemplatesUnknownFolderName { get; }
        string DefaultCoordinateSystemDirectoryName { get; }
        string TemplatesModelFolderName { get; }
        string TemplatesSiteFolderName { get; }
        string GdbModelFolderName { get; }
        string GdbSiteFolderName { get; }
        string ComputationCatalogueFolderName { get; }
        string TimeSeriesCatalogueFolderName { get; }
        string ModelCatalogueFolderName { get; }
        string SiteCatalogueFolderName { get; }
        string DefaultOptionalFolderName { get; }
        string DefaultRasterFolderName { get; }
        string DefaultUrbanFolderName { get; }

        string DiaryTxtFilename { get; }

        string DefaultUserSettingsFolderName { get; }
        string TemplateUserSettingsFileName { get; }
        string ApplicationTasksFileName { get; }

        /// <summary>
        /// The only method among these name properties; the format of the returned time string is
        /// left to implementations.
        /// </summary>
        string GetTimeString();
        string CalibrationCatalogueName { get; }
    
    }
}
