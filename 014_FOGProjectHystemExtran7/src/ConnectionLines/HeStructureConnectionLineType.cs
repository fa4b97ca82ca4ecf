/*
 * Connection line type that adds nothing to FogConnectionLineType; its constructor is empty.
 */
using FOG.Project.Catchment.Connection.Line;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    internal class HeStructureConnectionLineType : FogConnectionLineType
    {
        public HeStructureConnectionLineType()
        {
        }        
    }
}
