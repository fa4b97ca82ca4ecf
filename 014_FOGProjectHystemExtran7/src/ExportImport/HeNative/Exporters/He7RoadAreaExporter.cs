/*
 * Exports road areas through the shared real-geometry area exporter, bound to the roads structure
 * element.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;


namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RoadAreaExporter : He7AreaWithRealGeometryExporter
    {
        public He7RoadAreaExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.Roads.ELEMENT_NAME];
        }

        /// <summary>
        /// Every road area gets the Gefaelle type; the parameterSet argument is not used.
        /// </summary>
        protected override EFlaechentyp GetFlaechentyp(string parameterSet)
        {
            return EFlaechentyp.Gefaelle;
        }
    }
}
