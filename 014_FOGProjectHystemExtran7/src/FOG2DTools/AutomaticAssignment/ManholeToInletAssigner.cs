/*
 * Fills the manhole-connection attribute of inlet features with the ID of the nearest eligible
 * manhole, then rebuilds the connection lines. The constructor resolves the manhole and inlet
 * groups from the structure and caches their feature classes and the column index of the manhole
 * ID. AssignClosestManholesToInlets first builds a spatial feature index over the filtered
 * manholes. It then reads the inlets once to record each inlet's nearest manhole OID. Finally it
 * reads them again through an update cursor to write the manhole codes. The two passes use
 * separate cursors and are joined by a dictionary keyed on inlet OID.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment
{
    public class ManholeToInletAssigner
    {
        private readonly IFeatureClass m_manholeFeatureClass;
        private readonly IFeatureClass m_inletFeatureClass;

        private readonly IFogStructure m_structure;
        private readonly IFogElement m_inletGroup;
        private readonly IFogElement m_manholeGroup;
        private readonly int m_manholeNameFieldIndex;
        private readonly ApplicationContext m_appContext;

        public ManholeToInletAssigner(IFogStructure structure)
        {
            if (structure == null) { throw new ArgumentNullException(nameof(structure)); }

            m_structure = structure;

            var manholesGName = StructureConstants.Manholes.ELEMENT_NAME;
            var inletsGName = He7StructureConstants.Inlets.ELEMENT_NAME;

            m_manholeGroup = m_structure[manholesGName];
            m_inletGroup = m_structure[inletsGName];

            m_manholeFeatureClass = m_manholeGroup.ESRIFeatureClass;
            m_inletFeatureClass = m_inletGroup.ESRIFeatureClass;

            string manholeNameEsriField = m_manholeGroup.Fields[StructureConstants.Manholes.MANHOLE_ID].ESRIName;
            // Column position of the manhole ID in the ESRI table, used later to read the code
            // from manholes fetched by OID.
            m_manholeNameFieldIndex = m_manholeGroup.ESRIFeatureClass.Fields.FindField(manholeNameEsriField);

            m_appContext = new ApplicationContext(m_structure.Application);
        }

        public void AssignClosestManholesToInlets(bool applyOnSelection, bool overwriteExisting, IFogProgressBar progressBar)
        {
            if (progressBar == null)
            {
                progressBar = new DummyProgressBar();
            }

            // The progress total is either the selected inlet count or the full inlet count, and
            // the bar is stepped only during the first pass.
            int inletsToProcess = applyOnSelection ? m_inletGroup.SelectedFeatureCount : m_inletGroup.FeatureCount;
            progressBar.Initialize(Resources.PROGRESS_ASSIGNING_MANHOLES_TO_INLETS, inletsToProcess);

            var coupledValueEsriName = m_manholeGroup.Fields.FindESRIName(He7StructureConstants.Manholes.COUPLING_ENABLED);
            var nwTypeEsriName = m_manholeGroup.Fields.FindESRIName(He7StructureConstants.Manholes.NETWORK_TYPE);
            // Only manholes with coupling enabled (non-zero) and a network type of SW_DRAINAGE or
            // MIXED can be chosen; the enum values are inserted into the clause as integers.
            var manholesFilterWhereClause = $"{coupledValueEsriName} <> 0 AND ({nwTypeEsriName} = {(int)KanalNetzTyp.SW_DRAINAGE} OR {nwTypeEsriName} = {(int)KanalNetzTyp.MIXED})";
            const string manholesFilterSubfields = StructureConstants.Manholes.MANHOLE_ID;

            IQueryFilter manholesFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(m_manholeGroup, true, false, manholesFilterSubfields)
                , manholesFilterWhereClause
                );

            // A null filter means every inlet is processed; when existing values must be kept,
            // only inlets whose manhole connection is null or empty are read, in both passes.
            IQueryFilter inletsFilter = null;
            if (!overwriteExisting)
            {
                inletsFilter = GdbUtils.CreateQueryFilter(
                    FogQueryConstructor.MakeFieldsList(m_inletGroup, true, false, He7StructureConstants.Inlets.MANHOLE_CONNECTION)
                    , FogQueryConstructor.FieldIsNullOrEmpty(m_inletGroup, He7StructureConstants.Inlets.MANHOLE_CONNECTION)
                    );
            }

            IIndexQuery2 indexQuery;

            // search all relevant manholes in manholes feature class, and index them
            var cursor = m_manholeFeatureClass.Search(manholesFilter, false);
            try
            {
                var idx = new FeatureIndexClass { FeatureClass = m_manholeFeatureClass };
                idx.FeatureCursor = cursor;

                // The index extent is the union of both datasets' extents, so inlets lying outside
                // the manhole extent still fall within the indexed area.
                IEnvelope all = ((IGeoDataset)m_manholeFeatureClass).Extent;
                var inletExtent = ((IGeoDataset)m_inletFeatureClass).Extent;
                all.Union(inletExtent);

                ITrackCancel trackCancel = new CancelTrackerClass();
                indexQuery = idx;
                idx.Index(trackCancel, all);
            }
            finally
            {
                // The cursor is released once indexing has consumed it, even if indexing throws.
                CommonUtils.ReleaseComObject(cursor);
            }

            var nearestManholeOIDByInletOID = new Dictionary<int, int>();

            // collect all nearest manholes
            using (var inletCursor = applyOnSelection
            ? FOGCursor.MakeSearchCursor(m_inletGroup.ESRIFeatureLayer, inletsFilter)
            : FOGCursor.MakeSearchCursor(m_inletGroup.ESRIFeatureClass, inletsFilter))
            {
                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (IFeature inlet in inletCursor.Features)
                {
                    progressBar.Step();
                    double dist;
                    int nearestOID;
                    indexQuery.NearestFeature(inlet.Shape, out nearestOID, out dist);
                    // Add throws if the same inlet OID is returned twice.
                    nearestManholeOIDByInletOID.Add(inlet.OID, nearestOID);
                }
            }

            // assign nearest manholes to inlets
            using (var inletCursor = applyOnSelection
            ? FOGCursor.MakeUpdateCursor(m_inletGroup.ESRIFeatureLayer, inletsFilter)
            : FOGCursor.MakeUpdateCursor(m_inletGroup.ESRIFeatureClass, inletsFilter))
            {
                foreach (IFeature inlet in inletCursor.Features)
                {
                    // The update pass uses the same source and filter as the read pass, so each
                    // inlet read here is expected to have an entry recorded in the first pass.
                    int nearestManholeOID = nearestManholeOIDByInletOID[inlet.OID];
                    // A negative OID means no nearest manhole was recorded; that inlet keeps its
                    // value and its row is not updated.
                    if (nearestManholeOID >= 0)
                    {
                        // The manhole is fetched again by OID, and its ID field value is cast to
                        // string.
                        var nearestManholeCode = (string)m_manholeFeatureClass.GetFeature(nearestManholeOID).Value[m_manholeNameFieldIndex];
                        m_inletGroup.SetRowValue(inlet, He7StructureConstants.Inlets.MANHOLE_CONNECTION, nearestManholeCode);
                        inletCursor.UpdateCurrent();
                    }
                }
            }

            // Connection lines are rebuilt for the whole inlet group, not only for the inlets just
            // changed, and the layer is refreshed afterwards.
            var builder = new He7ConnectionLineBuilder(m_structure);
            builder.BuildForEntireSourceElement(m_inletGroup);
            builder.RefreshConnectionLayer(m_appContext);
        }
    }
}
