#region File_Header
#endregion

using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.Objects.Boundary
{
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Boundary object.
    /// </summary>
    internal sealed class He7BoundaryObject : FogObject
    {
        #region Constructor
        /// <summary>
        /// Property order and types must match the Boundaries feature class fields. BoundaryID is
        /// the group's key field.
        /// </summary>
        public He7BoundaryObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) :
            base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("BoundaryID", FogObjectPropertyType.String));
            // SegmentClass holds an ID from the SegmentClass table, resolved through the lookup on
            // its "ID" column.
            var property = new InternalProperty("SegmentClass", FogObjectPropertyType.Field);
            property.LookupTable = new PropertyLookupTable("SegmentClass", "ID");
            AddProperty(property);
            // Called after every property is added so each one gets its null replacement.
            InitReplacingNulls();
        }
        #endregion

        #region Overrides of IFogObject
        /// <summary>
        /// Each call returns a new control bound to this object and to its group's factory.
        /// </summary>
        protected override IFogObjectControl InstantiateControl()
        {
            return new He7BoundaryControl(this, Group.GroupName, Group.GroupFactory);
        }

        /// <summary>
        /// Validate object value according to object structure.
        /// </summary>
        /// <param name="propertyName">Name of the value in the object.</param>
        /// <param name="value">the value to validate</param>
        /// <param name="additionalValues">Contains current values for currently edited object in the gui which have not been updated yet.</param>
        /// <returns>Returns validation result.</returns>
        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            // Only the structure's live-warning validators are used here. additionalValues plays
            // no part, so unsaved values of other fields don't affect the result.
            return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
        }

        /// <summary>
        /// Sets value without validation into object.
        /// </summary>
        /// <param name="propertyName">Name of the value in the object.</param>
        /// <param name="value">the value to set</param>       
        public override void SetValueNoValidation(string propertyName, object value)
        {
            base.SetValueNoValidation(propertyName, value);
        }
        #endregion
    }
}
