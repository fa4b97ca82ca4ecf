/*
 * String column whose parser returns the cell text unchanged, so parsing never fails. Through the
 * lookup interface it can also carry an IFogTableColumnLookup.
 */
namespace FOG.Project.GUI.DataGrid
{
    using global::FOG.Interfaces;

    public class FogSpecialObjectTableStringColumn : FogSpecialObjectTableColumn<string>, IFogSpecialObjectTableColumnWithLookup
    {
        public FogSpecialObjectTableStringColumn()
            : this(string.Empty, string.Empty)
        {
        }

        public FogSpecialObjectTableStringColumn(string name, string caption)
            : base(name, caption)
        {
            ParseFunction = (string text) => { return text; };
        }

        public IFogTableColumnLookup Lookup { get; set; }
    }
}
