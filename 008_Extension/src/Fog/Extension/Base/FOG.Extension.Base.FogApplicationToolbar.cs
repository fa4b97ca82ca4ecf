/*
 * Base class for toolbars whose caption is the application name, a space and the trimmed personal
 * name; for example, " Selection " becomes ApplicationName + " Selection".
 */
using System;

using FOG.Common;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Project.ApplicationManagement;

namespace FOG.Extension.Base
{
    public abstract class FogApplicationToolbar : FogToolbar
    {
        protected string MakeFullToolbarCaption(string personalName)
        {
            return AbstractApplicationDescription.ApplicationName + " " + personalName.Trim();
        }
    }
}
