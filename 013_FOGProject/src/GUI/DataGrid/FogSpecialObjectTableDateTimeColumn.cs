/*
 * DateTime column that parses cells with the current culture first and the invariant culture
 * second. It also carries a CustomFormat string through
 * IFogSpecialObjectTableColumnFormatProvider.
 */
namespace FOG.Project.GUI.DataGrid
{
    using System;

    using global::FOG.Interfaces;

    public class FogSpecialObjectTableDateTimeColumn : FogSpecialObjectTableColumn<DateTime>, IFogSpecialObjectTableColumnFormatProvider
    {
        public FogSpecialObjectTableDateTimeColumn()
            : this(string.Empty, string.Empty)
        {
        }

        public FogSpecialObjectTableDateTimeColumn(string name, string caption)
            : base(name, caption)
        {
            ParseFunction = ParseDateTimeValues;
        }

        public string CustomFormat { get; set; }
    }
}
