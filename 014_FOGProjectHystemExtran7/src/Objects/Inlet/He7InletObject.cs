/*
 * Represents an inlet feature as a FOG object with ID, manhole connection, surface area, capacity
 * and street properties. A successful store also updates its connecting line to the manhole named
 * in ManholeConnection and refreshes the connection layer. Value validation goes to the
 * structure's live-warning validators.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.Inlet
{
    internal sealed class He7InletObject : FogObject
    {
        public He7InletObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("InletID", FogObjectPropertyType.String));
            // ManholeConnection is a secondary key pointing at the ManholeID field of the Manhole
            // element.
            AddProperty(new SecondaryKeyProperty("ManholeConnection", FogObjectPropertyType.String,"Manhole","ManholeID"));
            AddProperty(new InternalProperty("SurfaceArea", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("QmaxToSewer", FogObjectPropertyType.Double));
            // Street holds a field value looked up in the Streets table by StreetID.
            AddProperty(new InternalProperty("Street", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("Streets", "StreetID")});
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7InletControl(this, Group.GroupName, Group.GroupFactory);
        }

        public override bool Store()
        {
            // The inlet ID is read from the row before base.Store runs and is passed along with ID
            // to the line update.
            string id = Row.GetRowValue<string>("InletID");

            bool result = base.Store();

            // Connection lines are touched only when the store succeeded; a failed store returns
            // false without changing them.
            if (result)
            {
                var lineBuilder = new He7ConnectionLineBuilder(Structure);
                lineBuilder.UpdateConnectingLineForSingleSource(new He7ConnectionLineType
                                                                {
                                                                    SourceElement = Structure["Inlets"],
                                                                    TargetElement = Structure["Manhole"],
                                                                    SourceForeignKeys = { "ManholeConnection" },
                                                                }, ID,id);
                lineBuilder.RefreshConnectionLayer(m_appContext);
            }

            return result;
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
        }
    }
}
