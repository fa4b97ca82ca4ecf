/*
 * Applies the import prefix across a workspace by routing each row to a manager for its element,
 * created on first use and kept afterwards. Manholes and pipes get their own IDs prefixed, and
 * pipes also map FromManholeID and ToManholeID through the manhole manager's ID synonyms, so both
 * share one dictionary. Other elements get a manager with no rules. Processing is off when the
 * prefix is empty, and AddPrefixForExistingOnly limits it to rows the caller marks as already
 * existing.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;


namespace FOG.Project.DataTransfer.PrefixManagement
{
    public class WorkspacePrefixManager
    {
        private readonly Dictionary<string, ElementPrefixManager> m_prefixManagers = new Dictionary<string, ElementPrefixManager>();

        public WorkspacePrefixManager()
        {
            Prefix = string.Empty;
        }

        /// <summary>
        /// The prefix comes from the options, so a null or empty prefix there leaves the manager
        /// disabled.
        /// </summary>
        public WorkspacePrefixManager(IFogImportOptions importOptions)
        {
            SetImportOptions(importOptions);
        }

        public void SetImportOptions(IFogImportOptions importOptions)
        {
            Prefix = importOptions.Prefix;
            AddPrefixForExistingOnly = importOptions.AddPrefixForExistingOnly;
        }

        public bool Enabled
        {
            get { return !string.IsNullOrEmpty(Prefix); }
        }

        public string Prefix { get; private set; }

        public bool AddPrefixForExistingOnly { get; private set; }
 
        protected ElementPrefixManager ManholePrefixManager
        {
            get { return GetCorrespondingPrefixManager("Manhole"); }
        }

        protected ElementPrefixManager PipePrefixManager
        {
            get { return GetCorrespondingPrefixManager("Pipe"); }
        }

        /// <summary>
        /// Reading this creates the manhole manager if none exists yet, so it always returns a
        /// dictionary.
        /// </summary>
        public FOGStringSynonymDictionary<string> ManholeSynonyms
        {
            get { return ManholePrefixManager.IdSynonyms; }
        }

        public FOGStringSynonymDictionary<string> PipeSynonyms
        {
            get { return PipePrefixManager.IdSynonyms; }
        }

        public void ProcessElement(IFogElement fogElement, IRowBuffer featureBuffer, bool elementExists)
        {
            if (!Enabled) return;
            // When AddPrefixForExistingOnly is false, every row is processed; when it is true,
            // only rows with elementExists set are processed.
            if (!AddPrefixForExistingOnly || elementExists)
            {
                ElementPrefixManager currentManager = GetCorrespondingPrefixManager(fogElement.InternalName);
                currentManager.ProcessElement(fogElement, featureBuffer, Prefix);
            }
        }

        protected ElementPrefixManager GetCorrespondingPrefixManager(string fogElementName)
        {
            // Managers are created lazily and cached under the element's internal name, so each
            // element keeps one IdSynonyms across all its rows.
            if (!m_prefixManagers.ContainsKey(fogElementName))
            {
                var newManager = CreateCorrespondingPrefixManager(fogElementName);
                m_prefixManagers.Add(fogElementName, newManager);
                return newManager;
            }
            return m_prefixManagers[fogElementName];
        }

        /// <summary>
        /// This method is virtual, so subclasses can return other managers. Element names that are
        /// not matched get a manager with no rules and no ID prefixing.
        /// </summary>
        protected virtual ElementPrefixManager CreateCorrespondingPrefixManager(string fogElementName)
        {
            if (fogElementName == "Manhole")
            {
                return new ElementPrefixManager
                {
                   IndependentId = true
                };
            }
            if (fogElementName == "Pipe")
            {
                // Both rules hold the manhole manager's IdSynonyms instance itself, so manhole IDs
                // recorded later are still visible to the pipe rules.
                var prefixManager = new ElementPrefixManager(new List<SynonymRule>
                {
                    new SynonymRule("FromManholeID", ManholeSynonyms),
                    new SynonymRule("ToManholeID", ManholeSynonyms)
                });
                prefixManager.IndependentId = true;
                return prefixManager;
            }
            return new ElementPrefixManager();
        }
    }
}
