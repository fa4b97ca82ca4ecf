/*
 * Base class for interpolation workflows; at construction it copies the current project's
 * longitudinal profile dialog commands factory into a settable property that subclasses can
 * replace.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network.Assign;
using log4net;

namespace FOG.Project.Network.Interpolate
{
    public abstract class InterpolationWorkflow : ProfileCommandWorkflow 
    {
        protected InterpolationWorkflow(IFogProject project, ApplicationContext context)
            : base(project, context)
        {
            ProfileDialogCommandsFactory = CurrentProject.LongitudalProfileDialogCommandsFactory;
        }

        public ILongitudalProfileDialogCommandsFactory ProfileDialogCommandsFactory { get; set; }
    }
}
