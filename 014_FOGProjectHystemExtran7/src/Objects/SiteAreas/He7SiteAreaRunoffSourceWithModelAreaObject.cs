/*
 * Keeps a stored ModelArea value and a calculated ModelAreaInHectares value in step, treating
 * ModelArea as square metres (1 ha = 10000). The hectare value is computed once when custom values
 * are initialized, and it is kept in sync whenever either value is set through
 * SetValueNoValidation.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  using System;

  internal abstract class He7SiteAreaRunoffSourceWithModelAreaObject : He7SiteAreaRunoffSourceObject
  {
    internal const string MODEL_AREA_HECATARES_VIRUTAL_PROPERTY = "ModelAreaInHectares";

    protected He7SiteAreaRunoffSourceWithModelAreaObject(string parentGroup, IFeature feature,
      IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
    {
    }

    /// <summary>
    /// Registers ModelArea as an internal double and the hectare value as a calculated double.
    /// </summary>
    protected override void InitializeProperties()
    {
      base.InitializeProperties();
      AddProperty(new InternalProperty("ModelArea", FogObjectPropertyType.Double));
      AddProperty(new CalculatedProperty(MODEL_AREA_HECATARES_VIRUTAL_PROPERTY, FogObjectPropertyType.Double));
    }

    protected override void InitializeCustomValues()
    {
      base.InitializeCustomValues();
      InitializeAreaHectares();
    }

    private void InitializeAreaHectares()
    {
      // After loading, the hectare value is derived from the stored area, and a null area gives a
      // null hectare value.
      var modelArea = GetNullableValue<double>("ModelArea");
      SetAreainHectares(modelArea);
    }

    public override void SetValueNoValidation(string valueName, object value)
    {
      // Syncing happens only when the value actually changes. The call to
      // base.SetValueNoValidation at the end runs either way.
      if (!CommonUtils.AreObjectsEqual(GetValue(valueName), value))
      {
        if (valueName == MODEL_AREA_HECATARES_VIRUTAL_PROPERTY)
        {
          double? areaInHectares = (double?)value;
          double? areaSqm = null;
          if (areaInHectares.HasValue)
          {
            // For example, 2.5 ha becomes 25000 for ModelArea. The base call that follows skips
            // this override, so the two setters can't call each other in a loop.
            areaSqm = 10000d * areaInHectares;
          }
          base.SetValueNoValidation("ModelArea", areaSqm);
        }
        else if (valueName == "ModelArea")
        {
          double? areaInSqm = (double?)value;
          SetAreainHectares(areaInSqm);
        }
      }

      base.SetValueNoValidation(valueName, value);
    }

    private void SetAreainHectares(double? areaSqm)
    {
      double? areaInHectares = null;
      if (areaSqm.HasValue)
      {
        // For example, 12500 becomes 1.25 ha. A null area stays null.
        areaInHectares = 0.0001d * areaSqm;
      }
      base.SetValueNoValidation(MODEL_AREA_HECATARES_VIRUTAL_PROPERTY, areaInHectares);
    }
  }
}
