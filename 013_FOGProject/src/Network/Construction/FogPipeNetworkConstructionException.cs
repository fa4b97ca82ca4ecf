/*
 * Exception type whose only constructor forwards a message and inner exception to FOGException.
 */
using FOG.Common;
using System;

namespace FOG.Project.Network.Construction
{
    public class FogPipeNetworkConstructionException : FOGException
    {
        public FogPipeNetworkConstructionException(string message, Exception ex) 
            : base(message, ex)
        {
        }
    }
}
