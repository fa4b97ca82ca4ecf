/*
 * Wraps an IFogStructure, which must be assigned to Structure before any delete or reset call. It
 * gives the smart importer a few structure-specific operations: classifying a pipe-like feature by
 * its element name, removing old special structures and controllers by ID, naming an available
 * source layer for a structure type, and listing pipe fields with their reset values. Every delete
 * goes through DeleteElementOldStructures, which clears the rows of the named element whose ID is
 * in the given set.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
  /// <summary>
  /// Represents the structure adapter (only required methods used from him).
  /// </summary>
  internal sealed class He7StructureAdapterForSmartImporter
  {
    /// <summary>
    /// Gets or sets the fog structure.
    /// </summary>
    /// <value>
    /// The fog structure.
    /// </value>
    public IFogStructure Structure { get; set; }

    /// <summary>
    /// Reads the pipe structure.
    /// </summary>
    /// <param name="fogElement">The fog element.</param>
    /// <param name="featureBuffer">The feature buffer.</param>
    public PipeStructure ReadPipeStructure(IFogElement fogElement, IFeatureBuffer featureBuffer)
    {
      var structure = new PipeStructure();
      // The ID is read from the buffer by the ESRI index of the ID field. The direct cast needs
      // the stored value to be a string or null; any other value throws InvalidCastException.
      structure.Id = (string)GdbUtils.GetRowValue(featureBuffer, fogElement.Fields.IDField.ESRIIndex);
      if (fogElement.InternalName == "Weir")
      {
        structure.Type = HePipeStructureType.Weir;
      }
      else if (fogElement.InternalName == "Orifice")
      {
        structure.Type = HePipeStructureType.Orifice;
      }
      else if (fogElement.InternalName == "Valve")
      {
        structure.Type = HePipeStructureType.Valve;
      }
      else if (fogElement.InternalName == "Throttle")
      {
        structure.Type = HePipeStructureType.Throttle;
      }
      else if (fogElement.InternalName == "Pump")
      {
        structure.Type = HePipeStructureType.Pump;
      }
      else if (fogElement.InternalName == "HController")
      {
        // Both controller elements are classed as plain pipes. An element name that matches none
        // of these branches leaves Type at whatever PipeStructure assigns by default.
        structure.Type = HePipeStructureType.Pipe;
      }
      else if (fogElement.InternalName == "QController")
      {
        structure.Type = HePipeStructureType.Pipe;
      }

      return structure;
    }

    /// <summary>
    /// Deletes the manhole structures.
    /// </summary>
    /// <param name="structuresToDelete">The structures to delete.</param>
    public void DeleteManholeStructures(Dictionary<HeManholeType, HashSet<string>> structuresToDelete)
    {
      // Only the Outlet, Soakaway and Basin keys are handled, each deleted from the element of the
      // same name. Any other manhole type in the dictionary is ignored.
      if (structuresToDelete.TryGetValue(HeManholeType.Outlet, out var ids))
      {
        DeleteElementOldStructures(Structure["Outlet"], ids);
      }
      if (structuresToDelete.TryGetValue(HeManholeType.Soakaway, out ids))
      {
        DeleteElementOldStructures(Structure["Soakaway"], ids);
      }
      if (structuresToDelete.TryGetValue(HeManholeType.Basin, out ids))
      {
        DeleteElementOldStructures(Structure["Basin"], ids);
      }
    }

    /// <summary>
    /// Deletes the pipe structures.
    /// </summary>
    /// <param name="structuresToDelete">The structures to delete.</param>
    public void DeletePipeStructures(Dictionary<HePipeStructureType, HashSet<string>> structuresToDelete)
    {
      // Handles Orifice, Pump, Valve, Weir and Throttle, each deleted from the element of the same
      // name. Other keys, such as Pipe, are ignored, and a key that is present is passed on
      // whatever the size of its set.
      if (structuresToDelete.TryGetValue(HePipeStructureType.Orifice, out var ids))
      {
        DeleteElementOldStructures(Structure["Orifice"], ids);
      }
      if (structuresToDelete.TryGetValue(HePipeStructureType.Pump, out ids))
      {
        DeleteElementOldStructures(Structure["Pump"], ids);
      }
      if (structuresToDelete.TryGetValue(HePipeStructureType.Valve, out ids))
      {
        DeleteElementOldStructures(Structure["Valve"], ids);
      }
      if (structuresToDelete.TryGetValue(HePipeStructureType.Weir, out ids))
      {
        DeleteElementOldStructures(Structure["Weir"], ids);
      }
      if (structuresToDelete.TryGetValue(HePipeStructureType.Throttle, out ids))
      {
        DeleteElementOldStructures(Structure["Throttle"], ids);
      }
    }

    /// <summary>
    /// Deletes the q controllers.
    /// </summary>
    /// <param name="qControllersToDelete">The q controllers to delete.</param>
    public void DeleteQControllers(HashSet<string> qControllersToDelete)
    {
      // An empty set skips the delete, so no query with an empty IN list is built.
      if (qControllersToDelete.Count > 0)
      {
        DeleteElementOldStructures(Structure["QController"], qControllersToDelete);
      }
    }

    /// <summary>
    /// Deletes the h controllers.
    /// </summary>
    /// <param name="hControllersToDelete">The h controllers to delete.</param>
    public void DeleteHControllers(HashSet<string> hControllersToDelete)
    {
      if (hControllersToDelete.Count > 0)
      {
        DeleteElementOldStructures(Structure["HController"], hControllersToDelete);
      }
    }

    /// <summary>
    /// Gets the name of the layer if it exists.
    /// </summary>
    /// <param name="structureType">Type of the structure.</param>
    /// <param name="m_sourceTables">The source tables.</param>
    /// <returns>Name of the layer.</returns>
    public string GetLayerNameIfExists(HePipeStructureType structureType, IDictionary<string, IFogProjectTableImportInfo> m_sourceTables)
    {
      // A name is returned only when the type matches and the source tables have an entry under
      // that element name. For example, Pump with no Pump key falls through to null, and so do
      // Pipe and any other type.
      if (structureType == HePipeStructureType.Orifice && m_sourceTables.ContainsKey("Orifice"))
      {
        return "Orifice";
      }
      if (structureType == HePipeStructureType.Pump && m_sourceTables.ContainsKey("Pump"))
      {
        return "Pump";
      }
      if (structureType == HePipeStructureType.Valve && m_sourceTables.ContainsKey("Valve"))
      {
        return "Valve";
      }
      if (structureType == HePipeStructureType.Weir && m_sourceTables.ContainsKey("Weir"))
      {
        return "Weir";
      }
      if (structureType == HePipeStructureType.Throttle && m_sourceTables.ContainsKey("Throttle"))
      {
        return "Throttle";
      }

      return null;
    }

    /// <summary>
    /// Gets the necessary fields for reset pipe values.
    /// </summary>
    public Dictionary<IFogField, object> GetNecessaryFieldsForResetPipeValues()
    {
      // Both status fields reset to false, and the level, cross-section, type, size and roughness
      // fields reset to null. Each field is looked up by name on the Pipe element of Structure.
      IFogElement pipeElement = Structure["Pipe"];
      return new Dictionary<IFogField, object>
      {
        { pipeElement.Fields["FromStatus"], false },
        { pipeElement.Fields["FromLevel"], null },
        { pipeElement.Fields["ToStatus"], false },
        { pipeElement.Fields["ToLevel"], null },
        { pipeElement.Fields["CrossSectionType"], null },
        { pipeElement.Fields["Type"], null },
        { pipeElement.Fields["Diameter"], null },
        { pipeElement.Fields["Width"], null },
        { pipeElement.Fields["RoughnessType"], null },
        { pipeElement.Fields["Roughness"], null }
      };
    }

    private void DeleteElementOldStructures(IFogElement element, ICollection<string> ids)
    {
      // Builds a filter of the form ID IN (list) on the ESRI name of the element's ID field, using
      // the ids joined by FOGCursor, then clears the matching rows from the element's ESRI table.
      string idsCommaSeparated = FOGCursor.CreateCommaSeparatedList(ids, true);
      IQueryFilter filter = GdbUtils.CreateQueryFilter(
        string.Empty,
        string.Format("{0} IN ({1})", element.Fields.IDField.ESRIName, idsCommaSeparated));
      // The finally block releases the COM filter even when clearing the table throws.
      try
      {
        GdbUtils.ClearTable(element.ESRITable, filter);
      }
      finally
      {
        CommonUtils.ReleaseComObject(filter);
      }
    }
  }
}
