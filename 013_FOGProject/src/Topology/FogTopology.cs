using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.Topology.Fixing;
using FOG.Project.Topology.Rules;
using FOG.Project.Topology.Validators;

namespace FOG.Project.Topology
{
    /// <summary>
    /// The topology of a project: the rules its areas must keep, the errors found by the last
    /// validation and the strategies that fix them. A project type adds its own rules and
    /// strategies in Initialize.
    /// </summary>
    public abstract class FogTopology : IFogTopology
    {
        private readonly List<IFogTopologyRule> m_rules = new List<IFogTopologyRule>();

        protected FogTopology(IFogProject project)
        {
            Project = project;
            Errors = new FogTopologyErrors();
            ErrorCorrectionStrategies = new List<IFogTopologyErrorCorrectionStrategy>();
        }

        protected IFogProject Project { get; private set; }

        public IFogStructure Structure
        {
            get { return Project.Structure; }
        }

        #region Rules

        public void AddRule(IFogTopologyRule topologyRule)
        {
            m_rules.Add(topologyRule);
        }

        public void RemoveRule(IFogTopologyRule topologyRule)
        {
            m_rules.Remove(topologyRule);
        }

        public IEnumerable<IFogTopologyRule> AllRules
        {
            get { return m_rules; }
        }

        /// <summary>
        /// The rules one of whose classes is the given feature class (matched by dataset name).
        /// </summary>
        public IEnumerable<IFogTopologyRule> this[IFeatureClass featureClass]
        {
            get
            {
                string name = ((IDataset)featureClass).Name;
                return m_rules.Where(rule => rule.TopologyFeatureClasses.Any(
                    topologyClass => topologyClass.FeatureClass != null && ((IDataset)topologyClass.FeatureClass).Name == name)).ToList();
            }
        }

        public virtual IEnumerable<IFogTopologyGroup> GetDefaultTopologyGroups()
        {
            return Enumerable.Empty<IFogTopologyGroup>();
        }

        /// <summary>
        /// The kinds of rules a user can set up: areas that must not overlap and areas that must
        /// not leave gaps.
        /// </summary>
        public IEnumerable<IFogTopologyRuleTypeInfo> RuleTypesInfo
        {
            get
            {
                return new IFogTopologyRuleTypeInfo[]
                {
                    new FogTopologyRuleTypeInfo
                    {
                        RulePrototype = new FogTopologyOverlapRule(),
                        Description = Resources.TOPOLOGY_AREA_NO_OVERLAP_DESCRIPTION
                    },
                    new FogTopologyRuleTypeInfo
                    {
                        RulePrototype = new FogTopologyGapRule(),
                        Description = Resources.TOPOLOGY_AREA_NO_GAPS_DESCRIPTION
                    }
                };
            }
        }

        #endregion

        #region Error correction strategies

        public IList<IFogTopologyErrorCorrectionStrategy> ErrorCorrectionStrategies { get; set; }

        protected virtual void InstantiateErrorCorrectionStrategies()
        {
            ErrorCorrectionStrategies = new List<IFogTopologyErrorCorrectionStrategy>
            {
                new FogTopologyErrorCorrectionByGreatestAreaStrategy(),
                new FogTopologyErrorCorrectionByLongestEdgeStrategy(IntersectionClassConstructor)
            };
        }

        /// <summary>
        /// Whether multipart features are split among the areas involved when errors are fixed.
        /// </summary>
        protected virtual bool SplitMultipartFeatures
        {
            get { return true; }
        }

        #endregion

        public void Clear()
        {
            Errors.Clear();
        }

        /// <summary>
        /// Checks the active rules within the given extent (everywhere when it is null); the errors
        /// found replace those of the last check.
        /// </summary>
        public void Validate(IEnvelope areaToValidate)
        {
            FogTopologyValidator validator = InstantiateTopologyValidator(areaToValidate);
            using (var progressBar = new ArcMapProgressDialogProgressBar(Project.OwnerHWnd.Handle.ToInt32()))
            {
                validator.ProgressDialog = progressBar;
                Errors = validator.Validate();
            }
        }

        protected virtual FogTopologyValidator InstantiateTopologyValidator(IEnvelope areaToValidate)
        {
            return new FogTopologyValidator(this)
            {
                CurrentExtent = areaToValidate
            };
        }

        public IFogTopologyErrors Errors { get; private set; }

        #region Error fixing

        public IFogTopologyErrorCorrectionStrategy ActiveErrorCorrectionStrategy { get; set; }

        public void FixTopologyErrors()
        {
            FixTopologyErrors(Errors.ToList());
        }

        /// <summary>
        /// Fixes the given errors with the active strategy; the fixed ones leave the errors, those
        /// that could not be fixed stay.
        /// </summary>
        public void FixTopologyErrors(IEnumerable<IFogTopologyError> errors)
        {
            List<IFogTopologyError> errorsToFix = errors.ToList();
            IList<IFogTopologyError> correctedErrors;
            using (var progressBar = new ArcMapProgressDialogProgressBar(Project.OwnerHWnd.Handle.ToInt32()))
            {
                var corrector = new FogTopologyCorrector(this, Structure)
                {
                    ProgressDialog = progressBar
                };
                correctedErrors = corrector.Correct(errorsToFix, SplitMultipartFeatures);
            }

            foreach (IFogTopologyError error in correctedErrors)
            {
                Errors.Remove(error);
            }
        }

        #endregion

        public IQuickIntersectionClassConstructor IntersectionClassConstructor { get; set; }

        /// <summary>
        /// Prepares the fixing strategies; the first one is active until the user chooses another.
        /// </summary>
        public virtual void Initialize()
        {
            if (IntersectionClassConstructor == null)
            {
                IntersectionClassConstructor = new QuickIntersectionClassConstructor();
            }
            InstantiateErrorCorrectionStrategies();
            ActiveErrorCorrectionStrategy = ErrorCorrectionStrategies.FirstOrDefault();
        }
    }
}
