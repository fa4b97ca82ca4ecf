/*
 * Exception carrying only a message, for failures in managing HE7 results.
 */
using System;

namespace FOG.Project.HystemExtran7.Results
{
    class He7ResultManagementException : Exception
    {
        public He7ResultManagementException( string message )
            : base( message )
        {
        }
    }
}
