/*
 * Builds the fixed set of metadata field descriptions for a project and answers lookups on them by
 * position or by internal name. LoadXmlConfiguration empties three parallel collections, creates
 * value domains (item strings paired with display names from resources), then registers each field
 * in a fixed order. Every field goes through AddMetadataFieldDescription, so the ordered list, the
 * name-keyed dictionary and the name list stay in step. Until LoadXmlConfiguration has run, every
 * lookup returns null and FieldsCount is zero.
 */
using System;
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// The three collections below hold the same fields: the list gives positional order, the
    /// dictionary gives lookup by internal name, and the string list gives the key order handed out
    /// by GetAllFieldKeys.
    /// </summary>
    internal class FOGMetadataTableStructure : IFogMetadataTableStructure
    {
        /// <summary>
        /// These public texts are the item values of the store domain (My PC, External, Server) and
        /// the version domain (Copy, Master), so other code can compare stored values against them.
        /// </summary>
        public const string SERVER_TEXT = "Server";
        public const string EXTERNAL_TEXT = "External";
        public const string MY_PC_TEXT = "My PC";
        public const string MASTER_TEXT = "Master";
        public const string COPY_TEXT = "Copy";
        /// <summary>
        /// Splits one resource string into the display-name array given alongside each domain's
        /// items, so "A|B|C" becomes three strings matched by position to the item array.
        /// </summary>
        private const char DOMAIN_SEPARATOR = '|';

        /// <summary>
        /// The caller's array is kept by reference, not copied, and is later used as both the
        /// values and the display names of the Engine domain.
        /// </summary>
        private string[] m_availableEngineNames;
        private List<IMetadataFieldDescription> m_fieldsList = new List<IMetadataFieldDescription>();
        private Dictionary<string, IMetadataFieldDescription>
            m_fieldsDictionary = new Dictionary<string, IMetadataFieldDescription>();
        private List<string> m_internalNames = new List<string>();

        /// <summary>
        /// Only the engine names are stored here; no fields exist until LoadXmlConfiguration is
        /// called.
        /// </summary>
        public FOGMetadataTableStructure(string[] availableEngineNames)
        {
            m_availableEngineNames = availableEngineNames;
        }

        #region IMetaTableStructure Members

        public IMetadataFieldDescription GetFieldDescription(int index)
        {
            // Out-of-range indices, including negative ones, give null instead of an exception;
            // with 29 fields loaded, index 29 returns null.
            if ((index <= -1) || (index >= m_fieldsList.Count))
                return null;
            return m_fieldsList[index];
        }

        public IMetadataFieldDescription GetFieldDescription(string fogName)
        {
            IMetadataFieldDescription fldDescription = null;
            // The null check is needed because Dictionary.TryGetValue throws on a null key; an
            // unknown name leaves the result null. Matching uses the default case-sensitive string
            // comparer.
            if (fogName != null)
                m_fieldsDictionary.TryGetValue(fogName, out fldDescription);
            return fldDescription;
        }

        public string[] GetAllFieldKeys()
        {
            // ToArray returns a new array in registration order, so callers cannot change the
            // internal list through it.
            return m_internalNames.ToArray();
        }

        public string[] GetFieldKeysToCopy()
        {
            // A new array is built on each call, independent of what is loaded; every name here
            // matches an internal name registered in LoadXmlConfiguration, so renaming a field
            // there means updating this list too.
            string[] result = new string[] { "Base Group", "Scenario Group", "Model Type", "Category", "Skeleton", 
                "Network Type", "Site Store", "Site Catalogue", "Site Sub Catalogue", "Site (Folder) Name", "Computation Store", 
                "Computation Catalogue", "Computation Sub Catalogue", "Computation (Folder) Name", "Prefix", "Description", 
                "Site Path", "Computation Path", "Map Spatial Reference", "Initialized" };
            return result;
        }

        /// <summary>
        /// Valid indices for GetFieldDescription(int) run from 0 to FieldsCount - 1.
        /// </summary>
        public int FieldsCount
        {
            get { return m_fieldsList.Count; }
        }

        public void LoadXmlConfiguration()
        {
            // Clearing first lets the method be called again to rebuild; without it,
            // Dictionary.Add would throw on the first repeated internal name.
            ClearMetadataFieldRepository();

            // The engine domain uses the same strings for stored values and display names.
            MetadataDomainDescription engineDomain = new MetadataDomainDescription(m_availableEngineNames, 
                m_availableEngineNames);
            string[] items = { "Active", "Backup", "Computation", "Draft", "History", "Original" };
            MetadataDomainDescription modelCategoriesDomain = new MetadataDomainDescription(items,
                FOG.Common.Properties.Resources.METADATA_CATEGORIES_DOMAIN.Split(DOMAIN_SEPARATOR));

            string[] items2 = { COPY_TEXT, MASTER_TEXT };
            MetadataDomainDescription versionTypeDomain = new MetadataDomainDescription(items2,
                new string[] { FOG.Common.Properties.Resources.METADATA_VERSION_TYPE_COPY, FOG.Common.Properties.Resources.METADATA_VERSION_TYPE_MASTER });

            string[] items3 = { "Base", "Scenario" };
            MetadataDomainDescription modelTypeDomain = new MetadataDomainDescription(items3,
                FOG.Common.Properties.Resources.METADATA_MODEL_TYPE_DOMAIN.Split(DOMAIN_SEPARATOR));

            string[] items4 = { "CSO", "Detailed", "Macro", "Micro", "Tunnel", "Strategic", "Network Data", "Trunk", "Other" };
            MetadataDomainDescription skeletonDomain = new MetadataDomainDescription(items4,
                FOG.Common.Properties.Resources.METADATA_SCELETON_DOMAIN.Split(DOMAIN_SEPARATOR));

            string[] items5 = { "Sewer", "Water" };
            MetadataDomainDescription networkTypeDomain = new MetadataDomainDescription(items5,
                FOG.Common.Properties.Resources.METADATA_NETWORK_TYPE_DOMAIN.Split(DOMAIN_SEPARATOR));

            // One store domain is built here and shared by both the Site Store and Computation
            // Store fields.
            string[] items6 = { MY_PC_TEXT, EXTERNAL_TEXT, SERVER_TEXT };
            MetadataDomainDescription storeDomain = new MetadataDomainDescription(items6,
                FOG.Common.Properties.Resources.METADATA_STORE_DOMAIN.Split(DOMAIN_SEPARATOR));

            // Registration order fixes each field's index and the order of GetAllFieldKeys; "Model
            // (Folder) Name" is index 0, and "Engine", the seventh field added, is index 6.
            AddMetadataFieldDescription(new MetadataFieldDescription("Model (Folder) Name",
                FOG.Common.Properties.Resources.METADATA_MODEL_FOLDER_NAME));
            AddMetadataFieldDescription(new MetadataFieldDescription("Last User",
                FOG.Common.Properties.Resources.METADATA_LAST_USER));
            AddMetadataFieldDescription(new MetadataFieldDescription("Version",
                FOG.Common.Properties.Resources.METADATA_VERSION, versionTypeDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("Last Modified",
                FOG.Common.Properties.Resources.METADATA_LAST_MODIFIED));
            AddMetadataFieldDescription(new MetadataFieldDescription("Last Upload",
                FOG.Common.Properties.Resources.METADATA_LAST_UPLOAD));
            AddMetadataFieldDescription(new MetadataFieldDescription("Last Download",
                FOG.Common.Properties.Resources.METADATA_LAST_DOWNLOAD));
            AddMetadataFieldDescription(new MetadataFieldDescription("Engine",
                FOG.Common.Properties.Resources.METADATA_ENGINE, engineDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("Base Group",
                FOG.Common.Properties.Resources.METADATA_BASE_GROUP));
            AddMetadataFieldDescription(new MetadataFieldDescription("Scenario Group",
                FOG.Common.Properties.Resources.METADATA_SCENARIO_GROUP));
            AddMetadataFieldDescription(new MetadataFieldDescription("Model Type",
                FOG.Common.Properties.Resources.METADATA_MODEL_TYPE, modelTypeDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("Category",
                FOG.Common.Properties.Resources.METADATA_CATEGORY, modelCategoriesDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("Skeleton",
                FOG.Common.Properties.Resources.METADATA_SKELETON, skeletonDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("Network Type",
                FOG.Common.Properties.Resources.METADATA_NETWORK_TYPE, networkTypeDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("City Catalogue", FOG.Common.Properties.Resources.METADATA_CITY_CATALOGUE));
            AddMetadataFieldDescription(new MetadataFieldDescription("Model Catalogue", FOG.Common.Properties.Resources.METADATA_MODEL_CATALOGUE));
            AddMetadataFieldDescription(new MetadataFieldDescription("Site Store",
                FOG.Common.Properties.Resources.METADATA_SITE_STORE, storeDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("Site Catalogue",
                FOG.Common.Properties.Resources.METADATA_SITE_CATALOGUE));
            AddMetadataFieldDescription(new MetadataFieldDescription("Site Sub Catalogue",
                FOG.Common.Properties.Resources.METADATA_SITE_SUB_CATALOGUE));
            AddMetadataFieldDescription(new MetadataFieldDescription("Site (Folder) Name",
                FOG.Common.Properties.Resources.METADATA_SITE_FOLDER_NAME));
            AddMetadataFieldDescription(new MetadataFieldDescription("Computation Store",
                FOG.Common.Properties.Resources.METADATA_COMPUTATION_STORE, storeDomain));
            AddMetadataFieldDescription(new MetadataFieldDescription("Computation Catalogue",
                FOG.Common.Properties.Resources.METADATA_COMPUTATION_CATALOGUE));
            AddMetadataFieldDescription(new MetadataFieldDescription("Computation Sub Catalogue",
                FOG.Common.Properties.Resources.METADATA_COMPUTATION_SUB_CATALOGUE));
            AddMetadataFieldDescription(new MetadataFieldDescription("Computation (Folder) Name",
                FOG.Common.Properties.Resources.METADATA_COMPUTATION_FOLDER_NAME));
            AddMetadataFieldDescription(new MetadataFieldDescription("Model Path",
                FOG.Common.Properties.Resources.METADATA_MODEL_PATH));
            AddMetadataFieldDescription(new MetadataFieldDescription("Site Path",
                FOG.Common.Properties.Resources.METADATA_SITE_PATH));
            AddMetadataFieldDescription(new MetadataFieldDescription("Computation Path",
                FOG.Common.Properties.Resources.METADATA_COMPUTATION_PATH));
            AddMetadataFieldDescription(new MetadataFieldDescription("Prefix",
                FOG.Common.Properties.Resources.METADATA_PREFIX));
            AddMetadataFieldDescription(new MetadataFieldDescription("Build",
                FOG.Common.Properties.Resources.METADATA_VERSION));
            AddMetadataFieldDescription(new MetadataFieldDescription("Description",
                FOG.Common.Properties.Resources.METADATA_DESCRIPTION));
            AddMetadataFieldDescription(new MetadataFieldDescription("Project ID",
                FOG.Common.Properties.Resources.METADATA_PROJECT_ID));

            AddMetadataFieldDescription(new MetadataFieldDescription("Map Spatial Reference",
                FOG.Common.Properties.Resources.METADATA_MAP_SPATIAL_REFERENCE_CODE));
            AddMetadataFieldDescription(new MetadataFieldDescription("Initialized",
                FOG.Common.Properties.Resources.METADATA_INITIALIZED));
        }

        #endregion

        /// <summary>
        /// All three collections are cleared together so their counts and order stay aligned.
        /// </summary>
        private void ClearMetadataFieldRepository()
        {
            m_fieldsDictionary.Clear();
            m_fieldsList.Clear();
            m_internalNames.Clear();
        }

        /// <summary>
        /// Dictionary.Add runs first and throws ArgumentException on a duplicate internal name
        /// before the list or name list are touched, so the three stay consistent; the exception
        /// ends LoadXmlConfiguration, keeping only the fields already added.
        /// </summary>
        private void AddMetadataFieldDescription(IMetadataFieldDescription field)
        {
            m_fieldsDictionary.Add(field.InternalName, field);
            m_fieldsList.Add(field);
            m_internalNames.Add(field.InternalName);
        }
    }
}
