// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesOleDB (ExcelWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesOleDB
{
    /// <summary>Excel workbooks, their sheets as tables, held in memory.</summary>
    [ProgId("esriDataSourcesOleDB.ExcelWorkspaceFactory")]
    [Guid("30F6F271-852B-4EE8-BD2D-099F51D6B238")]
    public class ExcelWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => ".xls";
        protected override bool IsFolder => false;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriLocalDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "Excel Workbooks" : "Excel Workbook";
    }
}
