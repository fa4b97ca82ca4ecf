using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    /// <summary>
    /// Indicates if particular source can be connected depending on some game rules.
    /// </summary>
    internal class AllowAllSourcesConnectivityIndicator : IConnectionSourceConnectivityIndicator
    {
        public bool CanBeConnected(IFeature sourceFeature)
        {
            return true;
        }
    }


    /// <summary>
    /// Indicates connectivity depending on fact that this source is assigned to a catchment or not.
    /// </summary>
    internal class IndependentlyAssignableSourcesConnectivityIndicator : IConnectionSourceConnectivityIndicator
    {
        /// <summary>
        /// Holds -1 when the source layer has no StormwaterTreatmentID field, and the treatment
        /// check is skipped then.
        /// </summary>
        private readonly int m_stormwaterTreatmentFieldId;

        /// <summary>
        /// Instantiates new <see cref="IndependentlyAssignableSourcesConnectivityIndicator"/> object.
        /// </summary>
        /// <param name="sourceElement">Element of sources this indicator will indicate connectivity for.</param>
        /// <param name="catchmentIndicator">Catchment indicator this indicator will use to determine whether
        /// particular source is overlapped by a catchment.</param>
        public IndependentlyAssignableSourcesConnectivityIndicator(IFogElement sourceElement,
            IHe7AreaIntersectingCatchmentIndicator catchmentIndicator)
        {
            // A runoff source dataset is made only for runoff sources that are neither catchments
            // nor SanitaryCatchment; for others the overlap check never runs.
            var catchmentModel = sourceElement.Structure.Catchment.CatchmentModel;
            var dataset = catchmentModel.IsRunoffSource(sourceElement) &&
                          !catchmentModel.IsCatchment(sourceElement) &&
                          sourceElement.InternalName != "SanitaryCatchment"
                ? catchmentModel.CreateRunoffSourceDataset(sourceElement)
                : null;
            if (dataset != null)
            {
                // The catchment indicator is kept only together with a dataset, so the overlap
                // check never runs without one.
                SourceDataset = (IHe7RunoffSourceAssignmentDataset) dataset;
                CatchmentIndicator = catchmentIndicator;
            }

            m_stormwaterTreatmentFieldId = sourceElement.Fields.FindESRIIndex("StormwaterTreatmentID");
        }

        /// <summary>
        /// Dataset this indicator will use to determine whether particular source is overlapped by a catchment.
        /// </summary>
        protected IHe7RunoffSourceAssignmentDataset SourceDataset { get; set; }

        /// <summary>
        /// Catchment indicator this indicator will use to determine whether
        /// particular source is overlapped by a catchment.
        /// </summary>
        protected IHe7AreaIntersectingCatchmentIndicator CatchmentIndicator { get; set; }

        /// <summary>
        /// Conducts whether particular point source can be connected.
        /// </summary>
        /// <param name="sourceFeature">Source feature to test.</param>
        /// <returns>True if this feature can be connected.</returns>
        public virtual bool CanBeConnected(IFeature sourceFeature)
        {
            // A source that already names a stormwater treatment is not connected to a pipe
            // directly.
            if (m_stormwaterTreatmentFieldId >= 0 &&
                !string.IsNullOrEmpty((string) GdbUtils.GetRowValue(sourceFeature, m_stormwaterTreatmentFieldId)))
            {
                return false;
            }

            // When no overlap check applies, every source without a treatment reference can be
            // connected.
            return !IsAsssignabilityCheckActual ||
                   !CatchmentIndicator.IsRunoffSourceOverlappedByCatchment(SourceDataset, sourceFeature);
        }

        /// <summary>
        /// Subclasses may add conditions that must also hold before the overlap check runs.
        /// </summary>
        protected virtual bool IsAsssignabilityCheckActual => CatchmentIndicator != null;
    }


    /// <summary>
    /// Allows a source unless its StormwaterTreatmentID field is present and filled.
    /// </summary>
    internal class NotConnectedToStormwaterTreatmentConnectivityIndicator : IConnectionSourceConnectivityIndicator
    {
        private readonly int m_stormwaterTreatmentFieldId;

        public NotConnectedToStormwaterTreatmentConnectivityIndicator(IFogElement sourceElement)
        {
            // Both branches look up the same field name, so the result does not depend on the
            // layer.
            m_stormwaterTreatmentFieldId = sourceElement.InternalName == "Catchment"
                ? sourceElement.Fields.FindESRIIndex("StormwaterTreatmentID")
                : sourceElement.Fields.FindESRIIndex("StormwaterTreatmentID");
        }

        public bool CanBeConnected(IFeature sourceFeature)
        {
            if (m_stormwaterTreatmentFieldId >= 0 &&
                !string.IsNullOrEmpty((string) GdbUtils.GetRowValue(sourceFeature, m_stormwaterTreatmentFieldId)))
            {
                return false;
            }

            return true;
        }
    }


    /// <summary>
    /// Indicates connectivity for point sources depending on sewage type of particular source and its assignability to a catchment.
    /// </summary>
    internal class PointSourcesConnectivityIndicator : IndependentlyAssignableSourcesConnectivityIndicator
    {
        /// <summary>
        /// Instantiates new <see cref="PointSourcesConnectivityIndicator"/> object.
        /// </summary>
        /// <param name="sourceElement">Point source element.</param>
        /// <param name="catchmentIndicator">Catchment indicator this indicator will use to check assignability for fresh water.</param>
        /// <param name="sanitaryCatchmentIndicator">Catchment indicator this indicator will use to check
        /// assignability for other than fresh water.</param>
        public PointSourcesConnectivityIndicator(IFogElement sourceElement,
            IHe7AreaIntersectingCatchmentIndicator catchmentIndicator,
            IHe7AreaIntersectingCatchmentIndicator sanitaryCatchmentIndicator) : base(sourceElement, catchmentIndicator)
        {
            SanitaryCatchmentIndicator = sanitaryCatchmentIndicator;
        }

        private IHe7AreaIntersectingCatchmentIndicator SanitaryCatchmentIndicator { get; set; }

        /// <summary>
        /// Unlike the base class, the StormwaterTreatmentID field is not checked for point sources.
        /// </summary>
        public override bool CanBeConnected(IFeature sourceFeature)
        {
            // This override reads SourceDataset.Element directly, so it needs the base constructor
            // to have created a dataset.
            var sewageType = SourceDataset.Element
                .GetNullableRowValue<He7PointSourceSewageType>(sourceFeature, "SewageType");
            // A null sewage type counts as FreshWater, since GetValueOrDefault gives the enum's
            // zero value.
            if (sewageType.GetValueOrDefault() == He7PointSourceSewageType.FreshWater)
            {
                return !IsAsssignabilityCheckActual ||
                       !CatchmentIndicator.IsRunoffSourceOverlappedByCatchment(SourceDataset, sourceFeature);
            }

            // Any other sewage type is checked against sanitary catchments instead.
            return !IsAsssignabilityCheckActual ||
                   !SanitaryCatchmentIndicator.IsRunoffSourceOverlappedByCatchment(SourceDataset, sourceFeature);
        }

        /// <summary>
        /// Both indicators must be present; if either is null, every point source can be connected.
        /// </summary>
        protected override bool IsAsssignabilityCheckActual
            => base.IsAsssignabilityCheckActual && SanitaryCatchmentIndicator != null;
    }
}
