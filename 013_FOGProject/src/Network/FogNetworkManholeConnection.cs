/*
 * Records up to two pipe IDs attached to one manhole node and hands them out one at a time, so a
 * walk through the network can take each not-yet-used pipe from a node. An empty string marks a
 * free slot in both pipe properties.
 */
namespace FOG.Project.Network
{
    internal sealed class FogNetworkManholeConnection
    {
        public FogNetworkManholeConnection(string nodeId)
        {
            NodeId = nodeId;
        }

        public string NodeId { get; set; }

        public string FirstPipeId { get; set; }

        public string SecondPipeId { get; set; }

        /// <summary>
        /// The first call fills FirstPipeId; every later call writes SecondPipeId, so a third pipe
        /// replaces the second.
        /// </summary>
        public void ConnectedToPipe(string pipeID)
        {
            if (string.IsNullOrEmpty(FirstPipeId))
            {
                FirstPipeId = pipeID;
                return;
            }

            SecondPipeId = pipeID;
        }

        /// <summary>
        /// Returns the first slot, then the second, clearing each as it is taken; once both are
        /// empty it returns string.Empty.
        /// </summary>
        public string TakeNextConnectedPipeID()
        {
            string takenPipeId = string.Empty;
            
            if (!string.IsNullOrEmpty(FirstPipeId))
            {
                takenPipeId = FirstPipeId;
                FirstPipeId = string.Empty;
            }

            else if (!string.IsNullOrEmpty(SecondPipeId))
            {
                takenPipeId = SecondPipeId;
                SecondPipeId = string.Empty;
            }

            return takenPipeId;
        }

        /// <summary>
        /// Clears only the first slot that matches, checking FirstPipeId before SecondPipeId.
        /// </summary>
        public void RemoveConnectedPipeID(string pipeId)
        {
            if (FirstPipeId == pipeId)
            {
                FirstPipeId = string.Empty;
                return;
            }

            if (SecondPipeId == pipeId)
            {
                SecondPipeId = string.Empty;
            }
        }
    }
}
