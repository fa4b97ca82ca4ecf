/*
 * Group-editing handler for point sources. On save it recalculates model inflow for changed
 * objects and flags a visualization refresh when an inlet was reassigned. During validation it
 * checks each edited object's inlet against the known pipe sewer types. OnSaving runs the base
 * save logic first and then GroupModelInflowUpdater. ValidateItemFromGroupEditing reads
 * m_pipeSewerTypes, which must already hold the pipe types when it is called.
 */
using System;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource
{
    internal sealed class He7PointSourceGroupEditing : He7SiteRunoffSourceGroupEditing
    {
        public He7PointSourceGroupEditing()
        {
            // GroupName is also the key used to look up the point source element in Structure
            // during validation.
            GroupName = "PointSource";
        }

        protected override string IndependentAssignmentFieldInternalName
        {
            get
            {
                return "IndependentAssignment";
            }
        }

        public override void OnSaving(IFogElementGroupEditing groupDescription)
        {
            base.OnSaving(groupDescription);

            // Where is lazy, so the Changed filter is applied when the updater enumerates the
            // objects.
            var affectedObjects = groupDescription.Objects.Where(o => o.Changed);
            var updater = new GroupModelInflowUpdater
            {
                ChangedObjects = affectedObjects,
                Structure = groupDescription.Element.Structure
            };

            updater.UpdateModelFlow();
            
            // The flag is reset on every save. It is set as soon as any edited object, changed or
            // not, has InletID among its changed fields, and the loop stops at the first match.
            m_needsVisualizationUpdating = false;
            IFogElement element = Structure["PointSource"];
            foreach (var groupEditedObject in groupDescription.Objects)
			{
				if (groupEditedObject.ChangedFields.Any(field => field == element.Fields.FindESRIIndex("InletID")))
				{
					m_needsVisualizationUpdating = true;
					return;
				}
			}
            
        }

        /// <summary>
        /// Returns no findings when the inlet is null or empty. With an inlet present, a missing
        /// sewage type throws, an inlet absent from m_pipeSewerTypes gives a Critical result, and
        /// sewer-type mismatches give warnings only when InletID or SewageType changed.
        /// </summary>
        public override IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
        {
            FOGObjectValidationResult result = new FOGObjectValidationResult();
            var element = Structure[GroupName];

            object inletIdObj;
            // TryGetValue leaves the out value null when the field is absent, so a missing InletID
            // reads as no inlet and a missing ID as an empty id.
            groupEditedObject.Values.TryGetValue(element.Fields.FindESRIIndex("InletID"), out inletIdObj);
            var idFieldIndex = element.Fields.FindESRIIndex(element.Fields.IDFieldName);
            object idObj;
            groupEditedObject.Values.TryGetValue(idFieldIndex, out idObj);
            object typeObj;
            groupEditedObject.Values.TryGetValue(element.Fields.FindESRIIndex("SewageType"), out typeObj);

            He7PointSourceSewageType? pointSourceType = typeObj.ToNullableEnum<He7PointSourceSewageType>();
            var runoffSourceId = idObj == null ? string.Empty : (string)idObj;
            var connectionPointId = (string)inletIdObj;



            if (!string.IsNullOrEmpty(connectionPointId))
            {
                if (!pointSourceType.HasValue)
                {
                    throw new Exception(string.Format("invalid sewage type of point source {0}", runoffSourceId));
                }
                if (!m_pipeSewerTypes.ContainsKey(connectionPointId))
                {
                    result.AddValidationResult(new FOGValidationResult(
                          string.Format(HystemExtran7.Properties.Resources.NOT_EXISTING_CONNECTION_POINT_TEMPLATE, connectionPointId),
                                    false,
                                    FogValidationResultTypes.Critical,
                                    "InletID",
                                    connectionPointId,
                                    ObjectGroupFactory.GetGroup(GroupName).TabTitle));
                }
                else if (groupEditedObject.IsChanged("InletID") || groupEditedObject.IsChanged("SewageType"))
                {
                    // A fresh-water source on a Sanitary pipe warns, and any other sewage type
                    // warns on a Storm pipe. A pipe whose stored type is null matches neither case
                    // and gives no warning.
                    if (pointSourceType == He7PointSourceSewageType.FreshWater)
                    {
                        if (m_pipeSewerTypes[connectionPointId] == HeSewerType.Sanitary)
                        {
                            result.AddValidationResult(new FOGValidationResult(
                                  string.Format(HystemExtran7.Properties.Resources.INLET_OF_FRESH_WATER_POINT_SOURCE_IS_SANITARY, runoffSourceId, connectionPointId),
                                            false,
                                            FogValidationResultTypes.Warning,
                                            "InletID",
                                            connectionPointId,
                                            ObjectGroupFactory.GetGroup(GroupName).TabTitle));
                        }
                    }
                    else if (m_pipeSewerTypes[connectionPointId] == HeSewerType.Storm)
                    {
                        result.AddValidationResult(new FOGValidationResult(
                             string.Format(HystemExtran7.Properties.Resources.INLET_OF_SANITARY_POINT_SOURCE_IS_STORM, runoffSourceId, connectionPointId),
                                       false,
                                       FogValidationResultTypes.Warning,
                                       "InletID",
                                       connectionPointId,
                                       ObjectGroupFactory.GetGroup(GroupName).TabTitle));
                    }
                }
            }
            return result;
        }
    }
}
