/*
 * Sets up the connection point constructor with the He single and batch constructors and He
 * default parameters.
 */
using FOG.Interfaces;
using FOG.Project.Catchment.Construction;
using FOG.Project.HystemExtran7.Catchment.Construction;

namespace FOG.Project.HystemExtran7.Catchment
{
    public class HeConnectionPointsConstructor : FogConnectionPointsConstructor
    {
        public HeConnectionPointsConstructor()
        {
            SingleConstructor = new HeSingleConnectionPointConstructor();
            // The batch constructor reuses the same single constructor instance.
            BatchConstructor = new HeBatchConnectionPointConstructor {SingleConstructor = SingleConstructor};
        }

        public override IFogConnectionPointConstructionParameters CreateDefaultParameters()
        {
            return new HeConnectionPointConstructionParameters();
        }
    }
}
