/*
 * Names a dependent field and the master field that governs it. It indexes the given dependency
 * rules by master value, so that a row's master value selects the synonym dictionary to use.
 */
using System.Collections.Generic;
using FOG.Common;

namespace FOG.Project.DataTransfer.PrefixManagement
{
    public class FieldDependentSynonymRule
    {
        public string FieldName { get; set; }

        public string MasterFieldName { get; set; }

        public Dictionary<string, FOGStringSynonymDictionary<string>> Synonyms { get; set; }

        public FieldDependentSynonymRule(string fieldName, string masterFieldName, IEnumerable<DependencyRule> dependencyRules)
        {
            FieldName = fieldName;
            MasterFieldName = masterFieldName;
            Synonyms = new Dictionary<string, FOGStringSynonymDictionary<string>>();
            // Dictionary.Add throws on a duplicate or null master value, so each master value may
            // appear in only one dependency rule.
            foreach (var dependencyRule in dependencyRules) Synonyms.Add(dependencyRule.MasterFieldValue, dependencyRule.Synonyms);
        }
    }
}
