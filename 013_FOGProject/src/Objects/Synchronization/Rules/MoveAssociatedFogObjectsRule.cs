/*
 * When a feature row of an element whose object group has composite associations is updated and
 * carries a face id, the rule builds new geometry for the associated objects from that feature's
 * shape and assigns it to them. IsApplicableTo filters the rows, and Apply then handles one row at
 * once, while BatchApplier collects rows and handles them grouped by element. Both paths first
 * take a snapshot through ReadParentObject and then run the private Apply, which resolves
 * associated names for each composite group and builds the geometry once per parent.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Objects.Synchronization.Rules
{
    /// <summary>
    /// Rule that moves associated FOG area object to new position, when
    /// row related to associated element is modified
    /// </summary>
    internal class MoveAssociatedFogObjectsRule : FogDatasetRowUpdateRule
    {
        /// <summary>
        /// The checks run in order and the first failing one returns false, so the face id is read
        /// only for features whose group has a composite association.
        /// </summary>
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            if (!(row is IFeature))
                return false;

            // Rule will process features when:
            // 1. Feature belongs to element, attached to FogObjectGroup and layer
            // 2. This fog object group have associations, these associations should be composite type
            // 3. Read face id - should have value

            if (element.FogObjectGroup == null || element.ESRIFeatureClass == null)
                return false;

            if (element.FogObjectGroup.AssociatedGroupDescriptions.Count == 0)
                return false;

            // All returns true when no description is Composite, so at least one composite
            // association is needed; the Count check above has already ruled out the empty case.
            if (element.FogObjectGroup.AssociatedGroupDescriptions.Values.All(d => d.AssociatedType != fogGroupAssociationType.Composite))
                return false;

            // A null or empty face id means the feature cannot be named inside its group, so the
            // row is not processed.
            return !string.IsNullOrEmpty(
                element.GetRowValue<string>(row, element.Fields.FaceIDFieldName));
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            // The cast relies on IsApplicableTo accepting only IFeature rows.
            var parentObject = ReadParentObject((IFeature)row, element);
            if (parentObject != null)
                Apply(element, parentObject);
        }

        private ParentObject ReadParentObject(IFeature feature, IFogElement element)
        {
            // Features with a null or empty shape give null, and both the single-row path and the
            // batch path then skip them.
            if (GeometryUtils.IsNullOrEmpty(feature.Shape))
                return null;

            // ShapeCopy returns a clone, so a snapshot waiting in a batch keeps the shape as it
            // was when the row was added.
            return new ParentObject()
            {
                Oid = feature.OID,
                Id = element.GetRowValue<string>(feature, element.Fields.FaceIDFieldName),
                Shape = feature.ShapeCopy,
                Element = element
            };
        }

        /// <summary>
        /// Each parent becomes a name built from its face id, its OID and the element's group, and
        /// these names are the input for the association lookup.
        /// </summary>
        private void Apply(IFogElement element, params ParentObject[] parentObjects)
        {
            IFogGroupObjectNamesList parentObjectNames = new FogGroupObjectNamesList();
            foreach (var parentObject in parentObjects)
                parentObjectNames.Add(new FOGObjectName(parentObject.Id, parentObject.Oid, element.FogObjectGroup));

            // Speed up lookup shape by OID
            Dictionary<int, ParentObject> dictParentObjects = parentObjects.ToDictionary(o => o.Oid);

            // Read associated fog object group and apply changes
            foreach (var associatedGroup in element.FogObjectGroup.AssociatedGroupDescriptions.Values)
                if (associatedGroup.AssociatedType == fogGroupAssociationType.Composite)
                {
                    IFogObjectGroup associatedFogObjectGroup = element.Structure.ObjectGroupFactory.GetGroup(associatedGroup.GroupName);

                    IFogGroupObjectNamesList associatedObjectNames;
                    // names pairs each parent name with its associated names, and the out list
                    // holds the associated names; that list is used only to skip groups with no
                    // matches.
                    var names = element.FogObjectGroup.GetAssociatedNamesByInput(
                        parentObjectNames,
                        associatedGroup.GroupName,
                        out associatedObjectNames);

                    if (associatedObjectNames.Count == 0)
                        continue;

                    foreach (var namePair in names)
                    {
                        IFOGObjectName name = namePair.Key;
                        IFogGroupObjectNamesList associatedNames = namePair.Value;

                        // The lookup key is the OID of the returned parent name, which comes from
                        // the names built above.
                        ParentObject parentObject = dictParentObjects[name.OID];

                        // The geometry is built once per parent from its shape and its group name,
                        // and every associated object of that parent shares it; a null result
                        // leaves them unchanged.
                        var geometry = associatedFogObjectGroup.CreateGeometryFromParentObject(parentObject.Shape, element.FogObjectGroup.GroupName);

                        if (geometry != null)
                        {
                            // After the geometry is assigned through the group, any matching
                            // objects already loaded in memory get the same geometry, so they do
                            // not keep the old one.
                            associatedFogObjectGroup.AssignGeometryTo(associatedNames, geometry);

                            foreach (var name2 in associatedNames)
                            {
                                // Objects that were never requested give null and are skipped.
                                IFogObject foggeometryToModify = associatedFogObjectGroup
                                    .FindObjectAmongAlreadyRequested(name2.OID);

                                if (foggeometryToModify!=null)
                                {
                                    foggeometryToModify.Geometry = geometry;
                                }
                            }
                        }
                    }
                }
        }

        public override FogDatasetRowUpdateRuleBatchApplier CreateBatchApplier()
        {
            return new BatchApplier(this);
        }

        private class BatchApplier : FogDatasetRowUpdateRuleBatchApplier
        {
            /// <summary>
            /// The check is "greater than", so a flush happens when the 1001st parent is added.
            /// </summary>
            private const int MAX_ITEMS_TO_STORE = 1000;

            private MoveAssociatedFogObjectsRule m_parentRule;

            private List<ParentObject> m_parentObjects = new List<ParentObject>();

            public BatchApplier(MoveAssociatedFogObjectsRule parentRule) : base(parentRule)
            {
                m_parentRule = parentRule;
            }

            public override void AddToProcessingList(IRowBuffer row, IFogElement element)
            {
                ParentObject parentObject = m_parentRule.ReadParentObject((IFeature)row, element);
                if (parentObject != null)
                    m_parentObjects.Add(parentObject);
                // At most 1001 shape copies are held; whatever is left over waits for the caller's
                // final Apply.
                if (m_parentObjects.Count > MAX_ITEMS_TO_STORE)
                    Apply();
            }

            public override void Apply()
            {
                // Grouping by element reference lets each call to the private Apply receive
                // parents that share one element, because that call uses a single element's group
                // and structure.
                var groups = m_parentObjects.ToLookup(o => o.Element);
                foreach (var group in groups)
                {
                    IFogElement element = group.Key;
                    m_parentRule.Apply(element, group.ToArray());
                }
                // Clearing after processing stops a later flush or the final Apply from handling
                // the same parents again.
                m_parentObjects.Clear();
            }
        }

        /// <summary>
        /// A snapshot of a parent feature taken when the row is seen: its OID, face id, a cloned
        /// shape and the element that owns it.
        /// </summary>
        private class ParentObject
        {
            /// <summary>
            /// OID of parent object
            /// </summary>
            public int Oid { get; set; }

            /// <summary>
            /// Id of parent object
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// Parent object geometry representing
            /// </summary>
            public ESRI.ArcGIS.Geometry.IGeometry Shape { get; set; }

            /// <summary>
            /// Element
            /// </summary>
            public IFogElement Element { get; set; }
        }
    }
}
