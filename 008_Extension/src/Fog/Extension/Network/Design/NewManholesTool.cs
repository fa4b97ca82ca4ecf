/*
 * Creates one standalone manhole at each click, snapped to manhole vertices. OnClicked prepares
 * the manholes layer and class, a vertex snapping agent and a preview symbol; OnMouseMove snaps
 * the cursor and draws the symbol there. OnMouseDown snaps again, drops the click if an existing
 * manhole lies within tolerance, then saves the point as a new manhole. OnDeactivate disposes the
 * snapping agent and clears these fields, so OnClicked has to run before the mouse handlers use
 * them.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Extension.Network;
using FOG.Interfaces;
using FOG.Project.Network.Construction;
using Fog.Extension.Impl;
using FOG.Extension.Properties;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// This tool serves for creating manhole on the place of each click from user (mouse down).
    /// </summary>
    public abstract class NewManholesTool : FogMxTool
    {
        #region fields
        private IFeatureLayer m_manholesLayer;
        private IFeatureClass m_manholesClass;

        /// <summary>
        /// Preview symbol, taken from the manholes layer's default symbol in OnClicked.
        /// </summary>
        private ISymbol m_symbolNewManhole;

        /// <summary>
        /// Snaps cursor points for both the preview and the click; created in OnClicked and
        /// disposed in OnDeactivate.
        /// </summary>
        private FogSnappingAgent m_snappingAgent;

        /// <summary>
        /// Reused for each click; its structure, tolerance and map reference are set just before
        /// each lookup.
        /// </summary>
        private readonly FogExistingManholeSnapper m_existingManholeSnapper;
        #endregion

        #region construction
        public NewManholesTool()
        {
            this.CurrentCursor = Cursors.Cross;
            this.BitmapName = "Fog.Extension.Network.Design.res.NewManholesTool.bmp";
            this.ResetCaptionMessageTooltip();
            this.CommandName = "FOGDesign_NewManholesTool";

            m_existingManholeSnapper = new FogExistingManholeSnapper();
        }

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(ProjectTypes.Unknown, 
                Resources.NEW_MANHOLES_TOOL, 
                Resources.NEW_MANHOLES_TOOL_TOOLTIP, 
                Resources.NEW_MANHOLES_TOOL);
        }
        #endregion

        #region FogMxTool methods
        /// <summary>
        /// Initializes features cooperation.
        /// </summary>
        protected override void OnClicked()
        {
            m_manholesLayer = this.CurrentProject.Structure["Manhole"].ESRIFeatureLayer;
            m_manholesClass = this.CurrentProject.Structure["Manhole"].ESRIFeatureClass;

            // Hits are limited to vertices, and snapping is set up against the manholes class.
            m_snappingAgent = new FogSnappingAgent(this.Context) { HitType = esriGeometryHitPartType.esriGeometryPartVertex };
            m_snappingAgent.InitializeSnapping(m_manholesClass);

            m_symbolNewManhole = GraphicalUtils.GetDefaultSymbol(m_manholesLayer);
        }

        /// <summary>
        /// Checks if edit transaction is enabled - opened by community and
        /// its project is current in FOG.
        /// </summary>
        /// <returns></returns>
        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                IFogElement manholeElement = this.CurrentProject.Structure["Manhole"];
                // Requires a manhole element that is a feature class with a layer, and an edit
                // session on the current project.
                if (manholeElement != null && manholeElement.IsFeatureClass)
                {
                    if (manholeElement.ESRIFeatureLayer != null)
                    {
                        return this.Extension.Editor.IsEditingCurrentProject;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes snapping agent and unsets all fields.
        /// </summary>
        public override bool OnDeactivate()
        {
            // Refreshes the display, the same call OnMouseMove makes before each preview, before
            // the fields below are cleared.
            Context.DefaultMapContext.UpdateScreen();

            if (m_snappingAgent != null)
            {            
                m_snappingAgent.DisposeSnapping();
            }
            m_snappingAgent = null;

            m_manholesLayer = null;
            m_manholesClass = null;
            m_symbolNewManhole = null;

            return true;
        }

        /// <summary>
        /// Refreshes the map for the selected manhole point and snaps.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            IPoint mapPoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
            // The same snapping as OnMouseDown, so the preview shows where a click would place the
            // manhole.
            m_snappingAgent.SnapPoint(mapPoint);

            // The screen is refreshed before drawing so only the current preview symbol is shown.
            Context.DefaultMapContext.UpdateScreen();
            Context.DefaultMapContext.DrawGeometry(mapPoint, m_symbolNewManhole);
        }

        /// <summary>
        /// Persist FeatureClass of new manhole by OnMouseDown event occured on a map.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                IPoint mapPoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
                m_snappingAgent.SnapPoint(mapPoint);
                // A click near an existing manhole is dropped without a message, unlike
                // NewManholesAtDistanceTool, which asks first.
                if (null != FindSnappingExistingManhole(mapPoint))
                {
                    return;
                }

                Context.DefaultMapContext.UpdateScreen();

                IPoint projectedPoint = GeometryUtils.Project(GeometryUtils.CreateCopy(mapPoint), m_manholesClass);
                // The projected copy is calibrated to the manholes class's reference before the
                // manhole is created.
                projectedPoint.Calibrate(m_manholesClass);
                
                // Unlike the distance tool, no ManholePrototype is set here; the returned value is
                // not checked and the layer is refreshed either way.
                CurrentProject.Structure.Network.CreateSeparateManhole(
                    new FogNewManholeSource()
                    {
                            ManholeToCreate = new NewManholeToCreate(projectedPoint)
                    });

                Context.DefaultMapContext.Refresh(m_manholesLayer);
            }
			catch (Exception ex)
			{
                Context.ShowUnknownErrorMessage(ex);
			}
        }

        private IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
        {
            m_existingManholeSnapper.Structure = CurrentProject.Structure;

            // With snapping off, no check for existing manholes is made, so a new manhole can be
            // placed on top of another.
            if (!m_snappingAgent.IsSnappingEnabled())
            {
                return null;
            }

            // The tolerance is 1 unit of the point's reference; for geographic coordinates the
            // value 1 is converted with ProjectDistanaceToSpatialReferenceOfPoint using the
            // calculation reference.
            double tolerance = 1;
            if (currentManholePoint.SpatialReference is IGeographicCoordinateSystem)
            {
                tolerance =
                    GeometryUtils.ProjectDistanaceToSpatialReferenceOfPoint(1, currentManholePoint,
                                                                            CurrentProject.Structure.CalculationSpatialReference);
            }
            m_existingManholeSnapper.SnappingTolerance = tolerance;
            m_existingManholeSnapper.MapSpatialReference = Context.FocusMap.SpatialReference;

            return m_existingManholeSnapper.FindSnappingExistingManhole(currentManholePoint);
        }
        #endregion
    }
}
