/*
 * Represents an info point feature as a FOG object with eleven registered properties: string,
 * boolean and date fields. InitReplacingNulls runs only after all of them are registered, and the
 * object supplies no editing control of its own.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.InfoPoint
{
    internal sealed class He7InfoPointObject : FogObject
    {
        public He7InfoPointObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            // Each property is registered by its field name and value type; the order here ends
            // with InitReplacingNulls, so every property must be added above that call.
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("Info", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("ElementType", FogObjectPropertyType.String));
            // Category is the only Boolean property; the others are strings or dates.
            AddProperty(new InternalProperty("Category", FogObjectPropertyType.Boolean));
            // Completed, Datum1 and Datum2 are the three date-typed properties.
            AddProperty(new InternalProperty("Completed", FogObjectPropertyType.Date));
            AddProperty(new InternalProperty("Text1", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("Datum1", FogObjectPropertyType.Date));
            AddProperty(new InternalProperty("Bearbeiter1", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("Text2", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("Datum2", FogObjectPropertyType.Date));
            AddProperty(new InternalProperty("Bearbeiter2", FogObjectPropertyType.String));
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // Info points have no editing control of their own.
            return null;
        }
    }
}
