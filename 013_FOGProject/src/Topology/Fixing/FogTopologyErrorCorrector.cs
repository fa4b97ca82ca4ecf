/*
 * Repairs a single topology error by growing one chosen feature over the error's shape and cutting
 * that shape out of the other involved features. FixTopologyError first checks the rule's classes.
 * It then takes the recipient from the strategy's suggestion on the error, or else from the
 * subclass's FindRecipientTopologyItem, and passes it to FixErrorIfPossible. That method edits
 * each editable class through an update cursor and collects deletions in a batch operation built
 * from Structure. Structure and ProgressDialog must be set before a fix runs, since both are
 * dereferenced without checks. Any exception is swallowed and the fix reports false, even after
 * some features were already written.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using static FOG.Common.CommonUtils;
using static FOG.Common.GdbUtils;
using static FOG.Common.GeometryUtils; 
using static FOG.Common.ArcGisSystem.FogQueryConstructor;
using static FOG.Common.ArcGisSystem.SimpleQueryFilterPool;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Topology.Fixing
{
    /// <summary>
    /// Fixes topology errors.
    /// </summary>
    public abstract class FogTopologyErrorCorrector : IFogTopologyErrorCorrector
    {
        /// <summary>
        /// Stores name of topology item into.
        /// </summary>
        protected class TopologyItemName
        {
            /// <summary>
            /// Oid starts at -1, so a name for which no recipient was chosen reports IsValid as
            /// false.
            /// </summary>
            public TopologyItemName()
            {
                Oid = -1;
            }

            public int Oid { get; set; }
            public IFogTopologyFeatureClass TopologyClass { get; set; }

            /// <summary>
            /// Indicates whether this is a valid name.
            /// </summary>
            public bool IsValid => TopologyClass != null && Oid >= 0;

            /// <summary>
            /// Matches only the very same class instance, not merely an equal one, together with
            /// the oid; FixErrorIfPossible uses it to tell the recipient feature from the others.
            /// </summary>
            public bool Equals(IFogTopologyFeatureClass topologyClass, int oid)
            {
                return ReferenceEquals(topologyClass, TopologyClass) && oid == Oid;
            }
        }

        /// <summary>
        /// May be null; then the recipient always comes from FindRecipientTopologyItem.
        /// </summary>
        private readonly IFogTopologyErrorCorrectionStrategy m_strategy;
        /// <summary>
        /// Supplies the query filter that selects each class's oid list; the filter is held only
        /// within the using block that uses it.
        /// </summary>
        private SimpleQueryFilterPool m_queryFilterPool = new SimpleQueryFilterPool();

        protected FogTopologyErrorCorrector(IFogTopologyErrorCorrectionStrategy strategy)
        {
            m_strategy = strategy;
        }

        public IFogProgressBar ProgressDialog { get; set; }
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Attempts to fix a topology error by merging the error extent into the shape
        /// of the recipient item and then erasing the error extent from all other items.
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool FixTopologyError(IFogTopologyErrorDefinition error)
        {
            // Materialized once because both checks below enumerate it. The null check throws
            // ArgumentException only when every class lacks a feature class, so a rule with some
            // null feature classes passes.
            IFogTopologyFeatureClass[] topologyFeatureClasses = error.Rule.TopologyFeatureClasses.ToArray();
            CheckTopologyFeatureClassesForNullAndThrow(topologyFeatureClasses, error.Rule.Name);

            // Rules without any editable feature class can not be corrected.
            if (!CheckTopologyFeatureClassesForEditable(topologyFeatureClasses))
                return false;

            try
            {
                // Only errors that also implement IFogTopologyError can ask the strategy for a
                // suggestion; all other errors go straight to the subclass's choice.
                IFogTopologyError fogTopologyError = error as IFogTopologyError;
                if (m_strategy != null && fogTopologyError != null)
                {
                    IFogTopologyErrorFixingInfo errorFixingInfo = fogTopologyError.GetErrorFixingSuggestion(m_strategy);
                    if (errorFixingInfo != null)
                    {
                        // The suggestion is used as is, without running FindRecipientTopologyItem;
                        // if it names no valid item, FixErrorIfPossible returns false and the
                        // fallback is not tried.
                        TopologyItemName recipientItem = new TopologyItemName()
                        {
                            Oid = errorFixingInfo.OID,
                            TopologyClass = errorFixingInfo.TopologyFeatureClass
                        };
                        return FixErrorIfPossible(error, recipientItem);
                    }
                }

                // Reached when there is no strategy, the error is not an IFogTopologyError, or the
                // strategy returned no suggestion.
                TopologyItemName recipientTopologyItem = FindRecipientTopologyItem(error);
                return FixErrorIfPossible(error, recipientTopologyItem);
            }
            catch (Exception)
            {
                //Topology fixing errors should not prevent the process from further running.
                return false;
            }
        }

        /// <summary>
        /// Returns false for a missing or invalid recipient. Otherwise it edits the listed features
        /// of every editable class and returns true whenever the error lists at least one class
        /// group.
        /// </summary>
        private bool FixErrorIfPossible(IFogTopologyErrorDefinition error, TopologyItemName recipientItem)
        {
            if (recipientItem == null || !recipientItem.IsValid)
                return false;

            foreach (IGrouping<IFogTopologyFeatureClass, int> item in error.OidsGroupedByTopologyClass)
            {
                IFogTopologyFeatureClass topologyFeatureClass = item.Key;
                if (!topologyFeatureClass.IsEditable)
                    continue;

                IFeatureClass fClass = topologyFeatureClass.FeatureClass;
                int[] oids = item.ToArray();

                // One batch per class collects the deletions, which are applied only after that
                // class's cursor is closed.
                BatchRunoffAreaUpdateOperation batchRunoffAreaUpdateOperation = new BatchRunoffAreaUpdateOperation(Structure);

                // Area threshold below which a cut feature is dropped: the square of ten times the
                // XY tolerance, e.g. a tolerance of 0.001 gives (0.01)^2 = 0.0001 square units.
                double minimumClusterTolerance = Math.Pow(((ISpatialReferenceTolerance)((IGeoDataset)fClass).SpatialReference).XYTolerance * 10, 2);

                using (var qf = m_queryFilterPool.GetFreeQueryFilter(string.Empty,
                    FogQueryConstructor.OidInList((ITable)fClass, oids)))
                using (var cursor = FOGCursor.MakeUpdateCursor(fClass, qf.Filter))
                {
                    // The error shape is projected into this class's spatial reference and
                    // simplified once per class, so the relational and topological calls below
                    // compare geometries in the same reference.
                    IGeometry np = GeometryUtils.CopyAndProject(error.Shape, fClass);
                    np = GeometryUtils.Simplify(np);

                    foreach (IFeature feature in cursor.Features)
                    {
                        if (GeometryUtils.IsNullOrEmpty(feature.Shape))
                            continue;

                        // Works on a simplified copy; the stored shape changes only through
                        // UpdateCurrent below.
                        IGeometry shape = feature.ShapeCopy;
                        shape = GeometryUtils.Simplify(shape);

                        IGeometry updatedShape;
                        bool isDifferenceUsed = false;
                        // The recipient absorbs the error shape by union.
                        if (recipientItem.Equals(topologyFeatureClass, feature.OID))
                        {
                            updatedShape = ((ITopologicalOperator)shape).Union(np);
                        }
                        else
                        {
                            IRelationalOperator ro = (IRelationalOperator)shape;
                            // Other features lose the error shape only when they contain or cross
                            // it. Features that merely touch it, or that neither contain nor cross
                            // it, keep their shape but are still written back below.
                            if (!ro.Disjoint(np) && (ro.Contains(np) || ro.Crosses(np)))
                            {
                                updatedShape = ((ITopologicalOperator)shape).Difference(np);
                                isDifferenceUsed = true;
                            }
                            else
                            {
                                updatedShape = shape;
                            }
                        }

                        // A feature is deleted when the result is empty, or when a difference left
                        // less than minimumClusterTolerance; the recipient and unchanged features
                        // are never dropped for being small.
                        if (GeometryUtils.IsNullOrEmpty(updatedShape) || (isDifferenceUsed && ((IArea)updatedShape).Area < minimumClusterTolerance))
                        {
                            // The remaining area is too small to keep, so the feature is deleted.
                            batchRunoffAreaUpdateOperation.RegisterForDelete(feature.OID);
                        }
                        else
                        {
                            feature.Shape = ToStandardForm(updatedShape);
                            cursor.UpdateCurrent();
                        }

                        ProgressDialog.ValidateCanceledOnce();
                    }
                }

                // Deletions are applied per class against the structure element looked up by the
                // feature class's name.
                batchRunoffAreaUpdateOperation.ApplyChanges(Structure.GetElementByDatabaseName(GdbUtils.GetFeatureClassName(fClass)));
            }

            return error.OidsGroupedByTopologyClass.Count > 0;
        }

        /// <summary>
        /// Snaps vertices to the geometry's spatial reference and then simplifies again, so the
        /// written shape is simple after snapping.
        /// </summary>
        private IGeometry ToStandardForm(IGeometry geometry)
        {
            geometry.SnapToSpatialReference();
            return GeometryUtils.Simplify(geometry);
        }

        /// <summary>
        /// Subclasses choose which involved feature receives the error area; an item left with Oid
        /// -1 or no class makes the fix return false.
        /// </summary>
        protected abstract TopologyItemName FindRecipientTopologyItem(IFogTopologyErrorDefinition error);

        #region Utility methods

        /// <summary>
        /// Throws only when every class has a null FeatureClass; an empty sequence also throws,
        /// since All is true for no elements.
        /// </summary>
        protected static void CheckTopologyFeatureClassesForNullAndThrow(IEnumerable<IFogTopologyFeatureClass> topoFeatureClasses, string ruleName)
        {
            if (topoFeatureClasses.All(topoFeatureClass => topoFeatureClass.FeatureClass == null))
                ThrowNullFeatureClassesException(ruleName);
        }

        /// <summary>
        /// True when at least one class is editable; false for an empty sequence.
        /// </summary>
        protected static bool CheckTopologyFeatureClassesForEditable(IEnumerable<IFogTopologyFeatureClass> topoFeatureClasses)
        {
            return topoFeatureClasses.Any(tfc => tfc.IsEditable);
        }

        protected static void ThrowNullFeatureClassesException(string ruleName)
        {
            // The rule name is passed as the exception's parameter name.
            throw new ArgumentException(FOG.Common.Properties.Resources.TOPOLOGY_NOT_SET_FEATURE_CLASSES_ERROR, ruleName);
        }

        #endregion
    }
}
