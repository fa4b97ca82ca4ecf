/*
 * Holds one project's metadata as named values in an XML file, checked against field descriptions
 * from the configuration manager's table structure. The constructor derives the metadata, .mxd and
 * projection file paths from the project folder, then loads the fields, using default fields when
 * the file yields none. Reads go through GetValue, which turns values outside a field's domain
 * into null. Writes go through SetValue, which applies the same check and reports whether the
 * stored value changed. Update repairs fields against the disk and saves only on a change or when
 * a timestamp is asked for.
 */
using System;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using Properties = FOG.Common.Properties;

namespace FOG.Project
{
	/// <summary>
	/// Class implementing the work with "metadata"(details) about FOG model
	/// </summary>
	public class FogProjectMetadata : IFogProjectMetadata, IFogProjectWorkspaceLocation
	{
		/// <summary>
		/// Both projection files sit directly in the project folder; the constructor joins these
		/// names to the folder's full path.
		/// </summary>
		internal const string DISTANCE_PRJ_FILE_NAME = "distance.prj";
		internal const string MAP_PRJ_FILE_NAME = "map.prj";

		#region Constructors

		/// <exception cref="FOGException"></exception>
		public FogProjectMetadata(string projectPath, IFogConfigurationManager configManager)
		{			
			m_configurationManager = configManager;
			m_metadataTableStructure = m_configurationManager.MetadataTableStructure;
			string metadatafile = FogProjectFileStructureHelper.GetMetadataFileLocation(projectPath, configManager);
			// If building any path throws, m_xmlFile is set to null, so XmlFileExists fails below
			// and the file is reported as missing; the other paths then stay null.
			try
			{
				m_xmlFile = new FileInfo(metadatafile);
				//project folder
                DirectoryInfo dir = new DirectoryInfo(projectPath);

                // The .mxd is named after the folder itself, e.g. folder C:\Models\Alpha gives
                // C:\Models\Alpha\Alpha.mxd.
                m_mxdFilePath = Path.Combine(dir.FullName, dir.Name + ".mxd");
                m_mapProjectionFile = Path.Combine(dir.FullName, MAP_PRJ_FILE_NAME);
                m_distanceProjectionFile = Path.Combine(dir.FullName, DISTANCE_PRJ_FILE_NAME);
			}
			catch
			{
				m_xmlFile = null;
			}

			// Only the missing-file case is caught here; load failures already arrive as
			// FOGException from InitializeFromXml and pass through unchanged.
			try
			{
				InitializeFromXml();
			}
			catch (FileNotFoundException)
			{
				throw new FOGException(String.Format(Properties.Resources.CANT_FIND_FOR_PROJECT, metadatafile, projectPath), null, true);
			}
		}

		/// <exception cref="FOGException"></exception>
		public FogProjectMetadata(string projectPath, string mxdPath, IFogConfigurationManager configManager)
			: this(projectPath, configManager)
		{
			// Runs after the chained constructor has loaded the file, so it only replaces the .mxd
			// path derived from the folder name.
			m_mxdFilePath = mxdPath;
		}
		#endregion

		/// <summary>
		/// Initializes from XML-based metadata.xml
		/// </summary>
		protected void InitializeFromXml()
		{
			// The existence check comes first, so a missing file surfaces as
			// FileNotFoundException, which the constructor rewords, rather than being wrapped as a
			// load error.
			if (!XmlFileExists())
			{
				throw new FileNotFoundException();
			}
			try
			{
				// The deserialized object can be null, and then default fields replace it;
				// OnAfterDeserialize runs on whichever set is in use. Any failure here, including
				// one from the defaults, becomes a FOGException carrying the file path.
				LoadXml();
				InitializeFieldsByDefaultIfRequired();
				m_fields.OnAfterDeserialize();
			}
			catch (Exception e)
			{
                throw new FOGException(Properties.Resources.ERROR_METADATA_LOAD + " '" + m_xmlFile.FullName + "' : " + e.Message, null, true);
			}
		}

