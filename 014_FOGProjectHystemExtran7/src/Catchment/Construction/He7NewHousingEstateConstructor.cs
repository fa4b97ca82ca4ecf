/*
 * Rebuilds the estate areas derived from catchments. The ids of the selected catchments are
 * collected first. Every estate area whose OriginCatchment is among them is then deleted. After
 * that, each catchment gets up to two new circular areas: one for the sealed share of its area and
 * one for the unsealed share. Deletion and insertion run inside one workspace edit operation, so a
 * failure aborts both and the old areas stay. A nested dataset class reserves unique names in one
 * batch and hands one to each inserted feature through a single insert cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal class He7NewHousingEstateConstructor
    {
        /// <summary>
        /// Catchment element. Both entry points re-read it from Structure before use, so neither
        /// depends on the other having run first.
        /// </summary>
        private IFogElement m_catchmentElement;
        private IFogElement m_estateAreaElement;
        /// <summary>
        /// Must be set before construction. It supplies the elements, the workspace, the
        /// calculation spatial reference and the application.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Must be set before construction. It is read once per catchment to get the sealing degree
        /// and the two runoff parameter sets.
        /// </summary>
        public He7HousingEstateConstructionParameters ConstructionParameters { get; set; }

        /// <summary>
        /// Creates the housing estate areas for all catchments, that are intersecting the currently selected FeatureCatchments. If no catchments
        /// are selected, all catchments will participate
        /// </summary>
        public void ConstructForSelectedCatchments()
        {
            m_catchmentElement = Structure["Catchment"];
            m_estateAreaElement = Structure["VirtualArea"];
            var catchmentIds     = CollectCatchmentIdsInvolved();
            ConstructForCatchmentsIds(catchmentIds);

            // After the edit is committed, the estate layer is refreshed in the default map so the
            // new areas are drawn. A null layer means there is nothing to redraw.
            var estateLayer = m_estateAreaElement.ESRIFeatureLayer;
            if (estateLayer != null)
            {
                var context = new ApplicationContext(Structure.Application);
                context.DefaultMapContext.Refresh(estateLayer);
            }
        }

        /// <summary>
        /// Can be called directly with any ids. It fetches both elements itself and wraps all its
        /// changes in one edit operation.
        /// </summary>
        internal void ConstructForCatchmentsIds(IEnumerable<string> catchmentIds)
        {
            var helper = FogWorkspaceEditingOperation.Create(Structure.Workspace);

            m_catchmentElement  = Structure["Catchment"];
            m_estateAreaElement = Structure["VirtualArea"];
            // The ids are materialised once, so the delete step and the create step each enumerate
            // the same set, even if the caller passed a lazy sequence.
            catchmentIds        = catchmentIds.ToList();
            try
            {
                helper.StartEditing();

                // Old areas are removed before new ones are inserted. Without this, running again
                // for a catchment would add a second set of estate areas with the same
                // OriginCatchment.
                DeleteEstateAreasAssociatedToCatchments(catchmentIds);
                CreateNewEstateAreasForCatchments(catchmentIds);

                // Commits the deletions and inserts together as one named operation.
                helper.StopEditing(Resources.CREATE_NEW_HOUSING_ESTATE_OPERATION);
            }
            catch (Exception)
            {
                // Any failure rolls back the deletions and the inserts alike. The original
                // exception is then rethrown unchanged.
                helper.AbortEditing();
                throw;
            }
        }


        /// <summary>
        /// Duplicate ids are dropped by the set. Only the layer's selected catchments are read.
        /// </summary>
        private IEnumerable<string> CollectCatchmentIdsInvolved()
        {
            var                                 catchmentIds = new HashSet<string>();
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(m_catchmentElement, true, false, "CatchmentID"),
                string.Empty);
            using (var cursor = FOGCursor.MakeSearchCursor(m_catchmentElement.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string catchmentId = m_catchmentElement.GetRowValue<string>(row, "CatchmentID");
                    if (!catchmentIds.Contains(catchmentId))
                    {
                        catchmentIds.Add(catchmentId);
                    }
                }
            }

            return catchmentIds;
        }

        private void DeleteEstateAreasAssociatedToCatchments(IEnumerable<string> catchmentIds)
        {
            // Selects every estate area whose OriginCatchment is in the id list. The field's ESRI
            // name is used to build the where clause.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(m_estateAreaElement, true, false, "OriginCatchment"),
                FogQueryConstructor.IdFieldInList(m_estateAreaElement.Fields.FindESRIName("OriginCatchment"), catchmentIds));

            using (var cursor = FOGCursor.MakeUpdateCursor(m_estateAreaElement.ESRIFeatureClass, queryFilter))
            {
                foreach (IRow cursorRow in cursor.Rows)
                {
                    // The cursor deletes the row it is currently on, so the loop only needs to
                    // advance through the rows and never reads the row variable.
                    cursor.DeleteCurrent();
                }
            }
        }

        private void CreateNewEstateAreasForCatchments(IEnumerable<string> catchmentIds)
        {
            catchmentIds = catchmentIds.ToList();
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(m_catchmentElement, true, true, "CatchmentID"),
                FogQueryConstructor.IdFieldInList(m_catchmentElement.Fields.FindESRIName("CatchmentID"), catchmentIds));
            using (var estateDataset = new EstateAreaDataset{Structure = Structure})
            {
                // Names are reserved in one batch sized from the id count, for example 12 names
                // for 3 ids. Each inserted area then takes the next name.
                estateDataset.PrepareInsert(catchmentIds.Count() * 4);
                using (var cursor = FOGCursor.MakeUpdateCursor(m_catchmentElement.ESRIFeatureClass, queryFilter))
                {
                    // Catchments are fetched by id, not by selection, so every id passed to
                    // ConstructForCatchmentsIds is handled.
                    foreach (IFeature catchmentFeature in cursor.Features)
                    {
                        AddNewEstateAreasForCatchment(catchmentFeature, estateDataset);
                    }
                }
            }
        }

        private void AddNewEstateAreasForCatchment(IFeature catchmentFeature, EstateAreaDataset estateDataset)
        {
            // A catchment with a null or empty shape gets no new areas. Its old ones were already
            // deleted in the previous step, so it ends with none.
            if (GeometryUtils.IsNullOrEmpty(catchmentFeature.Shape))
            {
                return;
            }

            string catchmentId = m_catchmentElement.GetRowValue<string>(catchmentFeature, "CatchmentID");
            string stormInletId = m_catchmentElement.GetRowValue<string>(catchmentFeature, "StormInletID");
            // An empty storm inlet id is stored as null, so the new areas carry no assignment
            // rather than an empty string.
            if (string.IsNullOrEmpty(stormInletId))
            {
                stormInletId = null;
            }
            // A projected copy is used, so the feature's own shape is left untouched. The area is
            // measured in the calculation reference's units after the polygon is simplified.
            var               catchment   = (IPolygon)GeometryUtils.CopyAndProject(catchmentFeature.Shape, Structure.CalculationSpatialReference);
            catchment                     = GeometryUtils.Simplify(catchment, true);
            double            catchmentArea = ((IArea)catchment).Area;
            IPoint            labelPoint    = new ESRI.ArcGIS.Geometry.PointClass();
            // QueryLabelPoint gives a point inside the polygon. If it throws, the centroid is used
            // instead, and for a concave shape the centroid can lie outside the polygon.
            try
            {
                ((IArea)catchment).QueryLabelPoint(labelPoint);
            }
            catch
            {
                labelPoint = ((IArea)catchment).Centroid;
            }
            
            double sealingDegree;
            if (ConstructionParameters.UseIndividualSealingDegree)
            {
                // A null sealing degree counts as 0, so the whole area becomes unsealed.
                sealingDegree = m_catchmentElement.GetNullableRowValue<double>(catchmentFeature, "SealingDegree") ?? 0;
            }
            else
            {
                sealingDegree = ConstructionParameters.GlobalSealingDegree;
            }
            // Clamps the value to 0 through 100 percent. For example, 120 becomes 100, so the
            // unsealed share computed below never goes negative.
            sealingDegree = Math.Min(100, sealingDegree);
            sealingDegree = Math.Max(0, sealingDegree);

            var parameters = new List<SingleConstructionParameters>();
            // Splits the area by percent. An area of 500 at 40 percent gives 200 sealed and 300
            // unsealed, and both entries share the catchment id and storm inlet.
            parameters.Add(new SingleConstructionParameters{
                Area            = catchmentArea * sealingDegree / 100,
                RunoffParameter = ConstructionParameters.RunoffParameterSealed,
                CatchmentId = catchmentId,
                Assignment = stormInletId});
            parameters.Add(new SingleConstructionParameters{
                Area            = catchmentArea * (100 - sealingDegree) / 100,
                RunoffParameter = ConstructionParameters.RunoffParameterUnsealed,
                CatchmentId = catchmentId,
                Assignment = stormInletId});

            foreach (var singleConstructionParameters in parameters)
            {
                // Shares smaller than 1 are skipped. At 100 percent sealing, for example, only the
                // sealed circle is inserted.
                if (singleConstructionParameters.Area < 1)
                {
                    continue;
                }

                // Each share becomes a circle of exactly that area centred on the label point. The
                // sealed and unsealed circles therefore share one centre and overlap.
                IGeometry polygon = GeometryUtils.CreateCircleForArea(singleConstructionParameters.Area, labelPoint);
                
                estateDataset.Insert(polygon, singleConstructionParameters);
            }
        }

        /// <summary>
        /// Pairs one insert cursor with a pool of reserved names for a batch of estate areas.
        /// Disposing it releases the cursor.
        /// </summary>
        private class EstateAreaDataset:IDisposable
        {
            private IFogElement m_estateAreaElement;
            private IList<string> m_availableEstateNames;
            private FOGCursor m_insertCursor;
            
            public IFogStructure Structure { get; set; }

            /// <summary>
            /// Must run before Insert. It fills the name pool and opens the insert cursor.
            /// </summary>
            public void PrepareInsert(int areasCount)
            {
                m_estateAreaElement     = Structure["VirtualArea"];
                m_availableEstateNames = m_estateAreaElement.GetNewUniqueIds(areasCount);
                m_insertCursor = FOGCursor.MakeInsertCursor(m_estateAreaElement.ESRIFeatureClass, true);
            }

            public void Insert(IGeometry polygon, SingleConstructionParameters areaParameters)
            {
                // A null polygon is skipped before any name is taken from the pool.
                if (polygon == null)
                {
                    return; //No geometry, no feature
                }

                IFeatureBuffer flaecheFeature = GdbUtils.CreateFeatureBuffer(m_estateAreaElement.ESRIFeatureClass);
                // The circle was built in the calculation spatial reference, so it is projected
                // into the feature class's reference before it is stored.
                flaecheFeature.Shape = GeometryUtils.Project(polygon, m_estateAreaElement.ESRIFeatureClass);

                // Takes the first reserved name, which is removed below, so each feature gets a
                // different name. The pool must hold at least as many names as there are inserts.
                m_estateAreaElement.SetRowValue(flaecheFeature, "Name", m_availableEstateNames[0]);
                m_estateAreaElement.SetRowValue(flaecheFeature, "OriginCatchment", areaParameters.CatchmentId);
                m_estateAreaElement.SetRowValue(flaecheFeature, "ModelArea", areaParameters.Area);
                m_estateAreaElement.SetRowValue(flaecheFeature, "ParameterSetId", areaParameters.RunoffParameter);
                m_estateAreaElement.SetRowValue(flaecheFeature, "StormInletID", areaParameters.Assignment);
                // The storage and concentration fields get the same fixed values on every new
                // estate area.
                m_estateAreaElement.SetRowValue(flaecheFeature, "StoragesCount", 3);
                m_estateAreaElement.SetRowValue(flaecheFeature, "StorageCoefficient", 0.001);
                m_estateAreaElement.SetRowValue(flaecheFeature, "RunoffConcentration", (short)1);

                m_availableEstateNames.RemoveAt(0);

                m_insertCursor.InsertFeature(flaecheFeature);
            }

            public void Dispose()
            {
                // The cursor is null if PrepareInsert never ran, and in that case disposal does
                // nothing.
                if (m_insertCursor != null)
                {
                    m_insertCursor.Dispose();
                }
            }
        }

        /// <summary>
        /// Holds one sealed or unsealed share: Area in calculation units, RunoffParameter written
        /// to ParameterSetId, CatchmentId written to OriginCatchment, and Assignment written to
        /// StormInletID.
        /// </summary>
        private class SingleConstructionParameters
        {
            public double Area { get; set; }
            public string RunoffParameter { get; set; }
            public string CatchmentId { get; set; }
            public string Assignment { get; set; }

        }

    }
}
