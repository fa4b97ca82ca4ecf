/*
 * Extends the element prefix manager with rules whose mapping depends on another field of the same
 * row. After the base prefix and plain synonym steps run, each rule reads the master field and
 * picks the synonym dictionary registered for that value. It then replaces the dependent field
 * with the mapped value when that value is not empty.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.PrefixManagement
{
    public class FieldDependentPrefixManager : ElementPrefixManager
    {
        private List<FieldDependentSynonymRule> m_fieldDependentSynonymRules;

        public FieldDependentPrefixManager(List<SynonymRule> synonymRules, List<FieldDependentSynonymRule> fieldDependentSynonyms) : base(synonymRules)
        {
            m_fieldDependentSynonymRules = fieldDependentSynonyms;
        }

        public override void ProcessElement(IFogElement fogElement, IRowBuffer featureBuffer, string prefix)
        {
            // The base step runs first, so master and dependent fields already rewritten by plain
            // rules are read in their new form. The base returns early on an empty prefix, but the
            // dependent rules below still run.
            base.ProcessElement(fogElement, featureBuffer, prefix);

            foreach (var fieldDependentSynonymRule in m_fieldDependentSynonymRules)
            {
                string rowValue = fogElement.GetRowValue<string>(featureBuffer, fieldDependentSynonymRule.FieldName);
                string masterFieldValue = fogElement.GetRowValue<string>(featureBuffer, fieldDependentSynonymRule.MasterFieldName);
                // A null master value, or one that no rule covers, leaves the field as it is.
                FOGStringSynonymDictionary<string> synonyms;
                if (masterFieldValue == null || !fieldDependentSynonymRule.Synonyms.TryGetValue(masterFieldValue, out synonyms)) continue;
                // If the master field holds "A", the dependent value is mapped through the
                // dictionary registered for "A"; the other values' dictionaries are ignored.
                string newValue = synonyms.GetByTypeSynonym(rowValue);

                if (!string.IsNullOrEmpty(newValue))
                {
                    fogElement.SetRowValue(featureBuffer, fieldDependentSynonymRule.FieldName, newValue);
                }
            }
        }
    }
}