		private void InitializeFieldsByDefaultIfRequired()
		{
			// Use default "schema-less" metadata
			if (m_fields == null)
			{
				// New Style metadata.xml (.NET-based)
				m_fields = new FogMetadataFields();
				m_fields.InitializeByDefault();
			}
		}

		#region IFogProjectMetadata implementation
		/// <summary>
		/// Reassigns m_fields from the file, so values set since the last save are discarded.
		/// </summary>
		public void Reload()
		{
			InitializeFromXml();
		}

		

		/// <summary>
		/// Save modified date of metadata file for project folder 
		/// </summary>		
		/// <exception cref="System.Exception">If something is wrong</exception>
		public void SaveLastModifiedNow(bool needUpdateTimeStamp)
		{
			// With a timestamp, Last Modified and Last User are set first so they are written too.
			// The user name falls back from the current user to LastUserName, then to empty. Every
			// failure is rethrown as a plain Exception naming the .mxd path, with the original as
			// inner exception.
			try
			{
				if (needUpdateTimeStamp)
				{
					if (m_configurationManager == null)
					{
						throw new InvalidOperationException("SaveLastModifiedNow can't be executed when m_fields is null");
					}
					SetValue("Last Modified", m_configurationManager.RepositoryDescription.GetTimeString());
					IFogUser user = m_configurationManager.CurrentUser;
					string name = user == null ? m_configurationManager.LastUserName ?? String.Empty : user.UserName;
					SetValue("Last User", name);
				}

				if (m_fields == null)
				{
					throw new InvalidOperationException("SaveLastModifiedNow can't be executed when m_fields is null");
				}
				m_fields.OnBeforeSerialize();
				SaveXml();
			}
			catch (Exception e)
			{
				throw new Exception(Properties.Resources.ERROR_METADATA_SAVE + " \n'" + m_mxdFilePath + "'", e);
			}
		}

		/// <summary>
		/// Gets the type of the engine from metadata XML.
		/// </summary>
		/// <returns>Type of the project.</returns>
		public ProjectTypes GetEngineTypeFromMetadata()
		{
			// A missing engine name, or one outside the engine domain, reads as empty here because
			// GetValue returns null for it.
			return m_configurationManager.GetProjectTypeByEngineName(GetStringValueOrEmpty("Engine"));
		}

