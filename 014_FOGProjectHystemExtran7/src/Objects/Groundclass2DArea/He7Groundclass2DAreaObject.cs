/*
 * Feature-backed 2D ground class area with a string Name and a Groundtype field whose values are
 * looked up by ID in the Groundtypes table. Its editor is He7Groundclass2DAreaControl.
 */
namespace FOG.Project.HystemExtran7.Objects.Groundclass2DArea
{
  using FOG.Interfaces;
  using FOG.Project.Objects;
  using ESRI.ArcGIS.Geodatabase;

  internal sealed class He7Groundclass2DAreaObject : FogObject
  {
    public He7Groundclass2DAreaObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
      : base(parentGroup, feature, objectGroup, project)
    {
      AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));

      // This property name matches the field the control binds to its combo box.
      var groundclassProperty =
        new InternalProperty("Groundtype", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("Groundtypes", "ID") };
      AddProperty(groundclassProperty);
      InitReplacingNulls();
    }

    protected override IFogObjectControl InstantiateControl()
    {
      return new He7Groundclass2DAreaControl(this, Group.GroupName, Group.GroupFactory);
    }


    /// <summary>
    /// Ignores additionalValues and sends every property check to the structure's live-warning
    /// validators.
    /// </summary>
    public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
    {
      return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
    }
  }
}
