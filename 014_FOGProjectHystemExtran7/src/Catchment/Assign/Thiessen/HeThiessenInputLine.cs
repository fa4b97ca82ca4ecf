/*
 * Thiessen input line extended with the connection point's ID and sewer type, which the line
 * converter fills in for each single-part line.
 */
using Evdania.Extran.Data.DataObjectsEnums;
using FOG.Project.HystemExtran7.ExportImport;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using global::Thiessen.CoreGeometry;
using global::Thiessen.Definition;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
  public class HeThiessenInputLine : InputLine
  {
    public HeThiessenInputLine(int oid, IEnginePolyline shape) : base(oid, shape)
    {
    }

    public HeSewerType SewerType { get; set; }

    public string Id { get; set; }
  }
}
