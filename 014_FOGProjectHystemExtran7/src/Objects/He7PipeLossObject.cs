/*
 * Defines a pipe loss object whose Name is a secondary key property built from "Pipe" and
 * "PipeID". It carries internal values for roughness and for losses from single pipes, pipe
 * connections, sewer connections, street inlets, manholes and junction structures. Both
 * constructors register the same property list through Initialize. The one taking a parent object
 * also sets RoughnessPipe to 0.1 without validation. Editing goes through
 * He7PipeLossObjectControl, and each value is checked only against the structure's live-warning
 * validators.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects
{
    internal sealed class He7PipeLossObject : FogObject
    {
        public He7PipeLossObject(string parentGroup, IRow row, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, row, objectGroup, project)
        {
            Initialize();
        }

        public He7PipeLossObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
            // Comes after Initialize, which registers RoughnessPipe; the 0.1 default bypasses
            // validation.
            SetValueNoValidation("RoughnessPipe", 0.1);
        }

        private void Initialize()
        {
            AddProperty(new SecondaryKeyProperty("Name", FogObjectPropertyType.String, "Pipe", "PipeID"));
            AddProperty(new InternalProperty("FactorFull", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("LengthSinglePipe", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("NumberSinglePipe", FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("LossSinglePipe", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("NumberPipeConn", FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("LossPipeConn", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("DiameterSewerConn", FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("LossSewerConn", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("NumberSewerConn", FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("DiameterStreetInlet", FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("NumberStreetInlet", FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("LossStreetInlet", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("LossPipe", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("NormalManhole", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("AngleManhole", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("LossManhole", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("SumRoughness", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("RoughnessOld", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("RoughnessPipe", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("JunctionStructure", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("LossJunctionStructure", FogObjectPropertyType.Double));
            // Called last, once all the properties above have been added.
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // The control receives this object together with its group's name and factory.
            return new He7PipeLossObjectControl(this, Group.GroupName, Group.GroupFactory);
        }

        /// <summary>
        /// additionalValues is not used; the result comes only from the live-warning validators for
        /// this object, property name and value.
        /// </summary>
        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
        }
    }
}
