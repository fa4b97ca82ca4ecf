/*
 * Abstract base for creators that turn a geometry into a catchment feature. It reaches the
 * structure and catchment engine through CurrentProject. It caches the catchment and connection
 * point elements, feature classes and layers that InitDatabaseMembers looks up. It also offers
 * overridable hooks for filling the new feature buffer and reacting after creation.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    /// <summary>
    /// Factory is used for the catchments creating.
    /// </summary>
    public abstract class FogSourceOrConsumerAreaCreator : IFogCatchmentCreator
    {
        #region Members

        /// <summary>
        /// Key name kept for derived creators. Its use is defined there.
        /// </summary>
        protected const string PARENT_AREA_DESCRIPTION = "ParentAreaDescription";

        #endregion

        #region IFogCatchmentCreator Members

        public abstract int CreateCatchment(IGeometry geometry, IFogAreaConstructionParameters parameters);

        #endregion

        #region IFogProjectCatchmentCreator members

        /// <summary>
        /// Gets a project reference
        /// </summary>
        public IFogProject CurrentProject { get; set; }

        public IFogCatchmentShapeDensifier CatchmentShapeDensifier { get; set; }

        public bool AutoAssignCatchmentsAfterCreating { get; set; }

        public double AutoAssignDistance { get; set; }

        #endregion

        #region Variables

        protected IFogElement m_catchmentElement;
        protected IFogElement m_connectionPointElement;
        protected IFeatureClass m_catchmentFeatureClass;
        protected IFeatureClass m_connectionPointFeatureClass;
        protected IFeatureLayer m_catchmentFeatureLayer;
        protected IFeatureLayer m_connectionPointFeatureLayer;

        #endregion

        #region Properties

        /// <summary>
        /// Read on every access from CurrentProject, so CurrentProject must be set first or a
        /// NullReferenceException follows.
        /// </summary>
        protected IFogStructure Structure
        {
            get { return CurrentProject.Structure; }
        }

        protected IFogSourceOrConsumerAreasEngine CatchmentEngine
        {
            get { return Structure.Catchment; }
        }

        protected FogCatchmentRelationshipType CatchmentRelationshipType
        {
            get { return this.CatchmentEngine.CatchmentRelationshipType; }
        }

        /// <summary>
        /// Fills the cached fields from the Catchment and ConnectionPoint elements. An element the
        /// structure does not return leaves its class and layer fields as they were, null unless
        /// set before, so derived code must check them.
        /// </summary>
        protected virtual void InitDatabaseMembers()
        {
            m_catchmentElement = Structure["Catchment"];
            if (m_catchmentElement != null)
            {
                m_catchmentFeatureClass = m_catchmentElement.ESRIFeatureClass;
                m_catchmentFeatureLayer = m_catchmentElement.ESRIFeatureLayer;
            }
            m_connectionPointElement = Structure["ConnectionPoint"];
            if (m_connectionPointElement != null)
            {
                m_connectionPointFeatureClass = m_connectionPointElement.ESRIFeatureClass;
                m_connectionPointFeatureLayer = m_connectionPointElement.ESRIFeatureLayer;
            }
        }

        #endregion

        /// <summary>
        /// The base version ignores areaType and forwards to the abstract two-argument
        /// CreateCatchment.
        /// </summary>
        public virtual int CreateCatchment(IGeometry geometry, IFogRunoffSourceAreaType areaType, IFogAreaConstructionParameters parameters)
        {
            return CreateCatchment(geometry, parameters);
        }

        /// <summary>
        /// Empty hook that derived creators override to write extra values into the feature buffer
        /// before it is stored.
        /// </summary>
        protected virtual void CopyValuesToNewCatchment(IFeatureBuffer featureBuffer, IFogAreaConstructionParameters parameters) { }

        /// <summary>
        /// Empty hook that receives the OID of the created catchment together with the parameters
        /// used.
        /// </summary>
        protected virtual void OnCatchmentCreated(int oid, IFogAreaConstructionParameters parameters) { }

        protected void CopyNonStandardFieldValuesToCatchmentIfParentAreaExists(IFeatureBuffer featureBuffer, IFogAreaConstructionParameters parameters)
        {
            // Without a parent row nothing is copied and the buffer keeps its values.
            if (parameters.ParentRow != null)
            {
                NotStandardFieldCopier copier = new NotStandardFieldCopier();
                copier.CopyNonStandardFieldValues(parameters.ParentRow, featureBuffer);
            }
        }
    }
}
