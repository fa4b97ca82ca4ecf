using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Represents the information collected in topology validation.
    /// Contains the collection of errors and method to section the layers by errors and prepare
    /// layers for editing.
    /// </summary>
    /// 
    ///<legacyBase>EVipUtilities.IEVipTopology</legacyBase>
    public interface IFogTopology
    {
        #region Rules

        /// <summary>
        /// A rule takes part in validation only after it is added here.
        /// </summary>
        void AddRule(IFogTopologyRule topologyRule);

        void RemoveRule(IFogTopologyRule topologyRule);

        IEnumerable<IFogTopologyRule> AllRules { get; }

        /// <summary>
        /// Rules that involve the given feature class.
        /// </summary>
        IEnumerable<IFogTopologyRule> this[IFeatureClass featureClass] { get; }

        IEnumerable<IFogTopologyGroup> GetDefaultTopologyGroups();

        IEnumerable<IFogTopologyRuleTypeInfo> RuleTypesInfo { get; }

        #endregion

        #region Error correction strategies

        /// <summary>
        /// Gets or sets the strategies used to correct errors.
        /// </summary>
        /// <remarks>
        /// Order of this collection is important. Errors will be fixed starting with first element of this collection.
        /// </remarks>
        IList<IFogTopologyErrorCorrectionStrategy> ErrorCorrectionStrategies { get; set; }


        #endregion

        /// <summary>
        /// Clears all errors.
        /// </summary>
        void Clear();

        /// <summary>
        /// Only the given envelope is checked; the errors found are put in Errors.
        /// </summary>
        void Validate(IEnvelope areaToValidate);

        #region Errors

        IFogTopologyErrors Errors { get; }

        #endregion

        #region Error fixing

        /// <summary>
        /// Strategy used when FixTopologyErrors is called; chosen from ErrorCorrectionStrategies.
        /// </summary>
        IFogTopologyErrorCorrectionStrategy ActiveErrorCorrectionStrategy { get; set; }

        void FixTopologyErrors();

        /// <summary>
        /// Fixes only the given errors, not the whole Errors collection.
        /// </summary>
        void FixTopologyErrors(IEnumerable<IFogTopologyError> errors);

        #endregion
        #region Structure
        IFogStructure Structure { get; }

        #endregion

        #region Initialization

        /// <summary>
        /// Call before rules or errors are used.
        /// </summary>
        void Initialize();

        #endregion

        #region Temporary
        IQuickIntersectionClassConstructor IntersectionClassConstructor { get; set; }
        #endregion
    }
}
