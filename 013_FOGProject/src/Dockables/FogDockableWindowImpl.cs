/*
 * Base for dockable window implementations. Subclasses set the caption and hosted control, supply
 * window user data, and are initialized with both application objects.
 */
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Project.Dockables
{
    public abstract class FogDockableWindowImpl : IFogDockableWindowImpl
    {
        protected FogDockableWindowImpl()
        {
            // Windows close on a project change unless a subclass clears this flag.
            CloseWindowOnProjectChange = true;
        }

        public string Caption { get; protected set; }

        public System.Windows.Forms.Control ImplementingControl { get; protected set; }

        public bool CloseWindowOnProjectChange { get; protected set; }

        public abstract object WindowUserData { get; }

        public abstract void Initialize(IFogApplication fogApplication, IApplication application);
    }
}
