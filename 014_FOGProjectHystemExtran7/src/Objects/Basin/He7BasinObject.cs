/*
 * Represents a basin object that the basin group creates either from an existing feature or as a
 * dependent of a parent object. Both construction paths run the same Initialize override. That
 * override registers the basin's Type, Exponent, Coefficient and Constant properties before the
 * base initialization runs. Its editor is a He7BasinControl built from the owning group's name and
 * factory.
 */
#region File_Header
#endregion


using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Objects.BasinBase;

namespace FOG.Project.HystemExtran7.Objects.Basin
{
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Concrete implementation of basin
    /// </summary>
    internal sealed class He7BasinObject : He7BasinBaseObject
    {
        #region Constructors

        /// <summary>
        /// First constructor
        /// </summary>
        public He7BasinObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            // Both constructors call Initialize after the base constructor returns, so the basin
            // properties exist before the object is used.
            Initialize();
        }

        public He7BasinObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        /// <summary>
        /// The basin-specific properties are added first and base.Initialize runs last, so the base
        /// step sees the full property set.
        /// </summary>
        protected override void Initialize()
        {
            AddProperty(new InternalProperty("Type", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("Exponent", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Coefficient", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Constant", FogObjectPropertyType.Double));

            base.Initialize();
        }

        /// <summary>
        /// The control is created from the object's own group, so the editor uses the group's
        /// registered name and factory.
        /// </summary>
        protected override IFogObjectControl InstantiateControl()
        {
            return new He7BasinControl(this, Group.GroupName, Group.GroupFactory);
        }

        #endregion
    }
}
