/*
 * Q-controller structure object attached to a pipe. Both constructors run the shared Initialize,
 * which declares the controller's properties before the base setup and null replacement. The
 * editing control and validation come from the overrides below.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Objects {
  #region Class

  /// <summary>
  /// Q-Controller structure object.
  /// </summary>
  internal sealed class He7QControllerObject : He7PipeStructureObject
  {
    #region Construction

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="parentGroup">Parent group</param>
    /// <param name="feature">Feature</param>
    /// <param name="objectGroup">Group of the object.</param>
    /// <param name="project">Object's project.</param>
    public He7QControllerObject( string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project )
      : base( parentGroup, feature, objectGroup, project ) {
      // Initialize runs after the base constructor has taken the feature, group and project.
      Initialize();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="parentObject">Parent object.</param>
    /// <param name="objectGroup">Group of the object.</param>
    /// <param name="project">Object's project.</param>
    public He7QControllerObject( IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project )
      : base( parentObject, objectGroup, project ) {
      Initialize();
    }

    #endregion Construction

    #region IFogObject Members

    protected override void Initialize()
    {
      // The secondary key ties QControllerID to the Pipe group's PipeID, matching the one-to-one
      // association declared in He7QControllerObjectGroup.
      AddProperty(new SecondaryKeyProperty("QControllerID", FogObjectPropertyType.String, "Pipe", "PipeID"));
      AddProperty(new InternalProperty("VariationRate", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("MaxFlow", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("MaxReturnFlow", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("MaxReturnFlowEqualToMaxFlow", FogObjectPropertyType.Boolean));

      // Own properties are added first, so base.Initialize and InitReplacingNulls run with all
      // five of them already registered.
      base.Initialize();
      InitReplacingNulls();
    }

    protected override IFogObjectControl InstantiateControl()
    {
      return new He7QControllerControl(this, Group.GroupName, Group.GroupFactory);
    }

    public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
    {
      // Returns null for every property and value, so no validation result comes from this type.
      return null;
    }

    #endregion
  }

  #endregion
}
