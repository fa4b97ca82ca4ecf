using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    /// <summary>
    /// Base for creating single connection point features.
    /// </summary>
    public abstract class FogSingleConnectionPointConstructor
    {
        public IFogStructure Structure
        {
            get;
            set;
        }

        /// <summary>
        /// Method is used by UI to show connection point dialog
        /// </summary>
        /// <param name="featureBuffer">The feature buffer to save changes to.</param>
        /// <param name="parameters">The parameters</param>
        public virtual void CreateConnectionPoint(IFeatureBuffer featureBuffer, IFogConnectionPointConstructionParameters parameters) { }

        /// <summary>
        /// This is the main way to create connection point features programmatically.
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="connectionPointID"></param>
        /// <param name="parameters"></param>
        public abstract void CreateConnectionPoint(IGeometry geometry, string connectionPointID, IFogConnectionPointConstructionParameters parameters);

        /// <summary>
        /// Projects the geometry in place into the ConnectionPoint layer's system, sets its face ID
        /// and inserts it. A null parameters object is treated as a request to customise.
        /// </summary>
        protected void CreateConnectionPointFeature(IGeometry geometry, string connectionPointID, IFogConnectionPointConstructionParameters parameters)
        {
            IFogElement ConnectionPointElement = Structure["ConnectionPoint"];
            geometry.Project(ConnectionPointElement.ESRISpatialReference);        
            using (FOGCursor connectionCursor = FOGCursor.MakeInsertCursor(ConnectionPointElement.ESRIFeatureClass))
            {
                IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(ConnectionPointElement.ESRIFeatureClass);
                buffer.Shape = geometry;
                ConnectionPointElement.SetRowValue(buffer, ConnectionPointElement.Fields.FaceIDField.InternalName, connectionPointID);
                // customize buffer if need
                if (parameters == null || parameters.NeedCustomize)
                {
                    // Runs the overridable buffer hook before insert, so values set there are
                    // stored with the new feature.
                    CreateConnectionPoint(buffer, parameters);
                }
                connectionCursor.InsertFeature(buffer);
            }
        }
    }
}
