/*
 * Table column of bool values whose cells parse with bool.TryParse rules, so only "true" or
 * "false" in any letter case are accepted.
 */
namespace FOG.Project.GUI.DataGrid
{
    public class FogSpecialObjectTableBooleanColumn : FogSpecialObjectTableColumn<bool>
    {
        public FogSpecialObjectTableBooleanColumn()
            : this(string.Empty, string.Empty)
        {
        }

        public FogSpecialObjectTableBooleanColumn(string name, string caption)
            : base(name, caption)
        {
            ParseFunction = ParseBooleanValues;
        }
    }
}
