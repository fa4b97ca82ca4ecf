/*
 * Hosts the cross-section editor control in a dockable window. The constructor creates the editor
 * and takes the window caption from it. WindowUserData hands the editor itself to whoever queries
 * the window. Initialize passes the application handles on to the editor, which needs them before
 * it can be used.
 */
extern alias FOGControls;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.GraphControls;
using FOG.GraphControls.Controls;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Controls.Utilities;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;
using FOG.Project.Dockables;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.CrossingSection;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal class He7CrossingSectionEditorDockableImpl : FogDockableWindowImpl
    {
        public He7CrossingSectionEditorDockableImpl()
        {
            ImplementingControl = new He7CrossingSectionEditor();
            // Must follow the control's creation, since the caption is read from the new editor.
            Caption = ((He7CrossingSectionEditor)ImplementingControl).Caption;
        }

        /// <summary>
        /// Returns the editor control itself, not a copy, so callers act on the live editor.
        /// </summary>
        public override object WindowUserData
        {
            get { return ImplementingControl; }
        }

        /// <summary>
        /// Forwards only to the editor; the base Initialize is not called here.
        /// </summary>
        public override void Initialize(IFogApplication fogApplication, IApplication application)
        {
            ((He7CrossingSectionEditor)ImplementingControl).Initialize(fogApplication, application);
        }
    }
}
