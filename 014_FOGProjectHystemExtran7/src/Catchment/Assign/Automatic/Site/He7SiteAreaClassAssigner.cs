/*
 * Entry point for automatically assigning one site layer. Assign validates the required properties
 * and creates the runoff source dataset from the structure's catchment model for the layer's
 * element. It then runs either Thiessen polygon assignment, picked by the boundary-respecting
 * option, or the closest-connection assigner. Results is then replaced by the results of whichever
 * assigner ran.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign.Thiessen;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
	internal class He7SiteAreaClassAssigner
	{
		public IFogSiteLayer SiteLayer { get; set; }
		public IHe7AutomaticAssigningOptions Options { get; set; }
		public IFogProgressBar ProgressBar { get; set; }
		public IFogProgressBar AuxiliaryProgressBar { get; set; }
		public IHe7AreaIntersectingCatchmentIndicator CatchmentIntersectionIndicator { get; set; }
		public IHe7AreaIntersectingCatchmentIndicator SanitaryCatchmentIntersectionIndicator { get; set; }
		public FOG.Project.HystemExtran7.ExportImport.IHeRunoffSourceClassAssignerResults Results { get; protected set; }
		/// <summary>
		/// Private and recreated on every Assign call from the current SiteLayer.
		/// </summary>
		private IHe7RunoffSourceAssignmentDataset SourceDataset { get; set; }
		public IEnvelope DomainExtent { get; set; }
		public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }

		public IFogStructure Structure { get; set; }
		public He7RunoffSourceConnectionTypeDictionary RunoffSourceConnectionTypeDictionary { get; set; }

		public void Assign()
		{
			// Throws InvalidOperationException before any dataset is created. The intersection
			// indicators, progress bars, DomainExtent and the connection type dictionary are not
			// checked here.
			Validate();

			// The cast throws InvalidCastException if the catchment model returns a dataset that
			// does not implement the assignment interface.
			SourceDataset = (IHe7RunoffSourceAssignmentDataset)this.Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(this.SiteLayer.Element);
			Results = new HeRunoffSourceClassAssignerResults();

			// Any method other than Thiessen takes the closest-connection path.
			if (Options.Method == CatchmentAssigningMethod.Thiessen)
			{
				AssignViaThiessenPolygons();
			}
			else
			{
				AssignToClosest();
			}
		}

		public void Validate()
		{
			if (SiteLayer == null)
			{
				throw new InvalidOperationException("SiteLayer can't be null for this object");
			}
			if (Options == null)
			{
				throw new InvalidOperationException("Options can't be null for this object");
			}
			if (ConnectionPoints == null)
			{
				throw new InvalidOperationException("ConnectionPoints can't be null for this object");
			}
			if (Structure == null)
			{
				throw new InvalidOperationException("Structure can't be null");
			}
		}

		private void AssignViaThiessenPolygons()
		{
			He7SiteStormAreaClassThiessenAssigner assigner = CreateThiessenPolygonsAssigner();
			// IgnoreAdjacent and IgnoreAll each have their own method, and every other value uses
			// the plain boundary-respecting assignment.
			ThiessenBoundaryRespecting respect = Options.OriginalBoundaryRespecting;
			if (respect == ThiessenBoundaryRespecting.IgnoreAdjacent)
			{
				assigner.AssignSiteLayerByThiessenPolygonsIgnoringAdjacentBoundaries(SourceDataset);
			}
			else if (respect == ThiessenBoundaryRespecting.IgnoreAll)
			{
				assigner.AssignSiteLayerByThiessenPolygonsIgnoringAllBoundaries(SourceDataset);
			}
			else
			{
				assigner.AssignSiteLayerByThiessenPolygons(SourceDataset);
			}

			Results = assigner.Results;
		}

		private He7SiteStormAreaClassThiessenAssigner CreateThiessenPolygonsAssigner()
		{
			// The Thiessen assigner receives both storm and sanitary intersection indicators,
			// unlike the closest path.
			return new He7SiteStormAreaClassThiessenAssigner(Structure)
			{
				CatchmentIntersectionIndicator = CatchmentIntersectionIndicator,
				SanitaryCatchmentIntersectionIndicator = SanitaryCatchmentIntersectionIndicator,
				ConnectionPoints = ConnectionPoints,
				Options = this.Options,
				ProgressDialog = ProgressBar,
				AuxiliaryProgressBar = AuxiliaryProgressBar
			};
		}

		private void AssignToClosest()
		{
			He7ClosestSiteAreaAssigner assigner = new He7ClosestSiteAreaAssigner
			{
				CatchmentIntersectionIndicator = Options.AssignmentSourceType == AssignmentSourceType.SanitaryPointSource ? SanitaryCatchmentIntersectionIndicator : CatchmentIntersectionIndicator,
				ConnectionPoints = this.ConnectionPoints,
				SourceDataset = this.SourceDataset,
				ProgressBar = this.ProgressBar,
				DomainExtent = this.DomainExtent,
				Options = this.Options,
				RunoffSourceConnectionTypeDictionary = this.RunoffSourceConnectionTypeDictionary,
				SiteLayer = SiteLayer
			};
			assigner.Assign();
			Results = assigner.Results;
		}
	}
}
