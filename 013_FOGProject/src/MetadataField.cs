/*
 * Describes the metadata schema: each field has an internal name, a display alias and an optional
 * domain that pairs allowed values with aliases. MetadataTableStructure stays empty until
 * LoadXmlConfiguration registers the fixed field set from constants and resource strings; it reads
 * no file. Lookups by name and by index, and the key lists, all read collections that are filled
 * and cleared together.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using Properties = FOG.Common.Properties;

namespace FOG.Project
{
	/// <summary>
	/// Implements description of a particular metadata field
	/// </summary>
	internal class MetadataFieldDescription : IMetadataFieldDescription
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MetadataFieldDescription(string internalName, string aliasName)
			: this(internalName, aliasName, null)
		{			
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MetadataFieldDescription(string internalName, string aliasName, IMetadataDomainDescription domain)
		{
			InternalName = internalName;
			AliasName = aliasName;
			Domain = domain;
		}
		#region IMetadataFieldDescription implementation

		public string InternalName { get; private set; }

		public string AliasName { get; private set; }

		/// <summary>
		/// FogProjectMetadata checks this to decide whether a value must match the domain and
		/// whether to show its alias.
		/// </summary>
		public bool IsDomain { get { return Domain != null; } }

		public IMetadataDomainDescription Domain { get; private set; }

		#endregion

		/// <summary>
		/// Shows the internal name, not the alias.
		/// </summary>
		public override string ToString()
		{
			return InternalName;
		}


	}

	/// <summary>
	/// Implements the domain description
	/// </summary>
	internal class MetadataDomainDescription : IMetadataDomainDescription
	{
		#region Private fields
		/// <summary>
		/// The list keeps constructor order for enumeration, so the first value given is yielded
		/// first; the dictionary serves lookups by exact value.
		/// </summary>
		private List<IMetadataDomainEntry> m_entries=new List<IMetadataDomainEntry>();
		private Dictionary<string, IMetadataDomainEntry> m_entriesByValue = new Dictionary<string, IMetadataDomainEntry>();
		#endregion

		#region constructor
		/// <summary>
		/// Aliases pair with values by position. Null arrays throw on Length, and a repeated or
		/// null value throws from the dictionary, so values must be distinct.
		/// </summary>
		public MetadataDomainDescription(string[] domainValues, string[] domainAliases)
		{
			if (domainAliases.Length != domainValues.Length)
				throw new System.ArgumentException("Values and aliases must have the same length");
			for (int i = 0; i < domainValues.Length; i++)
			{
				AddDomainEntry(domainValues[i], domainAliases[i]);
			}
		}

		/// <summary>
		/// Adds the value & alias pair
		/// </summary>
		private void AddDomainEntry(string value,string alias)
		{
			MetadataDomainEntry entry=new MetadataDomainEntry(value, alias);
			m_entries.Add(entry);
			m_entriesByValue.Add(entry.Value, entry);
		}
		#endregion

		#region IMetadataDomainDescription implementation

		/// <summary>
		/// Empty for null, empty or unknown values; otherwise the paired alias, e.g. Copy in the
		/// Version domain gives the METADATA_VERSION_TYPE_COPY resource text.
		/// </summary>
		public string GetAliasByValue(string value)
		{
			if (string.IsNullOrEmpty(value) || this[value] == null)
			{
				return string.Empty;
			}
			return this[value].Alias;
		}

		/// <summary>
		/// Returns null for an unknown value; a null key throws from the dictionary lookup.
		/// </summary>
		public IMetadataDomainEntry this[string domainValue]
		{
			get
			{
				IMetadataDomainEntry result;
				m_entriesByValue.TryGetValue(domainValue, out result);
				return result;
			}
		}

		#endregion

		#region IEnumerable<IMetadataDomainEntry> implementation

		/// <summary>
		/// Enumerates in constructor order; FogProjectMetadata takes the first entry to fill an
		/// undefined Version.
		/// </summary>
		public IEnumerator<IMetadataDomainEntry> GetEnumerator()
		{
			return m_entries.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

	}

	/// <summary>
	/// Domain entry
	/// </summary>
	internal class MetadataDomainEntry : IMetadataDomainEntry
	{
		#region constructor
		public MetadataDomainEntry(string value, string alias)
		{
			Value = value;
			Alias = alias;
		}
		#endregion

		#region IMetadataDomainEntry implementation

		public string Value { get; private set; }

		public string Alias { get; private set; }

		#endregion

		#region override object methods

		/// <summary>
		/// The alias, not the value, is the text this entry shows.
		/// </summary>
		public override string ToString()
		{
			return Alias;
		}

		#endregion
	}

	/// <summary>
	/// Holds the field descriptions that FogProjectMetadata uses to validate, display and copy
	/// metadata.
	/// </summary>
	internal class MetadataTableStructure : IFogMetadataTableStructure
	{

		#region Constants
		/// <summary>
		/// server text
		/// </summary>
		public const string SERVER_TEXT = "Server";

		/// <summary>
		/// external text
		/// </summary>
		public const string EXTERNAL_TEXT = "External";

		/// <summary>
		/// my pc text
		/// </summary>
		public const string MY_PC_TEXT = "My PC";

		/// <summary>
		/// master
		/// </summary>
		public const string MASTER_TEXT = "Master";

		/// <summary>
		/// copy
		/// </summary>
		public const string COPY_TEXT = "Copy";

		/// <summary>
		/// Separates the aliases inside a domain resource string, e.g. a|b|c splits into three
		/// aliases.
		/// </summary>
		private const char DOMAIN_SEPARATOR = '|';
		#endregion
		#region constructor
		/// <summary>
		/// Engine names become both values and aliases of the Engine domain, so they must be
		/// distinct once LoadXmlConfiguration runs.
		/// </summary>
		public MetadataTableStructure(string[] availableEngineNames)
		{
			m_availableEngineNames = availableEngineNames;
		}
		#endregion

		#region Private fields
		private readonly string[] m_availableEngineNames;
		/// <summary>
		/// The three collections are filled and cleared together, so a field's index, its
		/// dictionary entry and its key stay in step.
		/// </summary>
		private readonly List<IMetadataFieldDescription> m_fieldsList = new List<IMetadataFieldDescription>();
		private readonly Dictionary<string, IMetadataFieldDescription> m_fieldsDictionary = new Dictionary<string, IMetadataFieldDescription>();
		private readonly List<string> m_internalNames = new List<string>();
		#endregion

		#region IFogMetadataTableStructure implementation

		/// <summary>
		/// Out-of-range indexes, negatives included, return null instead of throwing.
		/// </summary>
		public IMetadataFieldDescription GetFieldDescription(int index)
		{
			if (index <= -1 || index >= m_fieldsList.Count)
			{
				return null;
			}
			return m_fieldsList[index];
		}

		/// <summary>
		/// Names match exactly and case-sensitively; null or unknown names return null.
		/// </summary>
		public IMetadataFieldDescription GetFieldDescription(string fogName)
		{
			IMetadataFieldDescription fieldDesc=null;
			if(fogName!=null)
			m_fieldsDictionary.TryGetValue(fogName, out fieldDesc);
			return fieldDesc;
		}

		/// <summary>
		/// Gets all internal keys for string fields except generated ones
		/// </summary>
		public string[] GetAllFieldKeys()
		{
			// A fresh array on each call, in registration order: Model (Folder) Name first,
			// Language last.
			return m_internalNames.ToArray();
		}

		/// <summary>
		/// Gets field keys, which should be used for project cloning
		/// </summary>
		public string[] GetFieldKeysToCopy()
		{
			// A fixed list, independent of registration. Name, path, Version, Build, Project ID,
			// Engine, Last Modified and Last User are not taken from the source project.
			return new[]{ProjectMetadataNames.PREFIX,
						 ProjectMetadataNames.DESCRIPTION, 
						 ProjectMetadataNames.RASTER_DATASET_WORKSPACE_PATH,
						 ProjectMetadataNames.RASTER_DATASET_NAME,
						 ProjectMetadataNames.COMPUTATION_PATH,
						 ProjectMetadataNames.MAP_SPATIAL_REFERENCE_CODE,
						 ProjectMetadataNames.INITIALIZED,
						 ProjectMetadataNames.LANGUAGE,
                         ProjectMetadataNames.DATABASE_VERSION,
						 ProjectMetadataNames.TIME_ZONE_ID};
		}

		/// <summary>
		/// Gives 18 after LoadXmlConfiguration, one per registered field.
		/// </summary>
		public int FieldsCount
		{
			get
			{
				return m_fieldsList.Count;
			}
		}

		#endregion


		#region Further construction

		public void LoadXmlConfiguration()
		{
			// Clearing first lets repeated calls rebuild the set instead of throwing on duplicate
			// names.
			ClearMetadataFieldRepository();

			// Each domain built here needs its resource string to split into exactly as many
			// aliases as values, e.g. six for the categories, or its constructor throws
			// ArgumentException.
			var availableEnginesDomain=new MetadataDomainDescription(m_availableEngineNames,m_availableEngineNames);
			var categoryDomain=new MetadataDomainDescription(new[] { "Active", "Backup", "Computation", "Draft", "History", "Original" }, Properties.Resources.METADATA_CATEGORIES_DOMAIN.Split(DOMAIN_SEPARATOR));
			var versionDomain = new MetadataDomainDescription(new[] { COPY_TEXT, MASTER_TEXT },new[]{Properties.Resources.METADATA_VERSION_TYPE_COPY,Properties.Resources.METADATA_VERSION_TYPE_MASTER});
			var typeDomain = new MetadataDomainDescription(new[] { "Base", "Scenario" }, Properties.Resources.METADATA_MODEL_TYPE_DOMAIN.Split(DOMAIN_SEPARATOR));
			var scaletonDomain = new MetadataDomainDescription(new[] { "CSO", "Detailed", "Macro", "Micro", "Tunnel", "Strategic", "Network Data", "Trunk", "Other" }, Properties.Resources.METADATA_SCELETON_DOMAIN.Split(DOMAIN_SEPARATOR));
			var networkDomain = new MetadataDomainDescription(new[] { "Sewer", "Water" }, Properties.Resources.METADATA_NETWORK_TYPE_DOMAIN.Split(DOMAIN_SEPARATOR));
			var storeDomain = new MetadataDomainDescription(new[] { MY_PC_TEXT, EXTERNAL_TEXT, SERVER_TEXT }, Properties.Resources.METADATA_STORE_DOMAIN.Split(DOMAIN_SEPARATOR));

			// Registration order fixes indexes and key order. Only Version and Engine get a
			// domain, so only they are validated and shown by alias.
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.NAME, Properties.Resources.METADATA_MODEL_FOLDER_NAME));
            AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.LAST_USER, Properties.Resources.METADATA_LAST_USER));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.VERSION, Properties.Resources.METADATA_VERSION, versionDomain));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.LAST_MODIFIED, Properties.Resources.METADATA_LAST_MODIFIED));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.ENGINE, Properties.Resources.METADATA_ENGINE, availableEnginesDomain));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.MODEL_PATH, Properties.Resources.METADATA_MODEL_PATH));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.COMPUTATION_PATH, Properties.Resources.METADATA_COMPUTATION_PATH));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.PREFIX, Properties.Resources.METADATA_PREFIX));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.FOG_VERSION, Properties.Resources.METADATA_VERSION));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.DATABASE_VERSION, Properties.Resources.METADATA_DATABASE_VERSION));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.DESCRIPTION, Properties.Resources.METADATA_DESCRIPTION));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.TIME_ZONE_ID, Properties.Resources.METADATA_TIME_ZONE));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.PROJECT_ID, Properties.Resources.METADATA_PROJECT_ID));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.MAP_SPATIAL_REFERENCE_CODE, Properties.Resources.METADATA_MAP_SPATIAL_REFERENCE_CODE));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.INITIALIZED, Properties.Resources.METADATA_INITIALIZED));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.RASTER_DATASET_WORKSPACE_PATH, Properties.Resources.METADATA_RASTER_WORKSPACE_PATH));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.RASTER_DATASET_NAME, Properties.Resources.METADATA_RASTER_DATASET_NAME));
			AddMetadataFieldDescription(new MetadataFieldDescription(ProjectMetadataNames.LANGUAGE, Properties.Resources.LANGUAGE));
		}
		private void ClearMetadataFieldRepository()
		{
			m_fieldsDictionary.Clear();
			m_fieldsList.Clear();
			m_internalNames.Clear();
		}
		private void AddMetadataFieldDescription(IMetadataFieldDescription field)
		{
			// The dictionary add comes first, so a duplicate name throws before the list and key
			// list change.
			m_fieldsDictionary.Add(field.InternalName,field);
			m_fieldsList.Add(field);
			m_internalNames.Add(field.InternalName);
		}
		#endregion

	}
}
