using ESRI.ArcGIS.Framework;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Project.Dockables;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile
{
    /// <summary>
    /// Content of the longitudinal profile window for a Hystem-Extran 7 project: the profile
    /// dialog, which is also the window's user data (the profile manager and the level commands
    /// reach it there).
    /// </summary>
    internal class He7LongitudinalProfileDockableImpl : FogDockableWindowImpl
    {
        public He7LongitudinalProfileDockableImpl()
        {
            ImplementingControl = new LongitudalProfileDialog();
            Caption = ((LongitudalProfileDialog)ImplementingControl).Caption;
        }

        public override object WindowUserData
        {
            get { return ImplementingControl; }
        }

        /// <summary>
        /// The dialog takes the current project of the application.
        /// </summary>
        public override void Initialize(IFogApplication fogApplication, IApplication application)
        {
            ((LongitudalProfileDialog)ImplementingControl).Initialize(fogApplication, application);
        }
    }
}
