/*
 * Table column of strings that also carries a lookup; its parse function trims the cell text and
 * returns it, or returns the column's default when the text is null, empty or only whitespace.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal class FogCustomPollutantTableStringColumn
        : FogSpecialObjectTableColumnWithDefault<string>,
            IFogSpecialObjectTableColumnWithLookup
    {
        public FogCustomPollutantTableStringColumn(string name, string caption, string defaultValue)
            : base(name, caption, defaultValue)
        {
            ParseFunction = ParseStringValue;
        }

        protected string ParseStringValue(string cellValue)
        {
            if (cellValue != null)
            {
                cellValue = cellValue.Trim();
                // Example: "  A " returns "A", while "   " trims to length 0 and falls through to
                // DefaultValue.
                if (cellValue.Length > 0)
                {
                    return cellValue;
                }
            }
            return DefaultValue;
        }

        /// <summary>
        /// Only stored here; this class neither sets nor reads it.
        /// </summary>
        public IFogTableColumnLookup Lookup { get; set; }
    }
}
