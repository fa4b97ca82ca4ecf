/*
 * Wraps one row of the report-diagram table as a typed parameter item, reading and writing its
 * columns by name through the base buffer's Row and SetRowValue.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportDiagrams
{
    using FOG.Interfaces;
    using FOG.Project.SpecificObjects;
    using System.Diagnostics;

    /// <summary>
    /// ParameterSetId maps to the ParameterSet column and ItemName to ContinOutputHE7ID; IsNode
    /// reads a nullable column and returns false when the stored value is null, so a missing flag
    /// counts as not a node.
    /// </summary>
    internal sealed class He7ReportDiagram : He7ParameterBuffer, IHe7ReportDiagram
    {
        /// <inheritdoc/>
        public He7ReportDiagram(IFogRow row) : base(row) { }
        /// <inheritdoc/>
        public He7ReportDiagram(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element) : base(esriRow, element) { }

        /// <inheritdoc/>
        public string ParameterSetId { [DebuggerStepThrough] get => Row.GetRowValue<string>("ParameterSet"); [DebuggerStepThrough] set => SetRowValue("ParameterSet", value, () => ParameterSetId, null); }
        /// <inheritdoc/>
        public string ItemName { [DebuggerStepThrough] get => Row.GetRowValue<string>("ContinOutputHE7ID"); [DebuggerStepThrough] set => SetRowValue("ContinOutputHE7ID", value, () => ItemName, null); }
        /// <inheritdoc/>
        public bool IsNode { [DebuggerStepThrough] get => Row.GetNullableRowValue<bool>("IsNode") ?? false; [DebuggerStepThrough] set => SetRowValue("IsNode", value, () => IsNode); }
    }
}
