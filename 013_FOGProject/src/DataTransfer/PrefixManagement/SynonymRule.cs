/*
 * Binds a field name to the synonym dictionary that ElementPrefixManager uses to replace that
 * field's values in each processed row.
 */
using FOG.Common;

namespace FOG.Project.DataTransfer.PrefixManagement
{
    public class SynonymRule
    {
        public string FieldName { get; set; }

        public FOGStringSynonymDictionary<string> Synonyms { get; set; }

        public SynonymRule(string fieldName, FOGStringSynonymDictionary<string> synonyms)
        {
            FieldName = fieldName;
            Synonyms = synonyms;
        }
    }
}
