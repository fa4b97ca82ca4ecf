/*
 * Defines the segment class parameter set. It uses the "SegmentClass" element, is listed under the
 * model generation category, and owns one He7Segmentclass2DDataset built from the set's Structure.
 * The interface exposes that dataset as a unique-id row provider, and CreateControl returns a
 * He7Segmentclass2DControl. A small table values class gives tabular segment class points a
 * formatter and a point prototype.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D
{
    #region Classes

    sealed class He7Segmentclass2DParameterSet : FogSingleDatasetParameterSet<IHe7Segmentclass2D>, IHe7Segmentclass2DParameterSet
    {
        #region Constructors

        public He7Segmentclass2DParameterSet()
        {
            ElementName = "SegmentClass";
            Category = Resources.PARAMETERS_CATEGORY_MODELGENERATION;
            DisplayName = Resources.PARAMETERS_SEGMENTCLASS;
        }

        #endregion Constructors

        #region Protected Methods
        
        /// <summary>
        /// The base components are created first, and the dataset is then constructed from
        /// Structure.
        /// </summary>
        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();

            Dataset = new He7Segmentclass2DDataset(Structure);
        }

        #endregion Protected Methods

        #region Public Methods

        public override IFogParameterControl CreateControl()
        {
            return new He7Segmentclass2DControl();
        }

        #endregion Public Methods

        #region IHe7Segmentclass2DParameterSet Members

        IFogUniqueIdRowProviderDataset<IHe7Segmentclass2D> IHe7Segmentclass2DParameterSet.Dataset
        {
            get
            {
                return Dataset;
            }
        }

        #endregion IHe7Segmentclass2DParameterSet Members
    }

    class He7SegmentClassTableValues : FogSpecialTableValues<IHe7SegmentClassTabularPoint>
    {
        public He7SegmentClassTableValues(IFogDoubleFormater formater)
            : base(formater)
        {
            // Sets a fresh He7SegmentClassTabularPoint as the point prototype for this table.
            TablePointPrototype = new He7SegmentClassTabularPoint();
        }
    }

    #endregion Classes
}
