/*
 * Serializable exception for an invalid installation, using the message supplied by the caller.
 */
using System;

namespace FOG.Project.ProjectManagement.Update.Abstract
{
    [Serializable]
    public class FogInstallationIsInvalidExcepion : Exception
    {
        public FogInstallationIsInvalidExcepion(string messsage)
            : base(messsage)
        { }
    }
}
