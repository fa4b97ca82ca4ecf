using ESRI.ArcGIS.Framework;
using FOG.Interfaces;
using FOG.Project.Dockables;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    /// <summary>
    /// Content of the tabular data editor window for a Hystem-Extran 7 project: the editor, which is also
    /// the window's user data (the tabular data's Editor).
    /// </summary>
    internal class He7TabularDataEditorDockableImpl : FogDockableWindowImpl
    {
        public He7TabularDataEditorDockableImpl()
        {
            ImplementingControl = new He7TabularDataEditor();
            Caption = ((He7TabularDataEditor)ImplementingControl).Caption;
        }

        public override object WindowUserData
        {
            get { return ImplementingControl; }
        }

        /// <summary>
        /// The editor shows the tabular data of the application's current project.
        /// </summary>
        public override void Initialize(IFogApplication fogApplication, IApplication application)
        {
            ((He7TabularDataEditor)ImplementingControl).Initialize(fogApplication, application);
        }
    }
}
