/*
 * Runs the whole topology check over a topology's active rules. In demo mode, Validate first
 * enforces the feature limit and the rule that each class must belong to the structure. It then
 * collects the distinct feature classes by dataset name and runs the element geometry validator
 * over them. Next it builds and runs one validator per rule, merges their errors, and has the
 * guidance constructor attach fixing suggestions. A single progress bar is shared out across these
 * stages through share coverers, and a set extent limits counting and checking to intersecting
 * features.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.Network;
using FOG.Project.Topology.Fixing;
using FOG.Project.Topology.Rules;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Topology.Validators
{
    public class FogTopologyValidator
    {
        public const int DEMO_MAX_FEATURE_COUNT = 25;

        /// <summary>
        /// The fixing guide takes the topology's calculation spatial reference and correction
        /// strategies. The geometry validator and intersection constructor get defaults that
        /// callers may replace through the setters.
        /// </summary>
        public FogTopologyValidator(FogTopology topology)
        {
            Topology = topology;

            ErrorFixingGuide = new TopologyErrorBatchGuidanceConstructor
            {
                CalculationSpatialReference = topology.Structure.CalculationSpatialReference,
                ErrorCorrectionStrategies = topology.ErrorCorrectionStrategies
            };

            GeometryValidator = new FogElementGeometryValidator();

            IntersectionClassConstructor = new QuickIntersectionClassConstructor();
        }

        public bool IsDemoMode { get; set; }

        public IEnvelope CurrentExtent { get; set; }

        protected FogTopology Topology { get; }

        public IFogProgressBar ProgressDialog { get; set; }

        public IFogElementGeometryValidator GeometryValidator { get; set; }

        public IQuickIntersectionClassConstructor IntersectionClassConstructor { get; set; }

        private ITopologyErrorFixingGuidanceConstructor ErrorFixingGuide { get; }

        public IFogTopologyErrors Validate()
        {
            ESRI.ArcGIS.Geodatabase.IFeatureClass[] classesInvolved;

            if (ProgressDialog == null)
            {
                ProgressDialog = new DummyProgressBar();
            }

            // Only active rules take part; inactive ones are neither counted against demo limits
            // nor validated.
            var rules = Topology.AllRules.Where(rule => rule.Active).ToList();

            if (IsDemoMode)
            {
                CheckDemoModeLimitations(rules);
            }

            classesInvolved = CollectUniqueClassesInvolved(rules);

            // The total step count is the number of features in the involved classes, limited to
            // the extent when one is set.
            ProgressDialog.Initialize(Resources.CHECKING_GEOMETRY, EstimateRequiredStepsCount(classesInvolved));
            ProgressDialog.PrepareSimpleTaskSharing(classesInvolved.Length + 2);

            using (IFogProgressBar handle = ProgressDialog.CreateShareCoverer())
            {
                handle.Message = Resources.CHECKING_GEOMETRY;
                GeometryValidator.Validate(classesInvolved, handle, CurrentExtent);
            }

            // Each rule builds its own validator, receiving the shared geometry validator and
            // intersection constructor.
            var validators = rules.Cast<IFogTopologyRule>()
                                  .Select(rule => rule.CreateValidator(GeometryValidator, IntersectionClassConstructor))
                                  .ToList();

            // The extent is handed on before any validator runs, since the validators' own
            // counting reads it.
            foreach (IFogTopologyRuleValidator validator in validators)
            {
                validator.CurrentExtent = CurrentExtent;
            }

            // One share per validator plus one for adding fixing suggestions at the end.
            ProgressDialog.PrepareSimpleTaskSharing(validators.Count + 1);

            IFogTopologyErrors errors = new FogTopologyErrors();

            foreach (IFogTopologyRuleValidator validator in validators)
            {
                using (IFogProgressBar handle = ProgressDialog.CreateShareCoverer())
                {
                    // Each validator reports progress on its own share rather than on the whole
                    // bar.
                    validator.ProgressDialog = handle;
                    validator.Validate();

                    errors.Add(validator.Errors);
                }
            }

            using (IFogProgressBar handle = ProgressDialog.CreateShareCoverer())
            {
                // Runs only after all validators' errors are merged, so the guide sees the
                // complete error set.
                ErrorFixingGuide.AddErrorFixingSuggestions(errors, handle);
            }

            return errors;
        }

        /// <summary>
        /// Classes used by several rules are taken once. Two classes match when their dataset names
        /// are equal, so same-named classes from different workspaces collapse to the first one
        /// met.
        /// </summary>
        private static IFeatureClass[] CollectUniqueClassesInvolved(IEnumerable<IFogTopologyRule> activatedRules)
        {
            return activatedRules.SelectMany(r =>
                                                 r.TopologyFeatureClasses)
                                 .Distinct(new TopologyClassNameEqualityComparer())
                                 .Select(c => c.FeatureClass)
                                 .ToArray();
        }

        /// <summary>
        /// For each non-null class with an extent set, a copy of the extent is projected into the
        /// class's spatial reference. It is used in an intersects filter that reads only the shape
        /// and OID fields. Otherwise a null filter is passed.
        /// </summary>
        public int EstimateRequiredStepsCount(IFeatureClass[] featureClasses)
        {
            var count = 0;

            foreach (IFeatureClass featureClass in featureClasses)
            {
                if (featureClass != null)
                {
                    ISpatialFilter filter = null;

                    if (!GeometryUtils.IsNullOrEmpty(CurrentExtent))
                    {
                        ISpatialReference sr = GdbUtils.GetSpatialReference(featureClass);
                        IGeometry extent = GeometryUtils.CreateCopy(CurrentExtent);
                        GeometryUtils.Project(extent, sr);
                        string subFields = featureClass.ShapeFieldName;

                        if (featureClass.HasOID)
                        {
                            subFields = subFields + "," + featureClass.OIDFieldName;
                        }
                        filter = GdbUtils.CreateSpatialFilter(subFields,
                                                              string.Empty,
                                                              extent,
                                                              featureClass.ShapeFieldName,
                                                              esriSpatialRelEnum.esriSpatialRelIntersects);
                    }

                    count += GdbUtils.GetFeatureCount(featureClass, filter);
                }
            }

            return count;
        }

        /// <summary>
        /// The running total spans all rules and is checked after each class is added. With the
        /// limit of 25, classes of 10, 10 and 6 features throw on the third. A class used by two
        /// rules is counted twice here. Each class must also map by dataset name to a structure
        /// element and, when that element is a feature class, be that same class; otherwise a
        /// validation exception is raised.
        /// </summary>
        private void CheckDemoModeLimitations(IEnumerable<IFogTopologyRule> rules)
        {
            var totalFeatureCount = 0;

            foreach (IFogTopologyRule rule in rules)
            {
                foreach (IFogTopologyFeatureClass fc in rule.TopologyFeatureClasses)
                {
                    if (fc?.FeatureClass != null)
                    {
                        totalFeatureCount += GdbUtils.GetFeatureCount(fc.FeatureClass);

                        if (totalFeatureCount > DEMO_MAX_FEATURE_COUNT)
                        {
                            throw
                                new FogValidationException(
                                    string.Format(Resources.DEMO_VERSION_TOPOLOGY_FEATURE_COUNT_LIMIT,
                                                  DEMO_MAX_FEATURE_COUNT));
                        }

                        string name = ((IDataset) fc.FeatureClass).Name;
                        IFogElement fogElement = Topology.Structure.GetElementByDatabaseName(name);

                        if (fogElement == null ||
                            fogElement.IsFeatureClass && !GdbUtils.Equals(fc.FeatureClass, fogElement.ESRIFeatureClass))
                        {
                            throw new FogValidationException(Resources.DEMO_VERSION_TOPOLOGY_EXTERNAL_LAYERS);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Equality and hash both use only the dataset name, which keeps them consistent for
        /// Distinct.
        /// </summary>
        private class TopologyClassNameEqualityComparer: IEqualityComparer<IFogTopologyFeatureClass>
        {
            public bool Equals(IFogTopologyFeatureClass x, IFogTopologyFeatureClass y)
            {
                return ((IDataset) x.FeatureClass).Name == ((IDataset) y.FeatureClass).Name;
            }

            public int GetHashCode(IFogTopologyFeatureClass obj)
            {
                return ((IDataset) obj.FeatureClass).Name.GetHashCode();
            }
        }
    }
}
