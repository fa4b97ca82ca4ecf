/*
 * Defines the pipe-loss group, a dependent part of the Pipe group. The constructor registers it
 * under "PipeLosses", caps it at one object and ties its Name field one-to-one to PipeID. The
 * overrides build He7PipeLossObject instances either from a stored row or as a new dependent of a
 * parent.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;


namespace FOG.Project.HystemExtran7.Objects {
#region Class

  /// <summary>
  /// Pipe loss object group.
  /// </summary>
  internal sealed class He7PipeLossObjectGroup : He7ObjectGroup {
    #region Construction

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="project">The project.</param>
    /// <param name="groupFactory">The object group factory.</param>
    public He7PipeLossObjectGroup( IFogProject project, IFogObjectGroupFactory groupFactory ) {
      IsPartOfParent = true;
      Init( project,
            groupFactory,
            this,
            "PipeLosses",
            Properties.Resources.PIPE_LOSS_GROUP_NAME,
            Properties.Resources.PIPE_LOSS_EDITOR_TITLE,
            "Name", "Name" );
      ParentGroupName = "Pipe";
      CanSimpleCreate = true;

      MaxCountObjects = 1;

      m_associatedGroupNames.Add( "PipeLosses" );
      // Name is both field argument passed to Init above and the field matched against the Pipe
      // group's PipeID here.
      AddAssociatedGroup( "Pipe", "Name", "PipeID", fogGroupAssociationType.eOneToOne );
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// IFeature derives from IRow, so this cast always succeeds, and a feature is built exactly
    /// like a row in the overload below.
    /// </summary>
    protected override IFogObject CreateObjectAsExisting( string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup, IFogProject project ) {
      return new He7PipeLossObject( parentGroup, (ESRI.ArcGIS.Geodatabase.IRow)feature, this, m_project );
    }

    protected override IFogObject CreateObjectAsExisting( string parentGroup, ESRI.ArcGIS.Geodatabase.IRow row, IFogObjectGroup objectGroup, IFogProject project ) {
      return new He7PipeLossObject( parentGroup, row, this, m_project );
    }

    protected override IFogObject CreateNewDependentObject( IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project ) {
      return new He7PipeLossObject( parentObject, this, m_project );
    }

    #endregion
  }
    #endregion
}
