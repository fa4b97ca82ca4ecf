using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.InfoPoint
{
    internal sealed class He7InfoPointObject : FogObject
    {
        /// <summary>
        /// Property names must match the "Info" element's field names; Category is a boolean and
        /// Completed a date and time, while Datum1 and Datum2 hold dates only.
        /// </summary>
        public He7InfoPointObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.StringValue));
            AddProperty(new InternalProperty("Info", FogObjectPropertyType.StringValue));
            AddProperty(new InternalProperty("ElementType", FogObjectPropertyType.StringValue));
            AddProperty(new InternalProperty("Category", FogObjectPropertyType.BooleanValue));
            AddProperty(new InternalProperty("Completed", FogObjectPropertyType.DateTimeValue));
            AddProperty(new InternalProperty("Text1", FogObjectPropertyType.StringValue));
            AddProperty(new InternalProperty("Datum1", FogObjectPropertyType.DateValue));
            AddProperty(new InternalProperty("Bearbeiter1", FogObjectPropertyType.StringValue));
            AddProperty(new InternalProperty("Text2", FogObjectPropertyType.StringValue));
            AddProperty(new InternalProperty("Datum2", FogObjectPropertyType.DateValue));
            AddProperty(new InternalProperty("Bearbeiter2", FogObjectPropertyType.StringValue));
            // Runs after all properties are added so each one is covered.
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // Info points have no editing control of their own.
            return null;
        }
    }
}
