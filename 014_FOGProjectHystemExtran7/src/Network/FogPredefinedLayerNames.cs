/*
 * Layer names as constants, each set to the element name of the objects the layer shows.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Network
{
    /// <summary>
    /// Internal names of the model's layers that the network tools look up by name.
    /// </summary>
    internal static class FogPredefinedLayerNames
    {
        /// <summary>
        /// MANHOLE, PIPE and CATCHMENT come from the same constants as FogElementName.Manhole, Pipe
        /// and Catchment, so they hold equal values.
        /// </summary>
        public const string MANHOLE = StructureConstants.Manholes.ELEMENT_NAME;
        public const string PIPE = StructureConstants.Pipes.ELEMENT_NAME;
        public const string CATCHMENT = StructureConstants.Catchments.ELEMENT_NAME;
        public const string SANITARY_CATCHMENT = He7StructureConstants.SanitaryCatchments.ELEMENT_NAME;
        public const string BUILDING = He7StructureConstants.Buildings.ELEMENT_NAME;
        public const string ROAD = He7StructureConstants.Roads.ELEMENT_NAME;
        public const string GREEN = He7StructureConstants.Greens.ELEMENT_NAME;
        public const string WATER = He7StructureConstants.Waters.ELEMENT_NAME;
        public const string VIRTUAL_AREA = He7StructureConstants.VirtualAreas.ELEMENT_NAME;
    }
}
