/*
 * Factory that hands the structure it was built with to each subnetwork it creates, so outlet
 * checks run against the same structure.
 */
using FOG.Interfaces;
using FOG.Project.Network;

namespace FOG.Project.HystemExtran7.Network
{
	internal class He7PipeSubnetworkFactory : PipeSubnetworkFactory
	{
		public He7PipeSubnetworkFactory(IFogStructure structure)
		{
			Structure = structure;
		}

		private IFogStructure Structure { get; }

		public override PipeSubnetwork CreatePipeSubnetwork()
		{
			return new He7PipeSubnetwork(Structure);
		}
	}
}
