/*
 * Holds one option: build geometry only for selected areas.
 */
namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class He7ConnectionGeometryBuilderParameters
    {
        public bool UseSelectedAreasOnly { get; set; }
    }
}
