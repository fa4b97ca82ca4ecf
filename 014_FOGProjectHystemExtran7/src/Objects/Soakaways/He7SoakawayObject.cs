/*
 * Defines the soakaway object as a basin-base object with extra soakaway properties: a type
 * domain, ditch length, width, height and storage coefficient, manhole diameter and hydraulic
 * conductivity. Each of the two constructors passes its arguments to the base and then runs
 * Initialize. One builds the object from an existing feature, the other as a new object dependent
 * on a parent object. Editing goes through a soakaway control bound to the owning group.
 */
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.Objects.Soakaways
{
    /// <summary>
    /// He7SoakawayObject
    /// </summary>
    internal class He7SoakawayObject 
             : FOG.Project.HystemExtran7.Objects.BasinBase.He7BasinBaseObject
    {
        /// <summary>
        /// He7SoakawayObject
        /// </summary>
        public He7SoakawayObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, FOG.Interfaces.IFogObjectGroup objectGroup, FOG.Interfaces.IFogProject project)
                    : base(parentGroup, feature, objectGroup, project)
        {
            // This runs only after the base constructor has finished, so the base state exists
            // before the soakaway properties are added.
            Initialize();
        }

        /// <summary>
        /// He7SoakawayObject
        /// </summary>
        public He7SoakawayObject(FOG.Interfaces.IFogObject parentObject, FOG.Interfaces.IFogObjectGroup objectGroup, FOG.Interfaces.IFogProject project)
                    : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Initialize()
        {
            AddProperty(new InternalProperty("Type", FOG.Interfaces.FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("DitchLength", FOG.Interfaces.FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("DitchWidth", FOG.Interfaces.FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("DitchHeight", FOG.Interfaces.FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("DitchStorageCoeff", FOG.Interfaces.FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("ManholeDiameter", FOG.Interfaces.FogObjectPropertyType.Float));
            AddProperty(new InternalProperty("HydraulicConductivity", FOG.Interfaces.FogObjectPropertyType.Double));

            // The base initialization is called last, so the soakaway properties above are already
            // registered when it runs.
            base.Initialize();
        }

        /// <summary>
        ///                 InstantiateControl
        /// </summary>
        protected override FOG.Interfaces.IFogObjectControl InstantiateControl()
        {
            // The control gets this object plus the owning group's name and factory.
            return new He7SoakawayControl(this, Group.GroupName, Group.GroupFactory);
        }
    }
}
