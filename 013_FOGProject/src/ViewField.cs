/*
 * Pairs a geodatabase table with an integer index, both fixed at construction and read-only
 * afterwards.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    internal sealed class ViewField
    {
        public ViewField(ITable table, int tableIndex)
        {
            this.Table = table;
            this.TableIndex = tableIndex;
        }

        #region Properties

        public int TableIndex { get; private set; }
        public ITable Table { get; private set; }

        #endregion
    }
}
