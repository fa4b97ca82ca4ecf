/*
 * Rewrites one row buffer during import. When IndependentId is set, it puts the prefix in front of
 * the element's ID field, cuts the result to the field's length, and records the old and new ID in
 * IdSynonyms. Each synonym rule then replaces a field's value with its mapped synonym. IdSynonyms
 * is read by the rules of other managers, and it fills as rows with owned IDs are processed.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.PrefixManagement
{
    public class ElementPrefixManager : IPrefixManager
    {
        private readonly List<SynonymRule> m_synonymRules;

        public ElementPrefixManager(List<SynonymRule> synonymRules)
        {
            IdSynonyms = new FOGStringSynonymDictionary<string>(true);
            m_synonymRules = synonymRules;

        }

        public ElementPrefixManager()
        {
            IdSynonyms = new FOGStringSynonymDictionary<string>(true);
            m_synonymRules = new List<SynonymRule>();
        }

        public virtual void ProcessElement(IFogElement fogElement, IRowBuffer featureBuffer, string prefix)
        {
            // A null or empty prefix leaves the row untouched, including the synonym rules.
            if (string.IsNullOrEmpty(prefix)) return;
            if (IndependentId)
            {
                string currentId = fogElement.GetRowValue<string>(featureBuffer, fogElement.Fields.IDField.InternalName);
                // The length limit comes from the field definition in the buffer, which is found
                // through the ID field's ESRI index.
                int maxIdLength = featureBuffer.Fields.get_Field(fogElement.Fields.IDField.ESRIIndex).Length;

                string prefixedId = prefix + currentId;
                if (prefixedId.Length > maxIdLength)
                {
                    // With the prefix "A_", the ID "12345" and a length of 6, "A_12345" is cut to
                    // "A_1234". As a result, different IDs can end up with the same prefixed
                    // value.
                    prefixedId = prefixedId.Substring(0, maxIdLength);
                }
                
                // The mapping from old to new ID is recorded before the buffer is changed.
                IdSynonyms.Add(currentId, prefixedId);

                fogElement.SetRowValue(featureBuffer, fogElement.Fields.IDField.InternalName, prefixedId);
            }
            foreach (var synonymRule in m_synonymRules)
            {
                var currentFieldValue = fogElement.GetRowValue<string>(featureBuffer, synonymRule.FieldName);
                // A null field value takes the dictionary's default synonym; any other value is
                // looked up.
                string newFieldValue = currentFieldValue == null ? synonymRule.Synonyms.DefaultStringSynonym : synonymRule.Synonyms.GetByTypeSynonym(currentFieldValue);

                // A null or empty mapping keeps the original value.
                if (!string.IsNullOrEmpty(newFieldValue))
                {
                    fogElement.SetRowValue(featureBuffer, synonymRule.FieldName, newFieldValue);
                }                
            }
        }

        public FOGStringSynonymDictionary<string> IdSynonyms { get; private set; }
        public bool IndependentId
        {
            get;
            set;
        }
    }
}