		/// <summary>
		/// Gives one value per key, in the table structure's order. Domain fields give the alias of
		/// the stored value, or empty when there is none; other fields give the raw value or null.
		/// Any exception returns null for the whole array.
		/// </summary>
		public object[] GetAllVisibleValues()
		{
			try
			{
				string[] internalKeys = m_metadataTableStructure.GetAllFieldKeys();
				object[] values = new object[internalKeys.Length];
				for (int i = 0; i < internalKeys.Length; i++)
				{
					string key = internalKeys[i];
					IMetadataFieldDescription desc = GetMetadataField(key);
					if (desc.IsDomain)
					{
						values[i] = desc.Domain.GetAliasByValue(GetStringValueOrEmpty(key));
					}
					else
					{
						values[i] = GetValue(key);
					}
				}
				return values;
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// An unknown name is passed to the fields as given, and with no description any non-null
		/// value is kept. Null means missing, rejected or failed: e.g. Version stored as Draft
		/// matches neither Copy nor Master, so it reads as null.
		/// </summary>
		public object GetValue(string internalName)
		{
			try
			{
				string fname = internalName;
				IMetadataFieldDescription desc = GetMetadataField(internalName);
				if (desc != null)
				{
					fname = desc.InternalName;
				}
				object result = m_fields.GetValue(fname);
				if (!IsValueValid(desc, result))
				{
					result = null;
				}
				return result;
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Also true for values the domain rejects, so Update overwrites those as if absent.
		/// </summary>
		public bool IsUndefinedValue(string internalName)
		{
			return GetValue(internalName) == null;
		}

		public string GetStringValueOrEmpty(string internalName)
		{
			object obj = GetValue(internalName);
			if (obj == null)
			{
				return string.Empty;
			}
			return obj.ToString();
		}

		/// <summary>
		/// An unknown or null name returns false and stores nothing, and a rejected value is stored
		/// as null. The result comes from IsDifferentValue before the write, so it is true only
		/// when the stored value changes; Update uses it to decide whether to save.
		/// </summary>
		public bool SetValue(string internalName, object value)
		{
			IMetadataFieldDescription desc = GetMetadataField(internalName);
			if (desc == null)
			{
			    if (internalName != null)
			    {
			        new FOGException(Properties.Resources.ERROR_METADATA_FIND_FIELD + " '" + internalName + "'", null, true);
			    }
			    else
			    {
                    new FOGException(Properties.Resources.ERROR_METADATA_NOT_FIND_FIELD);
			    }
				return false;
			}
			bool updated=false;
			try
			{
				string fname = desc.InternalName;
				if (!IsValueValid(desc, value))
				{
					value = null;
				}
				updated=m_fields.IsDifferentValue(fname, value);
				m_fields.SetValue(fname, value);
			}
			catch (Exception)
			{
				new FOGException(Properties.Resources.ERROR_METADATA_UPDATE+" '" + desc.InternalName + "' \nProject: '"+m_mxdFilePath+"'", null, true);
			}
			return updated;
		}

		private IMetadataFieldDescription GetMetadataField(string internalName)
		{
			return m_metadataTableStructure.GetFieldDescription(internalName);
		}

		/// <summary>
		/// Loads the Database definition(domain) associated with the given attribute
		/// </summary>
		/// <param name="internalName">metaData attribute to return the Domain for</param>
		/// <returns>Domain</returns>
		public IMetadataDomainDescription GetDomain(string internalName)
		{
			return GetMetadataField(internalName).Domain;
		}

		/// <summary>
		/// Takes the first entry in domain order, or empty for an empty domain; with
		/// MetadataTableStructure, Version yields Copy.
		/// </summary>
		private string GetFirstDomainValue(string metadataFieldName)
		{
			foreach (IMetadataDomainEntry entry in GetMetadataField(metadataFieldName).Domain)
			{
				return entry.Value;
			}
			return String.Empty;
		}

		/// <summary>
		/// Update the given meta-data object, by uppdating the following values to their new values:
		/// - Model (Folder) Name
		/// - Model path
		/// - Computation path
		/// - Raster dataset workspace path
		/// - Raster dataset name
		/// ... and no other values
		/// </summary>
		/// <param name="updateTimestamp">Indicates whether the metadata-timestamp should be updated</param>
		/// <returns>Success value</returns>
		public bool Update(bool updateTimestamp)
		{
			// Each repair has its own try, so one failure does not stop the rest. Folder name and
			// .mxd path are always written, while Version, Build, Database version and Project ID
			// are filled only when undefined.
			try
			{
				// Module path
				DirectoryInfo dir = m_xmlFile.Directory;
				bool metaChanged = false;
				try
				{
					metaChanged|=SetValue("Model (Folder) Name", dir.Name);
				}
				catch (Exception) { }

				// Model path 
				try
				{
					metaChanged|=SetValue("Model Path", m_mxdFilePath);
				}
				catch (Exception) { }

				// Version
				try
				{
					if (IsUndefinedValue("Version"))
						metaChanged|= SetValue("Version", GetFirstDomainValue("Version"));
				}
				catch (Exception) { }

				// Build
				try
				{
					if (IsUndefinedValue("Build"))
						metaChanged|= SetValue("Build", m_configurationManager.FogApplicationVersion);
				}
				catch (Exception) { }

				// Database version
				try
				{
					if (IsUndefinedValue("Database version"))
						metaChanged|= SetValue("Database version", 0);
				}
				catch (Exception) { }

				// Project ID
				try
				{
					if (IsUndefinedValue("Project ID"))
						metaChanged|= SetValue("Project ID", Guid.NewGuid().ToString());
				}
				catch (Exception) { }

				// computationDir stays null when the stored path is missing or empty, or when the
				// check throws; the consistency check then decides whether Computation Path is
				// cleared.
				DirectoryInfo computationDir = null;
				var ws = new FogWorkspaceFileSystem(m_configurationManager);
				try
				{
					if (Directory.Exists(ComputationPath))
					{
						computationDir = new DirectoryInfo(ComputationPath);
					}
				}
				catch { }
				if (!ws.IsComputationFolderConsistent(computationDir))
				{
					metaChanged |= SetValue("Computation Path", string.Empty);
				}
				IRasterDataset dataset = null;
				IRasterWorkspace rws = null;
				IRasterWorkspaceEx rwEx = null;
				// If GetRasterDataset throws, neither workspace is opened, so both raster fields
				// are cleared below. The geodatabase attempt runs only when the file-based open
				// returns null.
				try
				{
					dataset = GdbUtils.GetRasterDataset(this.RasterDatasetWorkspacePath, this.RasterDatasetName);
					rws = GdbUtils.OpenRasterWorkspace(this.RasterDatasetWorkspacePath, false);
					if (rws == null)
					{
						// try to open as GDB
						rwEx = GdbUtils.OpenGeodatabaseBasedRaterWorkspace(this.RasterDatasetWorkspacePath);
					}
				}
				catch { }
				if (dataset == null)
				{
					metaChanged |= SetValue("Raster dataset name", string.Empty);
				}
				if (rws == null && rwEx == null)
				{
					metaChanged |= SetValue("Raster dataset workspace path", string.Empty);
				}

				// Save metadata file only when change has been done
				// or we really want to update the timestamp.
				if (metaChanged | updateTimestamp)
				{
					SaveLastModifiedNow(updateTimestamp);
				}
				return true;
			}
			catch (Exception)
			{
			}
			// Returns false only when a step outside the inner guards throws, such as reading the
			// directory or saving.
			return false;
		}

		/// <summary>
		/// Copies the values for a selection of metadata keys from the given IFogProjectMetadata
		/// </summary>
		/// <param name="metadata">instance to copy the metadata-values from</param>
		/// <returns>successflag</returns>
		public bool CopyValues(IFogProjectMetadata metadata)
		{
			// Each value passes the source's GetValue and then this object's domain check. A save
			// with a new timestamp always follows, and its exception propagates rather than
			// returning false.
			string[] fieldsToCopy = m_metadataTableStructure.GetFieldKeysToCopy();
			foreach (string fieldName in fieldsToCopy)
			{
				SetValue(fieldName, metadata.GetValue(fieldName));
			}
			SaveLastModifiedNow(true);
			return true;
		}

		/// <summary>
		/// Like the other read accessors below, returns empty rather than null when the field is
		/// missing or rejected.
		/// </summary>
		public string ModelName
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.NAME);
			}
		}

