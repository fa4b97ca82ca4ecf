/*
 * Base for strategies that let a user pick features of one element's layer for manual runoff
 * assignment. It checks whether the layer is usable and gathers the picked features through a
 * FogAssignEntityCollector built from Element and IdField. It also filters assignments down to
 * those relevant to the element. Subclasses supply id extraction and the creation of new
 * assignments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
    /// <summary>
    /// Class used for assigning runoff source layers to inlet layers
    /// </summary>
    public abstract class ManualAssignmentStrategy : IFogManualAssignmentStrategy
    {
        #region IFogManualAssignmentClass Members
        public IFogElement Element { get; protected set; }
        public IFogField IdField { get; protected set; }

        public string DisplayName { get; protected set; }
        public IList<IFogAssignTargetClass> Targets { get; protected set; }
        public IFogAssignTargetClass Source { get; protected set; }
        #endregion

        /// <summary>
        /// True only when the layer is usable and also has a non-empty selection.
        /// </summary>
        public virtual bool HasSelectedFeatures()
        {
            IFeatureLayer layer = Element.ESRIFeatureLayer;
            return CanBeUsedInAssignment(layer) && layer.HasNotEmptySelection();
        }

        #region IFogManualAssignmentStrategy Members

        public bool CanElementLayerBeUsedInAssignment()
        {
            return CanBeUsedInAssignment(Element.ESRIFeatureLayer);
        }

        protected bool CanBeUsedInAssignment(IFeatureLayer featureLayer)
        {
            if (featureLayer == null)
            {
                return false;
            }
            return featureLayer.Valid;
        }

        /// <summary>
        /// Any exception from creating the collector or running the query is swallowed, and an
        /// empty name set is returned. Callers therefore see a failure as "no features".
        /// </summary>
        public IFogManualAssignmentNames GetFeatureData(
            IGeometry queryGeometry, CursorOptions options)
        {
            try
            {
                FogAssignEntityCollector collector = CreateAssignableItemsCollector();
                return collector.GetSelectedRows(queryGeometry, options);
            }
            catch (Exception)
            {
                //Cannot query selected features - ignore
            }

            return new Model.FogManualAssignmentNames();
        }

        /// <summary>
        /// Subclasses can override this to supply a differently configured collector.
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
        /// The base version ignores id and returns the rows unchanged.
        /// </summary>
        public virtual IFogConnectionTableRowCollection FindAmong(IFogConnectionTableRowCollection rows, string id)
        {
            return rows;
        }

        public abstract string GetIdFrom(IFogConnectionTableRow connectionRow);
        public abstract string GetIdFrom(IFogRunoffSourceAssignment assignment);

        /// <summary>
        /// The base version reports no errors for any input.
        /// </summary>
        public virtual IEnumerable<IAreaAssignmentError> Check(IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            return new IAreaAssignmentError[] { };
        }

        public abstract IFogRunoffSourceAssignment CreateNewAssignmentToInsert(
            IManualAssignmentSource source, IFogManualAssignmentNewTarget target);

        public IEnumerable<IFogRunoffSourceAssignment>
            ChooseAssociatedAssignments(IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // When the element is the connection points element, every assignment passes;
            // otherwise only assignments whose source element is this element pass.
            return assignments.Where(assignment =>
                Element.InternalName == assignment.SourceElementName ||
                Element.InternalName == StructureConstants.ConnectionPoints.ELEMENT_NAME);
        }
        #endregion
    }
}
