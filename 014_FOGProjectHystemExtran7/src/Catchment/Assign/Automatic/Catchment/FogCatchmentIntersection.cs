/*
 * Holds one record read from an intersection feature class: a catchment object ID paired with a
 * runoff source object ID.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal class FogCatchmentIntersection
    {
        public int CatchmentOid { get; set; }

        public int RunoffSourceOid { get; set; }
    }
}
