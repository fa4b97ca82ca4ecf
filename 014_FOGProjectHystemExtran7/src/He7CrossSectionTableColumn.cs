using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Represents data source type of a cross sections table column.
    /// </summary>
    public enum He7CrossSectionTableDataSourceType
    {
        /// <summary>
        /// Value is represented or taken from the first coordinate.
        /// </summary>
        FirstCoordinate = 1,

        /// <summary>
        /// Value is represented or taken from the second coordinate.
        /// </summary>
        SecondCoordinate = 2
    }

    /// <summary>
    /// Exposes properties used to initialize HE7 cross section table column.
    /// </summary>
    public interface IHe7CrossSectionTableColumn : IFogSpecialObjectTableColumn
    {
        /// <summary>
        /// Data source type of the column.
        /// </summary>
        He7CrossSectionTableDataSourceType DataSource { get; }
    }
}
