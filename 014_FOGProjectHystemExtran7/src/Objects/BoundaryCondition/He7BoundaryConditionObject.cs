/*
 * Represents a boundary condition with a string Name and a SegmentClass field whose lookup
 * resolves against the SegmentClass table by ID. Its editor is a He7BoundaryConditionControl built
 * from the owning group.
 */
#region File_Header
#endregion

using FOG.Interfaces;
using FOG.Project.Objects;


namespace FOG.Project.HystemExtran7.Objects.BoundaryCondition
{
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Boundary condition object.
    /// </summary>
    internal class He7BoundaryConditionObject : FogObject
    {
        public He7BoundaryConditionObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project):
            base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            var property = new InternalProperty("SegmentClass", FogObjectPropertyType.Field);
            // The lookup makes the SegmentClass field resolve its values through the ID column of
            // the SegmentClass table.
            property.LookupTable = new PropertyLookupTable("SegmentClass", "ID");
            AddProperty(property);
            // Called after both properties are added, so the null replacement covers Name and
            // SegmentClass.
            InitReplacingNulls();
        }

        #region Overrides of IFogObject
        protected override IFogObjectControl InstantiateControl()
        {
            return new He7BoundaryConditionControl(this, Group.GroupName, Group.GroupFactory);
        }

        #endregion
    }
}
