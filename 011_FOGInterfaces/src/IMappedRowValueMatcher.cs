/*
 * Returns the source value match for one target index of a geodatabase row buffer.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IMappedRowValueMatcher
    {
        ISourceValueMatch MatchForTarget(IRowBuffer row, int targetIndex);
    }
}
