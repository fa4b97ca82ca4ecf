/*
 * Resolves element names against a structure into feature layers, then selects, deselects or zooms
 * to features in those layers by matching their ID field against a list of ID strings. Each public
 * operation walks Elements in order, builds a query filter from an ID-in-list where clause, and
 * passes the results to the application's default map context. Subclasses supply case-sensitive
 * and case-insensitive searches, which the protected Find helper can serve by turning matching
 * rows into row names. Structure and Elements are fixed at construction, while Name is set by
 * subclasses.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

using Resources = FOG.Common.Properties.Resources;

#endregion

namespace FOG.Project.Network.Find
{
    public abstract class FogSearchStrategy
    {
        #region Construction

        /// <summary>
        /// Each name is looked up through the structure's indexer. A lookup that returns null, or
        /// an empty name list, raises ArgumentOutOfRangeException, so a constructed strategy always
        /// has at least one element.
        /// </summary>
        protected FogSearchStrategy(IFogStructure structure, params String[] elementNames)
        {
            if (structure == null)
                throw new ArgumentNullException("structure");
            if (elementNames == null)
                throw new ArgumentNullException("elementName");
            Structure = structure;
            Elements = new List<IFogElement>();
            foreach (string name in elementNames)
                Elements.Add(structure[name]);
            if (Elements.Any(e => e == null) || Elements.Count == 0)
                throw new ArgumentOutOfRangeException("elementNames");
        }

        #endregion Construction

        #region Public Properties

        public String Name
        {
            get;
            protected set;
        }

        #endregion Public Properties

        #region Protected Properties

        public IFogStructure Structure
        {
            get;
            private set;
        }

        public List<IFogElement> Elements
        {
            get;
            private set;
        }

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Selection is combined with the existing selection per layer according to
        /// combinationMethod. A layer that is not selectable throws FogValidationException, and
        /// layers handled earlier in the loop keep their new selection.
        /// </summary>
        public void SelectFeatures(ApplicationContext context, String[] selectedIds, esriSelectionResultEnum combinationMethod)
        {
            foreach (IFogElement element in Elements)
            {
                IFeatureLayer layer = element.ESRIFeatureLayer;

                if (!layer.Selectable)
                    throw new FogValidationException(Resources.ERROR_FEATURE_LAYER_IS_NOT_SELECTABLE_TEMPLATE, layer.Name);

                if (selectedIds == null || selectedIds.Length == 0)
                    return;

                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                    String.Empty, FogQueryConstructor.QualifiedIdFieldInList(
                    element, element.Fields.IDFieldName, selectedIds));
                context.DefaultMapContext.SelectFeatures(element.ESRIFeatureLayer, queryFilter, combinationMethod, false);
                // Redrawing only the geo-selection phase updates the highlight without a full map
                // redraw.
                element.Refresh(esriViewDrawPhase.esriViewGeoSelection);
                // The filter is a COM object, so it is released once this element's selection is
                // done.
                CommonUtils.ReleaseComObject(queryFilter);
            }
        }

        /// <summary>
        /// Deselection works by object ID. Rows matching the IDs are read through a search cursor
        /// first, and their OIDs are then handed to the map context.
        /// </summary>
        public void DeselectFeatures(ApplicationContext context, String[] selectedIds)
        {
            foreach (IFogElement element in Elements)
            {
                IFeatureLayer layer = element.ESRIFeatureLayer;

                if (!layer.Selectable)
                    throw new FogValidationException(Resources.ERROR_FEATURE_LAYER_IS_NOT_SELECTABLE_TEMPLATE, layer.Name);

                String whereClause = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, selectedIds);
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(String.Empty, whereClause);
                List<Int32> oids = new List<Int32>();
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, queryFilter, true))
                {
                    foreach (IRow row in cursor.Rows)
                        oids.Add(row.OID);
                }

                context.DefaultMapContext.DeselectFeatures(element.ESRIFeatureLayer, oids);
                element.Refresh(esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        /// <summary>
        /// Builds one envelope from the union of every matching feature's envelope across all
        /// elements. If nothing matches, the envelope stays null and the map extent is left
        /// unchanged.
        /// </summary>
        public void ZoomToFeatures(ApplicationContext context, String[] selectedIds)
        {
            IEnvelope env = null;
            foreach (IFogElement element in Elements)
            {
                String whereClause = FogQueryConstructor.QualifiedIdFieldInList(element, element.Fields.IDFieldName, selectedIds);
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(String.Empty, whereClause);
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, queryFilter, true))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        if (env == null)
                            env = feature.Shape.Envelope;
                        else
                            env.Union(feature.Shape.Envelope);
                    }
                }
            }
            if (!GeometryUtils.IsNullOrEmpty(env))
            {
                // A single point, or a purely horizontal or vertical line, yields an envelope with
                // no height or width. It is grown by 50 meters, converted to the units of the
                // first element's coordinate system, for example decimal degrees for a geographic
                // system.
                if (env.Height == 0 || env.Width == 0)
                {
                    esriUnits unit = 0;
                    if (Elements[0].ESRISpatialReference is IGeographicCoordinateSystem)
                        unit = esriUnits.esriDecimalDegrees;
                    else if (Elements[0].ESRISpatialReference is IProjectedCoordinateSystem)
                        unit = esriUnits.esriMeters;
                    Double expand = CommonUtils.ConvertUnit(50, esriUnits.esriMeters, unit);
                    env.Expand(expand, expand, false);
                }

                // The envelope is projected into the focus map's spatial reference before the
                // extent is set.
                context.DefaultMapContext.SetMapExtent(GeometryUtils.Project(env, context.FocusMap), 20);
                context.DefaultMapContext.Refresh();
            }
        }

        #endregion Public Methods

        #region Abstracts

        public abstract IFogRowName[] FindMatchingCase(String searchPattern);

        public abstract IFogRowName[] FindIgnoringCase(String searchPattern);

        #endregion Abstracts

        #region Protected Methods

        /// <summary>
        /// Reads only the ID field for rows satisfying whereClause. Each row is wrapped as a
        /// FogRowName carrying the element, the ID string and the row's OID, and an empty array is
        /// returned when nothing matches.
        /// </summary>
        protected IFogRowName[] Find(IFogElement element, String whereClause)
        {
            List<IFogRowName> rows = new List<IFogRowName>();
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(element, true, false, element.Fields.IDFieldName), whereClause);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, queryFilter, true))
            {
                // The ID field's index is looked up once, outside the loop. The cast to String
                // requires the value read at that index to be a string.
                Int32 index = element.Fields.IDField.ESRIIndex;
                foreach (IRow row in cursor.Rows)
                    rows.Add(new FogRowName(element, (String)GdbUtils.GetRowValue(row, index)){ OID = row.OID });
            }
            CommonUtils.ReleaseComObject(queryFilter);
            return rows.ToArray();
        }

        #endregion Protected Methods
    }
}