		public string Prefix
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.PREFIX);
			}
		}
		public string RasterDatasetWorkspacePath
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.RASTER_DATASET_WORKSPACE_PATH);
			}
		}
		public string RasterDatasetName
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.RASTER_DATASET_NAME);
			}
		}
		public string ComputationPath
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.COMPUTATION_PATH);
			}
		}
		public string ProjectGuid
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.PROJECT_ID);
			}
		}

		public string Version
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.VERSION);
			}
		}

       

		/// <summary>
		/// Reads and writes the Build field; the setter changes memory only until the next save.
		/// </summary>
		public string ProjectVersion
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.FOG_VERSION);
			}
			set
			{
				SetValue(ProjectMetadataNames.FOG_VERSION, value);
			}
		}

        /// <summary>
        /// Setting null clears the field, since SetValue stores null for any value IsValueValid
        /// rejects.
        /// </summary>
        public int? ProjectDatabaseVersion
        {
            get
            {
                var version = GetValue(ProjectMetadataNames.DATABASE_VERSION);
                return FogValuesConverter.ToNullableInteger(version);
            }
            set
            {
                SetValue(ProjectMetadataNames.DATABASE_VERSION, value);
            }
        }

		public string LastModified
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.LAST_MODIFIED);
			}
		}


        /// <summary>
        /// Gets last user who was worked with model
        /// </summary>
        public string LastUser
        {
            get
            {
                return GetStringValueOrEmpty(ProjectMetadataNames.LAST_USER);
            }
        }
	    

		public string Language
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.LANGUAGE);
			}
		}

		/// <summary>
		/// Parsed from the stored text: e.g. 4326 reads back as 4326, while empty or non-numeric
		/// text gives -1.
		/// </summary>
		public int MapSpatialReferenceCode
		{
			get
			{
				int result = -1;
				try
				{
					string value = GetStringValueOrEmpty(ProjectMetadataNames.MAP_SPATIAL_REFERENCE_CODE);
					if (value == null || !Int32.TryParse(value, out result))
					{
						result = -1;
					}
				}
				catch (Exception e)
				{
					new FOGException("Unable to get map spatial reference code from metadata.xml", e, false);
				}
				return result;
			}
			set
			{
				SetValue(ProjectMetadataNames.MAP_SPATIAL_REFERENCE_CODE, value);
			}
		}

		/// <summary>
		/// Prefers map.prj and falls back to the stored code when the file is absent or yields
		/// null; a code of -1 leaves the result null.
		/// </summary>
		public ISpatialReference MapSpatialReference
		{
			get
			{
				ISpatialReference prj = null;
				ISpatialReferenceFactory2 factory=null;
				try
				{
					factory = GeometryUtils.GetSpatialReferenceFactory() as ISpatialReferenceFactory2;

					if (FileSystemContext.Default.FileExists(this.m_mapProjectionFile))
					{
						prj = factory.CreateESRISpatialReferenceFromPRJFile(this.m_mapProjectionFile);
					}
				}
				finally
				{
					CommonUtils.ReleaseComObject(factory);
				}

				if (prj == null)
				{
					int code = this.MapSpatialReferenceCode;
					if (code > -1)
					{
						prj = GeometryUtils.CreateSpatialReference(code);
					}
				}
				return prj;
			}
			// Writes map.prj before the code, so a failed export leaves the code unchanged; the
			// code reaches the XML only on a later save.
			set
			{
				ISpatialReferenceFactory2 factory = null;
				try
				{
					factory = GeometryUtils.GetSpatialReferenceFactory() as ISpatialReferenceFactory2;
					factory.ExportESRISpatialReferenceToPRJFile(this.m_mapProjectionFile, value);

					this.MapSpatialReferenceCode = value.FactoryCode;
				}
				finally
				{
					CommonUtils.ReleaseComObject(factory);
				}
			}
		}

		/// <summary>
		/// Unlike the map reference, there is no code fallback: without distance.prj the getter
		/// returns null.
		/// </summary>
		public ISpatialReference DistanceSpatialReference
		{
			get
			{
				ISpatialReference prj = null;
				ISpatialReferenceFactory2 factory = null;
				try
				{
					factory = GeometryUtils.GetSpatialReferenceFactory() as ISpatialReferenceFactory2;

					if (FileSystemContext.Default.FileExists(this.m_distanceProjectionFile))
					{
						prj = factory.CreateESRISpatialReferenceFromPRJFile(this.m_distanceProjectionFile);
					}
				}
				finally
				{
					CommonUtils.ReleaseComObject(factory);
				}
				return prj;
			}
			set
			{
				ISpatialReferenceFactory2 factory = null;
				try
				{
					factory = GeometryUtils.GetSpatialReferenceFactory() as ISpatialReferenceFactory2;
					factory.ExportESRISpatialReferenceToPRJFile(this.m_distanceProjectionFile, value);
				}
				finally
				{
					CommonUtils.ReleaseComObject(factory);
				}
			}
		}

		/// <summary>
		/// A bool set here reads back through ToString as True or False, which Boolean.TryParse
		/// accepts; missing or other text reads as false.
		/// </summary>
		public bool Initialized
		{
			get
			{
				bool initialized = false;
				try
				{
					string value = GetStringValueOrEmpty(ProjectMetadataNames.INITIALIZED);
					if (value == null || !Boolean.TryParse(value, out initialized))
					{
						initialized = false;
					}
				}
				catch (Exception e)
				{
					new FOGException("Unable to get 'Initialized' parameter from metadata.xml", e, false);
				}
				return initialized;
			}
			set
			{
				SetValue(ProjectMetadataNames.INITIALIZED, value);
			}
		}
		public string Description
		{
			get
			{
				return GetStringValueOrEmpty("Description");
			}
		}
		public string TimeZoneId
		{
			get
			{
				return GetStringValueOrEmpty(ProjectMetadataNames.TIME_ZONE_ID);
			}
		}
		#endregion

		#region Internal logic

		#region Storage Access

		protected virtual bool XmlFileExists()
		{
			return m_xmlFile != null && m_xmlFile.Exists;
		}

		protected virtual void LoadXml()
		{
			using (var deserializer = new MetadataDeserializer())
			{
				deserializer.Open(m_xmlFile.FullName);
				// The as cast yields null for any other type, and
				// InitializeFieldsByDefaultIfRequired then replaces that with defaults.
				m_fields = deserializer.Deserialize() as IFogMetadataFields;
			}
		}

		protected virtual void SaveXml()
		{
			using (var serializer = new MetadataSerializer())
			{
				serializer.Open(m_xmlFile.FullName, false);
				serializer.Serialize(m_fields);
			}
		}

		private class MetadataSerializer : UsualXmlSerializer
		{
			public MetadataSerializer()
				: base(typeof(FogMetadataFields))
			{
			}

			/// <summary>
			/// Refresh runs before the attributes are read so a stale cached state is not used. XOR
			/// clears the flag only because it was just seen set.
			/// </summary>
			public override void Open(string serializationFilePath, bool append)
			{
				// Unset ReadOnly flag as project can be copied from source CD.
				var info = new FileInfo(serializationFilePath);
				info.Refresh();
				if ((info.Attributes & FileAttributes.ReadOnly) != 0)
				{
					// Reset ReadOnly
					info.Attributes = info.Attributes ^ FileAttributes.ReadOnly;
					info.Refresh();
				}
				base.Open(serializationFilePath, append);
			}
		}

		private class MetadataDeserializer : UsualXmlDeserializer
		{
			public MetadataDeserializer()
				: base(typeof (FogMetadataFields))
			{ }
		}

		#endregion

		#region Validation Support

		/// <summary>
		/// Null is never valid, and without a description or domain any other value is. Domain
		/// values must match an entry exactly, case included. An empty string passes once the
		/// domain has at least one entry.
		/// </summary>
		private bool IsValueValid(IMetadataFieldDescription fieldDescription, object value)
		{
			try
			{
				if (value == null)
				{
					return false;
				}
				if (fieldDescription == null || !fieldDescription.IsDomain)
				{
					// expect all true
					return true;
				}
				string strValue = value.ToString();
				foreach (
					IMetadataDomainEntry f in fieldDescription.Domain.Cast<IMetadataDomainEntry>()
					)
				{
					if (f.Value == strValue || strValue.Length==0)
					{
						return true;
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		#endregion

		#endregion

		#region Private fields

		private readonly IFogConfigurationManager m_configurationManager;
		private readonly IFogMetadataTableStructure m_metadataTableStructure;
		/// <summary>
		/// Not readonly, because Reload replaces it.
		/// </summary>
		private IFogMetadataFields m_fields;
		private readonly FileInfo m_xmlFile;
		private readonly string m_mxdFilePath;
        private readonly string m_mapProjectionFile;
        private readonly string m_distanceProjectionFile;
		#endregion
	}
}
