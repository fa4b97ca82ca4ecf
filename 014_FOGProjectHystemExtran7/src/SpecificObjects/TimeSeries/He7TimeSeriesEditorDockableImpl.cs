using ESRI.ArcGIS.Framework;
using FOG.Interfaces;
using FOG.Project.Dockables;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    /// <summary>
    /// Content of the time series editor window for a Hystem-Extran 7 project: the editor, which is also
    /// the window's user data (the time series set's Editor).
    /// </summary>
    internal class He7TimeSeriesEditorDockableImpl : FogDockableWindowImpl
    {
        public He7TimeSeriesEditorDockableImpl()
        {
            ImplementingControl = new He7TimeSeriesEditor();
            Caption = ((He7TimeSeriesEditor)ImplementingControl).Caption;
        }

        public override object WindowUserData
        {
            get { return ImplementingControl; }
        }

        /// <summary>
        /// The editor shows the time series of the application's current project.
        /// </summary>
        public override void Initialize(IFogApplication fogApplication, IApplication application)
        {
            ((He7TimeSeriesEditor)ImplementingControl).Initialize(fogApplication, application);
        }
    }
}
