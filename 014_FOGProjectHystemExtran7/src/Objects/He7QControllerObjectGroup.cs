/*
 * Q-controller group hung under Pipe. The constructor registers it under "QController", caps it at
 * one object, keys it one-to-one on QControllerID against PipeID and links its geometry to the
 * pipe. Deletion passes the deleted names on to SetStructureTypeToPipe, and the factory overrides
 * build He7QControllerObject instances.
 */
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System;

namespace FOG.Project.HystemExtran7.Objects
{
  #region Class

  /// <summary>
  /// Q-Controller object group.
  /// </summary>
  internal sealed class He7QControllerObjectGroup : He7ObjectGroup
	{
		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="project">Object's project.</param>
		/// <param name="groupFactory">Object group factory.</param>
		public He7QControllerObjectGroup( IFogProject project, IFogObjectGroupFactory groupFactory ) {
			Init( project,
						groupFactory,
						this,
						"QController",
						Properties.Resources.Q_CONTROLLER_GROUP_NAME,
						Properties.Resources.Q_CONTROLLER_EDITOR_TITLE,
						"QControllerID", 
						"QControllerID" );
			ParentGroupName = "Pipe";
			CanSimpleCreate = true;

			MaxCountObjects = 1;

			m_associatedGroupNames.Add( "QController" );
			// QControllerID is the key passed to Init and also the secondary key declared in
			// He7QControllerObject, so both sides agree on the link.
			AddAssociatedGroup( "Pipe", "QControllerID", "PipeID", fogGroupAssociationType.eOneToOne );

			LinkGeometry( "Pipe", fogGeometricallyLinkType.OuterLink );
		}

		#endregion

		#region Protected

		protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
    {
			base.OnAfterDelete(objectNamesToDelete);
			// Runs only after the base deletion handling, with the same list of names.
			SetStructureTypeToPipe( objectNamesToDelete );
    }

    protected override IFogObject CreateObjectAsExisting(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
    {
      return new He7QControllerObject(parentGroup, feature, this, m_project);
    }

		protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
    {
      return new He7QControllerObject(parentObject, this, m_project);
    }

		#endregion
	}

	#endregion
}
