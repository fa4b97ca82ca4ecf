/*
 * Row filter that accepts every source row. It is the default when no filter is set.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    public class DummySingleRowFilter : IFogSingleRowFilter
    {
        public bool IsCorrectRow(IRow sourceRow)
        {
            return true;
        }
    }
}
