/*
 * Abstract base for pipe-structure objects that forwards both construction paths, from a
 * geodatabase feature with a parent group or from a parent object, unchanged to its base class.
 * The constructors do not call Initialize, so the event properties exist only once Initialize
 * runs.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects
{
    abstract class He7PipeStructureObject : He7FogObjectForGroupIntegration
    {
        protected He7PipeStructureObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
        }

        protected He7PipeStructureObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
        }

        /// <summary>
        /// Virtual, so an override can add properties; it should call this version to keep the five
        /// event properties.
        /// </summary>
        protected virtual void Initialize()
        {
            // The two event fields are integers, and the limit values and separation duration are
            // doubles.
            this.AddProperty(new InternalProperty("EventBalance", FogObjectPropertyType.Integer));
            this.AddProperty(new InternalProperty("EventIndividual", FogObjectPropertyType.Integer));
            this.AddProperty(new InternalProperty("EventLimitValueBegin", FogObjectPropertyType.Double));
            this.AddProperty(new InternalProperty("EventLimitValueEnd", FogObjectPropertyType.Double));
            this.AddProperty(new InternalProperty("EventSeparationDuration", FogObjectPropertyType.Double));
        }
    }
}
