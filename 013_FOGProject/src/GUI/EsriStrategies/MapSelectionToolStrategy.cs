/*
 * Connects a tool control to a map selection tool proxy and relays the tool's state and map
 * selections as events. Context and ToolButton must be set before Initialize, and Initialize must
 * run before any other call, because the other members use SelectionTool and ToolButton without
 * null checks. ToolSwitched from the button activates or deactivates the proxy. Selections come
 * back through OnMapSelected and are raised again as SelectionInMap. Errors in these paths go to
 * Context.ShowUnknownErrorMessage instead of being thrown.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.GUI.EsriStrategies
{
    public class MapSelectionToolStrategy : IFogMapSelectionToolReceiver, IDisposable
    {
        public EsriToolAssociatedControl ToolButton { get; set; }
        public ApplicationContext Context { get; set; }
        public MapSelectionToolProxy SelectionTool { get; private set; }

        /// <summary>
        /// Optional factory for the proxy; Initialize falls back to MapAreaSelectionToolProxy when
        /// it is unset.
        /// </summary>
        public Func<MapSelectionToolProxy> SelectionToolCustomConstructor { get; set; }

        public void Initialize()
        {
            if (Context == null)
            {
                throw new InvalidOperationException("Context is null");
            }

            if (ToolButton == null)
            {
                throw new InvalidOperationException("ToolButton is null");
            }

            // The ?? fallback also covers a factory that returns null.
            SelectionTool = SelectionToolCustomConstructor?.Invoke() ?? new MapAreaSelectionToolProxy();
            SelectionTool.Context = Context;
            // Because the handler is subscribed before ToolButton.Initialize, a ToolSwitched
            // raised during that call already reaches it.
            ToolButton.ToolSwitched += OnToolControlStateSwitched;
            ToolButton.Initialize();
        }

        private void OnToolControlStateSwitched(Object sender, EventArgs routedEventArgs)
        {
            if (ToolButton.ShouldToolBeActive)
            {
                ActivateTool();
            }
            else
            {
                DeactivateTool();
            }
        }

        public void ActivateTool()
        {
            try
            {
                // The current tool is force-deactivated before activation is requested, and any
                // failure is shown as a message rather than rethrown.
                SelectionTool.ForceDeactivateCurrentTool();
                OnToolActivationRequested();
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        #region Selection Tool Stuff

        public event EventHandler ToolActivationRequested;

        /// <summary>
        /// With no subscriber, the selection tool is activated directly with two empty key
        /// components. When a subscriber exists, the else branch does not run, so the proxy is
        /// activated only if the subscriber calls ActivateSelectionTool itself, possibly with its
        /// own keys.
        /// </summary>
        private void OnToolActivationRequested()
        {
            var handler = ToolActivationRequested;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            else
            {
                ActivateSelectionTool(String.Empty, String.Empty);
            }
        }

        public void ActivateSelectionTool(params String[] keyComponents)
        {
            // This strategy is passed to the proxy as the receiver, together with the key
            // components.
            SelectionTool.ActivateSelectionTool(this, keyComponents);
        }

        private void DeactivateTool()
        {
            SelectionTool.DeactivateTool();
            OnDeactiveTool();
        }

        /// <summary>
        /// Called after the proxy is deactivated, and public so it can also be called from outside.
        /// Exceptions from the button or from ToolDeactivated handlers are shown, not rethrown.
        /// </summary>
        public void OnDeactiveTool()
        {
            try
            {
                ToolButton.SynchronizeWithDeactivated();
                OnToolDeactivated();
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        private void OnToolDeactivated()
        {
            ToolDeactivated?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ToolDeactivated;

        /// <summary>
        /// Process the selection from the map view.
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="key"></param>
        public void OnMapSelected(IGeometry selection, String key)
        {
            try
            {
                if (key == null)
                {
                    // A null key is thrown inside the try, so it ends up as an error message, not
                    // an exception to the caller.
                    throw new ArgumentNullException("key");
                }

                var e = new SelectedEventArgs();
                e.Selection = selection;
                // For example, "a.b.c" becomes ["a", "b", "c"], and an empty key gives a
                // one-element array holding an empty string.
                e.Keys = key.Split('.');

                OnSelectionInMap(e);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        private void OnSelectionInMap(SelectedEventArgs e)
        {
            SelectionInMap?.Invoke(this, e);
        }

        public event EventHandler<SelectedEventArgs> SelectionInMap;

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only explicit disposal deactivates the proxy, unhooks ToolSwitched and disposes the
        /// button. The three fields are cleared on both paths, and any exception is swallowed.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            try
            {
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                    if (SelectionTool != null)
                    {
                        SelectionTool.DeactivateSelectionToolIfCurrent();
                    }

                    if (ToolButton != null)
                    {
                        ToolButton.ToolSwitched -= OnToolControlStateSwitched;
                        ToolButton.Dispose();
                    }
                }
                Context = null;
                ToolButton = null;
                SelectionTool = null;
            }
            catch (Exception)
            {
                
            }
        }

        #endregion

        ~MapSelectionToolStrategy()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns the FaceID value of the first row of the element's feature class that matches a
        /// spatial filter built from the selection, or null when no row matches.
        /// GeometryUtils.Project is called with the selection and the feature class before the
        /// filter is built, and the cursor is disposed by the using block.
        /// </summary>
        public String GetFirstIdInSelection(IGeometry selection, IFogElement elementToFind)
        {
            GeometryUtils.Project(selection, elementToFind.ESRIFeatureClass);
            var queryFilter = GdbUtils.CreateSpatialFilter(selection, elementToFind.ESRIFeatureClass);
            using (var cursor = FOGCursor.MakeSearchCursor(elementToFind.ESRIFeatureClass, queryFilter, true))
            {
                var firstRow = cursor.Rows.FirstOrDefault();
                if (firstRow != null)
                {
                    return elementToFind.GetRowValue<String>(firstRow, elementToFind.Fields.FaceIDFieldName);
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
