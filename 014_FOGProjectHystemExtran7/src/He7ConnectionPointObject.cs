/*
 * Models the connection point that belongs to a pipe. It can be built from an existing feature or
 * as a dependent of a parent object. Both constructors run the same Initialize() to declare its
 * properties: a key tied to the pipe's PipeID, a total area, and the pipe type read from the Pipe
 * group.
 */
using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

using Evdania.Gui.Controls;

using FOG.Interfaces;
using FOG.Project.Objects;

using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Объект - точка подключения
    /// </summary>
    internal sealed class He7ConnectionPointObject : FogObject
    {
        public He7ConnectionPointObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
                                        IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }
        public He7ConnectionPointObject(IFogObject parentObject,
                                        IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        /// <summary>
        /// The three properties are added first, and InitReplacingNulls is called last, once the
        /// full property set exists.
        /// </summary>
        private void Initialize()
        {
            base.AddProperty(new SecondaryKeyProperty("ConnectionPointID", FogObjectPropertyType.String, "Pipe", "PipeID"));
            base.AddProperty(new InternalProperty("TotalArea", FogObjectPropertyType.Double));
            base.AddProperty(new ExternalProperty("Type", FogObjectPropertyType.Integer, "Pipe", "Type"));
            base.InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // Connection points provide no editing control of their own; callers receive null.
            return null;
        }
    }
}
