/*
 * Finds rows in every element of the strategy whose ID field contains the search text as a
 * substring, so alphanumeric IDs match too. Each method builds a SQL LIKE clause per element,
 * using that workspace's own wildcard character, and passes it to the base Find. The results from
 * all elements are joined into one array. The two variants differ only in upper-casing both the
 * field and the pattern.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network.Find
{
    /// <summary>
    /// Search Strategy that accounts for alphanumeric IDs, that are not just numeric.
    /// </summary>
    public class FindByIdSearchStrategy : FogSearchStrategy
    {
        public FindByIdSearchStrategy(IFogStructure structure, string name, params string[] elementNames)
            : base(structure, elementNames)
        {
            Name = name;
        }

        public override IFogRowName[] FindMatchingCase(string searchPattern)
        {
            var rowNames = new List<IFogRowName>();
            var escapedPattern = EscapeQuotes(searchPattern);

            foreach (var element in Elements)
            {
                // The cast assumes each element's workspace implements ISQLSyntax; otherwise an
                // InvalidCastException is thrown.
                var syntax = (ISQLSyntax)element.Workspace;
                var pattern = syntax.GetSpecialCharacter(esriSQLSpecialCharacters.esriSQL_WildcardManyMatch);
                // For example, with wildcard "%" and input A'1, this gives "<IDField> LIKE
                // '%A''1%'", which matches IDs containing A'1 anywhere.
                var expression = string.Format("{0} LIKE '{1}{2}{1}'", element.Fields.IDField.ESRIName, pattern,
                                               escapedPattern);

                rowNames.AddRange(Find(element, expression));
            }
            return rowNames.ToArray();
        }

        public override IFogRowName[] FindIgnoringCase(string searchPattern)
        {
            var rowNames = new List<IFogRowName>();
            var escapedPattern = EscapeQuotes(searchPattern.ToUpper());

            foreach (var element in Elements)
            {
                var syntax = (ISQLSyntax)element.Workspace;
                var pattern = syntax.GetSpecialCharacter(esriSQLSpecialCharacters.esriSQL_WildcardManyMatch);

                // The workspace's upper-case function wraps the field, so an upper-cased pattern
                // such as '%AB%' also matches ab or Ab.
                var expression = string.Format("{0}({1}) LIKE '{2}{3}{2}'",
                                               syntax.GetFunctionName(esriSQLFunctionName.esriSQL_UCASE),
                                               element.Fields.IDField.ESRIName, pattern, escapedPattern);
                rowNames.AddRange(Find(element, expression));
            }
            return rowNames.ToArray();
        }

        private static string EscapeQuotes(string value)
        {
            // Doubling single quotes keeps the text inside the SQL string literal; a null input
            // returns null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
