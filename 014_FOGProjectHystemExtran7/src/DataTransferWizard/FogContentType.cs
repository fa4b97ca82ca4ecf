namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Kind of content a table association imports. The import wizard reads the association's
    /// content type as <see cref="ImportContentType"/> flags, so each kind is the set of dataset
    /// kinds it can be read from; kinds may be combined.
    /// </summary>
    public enum FogContentType
    {
        /// <summary>
        /// Flow data without geometry, e.g. subcatchments.
        /// </summary>
        Flow = (int)ImportContentType.Table,

        /// <summary>
        /// Parameter tables, e.g. ground types and segment classes.
        /// </summary>
        Parameter = (int)ImportContentType.Table,

        /// <summary>
        /// Network nodes and structures: points, links or plain tables.
        /// </summary>
        FlowElement = (int)(ImportContentType.Table | ImportContentType.Points | ImportContentType.Polylines),

        /// <summary>
        /// The pipe system: lines, or tables whose shapes are built from the manholes.
        /// </summary>
        System = (int)(ImportContentType.Table | ImportContentType.Polylines),

        /// <summary>
        /// Runoff areas and other surfaces.
        /// </summary>
        SurfaceRunoff = (int)ImportContentType.Polygons,

        /// <summary>
        /// Treatment objects and inlets.
        /// </summary>
        Treatment = (int)(ImportContentType.Table | ImportContentType.Points),

        /// <summary>
        /// Objects of the assignment model: connection points, breaklines, control sections.
        /// </summary>
        AssignmentModel = (int)(ImportContentType.Table | ImportContentType.Points | ImportContentType.Polylines)
    }
}
