/*
 * Assignment dataset for sanitary catchments. It is keyed by SanitaryCatchmentID and stores the
 * connection in InletID and LockedAssignment. Every catchment may connect only to sanitary sewers.
 * It does its own dispatch, cleaner creation and clearing through private members, not through the
 * runoff source base. Partial assignments are written only when their connection point is sanitary
 * or combined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
	internal class He7SanitaryCatchmentAssignmentDataset : HeAssignableDataset
	{
        private const esriSelectionResultEnum COMBINATION_METHOD = esriSelectionResultEnum.esriSelectionResultAdd;

		public He7SanitaryCatchmentAssignmentDataset(IFogElement element) : base(element)
		{
			// IdField is SanitaryCatchmentID, not the element's ID field. CreateAllValidQuery and
			// ReadAssignment use the same column.
			IdField = Element.Fields["SanitaryCatchmentID"];
		}

		public override IQueryFilter CreateAllValidQuery()
		{
			return GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldIsNotNullOrEmptyString(Element, "SanitaryCatchmentID"));
		}

		
		public override void SelectAssignedArea(IEnumerable<string> inletIds)
		{
			// Selection is skipped when there is no data, no layer, or the layer is invalid or
			// hidden.
			if (Element.IsEmpty || (Element.ESRIFeatureLayer == null))
				return;
            
			var layer = Element.ESRIFeatureLayer;
			if (!layer.Valid || !layer.Visible)
			{
				return;
			}
			// The ids are copied into a list once before the where clause is built. A null
			// sequence throws here.
			inletIds = inletIds.ToList();
			string whereClause = FogQueryConstructor.IdFieldInList(Element, "InletID", inletIds);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            CartoUtils.SelectFeatures(layer, queryFilter, COMBINATION_METHOD, false);
            CommonUtils.ReleaseComObject(queryFilter);
        }

		public override IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds, bool useQualifiedFieldName)
		{
            // The caller chooses between the qualified and the plain ESRI name of InletID.
            string inletIdFieldName = useQualifiedFieldName ?
				Element.Fields.GetQualifiedESRIName("InletID") :
				Element.Fields.FindESRIName("InletID");
			return GdbUtils.CreateQueryFilter(String.Empty,
											  FogQueryConstructor.IdFieldInList(inletIdFieldName, connectionPointIds));
		}

		public override void NullifyConnectionPointReferences(IRow siteRow, HashSet<string> connectionPointIds,
			IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReference(siteRow, connectionPointIds, options);
		}

		public override void NullifyConnectionPointReferencesForRunoffSources(IEnumerable<string> ids,
			IFogProgressBar progressBar, 
			IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferencesForSources(ids, progressBar, options);
		}

		public override void NullifyConnectionPointReferences(IEnumerable<string> connectionPointIds, 
			IFogProgressBar progressBar,
			IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(connectionPointIds, progressBar,
										options);
		}

		public override void NullifyConnectionPointReferences(IFogProgressBar progressBar,
													 IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(progressBar, options);
		}

        /// <summary>
        /// Single is tested before partial, which is the reverse of the runoff source base, so an
        /// object that implements both is stored as single. Other types write nothing.
        /// </summary>
        public override void SetConnectionPointReferenceToRunoffSource(IFeatureBuffer feature, IFogRunoffAreaAssignment assignment)
        {
            if (feature == null)
                throw new System.ArgumentNullException("feature");

            if (assignment == null)
            {
                NullifyPointReferenceToRunoffSource(feature);
                return;
            }
            if (assignment is IFogSingleConnectionRunoffAreaAssignment singleConnectionAssignment)
            {
                SaveAssignmentInFeature(singleConnectionAssignment, feature);
                return;
            }
            if (assignment is IHe7PartialAreaAssignment partialAssignment)
            {
                SavePartialAssignmentInFeature(partialAssignment, feature);
                return;
            }
        }

        /// <summary>
        /// Both overloads return Sanitary whatever the catchment, and the id overload runs no
        /// query.
        /// </summary>
        public override HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer catchmentFeature)
        {
            return HeSewerType.Sanitary;
        }

        public override HeSewerType GetAllowedConnectionsDiapason(string sourceId)
        {
            return HeSewerType.Sanitary;
        }

        public override bool IsAssignmentAllowed(IFeatureBuffer feature)
        {
            return true;
        }

        public override bool IsCalculationAllowed(IFeatureBuffer feature)
        {
            return true;
        }

        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment,
                                                     IFeatureBuffer feature)
        {
            string inletId = assignment?.InletId;
            Element.SetRowValue(feature, "InletID", inletId);
            // Unlike the point source dataset, an empty string still counts as assigned here. A
            // null assignment leaves the lock flag as it is; any other assignment rewrites it.
            if (assignment != null)
            {
                // Example: InletId "" with Locked true writes true, while InletId null with Locked
                // true writes false.
                Element.SetRowValue(feature, "LockedAssignment", (inletId != null) && assignment.Locked);
            }
        }

        /// <summary>
        /// Same logic as the buffer overload. Change both together so they stay in step.
        /// </summary>
        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeature feature)
        {
            string inletId = assignment?.InletId;
            Element.SetRowValue(feature, "InletID", inletId);
            if (assignment != null)
            {
                Element.SetRowValue(feature, "LockedAssignment", (inletId != null) && assignment.Locked);
            }
        }

        /// <summary>
        /// Unlike the point source dataset, an empty InletID is returned as it is and not turned
        /// into null. A null lock flag is read as false.
        /// </summary>
        public override IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature)
        {
            bool locked = Element.GetNullableRowValue<bool>(feature, "LockedAssignment").GetValueOrDefault();
            return new He7SingleRunoffAreaAssignment(Element.GetRowValue<string>(feature, "SanitaryCatchmentID"))
            {
                InletId = Element.GetRowValue<string>(feature, "InletID"),
                Locked = locked
            };
        }

        private He7ConnectionPointReferenceCleaner CreateConnectionPointReferenceCleaner()
        {
            return new He7ConnectionPointReferenceCleaner
            {
                Element = Element,
                InletIdFieldName = "InletID",
                LockedFieldName = "LockedAssignment"
            };
        }

        /// <summary>
        /// Clears both columns to null.
        /// </summary>
        private void NullifyPointReferenceToRunoffSource(IFeatureBuffer feature)
        {
            Element.SetRowValue(feature, "InletID", null);
            Element.SetRowValue(feature, "LockedAssignment", null);
        }

        public void SavePartialAssignmentInFeature(IHe7PartialAreaAssignment assignment, IFeatureBuffer catchmentFeature)
        {
            if (assignment == null)
                return;

            // A partial assignment to a storm or other connection point is ignored here, and
            // LockedAssignment is never touched.
            if ((assignment.ConnectionPointType == HeSewerType.Sanitary) ||
                (assignment.ConnectionPointType == HeSewerType.Combined))
                Element.SetRowValue(catchmentFeature, "InletID", assignment.InletId);
        }
	}

}
