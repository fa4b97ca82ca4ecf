/*
 * TimeSpan column using the shared parser, so cell text must be in a form TimeSpan.TryParse
 * accepts.
 */
namespace FOG.Project.GUI.DataGrid
{
    using System;

    public class FogSpecialObjectTableTimeSpanColumn : FogSpecialObjectTableColumn<TimeSpan>
    {
        public FogSpecialObjectTableTimeSpanColumn()
            : this(string.Empty, string.Empty)
        {
        }

        public FogSpecialObjectTableTimeSpanColumn(string name, string caption)
            : base(name, caption)
        {
            ParseFunction = ParseTimeSpanValues;
        }
    }
}
