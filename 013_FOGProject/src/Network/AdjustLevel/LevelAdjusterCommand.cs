/*
 * Serves as the base for level adjustment commands, holding the structure, application context and
 * assignment mode given at construction. Subclasses carry out the work in Perform, and Hwnd
 * supplies the main window handle as an int.
 */
using System;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Interfaces;
using FOG.Common;
using FOG.Project.GUI;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Network.AdjustLevel
{
    public abstract class LevelAdjusterCommand
    {
        protected LevelAdjusterCommand(IFogStructure structure, ApplicationContext context, AssignmentMode mode)
        {
            Structure = structure;
            Context = context;
            AssignmentMode = mode;
        }

        protected IFogStructure Structure { get; }

        protected ApplicationContext Context { get; }

        protected AssignmentMode AssignmentMode { get; }

        protected int Hwnd => Context.ApplicationWnd.Handle.ToInt32();

        public abstract ICommandResult Perform(string caption);

        protected static int GetFeatureCount(IFeatureLayer featureLayer, IQueryFilter queryFilter, bool justSelected)
        {
            if (featureLayer == null || !featureLayer.Valid || !featureLayer.Selectable)
                return 0;

            // Without a where clause this returns the layer's selected feature count whatever
            // justSelected says; otherwise it walks a cursor and counts its features, selected
            // ones only when justSelected is set. An invalid or non-selectable layer gives 0.
            if (queryFilter == null || queryFilter.WhereClause.Length == 0)
            {
                return CartoUtils.GetSelectedFeatureCount(featureLayer);
            }

            using (FOGCursor featureCursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true,justSelected ? CursorOptions.Selected : CursorOptions.All))
            {
                return featureCursor.Features.Count();
            }
        }
    }
}
