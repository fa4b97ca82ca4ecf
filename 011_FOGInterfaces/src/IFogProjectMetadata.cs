/*
 * Project metadata on top of the workspace location: a GUID, prefix, raster and computation paths,
 * time zone, language, versions and spatial references, plus generic access by internal name
 * through GetValue, GetStringValueOrEmpty, SetValue, IsUndefinedValue and GetDomain. Reload,
 * Update, CopyValues and SaveLastModifiedNow act on the whole set.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogProjectMetadata : IFogProjectWorkspaceLocation
    {
        // ProjektId
        string ProjectGuid { get; }

        string Prefix { get; }

        object GetValue(string internalName);

        string GetStringValueOrEmpty(string internalName);

        /// <summary>
        /// This methods is only applicable to internal database structure (like no data exception will be thrown when calling this method outside project core implementation)
        /// </summary>
        /// <param name="internalName"></param>
        bool IsUndefinedValue(string internalName);

        // VOM PLUGIN
        string RasterDatasetWorkspacePath { get; }
        
        string RasterDatasetName { get; }
        
        string ComputationPath { get; }

        string LastModified { get; }
        
        string LastUser { get; }

        bool SetValue(string internalName, object value);

        object[] GetAllVisibleValues();

        IMetadataDomainDescription GetDomain(string internalName);

        void SaveLastModifiedNow(bool needUpdateTimeStamp);

        /// <summary>
        /// The map spatial reference is exposed both as a numeric code and as an object, through
        /// two separate settable members.
        /// </summary>
        int MapSpatialReferenceCode { get; set; }

        ISpatialReference MapSpatialReference { get;set;}

        ISpatialReference DistanceSpatialReference { get; set;}

        ProjectTypes GetEngineTypeFromMetadata();

        bool Initialized { get; set; }
        
        string Description { get; }

        string TimeZoneId { get; }

        string Version { get;}

        string ProjectVersion { get; set;}

        /// <summary>
        /// Nullable, unlike the int DatabaseVersion on the project, so a caller must handle null
        /// here.
        /// </summary>
        int? ProjectDatabaseVersion { get; set;}

        string Language { get;}

        void Reload();

        bool Update(bool updateTimestamp);

        bool CopyValues(IFogProjectMetadata metadata);
    }
}
