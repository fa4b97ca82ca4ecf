/*
 * Supports manual assignment of runoff sources to targets. Subclasses supply ID extraction,
 * creation of new assignment records and the error checker. The base class collects the features
 * under a query geometry through a collector built from `Element` and `IdField`, runs the checks,
 * and filters assignments by element. Subclasses must set `Element` and `IdField` before
 * `GetFeatureData` or `ChooseAssociatedAssignments` is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using Fog.Application;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual.Model;
using FOG.Project.Objects;

namespace FOG.Project.Catchment.Assignment.Manual
{
    public abstract class FogManualAssignmentClass : IFogManualAssignmentClass
    {
        public abstract string GetIdFrom(IFogConnectionTableRow connectionRow);

        public abstract string GetIdFrom(IFogRunoffSourceAssignment assignment);

        public abstract IFogRunoffSourceAssignment CreateNewAssignmentToInsert(
            IManualAssignmentSource source,
            IFogManualAssignmentNewTarget target);

        protected abstract FogAssignErrorChecker CreateErrorChecker();

        public IFogElement Element { get; protected set; }

        public IFogField IdField { get; protected set; }

        public IFogManualAssignmentNames GetFeatureData(IGeometry queryGeometry, CursorOptions options)
        {
            // Any exception from the collector is swallowed and an empty names collection is
            // returned, so a failed query reaches callers the same way as a query with no hits.
            try
            {
                return CreateAssignableItemsCollector().GetSelectedRows(queryGeometry, options);
            }
            catch (Exception)
            {
            }
            return new FogManualAssignmentNames();
        }

        /// <summary>
        /// A new collector is built on every call and takes the current `Element` and `IdField`.
        /// Subclasses override this to collect from a different target.
        /// </summary>
        protected virtual FogAssignEntityCollector CreateAssignableItemsCollector()
        {
            return new FogAssignEntityCollector
            {
                TargetElement = Element,
                IdField = IdField
            };
        }

        /// <summary>
        /// The base version ignores `id` and returns the whole collection unchanged; subclasses may
        /// narrow it.
        /// </summary>
        public virtual IFogConnectionTableRowCollection FindAmong(IFogConnectionTableRowCollection rows, string id)
        {
            return rows;
        }

        protected bool IsValidAndSelectable(IFeatureLayer featureLayer)
        {
            return featureLayer != null && featureLayer.Valid && featureLayer.Selectable;
        }

        public IEnumerable<IAreaAssignmentError> Check(IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // A fresh checker from the subclass factory is created for every check.
            return CreateErrorChecker().Check(assignments);
        }

        public IEnumerable<IFogRunoffSourceAssignment> ChooseAssociatedAssignments(IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // Keeps assignments whose `SourceElementName` equals the element's internal name; when
            // the element is the connection-points element, every assignment is kept. `Where` is
            // lazy, so `Element` is read only when the result is enumerated.
            return assignments.Where(assignment => Element.InternalName == assignment.SourceElementName || Element.InternalName == StructureConstants.ConnectionPoints.ELEMENT_NAME);
        }
    }
}
