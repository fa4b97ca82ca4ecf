/*
 * Splits the pipes matched by a query into connected subnetworks through an He7 pipe subnetwork
 * factory, then counts the subnetworks that have no outlet. For each subnetwork, the manholes at
 * both ends of its pipes are gathered and passed with the outlet query to He7OutletCountHelper.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Network;

namespace FOG.Project.HystemExtran7.Network
{
    internal sealed class He7SubnetworksDetector : SubnetworksDetector
    {
        public He7SubnetworksDetector (IFogStructure structure)
            : base (structure)
        {
            this.SubnetworkFactory = new He7PipeSubnetworkFactory (this.Structure);
        }

        /// <summary>
        /// Gets the number of connected pipes networks without outlet.
        /// </summary>
        /// <value>
        /// The number of pipe networks without outlet.
        /// </value>
        public int SubnetworksWithoutOutletCount
        {
            get;
            private set;
        }

        public void CalcNumberOfSubnetworks(string pipeQuery, string outletManholesQuery)
        {
            // Reset first so that a call which finds no subnetworks reports zero.
            SubnetworksCountWithIssue = 0;

            var subnetworkSet = this.GetPipeSubnetworkSet(pipeQuery);

	        if (subnetworkSet.Subnetworks.Count > 0)
	        {
				SubnetworksCountWithIssue = subnetworkSet.Subnetworks.Count;
	        }

	        var subnetworksWithoutOutletCount = 0;

            foreach (var subnetwork in subnetworkSet.Subnetworks)
            {
                // From and to manholes are merged into a set, so shared manholes are counted once;
                // for example, pipes A→B and B→C give {A, B, C}.
                var allManholeIds = new HashSet<string>();

                foreach (var pipe in subnetwork.Pipes)
                {
                    allManholeIds.Add(pipe.FromManholeID);
                    allManholeIds.Add(pipe.ToManholeID);
                }

                var numberOfOutlets = He7OutletCountHelper.GetNumberOfOutlets(Structure, allManholeIds.ToArray(), outletManholesQuery);

                // A subnetwork counts as having no outlet when the helper finds fewer than one
                // outlet among its manholes.
                if (numberOfOutlets < 1)
                    subnetworksWithoutOutletCount++;
            }

            this.SubnetworksWithoutOutletCount = subnetworksWithoutOutletCount;
        }
    }
}
