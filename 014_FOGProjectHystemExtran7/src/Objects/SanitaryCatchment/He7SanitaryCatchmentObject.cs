/*
 * Wraps one geodatabase feature as a sanitary catchment object. The constructor installs a
 * sanitary connections model before calling Initialize. The object registers a calculated
 * TotalArea and string and integer internal properties, among them the catchment ID and InletID.
 * TotalArea comes from the feature geometry in hectares, measured in the structure's calculation
 * spatial reference, rounded to four decimals and set without validation.
 */
using System.ComponentModel.Composition;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Auxiliaries;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SanitaryCatchment;

internal sealed class He7SanitaryCatchmentObject: He7RunoffSourceObject
{
    internal const string TOTAL_AREA_VIRTUAL_PROPERTY = "TotalArea";

    public He7SanitaryCatchmentObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project): base(parentGroup, feature, objectGroup, project)
    {
        // The connections model is assigned before Initialize, so it already exists when
        // initialization runs.
        ConnectionsModel = new He7SanitaryObjectConnections(project.Structure, this);

        Initialize();
    }

    protected override IFogObjectControl InstantiateControl()
    {
        return
            new He7SanitaryCatchmentControl(
                this,
                this.Group.GroupName,
                this.Group.GroupFactory);
    }

    protected override void InitializeProperties()
    {
        // TotalArea is a calculated value taken from the geometry, not from a stored field.
        AddProperty(new CalculatedProperty(TOTAL_AREA_VIRTUAL_PROPERTY, FogObjectPropertyType.Double));
        AddProperty(new InternalProperty("SanitaryCatchmentID", FogObjectPropertyType.String));
        AddProperty(new InternalProperty("InletID", FogObjectPropertyType.String));
        AddProperty(new InternalProperty("LockedAssignment", FogObjectPropertyType.Integer));

        AddProperty(new InternalProperty("Remark", FogObjectPropertyType.String));
        AddProperty(new InternalProperty("AdditionalText1", FogObjectPropertyType.String));
        AddProperty(new InternalProperty("AdditionalText2", FogObjectPropertyType.String));
        AddProperty(new InternalProperty("Kennzeichen", FogObjectPropertyType.String));
    }

    protected override void InitializeCustomValues()
    {
        InitializeTotalAreaByGeometry();
    }

    private void InitializeTotalAreaByGeometry()
    {
        var area = (decimal)He7GeometryAreaCalculator.CalculateGeometryAreaInHectars(Geometry, Structure.CalculationSpatialReference);
        // decimal.Round rounds half to even, so 1.234567 becomes 1.2346 and 1.23445 becomes
        // 1.2344.
        area = decimal.Round(area, 4);

        // Written without validation because the value is computed, not entered by a user.
        SetValueNoValidation(TOTAL_AREA_VIRTUAL_PROPERTY, area);
    }
}
