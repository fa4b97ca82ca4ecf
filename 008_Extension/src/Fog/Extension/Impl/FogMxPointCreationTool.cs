using System;
using System.Diagnostics;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG tool, that is used to insert new point in the system during toolbar use.
    /// </summary>
    public abstract class FogMxPointCreationTool : FogMxTool
    {
        /// <summary>
        /// Both fields are set in OnClicked and cleared in OnDeactivate. Before a click,
        /// OnMouseMove fails on the null snapping environment, and that error is only traced.
        /// </summary>
        private ISymbol m_symbol;
        private FogSnappingEnvironment m_snappingEnvironment;

        /// <summary>
        /// Gets the name of the element to insert vertex to.
        /// </summary>
        protected abstract string ElementName { get; }

        /// <summary>
        /// Gets the current fog element.
        /// </summary>
        /// <value>The element.</value>
        protected IFogElement Element
        {
            get
            {
                // Null when there is no project structure; the element is looked up by
                // ElementName.
                return CurrentProjectStructure?[ElementName];
            }
        }

        /// <summary>
        /// Determines whether this instance is enabled.
        /// Also checks that tool is acceptable for current editing project.
        /// </summary>
        /// <returns>True, if tool is enabled.</returns>
        protected override bool IsEnabled()
        {
            // Enabled only while the current project is being edited and the element is a feature
            // class with a layer. That guarantees GetSymbol and OnMouseDown have a layer to work
            // with.
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                IFogElement element = Element;

                if (element != null)
                {
                    return element.IsFeatureClass && element.ESRIFeatureLayer != null;
                }
            }

            return false;
        }

        /// <summary>
        /// Called when [click].
        /// </summary>
        protected override void OnClicked()
        {
            m_symbol = GetSymbol();
            // A new snapping environment is created on every activation of the tool.
            m_snappingEnvironment = new FogSnappingEnvironment(Context);
        }

        /// <summary>
        /// Gets the symbol, used for vertex drawing while tool is chosen.
        /// Override for custom symbol.
        /// </summary>
        /// <returns>Symbol to use.</returns>
        protected virtual ISymbol GetSymbol()
        {
            return GraphicalUtils.GetDefaultSymbol( Element.ESRIFeatureLayer );
        }

        /// <summary>
        /// Occurs when [mouse move].
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            try
            {
                IPoint point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);

                // The point is snapped in place before it is drawn. UpdateScreen runs first, so
                // the previous marker is cleared and only the current position is shown.
                m_snappingEnvironment.SnapPoint(point);

                Context.DefaultMapContext.UpdateScreen();

                if (m_symbol != null)
                {
                    Context.DefaultMapContext.DrawGeometry(point, m_symbol);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        /// <summary>
        /// Called when the tool is deactivated.
        /// </summary>
        /// <returns>True, if tool is deactivated.</returns>
        public override bool OnDeactivate()
        {
            // The symbol is cleared before the screen update, so the last drawn marker disappears
            // and is not drawn again.
            m_symbol = null;

            Context.DefaultMapContext.UpdateScreen();

            m_snappingEnvironment = null;

            return base.OnDeactivate();
        }

        /// <summary>
        /// Occurs when [mouse down].
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="shift">The shift.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                // The inserted point is snapped the same way as the marker drawn in OnMouseMove.
                IPoint mapPoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
                m_snappingEnvironment?.SnapPoint(mapPoint);

                Context.DefaultMapContext.UpdateScreen();

                // projecting the mouse point to the element's feature class before inserting it
                IFogElement element = Element;
                IPoint transformedPoint = mapPoint.CopyAndProject<IPoint>(element.ESRIFeatureClass);
                transformedPoint.Calibrate(mapPoint.SpatialReference);

                DoInsertAction(transformedPoint);

                // The layer is refreshed after insertion so the new point appears.
                Context.DefaultMapContext.Refresh(element.ESRIFeatureLayer);
            }
            catch (FogCatchmentException catchmentException)
            {
                // Catchment errors show their own message; every other error is reported as
                // unknown.
                Context.ShowErrorMessage(catchmentException.Message);
            }
            catch (Exception exc)
            {
                Context.ShowUnknownErrorMessage(exc);
            }
        }

        /// <summary>
        /// Does some action by given point..
        /// </summary>
        /// <param name="point"></param>
        protected abstract void DoInsertAction(IPoint point);
    }
}
