using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
  /// <summary>
  /// Writer para tratamientos de aguas residuales HE7
  /// </summary>
  internal class He7SewageTreatmentWriter
  {
    /// <summary>
    /// A set, so a node added twice is deleted and queried once.
    /// </summary>
    private readonly System.Collections.Generic.HashSet<string> m_nodeIds = new System.Collections.Generic.HashSet<string>();

    /// <summary>
    /// Agrega un Id de nodo para limpiar datos anteriores.
    /// </summary>
    public void AddNodeId(string name)
    {
      // Callers register each node whose treatments should be replaced.
      m_nodeIds.Add(name);
    }

    /// <summary>
    /// Escribe los tratamientos de aguas residuales.
    /// </summary>
    public void WriteSewageTreatments(IHe7NativeObjectModel model, IFogStructure structure)
    {
      // With no registered nodes, nothing is deleted and the table is left unchanged.
      if (!m_nodeIds.Any())
        return;

      IFogElement element = structure["SewageTreatment"];

      // Borrar datos anteriores
      string whereClause = FogQueryConstructor.IdFieldInList(element, "ManholeId", m_nodeIds);
      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
      element.ESRITable.DeleteSearchedRows(queryFilter);

      // Obtener datos HE7
      var pollutants = model.NativeObjectModel.GetList<Evdania.Extran.Data.DataObjects.AbwasserbehandlungDO>(treatment => m_nodeIds.Contains(treatment.Knoten));

      // Escribir nuevos datos
      using (FOGCursor cursor = FOGCursor.MakeInsertCursor(element.ESRITable, true))
      {
        // One buffer is reused for every insert; each pass overwrites all fields it sets.
        var row = GdbUtils.CreateRowBuffer(element.ESRITable);

        foreach (Evdania.Extran.Data.DataObjects.AbwasserbehandlungDO dataObject in pollutants)
        {
          // Campos básicos
          element.SetRowValue(row, "ManholeId", dataObject.Knoten);
          element.SetRowValue(row, "PollutantId", dataObject.Stoff);
          element.SetRowValue(row, "Name", dataObject.Name);

          // Campos principales HE7
          element.SetRowValue(row, "Type", (int)dataObject.Typ);
          element.SetRowValue(row, "Expression", dataObject.Ausdruck);

          cursor.InsertRow(row);
        }
      }
    }
  }
}
