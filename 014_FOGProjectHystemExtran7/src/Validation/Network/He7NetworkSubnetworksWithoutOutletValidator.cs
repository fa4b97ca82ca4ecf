/*
 * Reuses the shared subnetworks validation and supplies an He7SubnetworksDetector, built over this
 * structure, as the detector it asks for.
 */
using FOG.Interfaces;
using FOG.Project.Network;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.Validation.Layers;

namespace FOG.Project.HystemExtran7.Validation.Network
{
    public class He7NetworkSubnetworksWithoutOutletValidator : FogNetworkSubnetworksValidator
    {
        public He7NetworkSubnetworksWithoutOutletValidator(IFogStructure structure)
            : base(structure)
        {
        }

        protected override SubnetworksDetector GetSubnetworkDetector() => new He7SubnetworksDetector(Structure);
    }
}
