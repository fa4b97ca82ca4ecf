/*
 * A map tool that adds standalone manholes where the user clicks. OnClicked reads the manholes
 * layer and class from the project, builds a snapping agent that snaps to vertices of that class,
 * and takes the layer's default symbol for the preview. Mouse moves snap the pointer and draw that
 * symbol at the snapped point. A mouse down does nothing when the point lies on an existing
 * manhole; otherwise it creates the manhole through the project network and refreshes the snapping
 * cache. OnDeactivate disposes the agent and clears the cached fields, so the mouse handlers rely
 * on OnClicked having run first.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Extension.Properties;
using FOG.Project;
using FOG.Project.Network.Construction;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
    [Guid("93211C07-81E8-4147-9490-96F2B7E516E7")]
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    [ProgId("FOG.Extension.Network.NewManholesTool")]
    public sealed class NewManholesTool : FogMxTool
    {
        /// <summary>
        /// Set in OnClicked from the project's manholes element and reset to null in OnDeactivate,
        /// together with the class and symbol below.
        /// </summary>
        private IFeatureLayer m_manholesLayer = null;
        private IFeatureClass m_manholesClass = null;
        /// <summary>
        /// Symbol drawn under the cursor in OnMouseMove to preview where the manhole will go.
        /// </summary>
        private ISymbol m_symbolNewManhole = null;
        /// <summary>
        /// Recreated on every OnClicked and disposed in OnDeactivate; the mouse handlers
        /// dereference it without a null check.
        /// </summary>
        private FOG.Common.ArcGisSystem.FogSnappingAgent m_snappingAgent;
        /// <summary>
        /// Created once per tool instance and reused for every lookup; FindSnappingExistingManhole
        /// sets its structure, tolerance and spatial reference before each search.
        /// </summary>
        private readonly FogExistingManholeSnapper m_existingManholeSnapper;

        public NewManholesTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "FOG.Extension.Network.Design.res.NewManholesTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGDesign_NewManholesTool";
            m_existingManholeSnapper = new FogExistingManholeSnapper();
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.NEW_MANHOLES_TOOL);
        }

        protected override void OnClicked()
        {
            m_manholesLayer = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureLayer;
            m_manholesClass =
                CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureClass;
            // Vertex hits make the pointer snap onto points of manhole features rather than onto
            // edges.
            m_snappingAgent = new FogSnappingAgent(Context) { HitType = esriGeometryHitPartType.esriGeometryPartVertex };
            m_snappingAgent.InitializeSnapping(m_manholesClass);
            m_symbolNewManhole = GraphicalUtils.GetDefaultSymbol(m_manholesLayer);
        }

        /// <summary>
        /// Enabled only when the base allows it, the manholes element exists as a feature class
        /// with a layer, and the editor is editing the current project.
        /// </summary>
        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                IFogElement manholes = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
                return manholes != null && manholes.IsFeatureClass && manholes.ESRIFeatureLayer != null &&
                       Extension.Editor.IsEditingCurrentProject;
            }
            return false;
        }

        public override bool OnDeactivate()
        {
            // Repaints the map before the tool's state is dropped, so no preview symbol from the
            // last mouse move is left behind.
            Context.DefaultMapContext.UpdateScreen();
            if(m_snappingAgent != null)
            {
                m_snappingAgent.DisposeSnapping();
            }
            m_snappingAgent = null;
            m_manholesLayer = null;
            m_manholesClass = null;
            m_symbolNewManhole = null;
            return true;
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            // The point passed to SnapPoint is the one drawn, so any snapping shows in the
            // preview; UpdateScreen runs first so the previous preview is painted over.
            IPoint point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
            m_snappingAgent.SnapPoint(point);
            Context.DefaultMapContext.UpdateScreen();
            Context.DefaultMapContext.DrawGeometry(point, m_symbolNewManhole);
        }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                IPoint point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
                m_snappingAgent.SnapPoint(point);
                // A click within snapping tolerance of an existing manhole returns silently, which
                // prevents a duplicate manhole at the same spot.
                IExistingManholeReference existingManholeReference = this.FindSnappingExistingManhole(point);
                if (existingManholeReference != null) return;
                Context.DefaultMapContext.UpdateScreen();
                // A copy is projected into the manholes class's spatial reference, leaving the map
                // point unchanged. The copy is then calibrated against the class's reference.
                IPoint projectedPoint = GeometryUtils.Project(GeometryUtils.CreateCopy(point), m_manholesClass);
                GeometryUtils.Calibrate(projectedPoint, m_manholesClass);
                // The manhole is created on its own from the projected point, with no pipe
                // connected to it.
                CurrentProject.Structure.Network.CreateSeparateManhole(
                    new FogNewManholeSource { ManholeToCreate = new NewManholeToCreate(projectedPoint) });
                // The snapping cache is refreshed only while the layer is visible, so the new
                // manhole becomes a snap target for later clicks.
                if (m_manholesLayer != null && m_manholesLayer.Visible) m_snappingAgent.UpdateSnappingCache(m_manholesClass);
                Context.DefaultMapContext.Refresh(m_manholesLayer);
            }
            catch (Exception ex)
            {
                // Any failure is reported with its full exception text, and the tool stays active
                // for the next click.
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// The tolerance is projected for this particular point, and the focus map's spatial
        /// reference is read on every call, so changes to the map or project since the last click
        /// are picked up.
        /// </summary>
        private IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
        {
            m_existingManholeSnapper.Structure = CurrentProject.Structure;
            m_existingManholeSnapper.SnappingTolerance =
                m_snappingAgent.ProjectSnappingTolerance(currentManholePoint);
            m_existingManholeSnapper.MapSpatialReference = Context.FocusMap.SpatialReference;
            return m_existingManholeSnapper.FindSnappingExistingManhole(currentManholePoint);
        }
    }
}
