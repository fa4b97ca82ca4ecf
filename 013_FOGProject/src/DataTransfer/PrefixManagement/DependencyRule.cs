/*
 * Pairs one value of a master field with the synonym dictionary to apply to a dependent field when
 * the master field holds that value.
 */
using FOG.Common;

namespace FOG.Project.DataTransfer.PrefixManagement
{
    public class DependencyRule
    {
        public string MasterFieldValue { get; set; }

        public FOGStringSynonymDictionary<string> Synonyms { get; set; }

        public DependencyRule(string masterFieldValue, FOGStringSynonymDictionary<string> synonyms)
        {
            MasterFieldValue = masterFieldValue;
            Synonyms = synonyms;
        }
    }
}
