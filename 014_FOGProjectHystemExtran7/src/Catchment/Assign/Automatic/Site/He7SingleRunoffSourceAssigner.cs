/*
 * Base for assigning one runoff source feature. The caller sets SourceFeature and the
 * dependencies, checks IsAssignmentPossible and then calls Assign. Assign makes sure a cancel
 * validator exists and then hands over to the subclass's DoAssign.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
	internal abstract class He7SingleRunoffSourceAssigner
	{
		public IFeature SourceFeature { get; set; }
		public IHe7RunoffSourceAssignmentDataset SourceDataset { get; set; }
		protected IFogElement SourceElement => SourceDataset.Element;
		public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }
		protected IFogElement ConnectionPointElement => ConnectionPoints.ConnectionPointElement;
		public IUserCancelValidator CancelValidator { get; set; }
		public He7RunoffSourceConnectionTypeDictionary RunoffConnectionsDictionary { get; set; }
		public IHe7AreaIntersectingCatchmentIndicator CatchmentIntersectionIndicator { get; set; }

		public abstract bool IsAssignmentPossible(IFeatureBuffer areaRow, bool overwriteLockedConnections);

		public void Assign()
		{
			InitializeAssignmentParameters();
			DoAssign();
		}

		/// <summary>
		/// A null validator is replaced with a dummy, so DoAssign can use CancelValidator without a
		/// null check.
		/// </summary>
		protected void InitializeAssignmentParameters()
		{
			if (CancelValidator == null)
			{
				CancelValidator = new DummyProgressBar();
			}
		}

		protected abstract void DoAssign();

		/// <summary>
		/// Persistence is left to the source dataset, which writes the assignment into the given
		/// feature.
		/// </summary>
		protected void SaveAssignmentInSiteAreaFeature(IHe7SingleRunoffAreaAssignment assignment, IFeature siteFeature)
		{
			SourceDataset.SaveAssignmentInFeature(assignment, siteFeature);
		}
	}
}
