/*
 * Rejects a point flow source edit with a critical result when the source is of settlement type,
 * its inlet is set, and another stored point flow source already has the same inlet and type.
 * Validate takes the edited value for one of the two fields and reads the other from the object's
 * current values. It then runs a search that leaves out the object's own row. All other cases fall
 * through to the base validator.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Validation;
using FOG.Common;
using ESRI.ArcGIS.Carto;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    /// <summary>
    /// Class represents validator for point source of type site-drainage which can by only one for a single pipe inlet connection point.
    /// </summary>
    internal class He7PointSourceOfTypeSettlementTypeIsTheOnlyOneForConnectedPipe : FogObjectValidator
    {
        public He7PointSourceOfTypeSettlementTypeIsTheOnlyOneForConnectedPipe(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            // Only edits to SOURCE and INLET_ID of point flow sources reach Validate.
            DeclareCanValidate(He7StructureConstants.PointFlowSource.ELEMENT_NAME,
                               He7StructureConstants.PointFlowSource.SOURCE,
                               He7StructureConstants.PointFlowSource.INLET_ID);
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            // With these defaults, any other property name leaves the id null and the type Direct,
            // so the check below is skipped.
            string connectionId = null;
            He7PointSourceSourceType pointSourceSourceType = He7PointSourceSourceType.Direct;
            if (propertyName == He7StructureConstants.PointFlowSource.SOURCE)
            {
                // When SOURCE is edited, the inlet comes from the object's current value.
                connectionId = (string)sender.GetValue(He7StructureConstants.PointFlowSource.INLET_ID);
                // The incoming value must already be of the enum type for this cast to succeed.
                pointSourceSourceType = (He7PointSourceSourceType) value;
            }
            else if (propertyName == He7StructureConstants.PointFlowSource.INLET_ID)
            {
                connectionId = (string) value;
                // When INLET_ID is edited, the type comes from the object's current SOURCE value.
                pointSourceSourceType = (He7PointSourceSourceType) sender.GetValue(
                    He7StructureConstants.PointFlowSource.SOURCE);
            }

            // The database query runs only after the cheaper checks pass. Example: source A (OID
            // 5) is stored with settlement type on inlet I1; setting B (OID 7) to settlement type
            // on I1 finds A and fails.
            if (!string.IsNullOrEmpty(connectionId) && pointSourceSourceType == He7PointSourceSourceType.SettlementType
                && ConnectionPointAlreadyHasPointSourceOfTypeSettlementType(connectionId, sender.OID))
            {
                // The message names the inlet id, and the result carries the property, rejected
                // value and sender.
                return new FOGValidationResult(
                    string.Format(Properties.Resources.POINT_FLOW_SOURCE_OF_TYPE_SETTLEMENT_TYPE_ALREADY_EXISTS_FOR_PIPE,
                                  connectionId),
                    false, FogValidationResultTypes.Critical, propertyName, value, sender);
            }

            // Without a conflict, the base validator gives the result.
            return base.Validate(sender, propertyName, value, additionalValues);
        }

        /// <summary>
        /// Returns true when any other stored point flow source already has this inlet and the
        /// settlement type. The stored row of the object being validated (its OID) is left out.
        /// </summary>
        private bool ConnectionPointAlreadyHasPointSourceOfTypeSettlementType(string connectionPointId, int ownOid)
        {
            IFogElement pointFlowSourceStructure = Structure[He7StructureConstants.PointFlowSource.ELEMENT_NAME];

            // The fetched fields are limited to SOURCE and INLET_ID, since only whether a row
            // exists matters.
            var fieldsList = FOGCursor.MakeFieldsList(pointFlowSourceStructure, true, false, He7StructureConstants.PointFlowSource.SOURCE,
                He7StructureConstants.PointFlowSource.INLET_ID);
            // Three conditions joined with AND: the same inlet, the settlement type stored as its
            // integer value, and an OID other than ownOid.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(fieldsList,
                FogQueryConstructor.And(FogQueryConstructor.FieldEquals(pointFlowSourceStructure, 
                                                               He7StructureConstants.PointFlowSource.INLET_ID, connectionPointId),
                                        FogQueryConstructor.FieldEquals(pointFlowSourceStructure, 
                                                               He7StructureConstants.PointFlowSource.SOURCE, 
                                                               (int)He7PointSourceSourceType.SettlementType),
                                        FogQueryConstructor.FieldIsNotEqual(pointFlowSourceStructure.ESRITable.OIDFieldName, ownOid)));
            // The using block disposes the cursor on every return path.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pointFlowSourceStructure.ESRIFeatureClass, queryFilter, true))
            {
                // One matching row is enough to report a conflict.
                if (cursor.GetNext())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
